/*
 * Covers how connection settings are built and read. Data providers fill a copy of a SIS's
 * template settings with their secrets, and secrets are looked up by display name and kind. A JSON
 * converter picks the concrete OAuth settings type from a type tag, and a service setting maps to
 * a table-storage entity keyed by its name.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.WindowsAzure.Storage;
using Newtonsoft.Json;
using Shared.Resource;
using Shared.Resource.ProfileManagement;
using Shared.Resource.SISInventory.Models;
using Shared.Resource.SISService;
using Xunit;

namespace Tests.SharedResource
{
    public class SettingsTests
    {
        /// <summary>
        /// Template settings for a SIS: one Automatic Clever entry whose two hidden secrets have
        /// null values, which a provider is expected to fill.
        /// </summary>
        private static SIS CleverSis()
        {
            var settings = new SyncConnectionSettingsResource { SyncOption = SyncOption.Automatic, DataSource = DataSourceType.Clever, StorageAccountName = "store" };
            settings.Embedded.AuthenticationSecrets.Add(AuthenticationSecretResource.FromHiddenSecret("district id", null));
            settings.Embedded.AuthenticationSecrets.Add(AuthenticationSecretResource.FromHiddenSecret("district token", null));
            return new SIS { SupportedConnectionSettings = new List<SyncConnectionSettingsResource> { settings } };
        }

        [Fact]
        public void ProvidersFillACloneOfTheSisConnectionSettingsAndListTheirSecrets()
        {
            var sis = CleverSis();
            var csv = new CsvSdsV2DataProvider();

            // The provider returns a copy of the SIS's first supported settings and fills each
            // secret whose display name matches one of its own.
            var clever = new CleverDataProvider { DistrictId = "d-1", Token = "tok" }.GetConnectionSettings(sis);
            var canvasSecrets = new CanvasDataProvider { ConnectionUrl = "https://canvas.example", RefreshToken = "rt" }.GetAuthenticationSecrets().ToList();
            var cleverSecrets = new CleverDataProvider { DistrictId = "d-1", Token = "tok" }.GetAuthenticationSecrets();

            Assert.NotSame(sis.SupportedConnectionSettings[0], clever);
            Assert.Equal((SyncOption.Automatic, DataSourceType.Clever, "store"), (clever.SyncOption, clever.DataSource, clever.StorageAccountName));
            // Lookup by display name ignores case, so "DISTRICT ID" finds the "district id"
            // secret.
            Assert.Equal("d-1", clever.GetSecretValueString("DISTRICT ID"));
            Assert.Equal("tok", clever.Embedded.FindSecret("district token", "HiddenSecret"));
            // The template's secrets stay null, so filling the copy does not write through to the
            // SIS.
            Assert.All(sis.SupportedConnectionSettings[0].Embedded.AuthenticationSecrets, secret => Assert.Null(secret.SecretValue));
            // Canvas lists its secrets in a fixed order, each with its own kind: the URL as Text
            // and the refresh token as Password.
            Assert.Equal(new[] { ("web access URL", "Text", "https://canvas.example"), ("refresh token", "Password", "rt") },
                canvasSecrets.Select(s => (s.SecretDisplayName, s.SecretKind, (string)s.SecretValue)));
            // Clever's secret values come in order: district id, then token.
            Assert.Equal(new object[] { "d-1", "tok" }, cleverSecrets.Select(s => s.SecretValue));
            Assert.False(csv.Customizations.SectionInternal.AllowDisplayNameUpdate);
            // The CSV provider also copies the SIS template, so it reports the template's Clever
            // data source rather than a CSV one.
            Assert.Equal(DataSourceType.Clever, csv.GetConnectionSettings(sis).DataSource);
            // Each factory method sets SecretKind to the matching kind name.
            Assert.Equal(new[] { "File", "Text", "Uri", "Email", "Password", "HiddenSecret" },
                new[]
                {
                    AuthenticationSecretResource.FromFile("n", 1), AuthenticationSecretResource.FromText("n", 1), AuthenticationSecretResource.FromUri("n", 1),
                    AuthenticationSecretResource.FromEmail("n", 1), AuthenticationSecretResource.FromPassword("n", 1), AuthenticationSecretResource.FromHiddenSecret("n", 1),
                }.Select(s => s.SecretKind));
        }

        [Fact]
        public void SecretsAreFoundByNameAndKind()
        {
            var settings = new SyncConnectionSettingsResource();
            settings.Embedded.AuthenticationSecrets.Add(AuthenticationSecretResource.FromText("user", "ann"));
            settings.Embedded.AuthenticationSecrets.Add(AuthenticationSecretResource.FromPassword("password", "pw"));

            // FindSecret needs both the name and the kind to match, ignoring case. A matching name
            // with the wrong kind gives null, just as an unknown name does.
            Assert.Equal("ann", settings.Embedded.FindSecret("USER", "text"));
            Assert.Null(settings.Embedded.FindSecret("user", "Password"));
            Assert.Null(settings.Embedded.FindSecret("token", "Text"));
            Assert.Equal("pw", settings.GetSecretValueString("Password"));
            // GetSecretValueString matches by name only and returns an empty string, not null,
            // when no secret matches.
            Assert.Equal(string.Empty, settings.GetSecretValueString("token"));
            Assert.False(new SyncConnectionSettingsResource().Clone().Embedded.HasAuthenticationSecrets);
        }

        [Fact]
        public void ConverterPicksTheConcreteSettingsTypeAndRefusesAnUnknownOne()
        {
            var converter = new SynchronizationConnectionSettingsJsonConverter();
            var settings = new JsonSerializerSettings { Converters = { converter } };
            SynchronizationConnectionSettings Read(string json) => JsonConvert.DeserializeObject<SynchronizationConnectionSettings>(json, settings);

            // The converter reads the type either from "@odata.type", given with the
            // "#microsoft.graph." prefix and camel case, or from "$type", given as the plain class
            // name.
            var oauth1 = Read("{'@odata.type':'#microsoft.graph.synchronizationOAuth1ConnectionSettings','ClientId':'id1','ClientSecret':'s1'}");
            var oauth2 = Read("{'$type':'SynchronizationOAuth2ClientCredentialsConnectionSettings','ClientId':'id2','TokenUrl':'https://token','Scope':'roster'}");

            Assert.Equal(("id1", "s1"), (oauth1.ClientId, oauth1.ClientSecret));
            Assert.IsType<SynchronizationOAuth1ConnectionSettings>(oauth1);
            var clientCredentials = Assert.IsType<SynchronizationOAuth2ClientCredentialsConnectionSettings>(oauth2);
            Assert.Equal(("id2", "https://token", "roster"), (clientCredentials.ClientId, clientCredentials.TokenUrl, clientCredentials.Scope));
            var authorizationCode = Assert.IsType<SynchronizationOAuth2AuthorizationCodeConnectionSettings>(Read("{'$type':'SynchronizationOAuth2AuthorizationCodeConnectionSettings','ClientId':'id3','ServerUrl':'https://sis','RefreshToken':'rt'}"));
            Assert.Equal(("id3", "https://sis", "rt"), (authorizationCode.ClientId, authorizationCode.ServerUrl, authorizationCode.RefreshToken));
            // A type name it does not know and JSON with no type tag both throw
            // InvalidOperationException.
            Assert.Throws<InvalidOperationException>(() => Read("{'$type':'SynchronizationBasicConnectionSettings','ClientId':'x'}"));
            Assert.Throws<InvalidOperationException>(() => Read("{'ClientId':'x'}"));
            // CanConvert is false for the concrete types, so the converter is used only for the
            // base type.
            Assert.False(converter.CanConvert(typeof(SynchronizationOAuth1ConnectionSettings)));
        }

        [Fact]
        public void WrittenSettingsCarryTheirTypeAndReadBack()
        {
            var converter = new SynchronizationConnectionSettingsJsonConverter();
            var serializer = JsonSerializer.Create(new JsonSerializerSettings { Converters = { converter } });
            var writer = new StringWriter();

            // WriteJson adds a "$type" tag itself, even though the serializer's TypeNameHandling
            // stays None, and that tag is enough to read the object back as the same concrete
            // type.
            converter.WriteJson(new JsonTextWriter(writer), new SynchronizationOAuth2ClientCredentialsConnectionSettings { ClientId = "c", TokenUrl = "https://t" }, serializer);
            var read = serializer.Deserialize<SynchronizationConnectionSettings>(new JsonTextReader(new StringReader(writer.ToString())));

            Assert.Contains("\"$type\"", writer.ToString());
            Assert.Equal(TypeNameHandling.None, serializer.TypeNameHandling);
            Assert.Equal("https://t", Assert.IsType<SynchronizationOAuth2ClientCredentialsConnectionSettings>(read).TokenUrl);
        }

        [Fact]
        public void ServiceSettingIsATableEntityKeyedByName()
        {
            var setting = new ServiceSetting { Name = "MaxProfiles", Value = "5" };

            // The setting lives in a fixed partition, and its Name is the RowKey.
            var properties = setting.WriteEntity(new OperationContext());
            var read = new ServiceSetting { RowKey = "MaxProfiles" };
            read.ReadEntity(properties, new OperationContext());

            Assert.Equal((ServiceSetting.PartitionKeyValue, "MaxProfiles"), (setting.PartitionKey, setting.RowKey));
            // Only Value is written as an entity property. The name travels in the RowKey.
            Assert.Equal(new[] { "Value" }, properties.Keys);
            Assert.Equal("5", properties["Value"].StringValue);
            // ReadEntity restores Name from the RowKey and Value from the properties.
            // SettingPartitionKey reports the fixed partition even though only the RowKey was set.
            Assert.Equal((ServiceSetting.PartitionKeyValue, "MaxProfiles", "5"), (read.SettingPartitionKey, read.Name, read.Value));
        }
    }
}
