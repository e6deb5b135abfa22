namespace Shared.Core.Utilities
{
    using System.Collections.Generic;
    using System.IO;
    using System.Net;
    using System.Net.Http;
    using System.Net.Http.Headers;
    using System.Threading;
    using System.Threading.Tasks;

    /// <summary>
    /// Context for an operation-related web request
    /// </summary>
    public interface IWebRequest
    {
        /// <summary>
        /// Sets HTTP header and value for the request
        /// </summary>
        /// <param name="name">Header name</param>
        /// <param name="value">Header value</param>
        /// <returns>IWebRequest instance, for chainability</returns>
        IWebRequest SetHeader(string name, string value);

        /// <summary>
        /// Sets telemetry property and value for the request.
        /// </summary>
        /// <param name="name">Property name</param>
        /// <param name="value">Property value</param>
        /// <returns>IWebRequest instance, for chainability</returns>
        IWebRequest SetTelemetryProperty(string name, string value);

        /// <summary>
        /// Sets cancellation token
        /// </summary>
        /// <param name="cancellationTokenSource">Cancellation token source</param>
        /// <returns>IWebRequest instance, for chainability</returns>
        IWebRequest SetCancellationTokenSource(CancellationTokenSource cancellationTokenSource);

        /// <summary>
        /// Sets retries
        /// </summary>
        /// <param name="retryableCodes">HTTP status codes that can be safely retried</param>
        /// <param name="maxAttempts">Maximum number of attempts</param>
        /// <returns></returns>
        IWebRequest SetRetriesParameters(IEnumerable<HttpStatusCode> retryableCodes, int maxAttempts);       

        /// <summary>
        /// Sets retries for socket exceptions
        /// </summary>
        /// <param name="retrySocket">bool value to decide whether socket exceptions needs to be retried</param>
        /// <param name="maxAttempts">Maximum number of attempts</param>
        /// <returns></returns>
        IWebRequest SetRetrySocketExceptions(bool retrySocket, int maxAttempts);

        /// <summary>
        /// Gets object from the downstream service
        /// </summary>
        /// <typeparam name="T">Type of the object to be retrieved</typeparam>
        /// <param name="uri">Target address</param>
        /// <returns>Retrieved object</returns>
        Task<T> GetAsync<T>(string uri);

        /// <summary>
        /// Posts an object to the downstream service
        /// </summary>
        /// <typeparam name="T">Type of the object to be posted</typeparam>
        /// <param name="uri">Target address</param>
        /// <param name="value">Object to post</param>
        /// <returns>Posted object (as confirmed by the downstream service)</returns>
        Task<T> PostAsync<T>(string uri, T value);

        /// <summary>
        /// Posts an object of one type and retrieves an object of a likely different type
        /// </summary>
        /// <typeparam name="TValue">Type of object to post</typeparam>
        /// <typeparam name="TResult">Type of object to retrieve</typeparam>
        /// <param name="uri">Target address</param>
        /// <param name="value">Object to post</param>
        /// <returns>Retrieved object</returns>
        Task<TResult> PostAsync<TValue, TResult>(string uri, TValue value);

        /// <summary> 
        /// Posts an object to the downstream service
        /// </summary> 
        /// <typeparam name="T">Type of the object to be posted</typeparam> 
        /// <param name="uri">Target address</param> 
        /// <param name="content">Object to post</param> 
        /// <returns>Retrieved object</returns> 
        Task<T> PostAsync<T>(string uri, HttpContent content);

        /// <summary>
        /// Patches an object to the downstream service
        /// </summary>
        /// <typeparam name="T">Type of the object to be posted</typeparam>
        /// <param name="uri">Target address</param>
        /// <param name="value">Object to post</param>
        /// <returns>Posted object (as confirmed by the downstream service)</returns>
        Task<T> PatchAsync<T>(string uri, T value);

        /// <summary>
        /// Patches an object of one type and retrieves an object of a likely different type
        /// </summary>
        /// <typeparam name="TValue">Type of object to put</typeparam>
        /// <typeparam name="TResult">Type of object to retrieve</typeparam>
        /// <param name="uri">Target address</param>
        /// <param name="value">Object to post</param>
        /// <returns>Retrieved object</returns>
        Task<TResult> PatchAsync<TValue, TResult>(string uri, TValue value);

        /// <summary> 
        /// Patches an object to the downstream service
        /// </summary> 
        /// <typeparam name="T">Type of the object to be posted</typeparam> 
        /// <param name="uri">Target address</param> 
        /// <param name="content">Object to post</param> 
        /// <returns>Retrieved object</returns> 
        Task<T> PatchAsync<T>(string uri, HttpContent content);

        /// <summary>
        /// puts an object of one type and retrieves an object of a likely different type
        /// </summary>
        /// <typeparam name="TValue">Type of object to post</typeparam>
        /// <typeparam name="TResult">Type of object to retrieve</typeparam>
        /// <param name="uri">Target address</param>
        /// <param name="value">Object to post</param>
        /// <returns>Retrieved object</returns>
        Task<TResult> PutAsync<TValue, TResult>(string uri, TValue value);

        /// <summary>
        /// Posts an object to the downstream service via http put, defaults to HttpPut
        /// </summary>        
        /// <typeparam name="T">Type of the object to be posted</typeparam>
        /// <param name="uri">Target address</param>
        /// <param name="value">Object to post</param>
        /// <returns>Posted object (as confirmed by the downstream service)</returns>
        Task<T> PutAsync<T>(string uri, T value);

        /// <summary> 
        /// Posts an object to the downstream service via http put, defaults to HttpPut
        /// </summary> 
        /// <typeparam name="T">Type of the object to be posted</typeparam> 
        /// <param name="uri">Target address</param> 
        /// <param name="content">Object to post</param> 
        /// <returns>Retrieved object</returns> 
        Task<T> PutAsync<T>(string uri, HttpContent content);

        /// <summary>
        /// Deletes an object from the downstream service
        /// </summary>
        /// <param name="uri">Target address</param>
        /// <returns>Completion task</returns>
        Task DeleteAsync(string uri);

        /// <summary>
        /// Gets a stream from the downstream service
        /// </summary>
        /// <param name="uri">Target address</param>
        /// <returns>Retrieved stream</returns>
        Task<Stream> GetStreamAsync(string uri);

        /// <summary>
        /// Gets a stream with metadata from a downstream service
        /// </summary>
        /// <param name="uri">Target address</param>
        /// <returns>Retrieved stream along with metadata</returns>
        Task<StreamWithMetadata> GetStreamWithMetadataAsync(string uri);

        /// <summary>
        /// Gets a stream from the downstream service
        /// </summary>
        /// <param name="httpRequestMessage">HTTP Request message to be sent.</param>
        /// <param name="httpCompletionOption">HTTPClient.SendAsync response will complete after reading the response headers or full stream.</param>
        /// <returns>Retrieved stream</returns>
        Task<HttpResponseMessage> GetResponseAsync(HttpRequestMessage httpRequestMessage, HttpCompletionOption httpCompletionOption = HttpCompletionOption.ResponseContentRead);

        /// <summary>
        /// Get response header collection
        /// </summary>
        /// <returns>Response header collection</returns>
        HttpResponseHeaders GetResponseHeaders();

        /// <summary>
        /// Determines whether or not a could be OK response status code lies among items that should not issue an exception
        /// </summary>
        /// <param name="responseMessage">Http response for which the status is verified</param>
        /// <returns>true if the first token in the message exists among the ignorable items</returns>
        bool ExistsInIgnoreStatusCodes(HttpResponseMessage responseMessage);
    }
}
