/*
 * Sends JSON HTTP requests for a configurable client and records telemetry and performance data
 * for each call. A JsonWebClient holds settings shared by its requests: base address, target
 * service, default headers and telemetry properties. The first CreateRequest freezes those
 * settings and returns a single-use WebRequest that snapshots the headers and properties. Sending
 * runs the client's hooks, starts an operation and a performance metric, and applies headers and a
 * timeout token. SendAsyncHelper then sends once, or retries by cloning the message. The static
 * HttpRequestSender maps each registered type's short name to one shared HttpClient and throws for
 * unregistered types.
 */
using Newtonsoft.Json;
using Shared.Core.ExceptionHandling;
using Shared.Core.Exceptions;
using Shared.Core.Logging;
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Web;
using System.Web.Http;
using UAParser;
using static Shared.Core.Logging.Operation;
using CancellationTokenSource = System.Threading.CancellationTokenSource;
using HttpResponseException = System.Web.Http.HttpResponseException;

namespace Shared.Core.Utilities
{
    /// <summary>
    /// This is a wrapper over HttpClient which sends and receives requests and responses in form of json string
    /// It provides concrete implementations of methods to deserialize, create content and send out the created request to make a webcall.
    ///
    /// All the concrete derived classes of JsonWebClient needs to register themselves to handle and send out http requests.
    /// Its recommended to use a static constructor and call RegisterType to register the concrete instance of JsonWebClient to send requests through.
    /// Eg: CampaignManagementWebClient
    /// Only the registered JsonWebClient type can be used to send out http requests.
    /// Otherwise an InvalidOperationException will be thrown telling the class is not registered to send http requests.
    ///
    /// Sample to register.
    /// This sample registers CampaignManagementWebClient to send requests.
    /// Client can either create a HttpClientHandler to be used by its HttpClient to set specific http properties (like whether credentials are sent with requests and so on..) and use it while registering.
    /// OR
    /// Client can create a HttpClient of its own and register that with specific timeout values set on it.
    /// Without any registration the client code will hit the exception "InvalidOperationException - CampaignManagementWebClient has not been registered to send http requests"
    ///    static CampaignManagementWebClient()
    ///    {
    ///        HttpClientHandler handler = new HttpClientHandler();
    ///        handler.UseCookies = false;
    ///        RegisterType(typeof(CampaignManagementWebClient), handler);
    ///    }
    /// </summary>
    public class JsonWebClient : IWebClient
    {
        /// <summary>
        /// Used when CreateRequest gets no timeout. Registered HttpClients have an infinite
        /// Timeout, so the per-request token built from this value is the only limit applied by
        /// default.
        /// </summary>
        private static readonly TimeSpan DefaultRequestTimeout = TimeSpan.FromSeconds(100);

        /// <summary>
        /// Guards reads and writes of _readonly between the property setters and CreateRequest.
        /// </summary>
        private readonly object _syncLock = new object();

        /// <summary>
        /// Entries like "Service:Action", with "*" allowed on either side, are matched by
        /// ShouldSimulateErrors. It is null with the parameterless constructor, which turns
        /// simulation off.
        /// </summary>
        private readonly List<string> _simulateFailuresFor;

        /// <summary>
        /// Copied into every WebRequest by its constructor. SetHeader and SetTelemetryProperty
        /// throw once the client is frozen, so later requests get the same values as earlier ones.
        /// </summary>
        private readonly Dictionary<string, string> _telemetryProperties;
        private readonly Dictionary<string, string> _requestHeaders;

        /// <summary>
        /// Set to true by the first CreateRequest and never cleared. From then on every setter
        /// throws InvalidOperationException.
        /// </summary>
        private volatile bool _readonly;
        private string _baseAddress;
        private string _clientRequestIdHeaderName;
        private string _targetService;
        private string _tenantId;
        private string _userId;
        private IEnumerable<string> _passThroughRequestHeaderNames;
        private IEnumerable<string> _passThroughResponseHeaderNames;

        public string BaseAddress
        {
            get { return _baseAddress; }
            set
            {
                // The frozen check runs before the value check, so a frozen instance throws
                // InvalidOperationException even for a blank value. An unfrozen one throws
                // ArgumentNullException for null, empty or whitespace.
                CheckValidValueAndNotReadonly(value);
                _baseAddress = value;
            }
        }

        /// <summary>
        /// Name of the client request id header to use.
        /// If not set or empty or whitespaces, request headers will not be added.
        /// </summary>
        public string ClientRequestIdHeaderName
        {
            get { return _clientRequestIdHeaderName; }
            set
            {
                CheckValidValueAndNotReadonly(value);
                _clientRequestIdHeaderName = value;
            }
        }

        /// <summary>
        /// ServiceName of the service being targeted.
        /// This shows up in telemetry beside operation stack walk.
        /// </summary>
        public string TargetService
        {
            get { return _targetService; }
            set
            {
                CheckValidValueAndNotReadonly(value);
                _targetService = value;
            }
        }

        /// <summary>
        /// Id of the tenant that is making this request.
        /// </summary>
        public string TenantId
        {
            get { return _tenantId; }
            set
            {
                CheckValidValueAndNotReadonly(value);
                _tenantId = value;
            }
        }

        /// <summary>
        /// Id of the user that is executing the API.
        /// You must set this whenever calling an operation as a service on users behalf.
        /// </summary>
        public string UserId
        {
            get { return _userId; }
            set
            {
                CheckValidValueAndNotReadonly(value);
                _userId = value;
            }
        }

