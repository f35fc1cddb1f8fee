/*
 * Holds a base URL, API key and request timeout for one API client.
 */
using VALNEVIK.Huxley.API.Core;
using System;

namespace VALNEVIK.Huxley.Context
{
    public class PopeyeConfigurationSettings : IPopeyeConfigurationSettings
    {
        public PopeyeConfigurationSettings()
        {
        }

        public PopeyeConfigurationSettings(string baseUrl, string apiKey)
        {
            BaseUrl = baseUrl;
            ApiKey = apiKey;
            // Days, hours, minutes, seconds gives a 10-minute timeout; the parameterless
            // constructor leaves TimeSpan.Zero.
            RequestTimeout = new TimeSpan(0,0,10,0);
        }

        public string BaseUrl { get; set; }

        public string ApiKey { get; set; }

        public TimeSpan RequestTimeout { get; set; }
    }
}
