/*
 * Redeclares ServicePlans with new as a list of extended items mapped to JSON servicePlans;
 * references typed as ISubscribedSku still see the base member.
 */
namespace Shared.Resource.OrganizationService
{
    using System.Collections.Generic;

    using Microsoft.Azure.ActiveDirectory.GraphClient;

    using Newtonsoft.Json;

    public interface ISubscribedSkuExtended : ISubscribedSku
    {
        [JsonProperty(PropertyName = "servicePlans")]
        new IList<ServicePlanInfoExtended> ServicePlans { get; set; }
    }
}