        [SuppressMessage("Microsoft.Security", "CA2104:DoNotDeclareReadOnlyMutableReferenceTypes", Justification = "Can't return ReadonlyCollection, so making it internal.")]
        public IEnumerable<string> PassThroughRequestHeaderNames
        {
            get { return _passThroughRequestHeaderNames; }
            set
            {
                // Only the frozen state is checked here, so null is accepted. A null or empty list
                // makes the request-header copying in OnBeforeSend do nothing.
                CheckNotReadonly();
                _passThroughRequestHeaderNames = value;
            }
        }

        [SuppressMessage("Microsoft.Security", "CA2104:DoNotDeclareReadOnlyMutableReferenceTypes", Justification = "Can't return ReadonlyCollection, so making it internal.")]
        public IEnumerable<string> PassThroughResponseHeaderNames
        {
            get { return _passThroughResponseHeaderNames; }
            set
            {
                // A null or empty list makes the response-header copying in OnAfterSend do
                // nothing.
                CheckNotReadonly();
                _passThroughResponseHeaderNames = value;
            }
        }

        /// <summary>
        /// Registers the base type with a default handler whose cookies are off. A derived type
        /// must register under its own name, because SendAsync looks clients up by the runtime
        /// type's Name.
        /// </summary>
        static JsonWebClient() => HttpRequestSender.RegisterType(typeof(JsonWebClient));

        public JsonWebClient()
        {
            // Both dictionaries start empty and are filled only through SetTelemetryProperty and
            // SetHeader before the first CreateRequest.
            _telemetryProperties = new Dictionary<string, string>();
            _requestHeaders = new Dictionary<string, string>();
        }

        /// <summary>
        /// Do not use this ctor, intended only for JsonWebClient.FailureSimulatingHttpMessageHandler usage
        /// </summary>
        public JsonWebClient(List<string> simulateFailuresFor) : this()
        {
            // The list is kept by reference, so later changes made to it by the caller affect
            // which actions ShouldSimulateErrors matches.
            _simulateFailuresFor = simulateFailuresFor;
        }

        /// <summary>
        /// Operation to be performed whenever any web request is about to be sent
        /// </summary>
        /// <param name="webRequest"></param>
        protected virtual void OnBeforeSend(IWebRequest webRequest) => ExtractConfiguredHeadersFromRequest(webRequest);

        /// <summary>
        /// Awaited right after OnBeforeSend for every send, before the single-use check.
        /// </summary>
        protected virtual Task OnBeforeSendAsync(IWebRequest webRequest) => Task.CompletedTask;

        /// <summary>
        /// Operation to be performed whenever response has been received and is about to be returned out
        /// </summary>
        protected virtual void OnAfterSend(HttpResponseMessage responseMsg, IWebRequest webRequest) => AddConfiguredHeadersToResponse(responseMsg);

        protected virtual Task OnAfterSendAsync(HttpResponseMessage responseMsg, IWebRequest webRequest) => Task.CompletedTask;

        /// <summary>
        /// Creates a web request that can be used to make a call to ASP.NET API with specified resource uri.
        /// Each request must be used once.
        /// It is recommended to not create this type directly but by calling <see cref="IWebClient.CreateRequest"/>.
        /// </summary>
        /// <param name="targetAction">action being targeted, shows up in telemetry</param>
        /// <param name="timeout">Timeout to be set on http request. Default value is 100 seconds.</param>
        /// <param name="tenantId">Id of the tenant that this request is being made on behalf of, shows up in telemetry (if supplied)</param>
        /// <param name="userId">Id of the user that this request is being made on behalf of, shows up in telemetry (if supplied)</param>
        /// <param name="nonSuccessCodesToIgnore">An array of HTTP status codes not counting as errors, when receiving a successful response object with a body.</param>
        public IWebRequest CreateRequest(string targetAction, TimeSpan? timeout = null, string tenantId = null, string userId = null, params HttpStatusCode[] nonSuccessCodesToIgnore)
        {
            // The argument is validated before the instance is frozen, so a rejected call leaves
            // the client still editable.
            Check.IfNullOrEmptyOrBlank(targetAction).ThrowArgumentNullException(nameof(targetAction));

            lock (_syncLock)
            {
                // After this, any setter throws. The new WebRequest has already copied headers and
                // telemetry properties in its constructor, so nothing it depends on can change.
                _readonly = true;
            }

            // Every call builds a fresh request, so one frozen client can create many requests.
            return new WebRequest(this, targetAction, timeout, tenantId, userId, nonSuccessCodesToIgnore);
        }

        public void SetHeader(string name, string value)
        {
            Check.IfNullOrEmptyOrBlank(name).ThrowArgumentNullException(nameof(name));
            CheckValidValueAndNotReadonly(value);

            // The indexer replaces the value of an existing name instead of adding a second entry.
            _requestHeaders[name] = value;
        }

        public void SetTelemetryProperty(string name, string value)
        {
            Check.IfNullOrEmptyOrBlank(name).ThrowArgumentNullException(nameof(name));
            CheckValidValueAndNotReadonly(value);
            // Same overwrite rule as SetHeader. These properties are attached to the operation of
            // each request created afterwards.
            _telemetryProperties[name] = value;
        }

        /// <summary>
        /// StartPerformanceMetric labels a call "InternalWebCall" only when this is InternalCall.
        /// The default ServiceApi gives "ExternalWebCall".
        /// </summary>
        protected virtual OperationApiType OperationType => OperationApiType.ServiceApi;

