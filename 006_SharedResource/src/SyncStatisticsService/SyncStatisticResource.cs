namespace Shared.Resource.SyncStatisticsService
{
    /// <inheritdoc cref="Resource" />
    /// <summary>
    /// The sync statistics of a profile.
    /// </summary>
    public class SyncStatisticResource : Resource
    {
        /// <summary>
        /// used to hold the name of the resource for the HATEOAS implementation
        /// </summary>
        const string RelName = "SyncStatistic";

        /// <inheritdoc cref="Rel"/>
        public override string Rel
        {
            get { return RelName; }
        }
    }
}
