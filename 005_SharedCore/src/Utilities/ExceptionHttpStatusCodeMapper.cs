/*
 * Maps an exception to the HTTP status code to return, checking types in a fixed order and falling
 * back to 500 Internal Server Error.
 */
using System;
using System.Net;
using System.Web.Http;
using Shared.Core.Exceptions;

namespace Shared.Core.Utilities
{
    public class ExceptionHttpStatusCodeMapper
    {
        /// <summary>
        /// The is and as checks also match subclasses of these exceptions, and the method is
        /// virtual so a subclass can add mappings.
        /// </summary>
        public virtual HttpStatusCode MapException(Exception ex)
        {
            var webClientException = ex as WebClientException;
            var httpResponseException = ex as HttpResponseException;
            var serviceWebException = ex as ServiceWebException;

            if (ex is UserUnauthorizedException)
            {
                return HttpStatusCode.Unauthorized;
            }

            if (ex is NotFoundException)
            {
                return HttpStatusCode.NotFound;
            }

            if (ex is NotImplementedException)
            {
                return HttpStatusCode.NotImplemented;
            }

            // A WebClientException passes its code through only when it is 404, and with any other
            // code it ends at 500 unless it is also a later type.
            if (webClientException != null && webClientException.StatusCode == HttpStatusCode.NotFound)
            {
                return webClientException.StatusCode;
            }

            if (serviceWebException != null)
            {
                return serviceWebException.HttpStatusCode;
            }

            if (httpResponseException != null)
            {
                // HttpResponseException carries a finished response, and its status is reused as
                // is.
                return httpResponseException.Response.StatusCode;
            }

            return HttpStatusCode.InternalServerError;
        }
    }
}
