/*
 * Holds primary and secondary client credentials and an authorization server host, fixed at
 * construction in readonly fields and exposed only through getters.
 */
using VALNEVIK.Huxley.API.Core;

namespace VALNEVIK.Huxley.Context
{
    public class IdamConfigurationSettings : IIdamConfigurationSettings
    {
        private readonly string _clientId;
        private readonly string _clientSecret;
        private readonly string _secondaryClientId;
        private readonly string _secondaryClientSecret;
        private readonly string _authorizationServerHost;

        /// <summary>
        /// The parameter order differs from the field order: the host comes third, before the
        /// secondary ID and secret, so positional callers must keep that order. Null values are
        /// stored without checks.
        /// </summary>
        public IdamConfigurationSettings(string clientId,
                                  string clientSecret,
                                  string authorizationServerHost,
                                  string secondaryClientId,
                                  string secondaryClientSecret)
        {
            _clientId = clientId;
            _clientSecret = clientSecret;
            _authorizationServerHost = authorizationServerHost;
            _secondaryClientId = secondaryClientId;
            _secondaryClientSecret = secondaryClientSecret;
        }

        public string ClientId
        {
            get { return _clientId; }
        }
        public string ClientSecret
        {
            get { return _clientSecret; }
        }

        /// <summary>
        /// The secondary values are whatever the caller passed last; on the app-settings path they
        /// come from the server IDAM keys.
        /// </summary>
        public string SecondaryClientId
        {
            get { return _secondaryClientId; }
        }

        public string SecondaryClientSecret
        {
            get { return _secondaryClientSecret; }
        }

        public string AuthorizationServerHost
        {
            get { return _authorizationServerHost; }
        }
    }
}
