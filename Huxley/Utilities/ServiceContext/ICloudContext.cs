/*
 * Adds the client version, read-only, and settable identity provider and services URLs to the
 * service context.
 */
namespace VALNEVIK.Huxley.Utilities.ServiceContext
{
    public interface ICloudContext : IServiceContext
    {
        string HuxleyVersion { get; }

        string IdentityProviderUrl { get; set; }

        string ServicesUrl { get; set; }
    }
}
