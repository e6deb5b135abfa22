using System.Collections.Generic;
using Shared.Core.Logging;
using System.Diagnostics.CodeAnalysis;

namespace Shared.Resource.SISService
{
    /// <summary>
    /// A representation of the user selection.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class SISVendorSelectionInput : IMeasurable
    {
        #region Properties
        /// <summary>
        /// The datasource name.
        /// </summary>
        public DataSourceType DataSource { get; set; }

        /// <summary>
        /// Setup.
        /// </summary>
        public UsersSyncSetupType UserSyncSetup { get; set; }

        /// <summary>
        /// User Id
        /// </summary>
        public UserIdSourceType UserIdSource { get; set; }

        /// <summary>
        /// The 2 letter country code.
        /// </summary>
        public string TwoLetterCountryCode { get; set; }

        /// <summary>
        /// The tenant id.
        /// </summary>
        public string TenantId { get; set; }

        /// <summary>
        /// Gets or sets Oneroster provider.
        /// </summary>
        public string OneRosterProvider { get; set; }

        /// <summary>
        /// Gets or sets authentication requested.
        /// </summary>
        public AuthenticationMethod? AuthType { get; set; }
        #endregion

        #region Implementation of IMeasurable
        /// <inheritdoc />
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "This is needed to satisfy IMeasurable interface.")]
        public IDictionary<string, string> GetMetricDimensions()
        {
            return new Dictionary<string, string>()
            {
                { "DataSource", DataSource.ToString() },
                { "UserSyncSetup", UserSyncSetup.ToString() },
                { "UserIdSource", UserIdSource.ToString() },
                { "TwoLetterCountryCode", TwoLetterCountryCode },
            };
        }

        /// <inheritdoc />
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "This is needed to satisfy IMeasurable interface.")]
        public long GetMetricValue()
        {
            return 1;
        }
        #endregion
    }
}
