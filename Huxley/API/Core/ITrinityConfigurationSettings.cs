/*
 * The Trinity API URL, a settable developer key and a nullable request timeout.
 */
using System;

namespace VALNEVIK.Huxley.API.Core
{
    public interface ITrinityConfigurationSettings
    {
        string TrinityApiUrl { get; }

        string TrinityApiDeveloperKey { get; set; }

        TimeSpan? RequestTimeout { get; }
    }
}
