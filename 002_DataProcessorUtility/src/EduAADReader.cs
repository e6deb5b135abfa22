/*
 * Reads education directory objects through a per-tenant ResourceAccessor and flattens them into
 * EntityData rows keyed by a chosen anchor property, plus parent-to-member reference pairs.
 * Accessors are created once per tenant and kept in a static dictionary shared by every reader
 * instance. Resource fetches either request everything or run one displayName range query per
 * filter, then follow paging until no pages remain. ConvertToRowData turns objects into string
 * property bags by reflection and drops duplicate anchor values. GetReferencesAsync walks parents
 * one at a time, fetches their members or owners, and pairs each member's anchor with its
 * parent's.
 */
using DataProcessor.Utility.DataModels;
using Microsoft.Azure.ActiveDirectory.GraphClient;
using Microsoft.Azure.ActiveDirectory.GraphClient.Education;
using Shared.Resource;
using Shared.Resource.SISInventory.Models;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

namespace DataProcessor.Utility
{
    public class EduAADReader : IEduAADReader
    {
        /// <summary>
        /// Caps the parallel loops below that start queries, page through results and convert rows.
        /// </summary>
        private const int DegreeOfParallelism = 15;
        private readonly string tenantId;
        private readonly Func<Task<string>> getAccessTokenTask;
        private readonly string graphRootUrl;
        /// <summary>
        /// Static, so accessors built by one reader are reused by any other reader for the same
        /// tenant id.
        /// </summary>
        private static readonly ConcurrentDictionary<string, ResourceAccessor> ResourceAccessor = new ConcurrentDictionary<string, ResourceAccessor>();

        public EduAADReader(string tenantId, Func<Task<string>> getAccessTokenTask, string graphRootUrl)
        {
            this.tenantId = tenantId;
            this.getAccessTokenTask = getAccessTokenTask;
            this.graphRootUrl = graphRootUrl;
        }

        public async Task<List<EntityData>> GetResourceDataAsync<TSourceEntity>(PropertyMapping anchorProperty, IEnumerable<string> queryFilters = null) where TSourceEntity : class, new()
        {
            var entities = await this.GetResourcesEntitiesAsync<TSourceEntity>(queryFilters);

            return this.ConvertToRowData(entities, anchorProperty);
        }

        public async Task<List<TSourceEntity>> GetResourcesEntitiesAsync<TSourceEntity>(IEnumerable<string> queryFilters = null) where TSourceEntity : new()
        {
            // With no filters, one unfiltered query is paged to the end; otherwise each filter
            // becomes its own range query and the pages are merged.
            var accessor = await GetAccessor(this.tenantId);
            var entities = new List<TSourceEntity>();

            if (queryFilters == null)
            {
                var result = await accessor.GetResourcesAsync<TSourceEntity>();
                entities = await this.GetDataFromAllPagesAsync((PagedResult<TSourceEntity>)result);
            }
            else
            {
                // Each filter is read as "low;high". The first group is greedy, so "a;b;c" yields
                // low "a;b" and high "c".
                var limitRegex = new Regex("(.*);(.*)", RegexOptions.Compiled, Constants.RegexTimeout);
                var queryresults = new ConcurrentBag<Task<IPagedResult<TSourceEntity>>>();

                // The loop only starts the query tasks; the thread blocks on their completion
                // afterwards, so failures surface as an AggregateException from WaitAll.
                Parallel.ForEach(queryFilters, new ParallelOptions { MaxDegreeOfParallelism = DegreeOfParallelism }, queryFilter =>
                {
                    var match = limitRegex.Match(queryFilter);
                    var queryOptions = new List<QueryOption>() {
                        new QueryOption(){QueryType=QueryType.Custom, Name="displayName", ComparisonOperator=ComparisonOperator.GreaterThanOrEqual, Value=match.Groups[1].Value },
                        new QueryOption(){QueryType=QueryType.Custom, Name="displayName", ComparisonOperator=ComparisonOperator.LessThanOrEqual, Value=match.Groups[2].Value }
                    };

                    queryresults.Add(accessor.GetResourcesAsync<TSourceEntity>(queryOptions));
                });
                Task.WaitAll(queryresults.ToArray());

                var pagedResults = new ConcurrentBag<Task<List<TSourceEntity>>>();
                // Reading result.Result cannot block here because every query task finished in the
                // WaitAll above.
                Parallel.ForEach(queryresults, new ParallelOptions { MaxDegreeOfParallelism = DegreeOfParallelism }, result =>
                {
                    pagedResults.Add(this.GetDataFromAllPagesAsync((PagedResult<TSourceEntity>)result.Result));
                });
                Task.WaitAll(pagedResults.ToArray());
                // Both bags are unordered, so entities from different filters come back in no
                // fixed order.
                foreach (var resource in pagedResults)
                {
                    entities.AddRange(resource.Result);
                }
            }

            return entities;
        }

