/*
 * Exception that describes a failed HTTP response. The status code is fixed at construction, while
 * the URI, reason phrase, body and headers are optional details that stay null unless the thrower
 * sets them.
 */
using System;
using System.Collections.Generic;
using System.Net;

namespace Shared.Core.Exceptions
{
    public class WebClientException : BaseException
    {
        private readonly HttpStatusCode _statusCode;

        public HttpStatusCode StatusCode => _statusCode;

        public string RequestUri { get; set; }

        public string ReasonPhrase { get; set; }

        public string ResponseBody { get; set; }

        public IEnumerable<string> ResponseHeaders { get; set; }

        public WebClientException(string message, HttpStatusCode statusCode) : base(message)
        {
            _statusCode = statusCode;
        }
        public WebClientException(string message, HttpStatusCode statusCode, Exception innerException) : base(message, innerException)
        {
            _statusCode = statusCode;
        }
    }
}
