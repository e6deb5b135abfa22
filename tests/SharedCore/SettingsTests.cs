using System.Configuration;
using Shared.Core.Configuration;
using Xunit;

namespace Tests.SharedCore
{
    [Collection(SharedCoreCollection.Name)]
    public class SettingsTests
    {
        [Fact]
        public void Settings_ReadTypedValuesListsTenantsFlightsAndSecuredSettings()
        {
            var settings = new ApplicationSettings();
            var flights = new FlightConfiguration();

            Assert.Equal(3, settings.GetSetting<int>("RetryCount"));
            Assert.True(settings.GetSetting<bool>("EnableIPWhiteList"));
            Assert.Equal(7, settings.GetSetting("NoSuchSetting", 7, throwIfKeyNotFound: false));
            Assert.Equal(new[] { "*.contoso.edu", "fabrikam.org" }, settings.GetSettingValueList("TenantDomains", true, ","));
            Assert.True(settings.IsUserInTenantList("teacher@north.contoso.edu", "TenantDomains"));
            Assert.False(settings.IsUserInTenantList("teacher@contoso.com", "TenantDomains"));

            Assert.Equal(new[] { "SampleFlight", "Everyone" }, flights.GetFlightsForUser("PILOT@fabrikam.org", null, FlightPlatform.Web));
            Assert.True(flights.IsUserInFlight("someone@contoso.edu", "TENANT-1", FlightPlatform.Web, FlightName.SampleFlight));
            Assert.False(flights.IsUserInFlight("someone@contoso.edu", "tenant-2", FlightPlatform.Web, FlightName.SampleFlight));
            Assert.False(flights.IsUserInFlight("someone@contoso.edu", "tenant-1", FlightPlatform.Web, "NoSuchFlight"));

            Assert.Equal("secret-key", SecuredAppSettings.Settings["ApiKey"]);
        }

        [Theory]
        [InlineData("NoSuchSetting")]
        [InlineData("TenantDomains")]
        public void GetSetting_MissingOrUnconvertibleValueThrows(string key)
        {
            Assert.Throws<ConfigurationErrorsException>(() => new ApplicationSettings().GetSetting<int>(key));
        }

        [Fact]
        public void IsUserInTenantList_AbsentListRestrictsNoOne()
        {
            Assert.True(new ApplicationSettings().IsUserInTenantList("teacher@contoso.com", "NoSuchSetting"));
        }
    }
}
