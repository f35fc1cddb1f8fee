/*
 * Carries an API URL, a developer key and an optional request timeout for one service client; the
 * parameterless constructor leaves all three null.
 */
using VALNEVIK.Huxley.API.Core;
using System;

namespace VALNEVIK.Huxley.Context
{
    public class TrinityConfigurationSettings : ITrinityConfigurationSettings
    {
        public TrinityConfigurationSettings()
        {
        }

        public TrinityConfigurationSettings(string trinityApiUrl, 
                                            string trinityApiDeveloperKey,
                                            TimeSpan? requestTimeout)
        {
            TrinityApiUrl = trinityApiUrl;
            TrinityApiDeveloperKey = trinityApiDeveloperKey;
            RequestTimeout = requestTimeout;
        }

        public string TrinityApiUrl { get; private set; }
        /// <summary>
        /// Unlike the other two properties, the developer key has a public setter and can be
        /// changed after construction.
        /// </summary>
        public string TrinityApiDeveloperKey { get; set; }
        public TimeSpan? RequestTimeout { get; private set; }
    }
}
