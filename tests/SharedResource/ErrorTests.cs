/*
 * Covers the error-mapping lookup and the message text of the custom exception types. The mapping
 * test shows that a common error is found by both its code and its operation, that the match
 * ignores case, and that a hit carries a regex whose named group extracts a key. The exception
 * test pins the exact wording each constructor builds from its arguments.
 */
using System;
using Microsoft.OData;
using Shared.Resource;
using Shared.Resource.Exceptions;
using Shared.Resources.ErrorMappings;
using Xunit;

namespace Tests.SharedResource
{
    public class ErrorTests
    {
        [Fact]
        public void ErrorMappingsFindTheCommonErrorByCodeAndOperation()
        {
            var mappings = ErrorMappings.Mappings;

            var error = mappings.GetCommonError("entrylevelerror", "CREATE");

            // Mappings is expected to return the same instance on each read.
            Assert.Same(mappings, ErrorMappings.Mappings);
            Assert.True(error.IgnoreDuringCleanup);
            // The named group CommonError.EscrowKeyRegexMarker captures the entry key, row-7 here.
            Assert.Equal("row-7", error.RegexExpression.Match("Entry row-7 could not be written").Groups[CommonError.EscrowKeyRegexMarker].Value);
            Assert.Equal(new[] { "StudentEnrollment", "TeacherRoster" }, error.ApplicableEntityTypes[0].DependentEntityTypes);
            Assert.Equal("Section", error.ApplicableEntityTypes[0].EntityType);
            Assert.Matches(mappings.GetCommonError("syncStateNotFound", "Read").RegexExpression, Shared.Resource.GraphResources.Enums.GraphErrors.SystemStateNoteFoundMessage);
            // The code exists, yet a Delete operation finds no mapping, so the code and the
            // operation must both match.
            Assert.Null(mappings.GetCommonError("EntryLevelError", "Delete"));
            Assert.Null(mappings.GetCommonError("NoSuchError", "Create"));
            Assert.Null(mappings.GetCommonError(" ", "Create"));
        }

        [Fact]
        public void ExceptionMessages()
        {
            var odata = new OdataErrorException(Constants.OdataErrorCodes.ProfileLocked, "locked");

            Assert.Equal("Aborting Sync for Tenant: t1 and Profile: p1 due to Paused", new ProfileLockedException("t1", "p1", "Sync", "Paused").Message);
            // The limit of 5 is not passed in and comes from the exception itself; the ids are
            // joined with a comma and a space.
            Assert.Equal(
                "Aborting Create. Tenant Id t1 cannot create new profile, since tenant has the max number 5 of active profiles. Active profiles ids: a, b",
                new ProfileQuotaLimitException("t1", "Create", new[] { "a", "b" }).Message);
            // A null id list leaves the message ending right after the label.
            Assert.EndsWith("Active profiles ids: ", new ProfileQuotaLimitException("t1", "Create", null).Message);
            Assert.IsAssignableFrom<UnauthorizedAccessException>(new SdsDisabledException("t1", "i1", "Sync"));
            // The instance id appears in braces in this message, unlike the tenant id.
            Assert.StartsWith("Aborting Sync for Tenant Id t1 and Instance Id {i1} because ", new SdsDisabledException("t1", "i1", "Sync").Message);
            Assert.Equal(("ProfileLocked", "locked", "locked"), (odata.Error.ErrorCode, odata.Error.Message, odata.Message));
            Assert.Equal("gone", new OdataErrorException(new ODataError { ErrorCode = "ProfileNotFound", Message = "gone" }).Message);
        }
    }
}
