/*
 * Holds a service token, base URL, retry policy and optional request timeout for one API client,
 * all as public properties that any holder can change.
 */
using System;
using VALNEVIK.Huxley.API.Core;

namespace VALNEVIK.Huxley.Context
{
    public class AlexandriaConfigurationSettings : IAlexandriaConfigurationSettings
    {
        public AlexandriaConfigurationSettings()
        {
        }

        /// <summary>
        /// Sets only the base URL; the retry count and interval stay 0, and the token and timeout
        /// stay null.
        /// </summary>
        public AlexandriaConfigurationSettings(string apiBaseUrl)
        {
            ApiBaseUrl = apiBaseUrl;
        }

        /// <summary>
        /// The timeout may be omitted or null, which leaves no explicit timeout set; the retry
        /// values are stored without any range check.
        /// </summary>
        public AlexandriaConfigurationSettings(string serviceToken,
                                               string apiBaseUrl,
                                               int retryCount,
                                               int retryIntervalInMilliseconds,
                                               TimeSpan? requestTimeout = null)
        {
            ApiBaseUrl = apiBaseUrl;
            RetryCount = retryCount;
            RetryIntervalInMilliseconds = retryIntervalInMilliseconds;
            RequestTimeout = requestTimeout;
            ServiceToken = serviceToken;
        }

        public string ServiceToken { get; set; }

        public string ApiBaseUrl { get; set; }

        public int RetryCount { get; set; }

        public int RetryIntervalInMilliseconds { get; set; }

        public TimeSpan? RequestTimeout { get; set; }
    }
}
