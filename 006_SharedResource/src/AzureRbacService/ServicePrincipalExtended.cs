/*
 * Extends the Graph client ServicePrincipal with a nullable MicrosoftFirstParty flag read from
 * JSON.
 */
namespace Shared.Resource.AzureRbacService
{
    using Microsoft.Azure.ActiveDirectory.GraphClient;

    using Newtonsoft.Json;

    public class ServicePrincipalExtended : ServicePrincipal
    {
        [JsonProperty(PropertyName = "microsoftFirstParty")]
#pragma warning disable CS0108 // '---' hides inherited member '---'. Use the new keyword if hiding was intended.
        public bool? MicrosoftFirstParty { get; set; }
#pragma warning restore CS0108 // '---' hides inherited member '---'. Use the new keyword if hiding was intended.
    }
}
