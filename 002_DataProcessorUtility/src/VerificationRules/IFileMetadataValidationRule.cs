/*
 * Contract for a rule that checks the file using only its row count.
 */
using Shared.Resource;
using System.Collections.Generic;

namespace DataProcessor.Utility.VerificationRules
{
    public interface IFileMetadataValidationRule
    {
        List<ValidationMessage> Execute(int fileRowCount);
    }
}
