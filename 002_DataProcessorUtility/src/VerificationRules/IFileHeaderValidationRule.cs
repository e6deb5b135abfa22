/*
 * Contract for a rule that checks the header names and returns validation messages.
 */
using Shared.Resource;
using System.Collections.Generic;

namespace DataProcessor.Utility.VerificationRules
{
    public interface IFileHeaderValidationRule
    {
        List<ValidationMessage> Execute(List<string> headers);
    }
}
