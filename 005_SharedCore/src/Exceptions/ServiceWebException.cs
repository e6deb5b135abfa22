/*
 * Exception that carries an HTTP status code and a separate message for the end user, alongside
 * the internal message passed to BaseException.
 */
using System;
using System.Net;

namespace Shared.Core.Exceptions
{
    public class ServiceWebException : BaseException
    {
        public ServiceWebException(string message, HttpStatusCode statusCode, string userMessage = null) : base(message)
        {
            HttpStatusCode = statusCode;
            // A missing user message is stored as an empty string, so UserErrorMessage is never
            // null.
            UserErrorMessage = userMessage ?? string.Empty;
        }

        public ServiceWebException(string message, Exception innerException, HttpStatusCode statusCode, string userMessage = null) : base(message, innerException)
        {
            HttpStatusCode = statusCode;
            UserErrorMessage = userMessage ?? string.Empty;
        }

        public HttpStatusCode HttpStatusCode { get; }

        public string UserErrorMessage { get; }
    }
}