        /// <summary>
        /// Copies headers from the downstream response onto the current outgoing HTTP response when
        /// their names are in the pass-through list, compared case-insensitively. Values are joined
        /// with commas, so a header with values "a" and "b" becomes "a,b". Set replaces any value
        /// already on the outgoing response. It does nothing when there is no current response or
        /// the list is null or empty.
        /// </summary>
        private void AddConfiguredHeadersToResponse(HttpResponseMessage responseMsg)
        {
            var passthroughResponseHeaders = PassThroughResponseHeaderNames;
            var httpResponse = Correlation.CurrentHttpResponse;
            if (httpResponse != null && passthroughResponseHeaders != null && passthroughResponseHeaders.Any())
            {
                foreach (var kv in responseMsg.Headers.Where(kv => passthroughResponseHeaders.Contains(kv.Key, StringComparer.OrdinalIgnoreCase)))
                {
                    httpResponse.Headers.Set(kv.Key, string.Join(",", kv.Value));
                }
            }
        }

        /// <summary>
        /// Copies headers named in the pass-through list from the current incoming request onto the
        /// outgoing web request, matching names case-insensitively. WebRequest.SetHeader throws
        /// ArgumentNullException for a blank value, so an incoming header with an empty value fails
        /// the send here.
        /// </summary>
        private void ExtractConfiguredHeadersFromRequest(IWebRequest webRequest)
        {
            var passthroughRequestHeaders = PassThroughRequestHeaderNames;
            var httpRequest = Correlation.CurrentHttpRequest;
            if (httpRequest != null && passthroughRequestHeaders != null && passthroughRequestHeaders.Any())
            {
                foreach (var key in HttpContext.Current.Request.Headers.Keys.Cast<string>()
                    .Where(k => passthroughRequestHeaders.Contains(k, StringComparer.OrdinalIgnoreCase)))
                {
                    webRequest.SetHeader(key, HttpContext.Current.Request.Headers[key]);
                }
            }
        }

        /// <summary>
        /// The lock covers only the read of the flag. The value is validated after the lock is
        /// released.
        /// </summary>
        private void CheckValidValueAndNotReadonly(string value)
        {
            lock (_syncLock)
            {
                if (_readonly)
                {
                    throw new InvalidOperationException(
                        "This instance has already been used to create a web request so properties cannot be updated.To use different properties for another request, see CreateRequest method.");
                }
            }

            Check.IfNullOrEmptyOrBlank(value).ThrowArgumentNullException(nameof(value));
        }

        private void CheckNotReadonly()
        {
            lock (_syncLock)
            {
                if (_readonly)
                {
                    throw new InvalidOperationException(
                        "This instance has already been used to create a web request so properties cannot be updated.To use different properties for another request, see CreateRequest method.");
                }
            }
        }

        /// <summary>
        /// Static registry shared by all client instances. Each registered type name maps to one
        /// HttpClient, so every instance of that type reuses the same connections.
        /// </summary>
        protected static class HttpRequestSender
        {
            /// <summary>
            /// Reserved key for the failure-simulating client. Registering a type with this simple
            /// name would throw as already registered.
            /// </summary>
            private const string SyntheticFailure = "SyntheticFailure";
            private static readonly IDictionary<string, HttpClient> HttpClients;

            static HttpRequestSender()
            {
                HttpClients = new ConcurrentDictionary<string, HttpClient>();
                // Added in the static constructor, so simulated failures work without any
                // registration by the caller.
                HttpClients.Add(SyntheticFailure, new HttpClient(new FailureSimulatingHttpMessageHandler()));
            }

            public static void RegisterType(Type webClientType, HttpClientHandler handler = null)
            {
                // A null handler is replaced by a new default one. UseCookies is then forced off
                // even on a caller's handler, so the shared HttpClient keeps no cookie state
                // between requests.
                handler = handler ?? new HttpClientHandler();

                handler.UseCookies = false;
                RegisterType(webClientType, new HttpClient(handler));
            }

            public static void RegisterType(Type webClientType, HttpClient httpClient)
            {
                // The key is the simple Name without its namespace. Two client types with the same
                // name in different namespaces therefore share one key, and the second
                // registration throws.
                string key = webClientType.Name;
                if (!typeof(JsonWebClient).IsAssignableFrom(webClientType))
                {
                    throw new InvalidOperationException(key + " cannot be registered to send http requests. Must be or inherit from JsonWebClient.");
                }

                // A second registration for the same name throws. Static constructors run once per
                // type, which keeps the normal pattern from hitting this.
                if (HttpClients.ContainsKey(key))
                {
                    throw new InvalidOperationException(key + " has already been registered to send http requests.");
                }

                // The Timeout set on the next lines replaces any timeout a caller configured on
                // its own HttpClient.
                HttpClients[key] = httpClient;

                // Let's avoid timeout for HttpClient, so that individual WebRequests do not have their useful time deducted on arrival to HttpClient
                HttpClients[key].Timeout = Timeout.InfiniteTimeSpan;
            }

            /// <summary>
            /// Picks the synthetic-failure client when asked, otherwise the client registered for
            /// the exact runtime type name. A derived type that never registered throws even though
            /// its base type is registered.
            /// </summary>
            public static async Task<HttpResponseMessage> SendAsync(IWebClient webClient, bool simulateFailure, HttpRequestMessage request, HttpCompletionOption completionOption, CancellationToken cancellationToken)
            {
                // For example, a simulated failure always uses "SyntheticFailure", whatever the
                // client type is.
                var key = simulateFailure ? SyntheticFailure : webClient.GetType().Name;
                if (!HttpClients.ContainsKey(key))
                {
                    throw new InvalidOperationException(key + " has not been registered to send http requests. Ensure that you have called RegisterType method from static constructor of " + key + ".");
                }

                return await HttpClients[key].SendAsync(request, completionOption, cancellationToken);
            }
        }

