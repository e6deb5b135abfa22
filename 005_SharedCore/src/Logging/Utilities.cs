/*
 * Provides logging helpers. One extracts a host name. The other finds the caller's tenant, user
 * and user type, first from the current Operation's property bag and then from services in a
 * dependency resolver.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Web.Http.Dependencies;
using Shared.Core.Security;
using Shared.Core.Utilities;

namespace Shared.Core.Logging
{
    public static class Utilities
    {
        /// <summary>
        /// Extracts the host from uri.
        /// </summary>
        public static string GetHostName(string uri, IWebClient webClient = null)
        {
            try
            {
                // A non-null BaseAddress on the client takes precedence over the uri argument. Any
                // parse failure yields "N/A".
                var uriString = webClient?.BaseAddress ?? uri;
                return new Uri(uriString).Host;
            }
            catch
            {
                return "N/A";
            }
        }

        internal static bool TryGetUserInfo(ref string tenantId, ref string userId, ref string userType, IDependencyResolver dependencyResolver = null)
        {
            IDictionary<string, string> dictionary = Operation.CurrentOperation?.GetPropertyBag();
            // Both keys must exist. TryGetValue writes through the ref arguments, so a missing key
            // resets that argument to null even though the method goes on to the resolver.
            // userType is left unchanged on this path. A value may hold several entries that
            // AddProperty joined with ';'.
            if ((dictionary?.TryGetValue("tenantId", out tenantId) ?? false) &&
                (dictionary?.TryGetValue("userId", out userId) ?? false))
            {
                return true;
            }

            if (dependencyResolver == null)
            {
                throw new InvalidOperationException("user information not in operaton and null dependencyResolver");
            }
            var userIdResolver = (IUserIdResolver)dependencyResolver.GetService(typeof(IUserIdResolver));
            var userFactory = (IUserFactory)dependencyResolver.GetService(typeof(IUserFactory));
            // An anonymous caller or a missing service returns false instead of throwing, unlike a
            // null resolver.
            if (userFactory == null || userIdResolver == null || userIdResolver.IsAnonymous())
            {
                return false;
            }

            var user = userFactory.GetUser();
            tenantId = user.TenantId;
            userId = user.Id;
            userType = user.UserType.ToString();
            return true;
        }
    }
}
