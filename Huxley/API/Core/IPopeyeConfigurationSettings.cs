/*
 * A writable Popeye base URL, API key and a non-nullable request timeout.
 */
using System;

namespace VALNEVIK.Huxley.API.Core
{
    public interface IPopeyeConfigurationSettings
    {
        string BaseUrl { get; set; }

        string ApiKey { get; set; }

        TimeSpan RequestTimeout { get; set; }
    }
}
