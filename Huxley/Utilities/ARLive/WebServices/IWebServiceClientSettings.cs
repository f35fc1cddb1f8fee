/*
 * Declares an interface with no members, for web-service client settings.
 */
namespace VALNEVIK.Huxley.Utilities.ARLive.WebServices
{
    public interface IWebServiceClientSettings
    {
    }
}
