/*
 * Defines an exception type that only passes its message to the base class.
 */
using System;

namespace VALNEVIK.Huxley.VersionIndependent.Utilities.ErrorManagement
{
    public class FeatureMismatchException : Exception
    {
        public FeatureMismatchException(string message)
            : base(message)
        {
        }
    }
}
