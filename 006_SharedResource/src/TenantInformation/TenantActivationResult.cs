namespace Shared.Resource.TenantInformation
{
    /// <summary>
    /// Enum referring to the outcomes of attempting to transition a suspended tenant to enabled
    /// </summary>
    public enum TenantActivationResult
    {
        NoAction = 0,
        Activated = 1,
        AlreadyActivated = 2,
        Failed = 3
    }
}
