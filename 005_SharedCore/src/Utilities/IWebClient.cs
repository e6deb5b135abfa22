namespace Shared.Core.Utilities
{
    using System;
    using System.Collections.Generic;
    using System.Net;

    /// <summary>
    /// Configures default parameters for making web requests
    /// </summary>
    public interface IWebClient
    {
        /// <summary>
        /// Gets or sets base address for all web request
        /// </summary>
        string BaseAddress { get; set; }

        /// <summary>
        /// Gets or sets If the WebClient has an HTTP Header that's expected to be a Client-Request-Id-equivalent, this
        /// is the name of that header.  It will override the default of "X-Classroom-UserId", and allow for services
        /// using Shared.Web to send equivalent IDs in their requests for clients.
        /// </summary>
        string ClientRequestIdHeaderName { get; set; }

        /// <summary>
        /// Gets or sets target servie for all request
        /// </summary>
        string TargetService { get; set; }
        
        /// <summary>
        /// Gets or sets tenant Id for all request 
        /// </summary>
        string TenantId { get; set; }

        /// <summary>
        /// Gets or sets used user Id for all request
        /// </summary>
        string UserId { get; set; }

        /// <summary>
        /// Gets or sets contains request header names that will automatically be passed on to subsequent calls.
        /// </summary>
        IEnumerable<string> PassThroughRequestHeaderNames { get; set; }

        /// <summary>
        /// Gets or sets contains response header names that will automatically be stored for retrieval after requests are made.
        /// </summary>
        IEnumerable<string> PassThroughResponseHeaderNames { get; set; }

        /// <summary>
        /// Creates a request for an operation.
        /// </summary>
        /// <param name="targetAction">Action part of the target address.</param>
        /// <param name="timeout">Request timeout.</param>
        /// <param name="tenantId">Tenant Id (if not specified, IWebClient's TenantId will be used, if present).</param>
        /// <param name="userId">User invoking the operation. If specified, it overrides the layer's default userId.</param>
        /// <param name="nonSuccessCodesToIgnore">Codes to ignore. IWebClient.EnsureSucessStatusCode will not throw exception when return codes are matched.</param>
        /// <returns>Web request.</returns>
        IWebRequest CreateRequest(string targetAction, TimeSpan? timeout = null, string tenantId = null, string userId = null, params HttpStatusCode[] nonSuccessCodesToIgnore);

        /// <summary>
        /// Sets headers for all request
        /// </summary>
        /// <param name="name">Header name</param>
        /// <param name="value">Header value</param>
        void SetHeader(string name, string value);

        /// <summary>
        /// Sets the telemetry properties to be attached to a request.
        /// </summary>
        /// <param name="name">Property name</param>
        /// <param name="value">Property value</param>
        void SetTelemetryProperty(string name, string value);
    }
}