        /// <summary>
        /// A request built by CreateRequest that can be sent once. Setters return this for
        /// chaining. The private SendAsync throws InvalidOperationException if a second send is
        /// attempted.
        /// </summary>
        public class WebRequest : IWebRequest
        {
            private readonly JsonWebClient _client;
            private readonly string _targetAction;
            private readonly TimeSpan? _timeout;
            private readonly object _syncLock = new object();
            private readonly string _tenantId;
            private readonly string _userId;

            private readonly HttpStatusCode[] _nonSuccessCodesToIgnore;

            private readonly Dictionary<string, string> _telemetryProperties;
            private readonly Dictionary<string, string> _requestHeaders;

            /// <summary>
            /// Set under _syncLock by the first send, after the client's before-send hooks have
            /// run.
            /// </summary>
            private volatile bool _used;
            private CancellationTokenSource _cancellationTokenSource;
            private HttpResponseHeaders _responseMessageHeaders;
            private List<HttpStatusCode> _retryableCodes;
            /// <summary>
            /// Starts at 0. SendAsyncHelper loops only when this is above 1, so 0 and 1 both mean a
            /// single send without cloning.
            /// </summary>
            private int _maxAttempts;
            private bool _retrySocketExceptions;

            internal WebRequest(JsonWebClient client, string targetAction, TimeSpan? timeout = null, string tenantId = null, string userId = null, params HttpStatusCode[] nonSuccessCodesToIgnore)
            {
                _client = client;
                _targetAction = targetAction;
                _timeout = timeout;
                _tenantId = tenantId;
                _userId = userId;
                _nonSuccessCodesToIgnore = nonSuccessCodesToIgnore;

                _retryableCodes = new List<HttpStatusCode>();
                _telemetryProperties = new Dictionary<string, string>();
                _requestHeaders = new Dictionary<string, string>();
                _retrySocketExceptions = false;

                // The copies let SetHeader and SetTelemetryProperty on this request change only
                // this request, not the client or its other requests.
                foreach (KeyValuePair<string, string> client_kvp in _client._telemetryProperties)
                {
                    _telemetryProperties.Add(client_kvp.Key, client_kvp.Value);
                }

                foreach (KeyValuePair<string, string> client_kvp in _client._requestHeaders)
                {
                    _requestHeaders.Add(client_kvp.Key, client_kvp.Value);
                }
            }

            /// <summary>
            /// Headers are copied into the message only during the send, so changes made after
            /// sending have no effect. SendAsync itself uses this method to add Accept and the
            /// client request id.
            /// </summary>
            public IWebRequest SetHeader(string name, string value)
            {
                Check.IfNullOrEmptyOrBlank(name).ThrowArgumentNullException(nameof(name));
                Check.IfNullOrEmptyOrBlank(value).ThrowArgumentNullException(nameof(value));

                _requestHeaders[name] = value;

                return this;
            }

            /// <summary>
            /// SendAsync links this source with its own timeout, so either one can cancel the send,
            /// including all of its retries.
            /// </summary>
            public IWebRequest SetCancellationTokenSource(CancellationTokenSource cancellationTokenSource)
            {
                _cancellationTokenSource = cancellationTokenSource;
                return this;
            }

            public IWebRequest SetTelemetryProperty(string name, string value)
            {
                Check.IfNullOrEmptyOrBlank(name).ThrowArgumentNullException(nameof(name));
                Check.IfNullOrEmptyOrBlank(value).ThrowArgumentNullException(nameof(value));

                _telemetryProperties[name] = value;
                return this;
            }

            public IWebRequest SetRetriesParameters(IEnumerable<HttpStatusCode> retryableCodes, int maxAttempts)
            {
                Check.IfNull(retryableCodes).ThrowArgumentNullException(nameof(retryableCodes));
                _retryableCodes = new List<HttpStatusCode>(retryableCodes);
                // For example, codes [503] with maxAttempts 3 allow up to three sends. An empty
                // code list, or maxAttempts 0 or less, gives one send.
                _maxAttempts = _retryableCodes.Count == 0 || maxAttempts < 1 ? 1 : maxAttempts;
                return this;
            }

            public IWebRequest SetRetrySocketExceptions(bool retrySocket, int maxAttempts)
            {
                _retrySocketExceptions = retrySocket;
                // Enabling overwrites the attempt count set by SetRetriesParameters, even with a
                // smaller value. Disabling keeps the earlier count. So SetRetriesParameters([503],
                // 5) followed by SetRetrySocketExceptions(true, 2) allows two sends. The value is
                // not clamped, and 1 or less disables the retry loop.
                _maxAttempts = retrySocket ? maxAttempts : _maxAttempts;
                return this;
            }

            public async Task<T> PostAsync<T>(string uri, T value) => await PostAsync<T, T>(uri, value);

            public async Task<TResult> PostAsync<TValue, TResult>(string uri, TValue value)
            {
                // Detected by the simple type name. The raw response is returned unread and
                // undisposed, and the caller owns it. Error codes not in the ignore list have
                // already thrown inside SendAsync.
                if (typeof(TResult).Name == "HttpResponseMessage")
                {
                    var httpResponse = await this.SendAsync(uri, HttpVerb.Post, HttpCompletionOption.ResponseContentRead, CreateContent(value), "HttpResponseMessage");
                    if (httpResponse == null)
                    {
                        return default(TResult);
                    }

                    return (TResult)(object)httpResponse;
                }

                // Any other result type is serialized to JSON content and goes through the typed
                // send, which deserializes the body.
                return await this.PostAsync<TResult>(uri, CreateContent(value));
            }

            public async Task<T> PostAsync<T>(string uri, HttpContent content) => await this.SendAsync<T>(uri, HttpVerb.Post, HttpCompletionOption.ResponseContentRead, content);

