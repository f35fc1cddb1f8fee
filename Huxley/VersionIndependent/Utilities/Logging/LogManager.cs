/*
 * The property and the method return the same single logger, created once, so every caller shares
 * it.
 */
using System;
using System.Diagnostics;

namespace VALNEVIK.Huxley.VersionIndependent.Utilities.Logging
{
    /// <summary>
    /// Hands out loggers that write through <see cref="Trace"/>.
    /// </summary>
    public static class LogManager
    {
        public static ILogger Logger { get; } = new TraceLogger();

        public static ILogger GetCurrentClassLogger()
        {
            return Logger;
        }

        private class TraceLogger : ILogger
        {
            public void Error(string message)
            {
                Trace.TraceError(message);
            }

            public void LogException(LogLevel level, string message, Exception exception)
            {
                // Writes all three parts as one error entry, e.g. "Fatal: Save failed" followed by
                // the exception's text. Fatal is written at the same error severity as Error.
                Trace.TraceError("{0}: {1} {2}", level, message, exception);
            }
        }
    }
}
