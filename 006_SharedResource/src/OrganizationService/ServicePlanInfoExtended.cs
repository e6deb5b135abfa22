namespace Shared.Resource.OrganizationService
{
    /// <summary>
    /// A service plan of a subscribed license
    /// </summary>
    public class ServicePlanInfoExtended
    {
    }
}
