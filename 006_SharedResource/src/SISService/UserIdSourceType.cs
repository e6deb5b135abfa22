namespace Shared.Resource.SISService
{
    /// <summary>
    /// Source data field which contains the user Id
    /// </summary>
    public enum UserIdSourceType
    {
        /// <summary>
        /// Use 'SisId' column as user id
        /// </summary>
        SISId = 1,

        /// <summary>
        /// Use 'Email' column as user id
        /// </summary>
        Email = 2,

        /// <summary>
        /// User 'ADAlias' column as user id
        /// </summary>
        ADAlias = 3,

        /// <summary>
        /// Dynamic
        /// </summary>
        Dynamic = 4,
    }
}
