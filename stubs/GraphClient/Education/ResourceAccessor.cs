// Stand-in for the directory Graph client's resource accessor and paged results (Microsoft.Azure.ActiveDirectory.GraphClient.Education):
// the members DataProcessor.Utility's EduAADReader calls. The directory lives on this machine: the graph root is a folder
// (or file URI) holding one JSON file per tenant, <tenant id>.json, an array of the directory objects, each with
// "objectId", "objectType", the education object type and the other attributes by their directory names, and the
// ids of its "members" and "owners".
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;

namespace Microsoft.Azure.ActiveDirectory.GraphClient.Education
{
    /// <summary>
    /// One page of directory objects.
    /// </summary>
    /// <typeparam name="T">The type of the objects.</typeparam>
    public interface IPagedResult<T>
    {
        IEnumerable<T> Data { get; }

        bool MorePagesAvailable { get; }

        Task<IPagedResult<T>> LoadPageAsync();
    }

    /// <summary>
    /// One page of directory objects.
    /// </summary>
    /// <typeparam name="T">The type of the objects.</typeparam>
    public class PagedResult<T> : IPagedResult<T>
    {
        private readonly List<T> following;
        private readonly int pageSize;

        internal PagedResult(List<T> objects, int pageSize)
        {
            this.pageSize = pageSize;
            Data = objects.Take(pageSize).ToList();
            following = objects.Skip(pageSize).ToList();
            MorePagesAvailable = following.Count > 0;
        }

        public IEnumerable<T> Data { get; set; }

        public bool MorePagesAvailable { get; set; }

        public Task<IPagedResult<T>> LoadPageAsync()
        {
            if (!MorePagesAvailable)
            {
                throw new InvalidOperationException("No more pages are available.");
            }

            return Task.FromResult<IPagedResult<T>>(new PagedResult<T>(following, pageSize));
        }
    }

    /// <summary>
    /// Reads the education objects of a tenant's directory.
    /// </summary>
    public class ResourceAccessor
    {
        private const int PageSize = 100;
        private const string ObjectIdName = "objectId";

        private string tenantId;
        private string tenantFile;
        private Func<Task<string>> getAccessTokenTask;

        public ResourceAccessor()
        {
        }

        public Task InitializeAsync(string tenantId, Func<Task<string>> getAccessTokenTask, string graphRootUrl)
        {
            Uri graphRootUri;
            var graphRoot = Uri.TryCreate(graphRootUrl, UriKind.Absolute, out graphRootUri) && graphRootUri.IsFile ? graphRootUri.LocalPath : graphRootUrl;
            if (!Directory.Exists(graphRoot))
            {
                throw new DirectoryNotFoundException("The graph root " + graphRootUrl + " is not a folder of this machine.");
            }

            this.tenantId = tenantId;
            this.tenantFile = Path.Combine(graphRoot, tenantId + ".json");
            this.getAccessTokenTask = getAccessTokenTask;
            return Task.FromResult(0);
        }

        public Task<IPagedResult<T>> GetResourcesAsync<T>()
        {
            return GetResourcesAsync<T>(new List<QueryOption>());
        }

        public async Task<IPagedResult<T>> GetResourcesAsync<T>(List<QueryOption> queryOptions)
        {
            var directoryObjects = await ReadDirectoryAsync();
            return ToPage<T>(directoryObjects.Where(directoryObject => Matches(directoryObject, queryOptions)));
        }

        public Task<IPagedResult<T>> GetMembersAsync<T>(IDirectoryObject entity)
        {
            return GetLinkedObjectsAsync<T>(entity, "members");
        }

        public Task<IPagedResult<T>> GetOwnersAsync<T>(IDirectoryObject entity)
        {
            return GetLinkedObjectsAsync<T>(entity, "owners");
        }

        private async Task<IPagedResult<T>> GetLinkedObjectsAsync<T>(IDirectoryObject entity, string link)
        {
            var directoryObjects = await ReadDirectoryAsync();
            var container = directoryObjects.SingleOrDefault(directoryObject => (string)directoryObject[ObjectIdName] == entity.ObjectId);
            if (container == null)
            {
                throw new KeyNotFoundException("Resource " + entity.ObjectId + " does not exist in tenant " + tenantId + ".");
            }

            var linkedIds = container[link]?.Values<string>().ToList() ?? new List<string>();
            return ToPage<T>(directoryObjects.Where(directoryObject => linkedIds.Contains((string)directoryObject[ObjectIdName])));
        }

        private async Task<List<JObject>> ReadDirectoryAsync()
        {
            // In this stub the token is fetched for every read but only checked for being empty,
            // and it is never sent anywhere, because the objects come from the local tenant file;
            // a Graph client instead sends the token with its requests to the directory service.
            var accessToken = await getAccessTokenTask();
            if (string.IsNullOrEmpty(accessToken))
            {
                throw new UnauthorizedAccessException("Access token missing or malformed.");
            }

            if (!File.Exists(tenantFile))
            {
                throw new InvalidOperationException("Tenant " + tenantId + " does not exist.");
            }

            return JArray.Parse(File.ReadAllText(tenantFile)).Children<JObject>().ToList();
        }

        /// <summary>
        /// Keeps the objects of T's education object type and converts them to T by their directory names.
        /// </summary>
        private static IPagedResult<T> ToPage<T>(IEnumerable<JObject> directoryObjects)
        {
            var educationObjectType = (Activator.CreateInstance<T>() as IEducationObjectBase)?.EducationObjectType;
            var entities = directoryObjects
                .Where(directoryObject => (string)directoryObject[EducationAttribute.ObjectType] == educationObjectType)
                .Select(directoryObject => directoryObject.ToObject<T>())
                .ToList();
            return new PagedResult<T>(entities, PageSize);
        }

        /// <summary>
        /// Applies the filter options in order, each joined to the ones before it by its logical operator.
        /// </summary>
        private static bool Matches(JObject directoryObject, List<QueryOption> queryOptions)
        {
            bool? matches = null;
            foreach (var queryOption in queryOptions)
            {
                if (queryOption.QueryType != QueryType.Filter && queryOption.QueryType != QueryType.Custom)
                {
                    throw new NotSupportedException("Query option " + queryOption.QueryType + " is not supported.");
                }

                var value = (string)directoryObject.GetValue(queryOption.Name, StringComparison.OrdinalIgnoreCase);
                bool optionMatches;
                switch (queryOption.ComparisonOperator)
                {
                    case ComparisonOperator.Equal:
                        optionMatches = string.Equals(value, queryOption.Value, StringComparison.OrdinalIgnoreCase);
                        break;
                    case ComparisonOperator.GreaterThanOrEqual:
                        optionMatches = value != null && string.Compare(value, queryOption.Value, StringComparison.OrdinalIgnoreCase) >= 0;
                        break;
                    case ComparisonOperator.LessThanOrEqual:
                        optionMatches = value != null && string.Compare(value, queryOption.Value, StringComparison.OrdinalIgnoreCase) <= 0;
                        break;
                    case ComparisonOperator.StartsWith:
                        optionMatches = value != null && value.StartsWith(queryOption.Value, StringComparison.OrdinalIgnoreCase);
                        break;
                    default:
                        throw new NotSupportedException("Comparison operator " + queryOption.ComparisonOperator + " is not supported.");
                }

                if (matches == null)
                {
                    matches = optionMatches;
                }
                else if (queryOption.LogicalOperator == LogicalOperator.Or)
                {
                    matches = matches.Value || optionMatches;
                }
                else
                {
                    matches = matches.Value && optionMatches;
                }
            }

            return matches ?? true;
        }
    }
}
