/*
 * Defines the exception types for Solnonex communication failures, with a subtype for a lost
 * connection; both carry only a message.
 */
using System;

namespace Ralvotor.Solnonex.Communications.Exceptions
{
    public class SolnonexCommException : Exception
    {
        public SolnonexCommException(string errMsg) : base(errMsg)
        {
        }
    }


    public class SolnonexCommDisconnectedException : SolnonexCommException
    {
        public SolnonexCommDisconnectedException(string errMsg)
            : base(errMsg)
        {
        }
    }
}
