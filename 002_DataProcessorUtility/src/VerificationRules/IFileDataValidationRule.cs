/*
 * Contract for a rule that checks one row, given as a column-to-value map with its row number.
 */
using Shared.Resource;
using System.Collections.Generic;

namespace DataProcessor.Utility.VerificationRules
{
    public interface IFileDataValidationRule
    {
        List<ValidationMessage> Execute(Dictionary<string, string> rowData, int rowNumber);
    }
}
