/*
 * Implicit values run from 0 to 3, so ServicePrincipal is the default.
 */
namespace Shared.Resource.AzureRbacService
{
    public enum DirectoryObjectType
    {
        ServicePrincipal,
        User,
        Group,
        AdministrativeUnit,
    }
}
