/*
 * Fixes the current database schema version at 4.0, as one shared static instance.
 */
using System;

namespace VALNEVIK.Huxley.Utilities
{
    public static class DatabaseSchemaVersion
    {
        public static readonly Version Current = new Version(4, 0);
    }
}
