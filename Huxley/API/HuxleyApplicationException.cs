/*
 * An exception tagged with an ExceptionCodes value, which Code holds for callers to test.
 */
using System;

namespace VALNEVIK.Huxley.API
{
    public class HuxleyApplicationException : Exception
    {
        /// <summary>
        /// The message is the code's name; for example, ServicePortIsNotValid gives the message
        /// "ServicePortIsNotValid".
        /// </summary>
        public HuxleyApplicationException(ExceptionCodes code)
            : base(code.ToString())
        {
            Code = code;
        }

        public HuxleyApplicationException(ExceptionCodes code, Exception innerException)
            : base(code.ToString(), innerException)
        {
            Code = code;
        }

        /// <summary>
        /// This is the only overload that takes a custom message, and Code is still set.
        /// </summary>
        public HuxleyApplicationException(ExceptionCodes code, string message)
            : base(message)
        {
            Code = code;
        }

        public ExceptionCodes Code { get; private set; }
    }
}
