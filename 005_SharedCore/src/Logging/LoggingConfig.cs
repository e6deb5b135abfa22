using System;
using System.Reflection;
using Diagnostics = System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Net.NetworkInformation;
using System.Linq;
using System.IO;
using Microsoft.WindowsAzure.ServiceRuntime;
using Microsoft.Azure;
using System.Web;
using TraceWriter = System.Diagnostics.TextWriterTraceListener;

namespace Shared.Core.Logging
{
    /// <summary>
    /// Provides config settings for logging from the environment, app.config and machine.config 
    /// </summary>
    public static class LoggingConfig
    {
        /// <summary>
        /// Role instance format, append _01 to the role name
        /// </summary>
        private const string DefaultRoleInstanceFormat = "{0}_01";

        /// <summary>
        /// Default role name, local dev only
        /// </summary>
        private const string DefaultRole = "Local";

        /// <summary>
        /// App setting name for the monitoring tenant id
        /// </summary>
        private const string MonitoringTenantAppSetting = "MonitoringTenant";

        /// <summary>
        /// App setting name for the monitoring role name
        /// </summary>
        private const string MonitoringRoleAppSetting = "MonitoringRole";

        /// <summary>
        /// Default source name used when initializing event log and trace logs
        /// </summary>
        private const string DefaultEventLogName = "TelbeRia";

        /// <summary>
        /// Event source when GENEVA registry entry is missing
        /// </summary>
        private const string EventLogSourcePrefix = "TelbeRia";

        /// <summary>
        /// Explicitly initializes trace logging and, when cmaLoggingEnabled is set, IFX and metrics
        /// </summary>
        public static void ConfigureTraceLogging(string module = null, bool cmaLoggingEnabled = true, bool localTraceEnabled = true, [CallerMemberName] string callingMember = "", [CallerFilePath] string callingMemberFile = "", [CallerLineNumber] int callingMemberLine = 0)
        {
            if (!TryGetMonitoringAppSetting(MonitoringTenantAppSetting, out string tenant) && cmaLoggingEnabled)
            {
                return;
            }

            var role = DefaultRole;
            var roleInstance = String.Format(DefaultRoleInstanceFormat, role);

            /// Leverage azure role/instance details if available
            if (RoleEnvironment.IsAvailable)
            {
                if (!TryGetMonitoringAppSetting(MonitoringRoleAppSetting, out role))
                {
                    role = RoleEnvironment.CurrentRoleInstance.Role.Name;
                }

                roleInstance = RoleEnvironment.CurrentRoleInstance.Id;
            }

            // Retrieve module name from the web application or the calling file if not available.
            if (module == null)
            {
                try
                {
                    // Request the base type of the Global.asax type, which is the web application's own type.
                    module = System.Web.Compilation.BuildManager.GetGlobalAsaxType()?.BaseType?.Assembly.GetName().Name;
                }
                catch
                {
                    // Ignore
                }
            }

            module = module ?? Path.GetFileNameWithoutExtension(callingMemberFile);

            TryGetMonitoringAppSetting("AzureRegion", out string cloudLocation);
            EventTrace.Log.Initialize(tenant, role, roleInstance, module, cloudLocation, localTraceEnabled: localTraceEnabled, cmaLoggingEnabled);
            EventTrace.Log.Startup(callingMember, callingMemberFile, callingMemberLine);
        }

        private static bool TryGetMonitoringAppSetting(string appSettingKey, out string value)
        {
            value = CloudConfigurationManager.GetSetting(appSettingKey);

            if (!string.IsNullOrWhiteSpace(value))
            {
                return true;
            }

            return false;
        }
    }

}
