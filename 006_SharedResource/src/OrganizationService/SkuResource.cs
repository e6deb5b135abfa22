namespace Shared.Resource.OrganizationService
{
    /// <inheritdoc cref="Resource" />
    /// <summary>
    /// Contains metadata for a given SKU
    /// </summary>
    public class SkuResource : Resource
    {
        /// <summary>
        /// used to hold the name of the resource for the HATEOAS implementation
        /// </summary>
        const string RelName = "Sku";

        /// <inheritdoc cref="Rel"/>
        public override string Rel { get { return RelName; } }

        /// <summary>
        /// ObjectId
        /// </summary>
        public string ObjectId { get; set; }

        /// <summary>
        /// The sku ID
        /// </summary>
        public string SkuId { get; set; }

        /// <summary>
        /// The sku part number
        /// </summary>
        public string SkuPartNumber { get; set; }

        /// <summary>
        /// CapabilityStatus
        /// </summary>
        public string CapabilityStatus { get; set; }

        /// <summary>
        /// PrepaidEnabledUnits
        /// </summary>
        public int PrepaidEnabledUnits { get; set; }

        /// <summary>
        /// ConsumedUnits
        /// </summary>
        public int ConsumedUnits { get; set; }

        /// <summary>
        /// WarningUnits
        /// </summary>
        public int WarningUnits { get; set; }

        /// <summary>
        /// SuspendedUnits
        /// </summary>
        public int SuspendedUnits { get; set; }

        /// <summary>
        /// Whether the Sku has the Office360 service plan or not
        /// </summary>
        public bool HasOfficeServicePlan { get; set; }

        /// <summary>
        ///  Whether the Sku has the Telemetry service plan or not (aka SDS)
        /// </summary>
        public bool HasSdsServicePlan { get; set; }

        /// <summary>
        ///  Whether the Sku has the Teacher Analytics service plan or not
        /// </summary>
        public bool HasTeacherAnalyticsServicePlan { get; set; }
    }
}
