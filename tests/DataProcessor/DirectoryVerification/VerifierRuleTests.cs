/*
 * Runs Verifier.Compare once per case on a single student and checks which messages land in the
 * source and target error lists. The source row holds only SIS ID and First, and the directory row
 * already holds the values each mapping should produce. Each case supplies exactly one property
 * mapping. The entity definition gives Grade a default of 09, and the shared
 * Constants.VerificationIgnorePropertyList is passed as the ignore list. A null expected message
 * means that mapping must add no error on that side.
 */
using System.Collections.Generic;
using System.Linq;
using DataProcessor.Utility;
using DataProcessor.Utility.DataModels;
using Shared.Resource;
using Shared.Resource.SISInventory.Models;
using Xunit;

namespace Tests.DataProcessor.DirectoryVerification
{
    /// <summary>
    /// The property rules of Verifier.Compare as AADVerifier calls it: the ignore list, expression mappings and default values.
    /// </summary>
    public class VerifierRuleTests
    {
        /// <summary>
        /// The first two cases expect no error even though neither row has the property, which only
        /// holds if the ignore list covers them. Grade is absent from the source row, yet both the
        /// plain and the Append case match 09 and 09-g through the definition's default. Nick is
        /// missing on both sides: in an expression it gives one source-side message, and as a plain
        /// mapping it gives one message on each side.
        /// </summary>
        [Theory]
        [InlineData("Sync Source", false, "sisSource", null, null)]
        [InlineData("Nick", false, "groupTypes", null, null)]
        [InlineData("Append([First], \" Lee\")", true, "displayName", null, null)]
        [InlineData("Append([Grade], \"-g\")", true, "gradeText", null, null)]
        [InlineData("Append([Nick], \"-n\")", true, "mailNickname", "Missing source property Nick for expression Append([Nick], \"-n\")", null)]
        [InlineData("Grade", false, "grade", null, null)]
        [InlineData("Nick", false, "surname", "Missing value for source Nick", "Missing target property surname")]
        public void Compare_AppliesIgnoreListExpressionsAndDefaultValues(string source, bool isExpression, string target, string errorInSource, string errorInTarget)
        {
            var sourceRow = new EntityData { SyncSourceId = "1", Properties = new Dictionary<string, string> { { "SIS ID", "1" }, { "First", "Ann" } } };
            var directoryRow = new EntityData
            {
                SyncSourceId = "1",
                Properties = new Dictionary<string, string> { { "displayName", "Ann Lee" }, { "grade", "09" }, { "gradeText", "09-g" }, { "mailNickname", "-n" } }
            };
            var definition = new EntityDefinition { Name = "Student", EntityProperties = new List<PropertyDefinition> { new PropertyDefinition { Name = "Grade", DefaultValue = "09" } } };
            // IsExpression decides whether Source is a column name or an expression such as
            // Append([First], " Lee"), which must yield the directory's "Ann Lee" to pass.
            var mapping = new EntityMapping { Mappings = new List<PropertyMapping> { new PropertyMapping { Source = source, TargetProperty = target, IsExpression = isExpression } } };

            Verifier.Compare(new[] { sourceRow }, new[] { directoryRow }, definition, mapping, Constants.VerificationIgnorePropertyList, out var errors);

            // SelectMany flattens the errors of every compared pair, so exactly one message, or
            // none, is allowed across the whole comparison.
            Assert.Equal(errorInSource == null ? new string[0] : new[] { errorInSource }, errors.SelectMany(error => error.ErrorsInSource));
            Assert.Equal(errorInTarget == null ? new string[0] : new[] { errorInTarget }, errors.SelectMany(error => error.ErrorsInTarget));
        }
    }
}
