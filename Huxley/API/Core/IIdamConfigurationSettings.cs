/*
 * Client credentials for an authorisation server, with a secondary client id and secret beside the
 * primary pair.
 */
namespace VALNEVIK.Huxley.API.Core
{
    public interface IIdamConfigurationSettings
    {
        string ClientId { get; }

        string ClientSecret { get; }

        string SecondaryClientId { get; }

        string SecondaryClientSecret { get; }

        string AuthorizationServerHost { get; }
    }
}
