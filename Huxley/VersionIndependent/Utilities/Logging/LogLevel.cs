/*
 * Lists two levels for logging an exception.
 */
namespace VALNEVIK.Huxley.VersionIndependent.Utilities.Logging
{
    public enum LogLevel
    {
        Error,
        Fatal
    }
}
