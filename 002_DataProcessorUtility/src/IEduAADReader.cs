/*
 * Contract for reading education directory objects through the Graph client. Entities of one type
 * can be fetched as typed objects or as EntityData keyed by an anchor property mapping. Both can
 * be narrowed by optional query filters.
 */
using DataProcessor.Utility.DataModels;
using Microsoft.Azure.ActiveDirectory.GraphClient;
using Microsoft.Azure.ActiveDirectory.GraphClient.Education;
using Shared.Resource.SISInventory;
using Shared.Resource.SISInventory.Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace DataProcessor.Utility
{
    public interface IEduAADReader
    {
        Task<List<EntityData>> GetResourceDataAsync<TSourceEntity>(PropertyMapping anchorProperty, IEnumerable<string> queryFilters = null) where TSourceEntity : class, new();
        Task<List<TSourceEntity>> GetResourcesEntitiesAsync<TSourceEntity>(IEnumerable<string> queryFilters = null) where TSourceEntity : new();
        /// <summary>
        /// Builds parent-to-reference pairs for the given entities from two property mappings. Both
        /// type arguments must be education directory objects with a parameterless constructor.
        /// getOwners defaults to false.
        /// </summary>
        Task<IEnumerable<EntityReferenceData>> GetReferencesAsync<TSourceEntity, TMemberEntity>(List<TSourceEntity> entities, PropertyMapping parentPropertyMapping, PropertyMapping referencePropertyMapping, bool getOwners = false)
            where TMemberEntity : class, IEducationObjectBase, IDirectoryObject, new()
            where TSourceEntity : class, IEducationObjectBase, IDirectoryObject, new();
    }
}