            public async Task<T> PatchAsync<T>(string uri, T value) => await this.PatchAsync<T, T>(uri, value);

            public async Task<TResult> PatchAsync<TValue, TResult>(string uri, TValue value) => await this.PatchAsync<TResult>(uri, CreateContent(value));

            public async Task<T> PatchAsync<T>(string uri, HttpContent content) => await this.SendAsync<T>(uri, HttpVerb.Patch, HttpCompletionOption.ResponseContentRead, content);

            public async Task<TResult> PutAsync<TValue, TResult>(string uri, TValue value) => await this.PutAsync<TResult>(uri, CreateContent(value));

            public async Task<T> PutAsync<T>(string uri, T value) => await this.PutAsync<T, T>(uri, value);

            public async Task<T> PutAsync<T>(string uri, HttpContent content) => await this.SendAsync<T>(uri, HttpVerb.Put, HttpCompletionOption.ResponseContentRead, content);

            /// <summary>
            /// GET with the body fully buffered before DeserializeAsync reads it.
            /// </summary>
            public async Task<T> GetAsync<T>(string uri) => await this.SendAsync<T>(uri, HttpVerb.Get, HttpCompletionOption.ResponseContentRead);

            /// <summary>
            /// The response is disposed without being read. Failures still throw from
            /// EnsureSuccessAsync inside SendAsync.
            /// </summary>
            public async Task DeleteAsync(string uri) => (await SendAsync(uri, HttpVerb.Delete)).Dispose();

            public async Task<Stream> GetStreamAsync(string uri)
            {
                // Only headers are awaited here, so the body is streamed instead of buffered.
                // Error codes outside the ignore list throw inside SendAsync, so only ignored
                // error codes reach the null return.
                var response = await SendAsync(uri, HttpVerb.Get, HttpCompletionOption.ResponseHeadersRead);

                if (!response.IsSuccessStatusCode)
                {
                    response.Dispose();
                    return null;
                }

                // The response is not disposed here, so the caller must dispose the returned
                // stream.
                return await response.Content.ReadAsStreamAsync();
            }

            public async Task<StreamWithMetadata> GetStreamWithMetadataAsync(string uri)
            {
                var responseMessage = await SendAsync(uri, HttpVerb.Get, HttpCompletionOption.ResponseHeadersRead);

                if (!responseMessage.IsSuccessStatusCode)
                {
                    responseMessage.Dispose();
                    return null;
                }
                // MediaType is null when the response has no Content-Type header.
                return new StreamWithMetadata() { Stream = await responseMessage.Content.ReadAsStreamAsync(), Metadata = { MediaType = responseMessage.Content.Headers.ContentType?.MediaType } };
            }

            /// <summary>
            /// The caller builds the message, so BaseAddress and the verb helpers are skipped.
            /// ensureSuccess is false, so error responses come back as they are, without throwing
            /// and without the ignore-list check.
            /// </summary>
            public async Task<HttpResponseMessage> GetResponseAsync(HttpRequestMessage httpRequestMessage, HttpCompletionOption httpCompletionOption = HttpCompletionOption.ResponseContentRead) => await SendAsync(httpRequestMessage, httpCompletionOption, null, false);

            /// <summary>
            /// Null until a send has received a response. It is set before the success check, so it
            /// is also available after a WebClientException.
            /// </summary>
            public HttpResponseHeaders GetResponseHeaders() => _responseMessageHeaders;

            /// <summary>
            /// A null ignore array counts as no match.
            /// </summary>
            public bool ExistsInIgnoreStatusCodes(HttpResponseMessage responseMessage) => _nonSuccessCodesToIgnore?.Contains(responseMessage.StatusCode) ?? false;

            /// <summary>
            /// Null properties are left out of the JSON. The result is UTF-8 StringContent, which
            /// CloneContentAsync can copy when retries are on.
            /// </summary>
            private static HttpContent CreateContent<T>(T value) => new StringContent(JsonConvert.SerializeObject(value, new JsonSerializerSettings() { NullValueHandling = NullValueHandling.Ignore }), Encoding.UTF8, "application/json");

            private async Task<T> SendAsync<T>(string uri, HttpVerb httpVerb, HttpCompletionOption httpCompletionOption = HttpCompletionOption.ResponseContentRead, HttpContent content = null)
            {
                // Gives the telemetry resource name. List<Order> becomes Order's full type name
                // plus "[]". Order[] and string, which are not generic but are enumerable, become
                // "[]". Dictionary<K,V> uses K. Any non-enumerable type uses its simple Name.
                var resourceType = typeof(IEnumerable).IsAssignableFrom(typeof(T))
                    ? typeof(T).IsGenericType
                        ? typeof(T).GenericTypeArguments[0]?.ToString() + "[]"
                        : "[]"
                    : typeof(T).Name;

                HttpResponseMessage responseMessage = await SendAsync(uri, httpVerb, httpCompletionOption, content, resourceType);

                // Only error codes in the ignore list reach this point, because all others already
                // threw. They yield default(T) instead of a body.
                if (!responseMessage.IsSuccessStatusCode)
                {
                    responseMessage.Dispose();
                    return default;
                }

                // DeserializeAsync disposes the response when it finishes.
                return await DeserializeAsync<T>(responseMessage);
            }

            private async Task<HttpResponseMessage> SendAsync(string uri, HttpVerb httpVerb, HttpCompletionOption httpCompletionOption = HttpCompletionOption.ResponseContentRead, HttpContent content = null, string resourceType = null)
            {
                // Enum names become method names, for example Patch becomes "PATCH".
                var method = httpVerb.ToString().ToUpper();

                var httpRequestMessage = new HttpRequestMessage()
                {
                    Content = content,
                    Method = new HttpMethod(method),
                    RequestUri = CreateUri(uri)
                };

                return await SendAsync(httpRequestMessage, httpCompletionOption, resourceType);
            }

