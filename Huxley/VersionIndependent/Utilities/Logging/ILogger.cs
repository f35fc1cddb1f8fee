/*
 * Declares logging of an error message and of an exception at a given level.
 */
using System;

namespace VALNEVIK.Huxley.VersionIndependent.Utilities.Logging
{
    public interface ILogger
    {
        void Error(string message);

        void LogException(LogLevel level, string message, Exception exception);
    }
}
