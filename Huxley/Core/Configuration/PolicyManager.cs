/*
 * Builds a BRVPolicy from the string that NewDataManager returns for the profile under the key
 * BRVPolicy.
 */
using VALNEVIK.Huxley.API.Configuration;
using VALNEVIK.Huxley.Services.Core;

namespace VALNEVIK.Huxley.Core.Configuration
{
    public class PolicyManager
    {
        public BRVPolicy GetBRVPolicy(IProductProfile profile)
        {
            // A non-string object fails the cast, and null reaches XDocument.Parse, which throws.
            return new BRVPolicy((string)new NewDataManager(profile).GetObject("BRVPolicy"));
        }
    }
}
