/*
 * Builds the error body of a failed Web API response. A ServiceWebException that has a message
 * for the end user shows that message; any other exception shows its own message.
 */
using System;
using System.Web.Http;
using Shared.Core.Exceptions;

namespace Shared.Core.Utilities
{
    public static class HttpErrors
    {
        public static HttpError CreateHttpErrorForException(Exception ex)
        {
            var userMessage = (ex as ServiceWebException)?.UserErrorMessage;
            return new HttpError(string.IsNullOrEmpty(userMessage) ? ex.Message : userMessage);
        }
    }
}
