/*
 * Base of the project's own exceptions, so a handler can tell them from the framework's.
 */
using System;

namespace Shared.Core.Exceptions
{
    public class BaseException : Exception
    {
        public BaseException(string message) : base(message)
        {
        }

        public BaseException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