            private async Task<HttpResponseMessage> SendAsync(HttpRequestMessage httpRequestMessage, HttpCompletionOption httpCompletionOption = HttpCompletionOption.ResponseContentRead, string resourceType = null, bool ensureSuccess = true)
            {
                // The hooks run before the single-use check, so a second send on the same request
                // still runs them before it throws.
                _client.OnBeforeSend(this);
                await _client.OnBeforeSendAsync(this);

                lock (_syncLock)
                {
                    if (_used)
                    {
                        throw new InvalidOperationException("WebRequest has already been used. To send another request, use CreateRequest to create new request.");
                    }

                    _used = true;
                }

                HttpResponseMessage responseMessage;
                // For example, TargetService "Orders", action "GetOrder" and GET give the
                // operation name "GET Orders:GetOrder". A null TargetService gives ":GetOrder".
                var targetActionFullName = _client.TargetService + ":" + _targetAction;
                var operationName = httpRequestMessage.Method.Method + " " + targetActionFullName;

                using (var operation = Operation.StartNew(operationName, nameof(SendAsync)))
                {
                    using (var callPerf = StartPerformanceMetric(httpRequestMessage.RequestUri.AbsoluteUri, operationName, _targetAction))
                    {
                        operation.TargetEndpointAddress = httpRequestMessage.RequestUri.AbsoluteUri;
                        operation.OperationType = _client.OperationType;
                        operation.AddPropertyBag(_telemetryProperties);

                        if (resourceType != null)
                        {
                            operation.ResourceType = resourceType;
                        }

                        // Going through SetHeader replaces any Accept value the caller set
                        // earlier.
                        SetHeader("Accept", "application/json");

                        if (!string.IsNullOrEmpty(_client.ClientRequestIdHeaderName))
                        {
                            // Sends the operation id under the configured header name so the
                            // downstream service can correlate the call. This is skipped when the
                            // name is empty.
                            SetHeader(_client.ClientRequestIdHeaderName, operation.Id);
                        }

                        try
                        {
                            foreach (var reqHeader in _requestHeaders)
                            {
                                // Headers are added only at send time, so anything set on this
                                // request before this point is included.
                                httpRequestMessage.Headers.TryAddWithoutValidation(reqHeader.Key, reqHeader.Value);
                            }

                            using var timeoutSource = new CancellationTokenSource();
                            // One timeout covers the whole send, including every retry and the
                            // wait between attempts, not each attempt separately.
                            timeoutSource.CancelAfter(_timeout ?? DefaultRequestTimeout);

                            // With no caller source, the timeout source is used directly.
                            // Otherwise a linked source cancels when either the caller or the
                            // timeout does.
                            using var requestCancellationSource = _cancellationTokenSource == null
                                ? timeoutSource
                                : CancellationTokenSource.CreateLinkedTokenSource(_cancellationTokenSource.Token, timeoutSource.Token);

                            responseMessage = await SendAsyncHelper(httpRequestMessage, httpCompletionOption, requestCancellationSource);
                            // Stored before the success check so that GetResponseHeaders works
                            // even when the send then throws.
                            _responseMessageHeaders = responseMessage.Headers;

                            _client.OnAfterSend(responseMessage, this);
                            await _client.OnAfterSendAsync(responseMessage, this);

                            if (ensureSuccess)
                            {
                                await EnsureSuccessAsync(responseMessage);
                            }

                            // For example, a 404 in the ignore list is recorded as "404;".
                            operation.ResultSignature = string.Format("{0};", (int)responseMessage.StatusCode);

                            callPerf.Succeed();
                            operation.Succeed();

                            return responseMessage;
                        }
                        catch (Exception ex)
                        {
                            // The metric is failed for every exception, before the operation is
                            // classified.
                            callPerf.Fail(ex);

                            // A WebClientException from EnsureSuccessAsync already holds the
                            // status, body and headers. An HttpResponseException needs its body
                            // read first. Anything else, such as a timeout or a socket error, is
                            // recorded without a status.
                            if (ex is WebClientException webClientException)
                            {
                                FailClientOperation(webClientException, operation);
                            }
                            else if (ex is HttpResponseException httpResponseException)
                            {
                                await FailClientOperationAsync(httpResponseException, operation);
                            }
                            else
                            {
                                operation.Fail(resultSignature: null, resultDetails: null, exception: ex);
                            }

                            // Rethrows the original exception after recording it, keeping its
                            // stack trace.
                            throw;
                        }
                    }
                }
            }

