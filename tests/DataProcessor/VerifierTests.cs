/*
 * Checks how Verifier.Compare and Verifier.CompareReferences decide which side a difference is
 * filed on. A record the directory has but the source lacks goes to ErrorsInSource, and the
 * reverse goes to ErrorsInTarget. Value mismatches and directory entities without a sync source id
 * are also filed on the target side. Row and Reference build one-property entities and
 * parent/reference links, so each case stays to one line.
 */
using System.Collections.Generic;
using System.Linq;
using DataProcessor.Utility;
using DataProcessor.Utility.DataModels;
using Shared.Resource.SISInventory.Models;
using Xunit;

namespace Tests.DataProcessor
{
    public class VerifierTests
    {
        private static EntityData Row(string syncSourceId, string key, string value)
        {
            return new EntityData { SyncSourceId = syncSourceId, Properties = new Dictionary<string, string> { { key, value } } };
        }

        private static EntityReferenceData Reference(string parent, string reference)
        {
            return new EntityReferenceData { ParentSourceId = parent, ReferenceSourceId = reference };
        }

        [Fact]
        public void CompareAndCompareReferences_FileEachDifferenceOnTheSideThatLacksIt()
        {
            var source = new[] { Row("1", "Name", "Ann"), Row("2", "Name", "Bob"), Row("3", "Name", "Cy") };
            // Row 1 matches and row 2 differs (Bob against Rob). Row 3 exists only in the source
            // and row 4 only in the directory. The row with a null id is expected to be reported
            // by its display name instead of being matched.
            var directory = new[] { Row("1", "displayName", "Ann"), Row("2", "displayName", "Rob"), Row("4", "displayName", "Dee"), Row(null, "displayName", "Ghost") };
            var mapping = new EntityMapping { Mappings = new List<PropertyMapping> { new PropertyMapping { Source = "Name", TargetProperty = "displayName" } } };

            Verifier.Compare(source, directory, new EntityDefinition { Name = "Student", EntityProperties = new List<PropertyDefinition>() }, mapping, new List<string>(), out var errors);

            Assert.Equal(new[] { "Found in directory but missing in source file 4" }, errors.SelectMany(error => error.ErrorsInSource));
            var inTarget = errors.SelectMany(error => error.ErrorsInTarget).ToList();
            Assert.Equal(3, inTarget.Count);
            Assert.Contains("Invalid target entity with display name Ghost. Missing sync source id.", inTarget);
            Assert.Contains("Found in source file but missing in directory 3", inTarget);
            // The mismatch message is checked only for the source property name and both braced
            // values, not its full wording.
            Assert.Contains(inTarget, error => error.Contains("Name") && error.Contains("{Bob}") && error.Contains("{Rob}"));

            // S1 is on both sides but shares only u1, so the missing u2 is reported by reference
            // within S1. S2 and S3 each exist on one side only and are reported once as whole
            // parents; u4 under S3 adds no message of its own.
            var sourceReferences = new[] { Reference("S1", "u1"), Reference("S1", "u2"), Reference("S2", "u3") };
            var directoryReferences = new[] { Reference("S1", "u1"), Reference("S3", "u4") };

            Verifier.CompareReferences(sourceReferences, directoryReferences, out var referenceErrors);

            Assert.Equal(new[] { "Missing from source file. S3" }, referenceErrors.SelectMany(error => error.ErrorsInSource));
            // Sorted before comparing, so the test does not depend on the order in which target
            // errors are produced.
            Assert.Equal(new[] { "Missing from directory. S2", "Missing target reference u2 in S1" }, referenceErrors.SelectMany(error => error.ErrorsInTarget).OrderBy(error => error));
        }

        [Fact]
        public void Compare_DirectoryEntitiesSharingASyncSourceId_ComparesTheSourceWithEach()
        {
            var mapping = new EntityMapping { Mappings = new List<PropertyMapping> { new PropertyMapping { Source = "Name", TargetProperty = "displayName" } } };

            // Two directory rows share id 1, and the one source row is compared with both. Only
            // the Rob row yields a mismatch, and the shared id adds no source-side error.
            Verifier.Compare(new[] { Row("1", "Name", "Ann") }, new[] { Row("1", "displayName", "Ann"), Row("1", "displayName", "Rob") }, new EntityDefinition { Name = "Student", EntityProperties = new List<PropertyDefinition>() }, mapping, new List<string>(), out var errors);

            Assert.Empty(errors.SelectMany(error => error.ErrorsInSource));
            Assert.Contains("{Rob}", Assert.Single(errors.SelectMany(error => error.ErrorsInTarget)));
        }
    }
}
