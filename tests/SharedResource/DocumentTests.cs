/*
 * Checks that each storage and resource document computes its Id from its own fields, and how that
 * Id behaves when the document passes through Newtonsoft JSON. The first test builds documents in
 * memory and compares the Id strings and the epoch-second values derived from their timestamps.
 * The second test serializes documents to JObject and also deserializes hand-written JSON, showing
 * that an id already in the JSON is kept while a missing one is computed.
 */
using System;
using MiddleTier.AzureStorage;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Shared.Resource.ScheduledTasks;
using Shared.Resource.SyncProfileService;
using Shared.Resource.TenantInformation;
using Xunit;

namespace Tests.SharedResource
{
    public class DocumentTests
    {
        [Fact]
        public void StorageDocumentsBuildTheirIdsFromTheirContents()
        {
            // One day after the Unix epoch, so both seconds properties below are expected to be
            // 86400.
            var lastCheckedIn = new DateTimeOffset(1970, 1, 2, 0, 0, 0, TimeSpan.Zero);
            var master = new MasterTaskDocument { TaskType = SdsTaskDocumentType.EmailDailyNotification, SdsMetadataDocumentType = SdsMetadataDocumentType.TenantMasterTaskDocument, Region = "eu", LastCheckedInTimeUtc = lastCheckedIn };
            var profileTask = new ProfileIndividualTaskDocument { TenantId = "t1", SdsMetadataDocumentType = SdsMetadataDocumentType.ProfileIndividualTaskDocument, TaskType = SdsTaskDocumentType.ProfileExpiration, ProfileId = "p1" };
            var tenantTask = new TenantIndividualTaskDocument { TenantId = "t1", SdsMetadataDocumentType = SdsMetadataDocumentType.TenantIndividualTaskDocument, TaskType = SdsTaskDocumentType.EmailWeeklyNotification, LastProcessedTimeUtc = lastCheckedIn };

            Assert.Equal("t1", new TenantDocument { TenantId = "t1" }.Id);
            Assert.Equal("t1.TeacherAnalyticsTenantDetails", new TeacherAnalyticsDocument { TenantId = "t1" }.Id);
            Assert.Equal("EmailDailyNotification.TenantMasterTaskDocument.eu", master.Id);
            // Without a Region the Id still ends in the separator dot, so an unset region gives an
            // empty last segment.
            Assert.Equal("EmailDailyNotification.TenantMasterTaskDocument.", new MasterTaskDocument { TaskType = SdsTaskDocumentType.EmailDailyNotification, SdsMetadataDocumentType = SdsMetadataDocumentType.TenantMasterTaskDocument }.Id);
            Assert.Equal(86400, master.LastCheckedInUtcInSeconds);
            Assert.Equal("t1.ProfileIndividualTaskDocument.ProfileExpiration.p1", profileTask.Id);
            // This document is built with no time to process, and the seconds value is expected to
            // be 0.
            Assert.Equal(0, profileTask.DateTimeToProcessInSeconds);
            Assert.Equal("t1.TenantIndividualTaskDocument.EmailWeeklyNotification", tenantTask.Id);
            Assert.Equal(86400, tenantTask.LastProcessedInUtcInSeconds);
            Assert.Equal("1.0.3", new ClientManifestDocument { BuildVersion = "1.0.3" }.Id);
            Assert.Equal("Sync:FE_ProfileCollectionInfo_t1", new ProfileCollectionListingResource { TenantId = "t1" }.Id);
        }

        [Fact]
        public void DocumentIdsRoundTripThroughJson()
        {
            var tenant = JObject.Parse(JsonConvert.SerializeObject(new TenantDocument { TenantId = "t1", State = TenantState.Enabled, IsSdsDisabled = true }));
            var stored = JsonConvert.DeserializeObject<TenantDocument>("{'id':'t2','SdsMetadataDocumentType':2}");
            var task = JsonConvert.DeserializeObject<TenantIndividualTaskDocument>(
                "{'id':'stored-id','TenantId':'t1','SdsMetadataDocumentType':6,'TaskType':3,'LastProcessedTimeUtc':'2024-01-01T00:00:00Z'}");
            var taskJson = JObject.Parse(JsonConvert.SerializeObject(new TenantIndividualTaskDocument { TenantId = "t3", SdsMetadataDocumentType = SdsMetadataDocumentType.TenantIndividualTaskDocument }));

            Assert.Equal(("t1", 2, "Enabled"), ((string)tenant["id"], (int)tenant["SdsMetadataDocumentType"], ((TenantState)(int)tenant["State"]).ToString()));
            // The JSON holds only an id, yet TenantId is expected to come back as t2 as well.
            Assert.Equal(("t2", "t2"), (stored.Id, stored.TenantId));
            // The id read from JSON is kept rather than rebuilt from TenantId, document type and
            // task type.
            Assert.Equal("stored-id", task.Id);
            // With no TaskType set, the task type segment of the serialized id is Unknown.
            Assert.Equal("t3.TenantIndividualTaskDocument.Unknown", (string)taskJson["id"]);
            // Reading Id with no TenantId is expected to throw an ArgumentException rather than
            // return an empty key.
            Assert.ThrowsAny<ArgumentException>(() => new TenantDocument().Id);
        }
    }
}