            /// <summary>
            /// Sends the request once, or in retry mode sends clones and leaves the original unsent
            /// until the using block disposes it. The loop stops at the first status that is not
            /// retryable. For example, with codes [503] and three attempts, replies of 503, 503 and
            /// 200 return the 200, while three 503s return the last 503 for EnsureSuccessAsync to
            /// reject.
            /// </summary>
            private async Task<HttpResponseMessage> SendAsyncHelper(HttpRequestMessage httpRequestMessage, HttpCompletionOption httpCompletionOption, CancellationTokenSource requestCancellationSource)
            {
                HttpResponseMessage responseMessage = null;
                // Decided once per request, so every attempt uses the same client.
                bool shouldSimulateRequest = ShouldSimulateErrors(_targetAction);
                var attempts = 0;

                if (_maxAttempts > 1)
                {
                    using (httpRequestMessage)
                    {
                        while (attempts < _maxAttempts)
                        {
                            // The previous attempt's response and its cloned request are disposed
                            // before the next try. Only the last response survives to be returned.
                            responseMessage?.RequestMessage?.Dispose();
                            responseMessage?.Dispose();
                            // A new clone is made for each attempt because an HttpRequestMessage
                            // cannot be sent twice.
                            var clonedHttpRequestMessage = await CloneHttpRequestMessageAsync(httpRequestMessage);
                            attempts++;

                            try
                            {
                                responseMessage = await HttpRequestSender.SendAsync(_client, shouldSimulateRequest, clonedHttpRequestMessage, httpCompletionOption, requestCancellationSource.Token);
                                if (!_retryableCodes.Contains(responseMessage.StatusCode))
                                {
                                    break;
                                }
                            }
                            catch (Exception exp)
                            {
                                // Retries only when socket retries are on, attempts remain, and
                                // ExceptionAnalyzer.FindException finds a SocketException in exp.
                                // Any other failure, or a socket error on the last attempt,
                                // propagates.
                                if (_retrySocketExceptions && attempts < _maxAttempts && ExceptionAnalyzer.FindException<SocketException>(exp) != null)
                                {
                                    EventTrace.Log.Message($"{nameof(SendAsync)}: Request try #{attempts}, SocketException response is {exp.ToString()}");
                                    // The failed clone has no response to dispose it, so it is
                                    // disposed here.
                                    clonedHttpRequestMessage.Dispose();
                                    continue;
                                }

                                throw;
                            }
                            EventTrace.Log.Message($"{nameof(SendAsync)}: Request try #{attempts}, response is {responseMessage.StatusCode}");
                        }
                    }
                }
                else
                {
                    // The single-send path uses the original message, so content of any type
                    // works. Only retry mode requires content that can be cloned.
                    attempts++;
                    responseMessage = await HttpRequestSender.SendAsync(_client, shouldSimulateRequest, httpRequestMessage, httpCompletionOption, requestCancellationSource.Token);
                }

                return responseMessage;
            }

            /// <summary>
            /// The metric is started here and disposed by the using block in SendAsync, which also
            /// marks it succeeded or failed.
            /// </summary>
            protected virtual CallPerformanceMetric StartPerformanceMetric(string uri, string operationName, string actionName)
            {
                var callPoint = (_client.OperationType == OperationApiType.InternalCall) ? "InternalWebCall" : "ExternalWebCall";
                var endpoint = Shared.Core.Logging.Utilities.GetHostName(uri, _client);
                var callPerfMetric = new CallPerformanceMetric(callPoint, _tenantId, _userId, true) { CallPoint = operationName, ServiceName = _client.TargetService, ActionName = actionName, Endpoint = endpoint };

                return callPerfMetric.Start();
            }

            /// <summary>
            /// Only StringContent and FormUrlEncodedContent can be copied. Any other content type
            /// is logged and throws RequestMessageException, so a retry-enabled request with such
            /// content fails before its first send.
            /// </summary>
            private static async Task<HttpContent> CloneContentAsync(HttpRequestMessage request)
            {
                if (request.Content == null)
                {
                    return null;
                }

                if (request.Content is StringContent)
                {
                    // Rebuilds the content with the charset and media type from its Content-Type.
                    // JSON from CreateContent carries charset utf-8.
                    return new StringContent(await request.Content.ReadAsStringAsync(), Encoding.GetEncoding(request.Content.Headers.ContentType.CharSet), request.Content.Headers.ContentType.MediaType);
                }
                else if (request.Content is FormUrlEncodedContent)
                {
                    var readFormData = await request.Content.ReadAsFormDataAsync();

                    // Indexer of NameValueCollection returns null if the key doesn't exist
                    var kvpList = new Dictionary<string, string>();
                    foreach (var key in readFormData.AllKeys)
                    {
                        // A form key with several values comes back from NameValueCollection as
                        // one comma-joined value, so the clone sends it as a single pair.
                        kvpList.Add(key, readFormData[key]);
                    }

                    return new FormUrlEncodedContent(kvpList);
                }
                else
                {
                    var requestUri = request.RequestUri.AbsoluteUri;
                    var invalidContentTypeException = new RequestMessageException("Current HttpContent type is not allowed with request retries", requestUri, request.Method, request.Content.GetType());
                    EventTrace.Log.Error($"Web request failed. {request.Method} {PiiFormat.Url.ToPiiString(requestUri)}: HttpContent of type {request.Content.GetType()} can not be handled with request retries.", invalidContentTypeException);
                    throw invalidContentTypeException;
                }
            }

            /// <summary>
            /// Copies the method, URI, version, properties and headers. The properties are the same
            /// object references, and content headers come from the rebuilt content.
            /// </summary>
            private static async Task<HttpRequestMessage> CloneHttpRequestMessageAsync(HttpRequestMessage request)
            {
                HttpContent clonedContent = await CloneContentAsync(request);

                var clone = new HttpRequestMessage(request.Method, request.RequestUri)
                {
                    Content = clonedContent,
                    Version = request.Version
                };

                foreach (var prop in request.Properties)
                {
                    clone.Properties.Add(prop);
                }

                foreach (var header in request.Headers)
                {
                    clone.Headers.TryAddWithoutValidation(header.Key, header.Value);
                }

                return clone;
            }

            private static void FailClientOperation(WebClientException ex, Operation operation)
            {
                FailClientOperation(ex.StatusCode, ex.ResponseBody, ex.ResponseHeaders, ex, operation);
            }

            private static async Task FailClientOperationAsync(HttpResponseException ex, Operation operation)
            {
                // The body is read only to record the failure. The exception is rethrown by the
                // caller afterwards.
                var response = ex.Response;

                var responseBody = await response.Content.ReadAsStringAsync();
                var responseHeaders = GetResponseHeadersToReport(response.Headers);

                FailClientOperation(response.StatusCode, responseBody, responseHeaders, ex, operation);
            }

