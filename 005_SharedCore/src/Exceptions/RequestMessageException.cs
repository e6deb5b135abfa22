/*
 * Exception that records which request failed: its URI, its HTTP method and the type of its
 * content, all of which can be set after construction.
 */
using System;
using System.Net.Http;

namespace Shared.Core.Exceptions
{
    public class RequestMessageException : BaseException
    {
        public string RequestUri { get; set; }

        public HttpMethod Method { get; set; }

        public Type HttpContentType { get; set; }

        public RequestMessageException(string message, string requestUri, HttpMethod method, Type httpContentType) : base(message)
        {
            RequestUri = requestUri;
            Method = method;
            HttpContentType = httpContentType;
        }
    }
}