        public async Task<IEnumerable<EntityReferenceData>> GetReferencesAsync<TSourceEntity, TMemberEntity>(List<TSourceEntity> entities, PropertyMapping parentPropertyMapping, PropertyMapping referencePropertyMapping, bool getOwners = false)
            where TSourceEntity : class, IEducationObjectBase, IDirectoryObject, new()
            where TMemberEntity : class, IEducationObjectBase, IDirectoryObject, new()
        {
            var referenceCollection = Enumerable.Empty<EntityReferenceData>();
            var accessor = await GetAccessor(this.tenantId);
            // Parent rows are built once up front, so each loop pass only needs to look up its
            // parent's anchor.
            var containerEntityData = this.ConvertToRowData(entities, parentPropertyMapping);
            foreach (var entity in entities)
            {
                IPagedResult<TMemberEntity> result;
                if (getOwners)
                {
                    result = await accessor.GetOwnersAsync<TMemberEntity>(entity);
                }
                else
                {
                    result = await accessor.GetMembersAsync<TMemberEntity>(entity);
                }

                var members = await this.GetDataFromAllPagesAsync((PagedResult<TMemberEntity>)result);
                // Finds the parent's row by ObjectId. If the anchor dedupe in ConvertToRowData
                // dropped that parent's row, the entity is converted alone so a SyncSourceId is
                // still available.
                var parentSourceId = (containerEntityData.SingleOrDefault(entityData => entityData.Properties["ObjectId"].Equals(entity.ObjectId)) ?? this.ConvertToRowData(new List<TSourceEntity> { entity }, parentPropertyMapping).Single()).SyncSourceId;
                var references = this.ConvertToRowData(members, referencePropertyMapping).Select(memberEntity => new EntityReferenceData
                {
                    ParentSourceId = parentSourceId,
                    ReferenceSourceId = memberEntity.SyncSourceId,
                });

                // Union removes pairs already collected from earlier parents, using
                // EntityReferenceData's equality, and ToList materializes the set on each pass.
                referenceCollection = referenceCollection.Union(references).ToList();
            }

            return referenceCollection;
        }

        /// <summary>
        /// Reflects over TSourceEntity's public properties once, then builds each row in parallel.
        /// Every value is stored as a string under its JSON name, and the property matching the
        /// anchor's TargetProperty, compared case-insensitively, supplies the row's SyncSourceId.
        /// </summary>
        private List<EntityData> ConvertToRowData<TSourceEntity>(List<TSourceEntity> entities, PropertyMapping anchorProperty) where TSourceEntity : new()
        {
            var properties = typeof(TSourceEntity).GetProperties();
            var concurrentRowDataList = new ConcurrentBag<EntityData>();

            Parallel.ForEach(entities, new ParallelOptions { MaxDegreeOfParallelism = DegreeOfParallelism }, entity =>
            {
                var rowData = new EntityData();
                foreach (var property in properties)
                {
                    string propertyName;
                    if (property.CustomAttributes.Any(customAttrib => customAttrib.AttributeType.FullName.Equals("Newtonsoft.Json.JsonPropertyAttribute", StringComparison.Ordinal)))
                    {
                        // The attribute's first constructor argument is used as the name. When the
                        // attribute has no arguments, the CLR property name is used instead.
                        propertyName = property.CustomAttributes.First(customAttrib => customAttrib.AttributeType.FullName.Equals("Newtonsoft.Json.JsonPropertyAttribute", StringComparison.Ordinal)).ConstructorArguments.FirstOrDefault().Value?.ToString() ?? property.Name;
                    }
                    else
                    {
                        propertyName = property.Name;
                    }

                    var value = property.GetValue(entity);
                    // Dictionary.Add throws if two properties resolve to the same name.
                    rowData.Properties.Add(propertyName, Convert.ToString(value));
                    if (propertyName.Equals(anchorProperty.TargetProperty, StringComparison.OrdinalIgnoreCase))
                    {
                        rowData.SyncSourceId = Convert.ToString(value);
                    }
                }

                concurrentRowDataList.Add(rowData);
            });

            // Rows are grouped by anchor value and one row is kept per non-empty value, while rows
            // with a null or empty anchor are all kept. For example, anchors A, A, B and null give
            // three rows. Which A row survives depends on bag order.
            return concurrentRowDataList.ToLookup(rowData => rowData.SyncSourceId).SelectMany(groupedRowData => string.IsNullOrEmpty(groupedRowData.Key) ? groupedRowData : groupedRowData.Take(1)).ToList();
        }

        /// <summary>
        /// Two concurrent first calls may both initialize an accessor. GetOrAdd returns whichever
        /// was stored first, and the other is discarded.
        /// </summary>
        private async Task<ResourceAccessor> GetAccessor(string tenantId)
        {
            ResourceAccessor accessor;
            if (ResourceAccessor.ContainsKey(tenantId))
            {
                accessor = ResourceAccessor[tenantId];
            }
            else
            {
                accessor = new ResourceAccessor();
                // The token delegate is wrapped, so the accessor asks this reader's provider each
                // time it needs a token.
                await accessor.InitializeAsync(tenantId, async () => await getAccessTokenTask(), graphRootUrl);
                accessor = ResourceAccessor.GetOrAdd(tenantId, accessor);
            }

            return accessor;
        }

        /// <summary>
        /// Returns null for a null first page. Otherwise it collects data from every page until
        /// MorePagesAvailable is false or a loaded page is not a PagedResult of TEntity.
        /// </summary>
        private async Task<List<TEntity>> GetDataFromAllPagesAsync<TEntity>(PagedResult<TEntity> pagedResult)
        {
            if (pagedResult == null)
            {
                return null;
            }

            var entities = new List<TEntity>();
            if (pagedResult.Data != null)
            {
                entities.AddRange(pagedResult.Data);
            }

            while (pagedResult != null && pagedResult.MorePagesAvailable)
            {
                pagedResult = await pagedResult.LoadPageAsync() as PagedResult<TEntity>;
                if (pagedResult != null && pagedResult.Data != null)
                {
                    entities.AddRange(pagedResult.Data);
                }
            }

            return entities;
        }
    }
}
