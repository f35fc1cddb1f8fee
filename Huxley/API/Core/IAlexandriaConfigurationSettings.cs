/*
 * Settings for a client of the Alexandria API: a token, a base URL, a retry count and interval,
 * and a nullable timeout. Every member is writable.
 */
using System;

namespace VALNEVIK.Huxley.API.Core
{
    public interface IAlexandriaConfigurationSettings
    {
        string ServiceToken { get; set; }

        string ApiBaseUrl { get; set; }

        int RetryCount { get; set; }

        int RetryIntervalInMilliseconds { get; set; }

        TimeSpan? RequestTimeout { get; set; }
    }
}