            private static void FailClientOperation(HttpStatusCode statusCode, string responseBody, IEnumerable<string> responseHeaders, Exception exception, Operation operation)
            {
                // For example, 408 maps to Timeout, 404 to ClientError, and 500 to Failure.
                var is4xx = (int)statusCode >= 400 && (int)statusCode < 500;
                var resultState = statusCode == HttpStatusCode.RequestTimeout ? ResultState.Timeout : is4xx ? ResultState.ClientError : ResultState.Failure;
                // The body goes through PiiFormat before logging. Headers are joined as
                // "Name=value; Name=value".
                var serializedResponse = EventTrace.Serialize(new
                {
                    responseBody = PiiFormat.Default.ToPiiString(responseBody),
                    responseHeaders = string.Join("; ", responseHeaders)
                });
                
                operation.Fail(resultSignature: ((int)statusCode).ToString(), exception: exception, resultDetails: serializedResponse, failureState: resultState);
            }

            private Uri CreateUri(string relativeUri)
            {
                if (!string.IsNullOrWhiteSpace(_client.BaseAddress))
                {
                    return new Uri(new Uri(_client.BaseAddress), relativeUri);
                }
                else
                {
                    return new Uri(relativeUri);
                }
            }

            /// <summary>
            /// Streams the body through a JsonTextReader with default serializer settings. The
            /// finally block disposes the response whether deserialization succeeds or throws.
            /// </summary>
            private static async Task<T> DeserializeAsync<T>(HttpResponseMessage responseMessage)
            {
                try
                {
                    using (var streamReader = new StreamReader(await responseMessage.Content.ReadAsStreamAsync()))
                    {
                        using (var jsonReader = new JsonTextReader(streamReader))
                        {
                            var serializer = new JsonSerializer();

                            return serializer.Deserialize<T>(jsonReader);
                        }
                    }
                }
                finally
                {
                    responseMessage.Dispose();
                }
            }

            /// <summary>
            /// Success codes and ignored error codes pass through. Any other code throws
            /// WebClientException with the request URI, reason phrase, body and headers. The
            /// response is disposed before the exception leaves, so the body is read first.
            /// </summary>
            private async Task EnsureSuccessAsync(HttpResponseMessage responseMessage)
            {
                if (!responseMessage.IsSuccessStatusCode)
                {
                    try
                    {
                        if (!ExistsInIgnoreStatusCodes(responseMessage))
                        {
                            var requestUri = responseMessage.RequestMessage.RequestUri.AbsoluteUri;

                            var responseBody = await responseMessage.Content.ReadAsStringAsync();
                            // The verbatim string matches the literal escape text
                            // backslash-r-backslash-n in the body and replaces it with real line
                            // breaks.
                            responseBody = responseBody.Replace(@"\r\n", Environment.NewLine);

                            throw new WebClientException($"Web request failed: {responseMessage.RequestMessage.Method} '{PiiFormat.Url.ToPiiString(requestUri)}' status: {responseMessage.StatusCode}", responseMessage.StatusCode)
                            {
                                RequestUri = requestUri,
                                ReasonPhrase = responseMessage.ReasonPhrase,
                                ResponseBody = responseBody,
                                ResponseHeaders = GetResponseHeadersToReport(responseMessage.Headers)
                            };
                        }
                    }
                    catch
                    {
                        responseMessage.Dispose();
                        throw;
                    }
                }
            }

            /// <summary>
            /// Each header value gets its own entry, so a header "Vary" with values a and b gives
            /// "Vary=a" and "Vary=b".
            /// </summary>
            private static IEnumerable<string> GetResponseHeadersToReport(HttpResponseHeaders headers) =>
                headers.SelectMany(keyValuesPair => keyValuesPair.Value.Select(value => $"{keyValuesPair.Key}={value}"));

            private bool ShouldSimulateErrors(string actionName)
            {
                var simulateFailuresList = _client._simulateFailuresFor;
                if (simulateFailuresList == null || simulateFailuresList.Count == 0)
                {
                    return false;
                }

                // Exact, case-sensitive matches against four patterns. For service "Orders" and
                // action "Get", any of "*:*", "Orders:Get", "Orders:*" or "*:Get" turns simulation
                // on.
                return simulateFailuresList.Contains("*:*")
                    || simulateFailuresList.Contains(_client.TargetService + ":" + actionName)
                    || simulateFailuresList.Contains(_client.TargetService + ":*")
                    || simulateFailuresList.Contains("*:" + actionName);
            }
        }

        /// <summary>
        /// Only the names matter: SendAsync upper-cases them into HTTP method strings.
        /// </summary>
        private enum HttpVerb
        {
            Get = 0,
            Post = 1,
            Put = 2,
            Delete = 3,
            Patch = 4
        }

        /// <summary>
        /// Do not use this class to initialize a webrequest
        /// </summary>
        private class FailureSimulatingHttpMessageHandler : HttpMessageHandler
        {
            /// <summary>
            /// Answers every request with a 500 without sending it. The request is attached so
            /// EnsureSuccessAsync can report its method and URI. Unless 500 is ignored, the send
            /// then fails as a real 500 would, and if 500 is retryable every attempt gets the same
            /// reply.
            /// </summary>
            protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
            {
                // Return 500 before actually sending the request out over the wire
                var responseObj = new HttpResponseMessage(HttpStatusCode.InternalServerError) {RequestMessage = request};

                return Task.FromResult(responseObj);
            }
        }
    }
}
