/*
 * Names two user sync setups; starting at 1 leaves the default 0 unnamed.
 */
namespace Shared.Resource.SISService
{
    public enum UsersSyncSetupType
    {
        NoSync = 1,

        DirSync = 2
    }
}
