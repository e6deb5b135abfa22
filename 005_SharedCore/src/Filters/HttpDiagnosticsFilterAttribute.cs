/*
 * Web API action filter that adds a named diagnostics entry to a JSON object carried in the
 * X-Classroom-Diagnostics response header. The entry holds the configured Azure region and the
 * role instance id, is built once in the constructor and is reused for each request. After an
 * action runs, any diagnostics JSON already on the System.Web response is parsed and removed
 * there. It is then extended with this filter's entry and written as compact JSON on the Web API
 * response, so filters with different property names build up one object.
 */
using System.Net.Http;
using System.Web;
using System.Web.Http;
using System.Web.Http.Controllers;
using System.Web.Http.Filters;
using Microsoft.WindowsAzure.ServiceRuntime;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Net.Http.Headers;
using Shared.Core.Configuration;
using Shared.Core.Models;

namespace Shared.Core.Filters
{
    public class HttpDiagnosticsFilterAttribute : ActionFilterAttribute
    {
        private readonly string _propertyName;
        private readonly DiagnosticsInfo _info;
        /// <summary>
        /// Instance id reported when the code runs outside an Azure role environment.
        /// </summary>
        private const string DefaultInstanceId = "None";

        public HttpDiagnosticsFilterAttribute(string propertyName, HttpConfiguration config)
        {
            this._propertyName = propertyName;
            // Settings come from the configuration's dependency resolver, so that resolver has to
            // be in place before the filter is constructed.
            var applicationSettings = config.DependencyResolver.GetService(typeof(IApplicationSettings)) as IApplicationSettings;
            this._info = new DiagnosticsInfo
            {
                Region = applicationSettings.GetSetting<string>("AzureRegion"),
                InstanceId = RoleEnvironment.IsAvailable ?
                             RoleEnvironment.CurrentRoleInstance.Id :
                             DefaultInstanceId
            };
        }

        public override void OnActionExecuted(HttpActionExecutedContext actionExecutedContext)
        {
            if (actionExecutedContext?.Response?.Headers == null)
            {
                return;
            }

            JObject existingProperties = null;

            HttpResponseHeaders headers = actionExecutedContext?.Response?.Headers;
            if (headers == null)
            {
                return;
            }
            // Only the first header value is parsed, and it must be a JSON object string or
            // JObject.Parse throws.
            var diagnosticsHeaders = HttpContext.Current?.Response.Headers.GetValues("X-Classroom-Diagnostics");
            if (diagnosticsHeaders != null && diagnosticsHeaders.Length > 0)
            {
                existingProperties = JObject.Parse(diagnosticsHeaders[0]);
                // The header is removed from the System.Web response so its content appears only
                // in the merged value added below.
                HttpContext.Current?.Response.Headers.Remove("X-Classroom-Diagnostics");
            }

            // This handles two different cases:
            // 1. There were no diagnostics headers set by the action.
            // 2. The existing value is null.
            existingProperties = existingProperties ?? new JObject();

            // JObject.Add throws if the parsed header already holds a property with this name, so
            // filters applied to one action need distinct property names.
            existingProperties.Add(_propertyName, JToken.FromObject(_info));
            headers.Add("X-Classroom-Diagnostics", existingProperties.ToString(Formatting.None));
            base.OnActionExecuted(actionExecutedContext);
        }
    }
}
