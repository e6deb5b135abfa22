/*
 * Contract for reading one source file: loading it as a CsvFileModel, turning rows into entities
 * and references by property mappings, checking it against header, row and metadata rules, and
 * reading its headers and column values.
 */
using DataProcessor.Utility.DataModels;
using DataProcessor.Utility.VerificationRules;
using Shared.Resource;
using Shared.Resource.SISInventory.Models;
using System.Collections.Generic;

namespace DataProcessor.Utility
{
    public interface ISourceReader
    {
        CsvFileModel GetData();
        List<EntityData> GetEntities(PropertyMapping joiningPropertyMapping);
        List<EntityReferenceData> GetReferenceEntities(EntityMapping entityMapping, PropertyMapping referenceJoiningPropertyMapping);

        /// <summary>
        /// rowCount is an out parameter, so every implementation must assign it on every normal
        /// return, including when rules report problems.
        /// </summary>
        List<ValidationMessage> VerifyFile(
            List<IFileHeaderValidationRule> headerValidationRules,
            List<IFileDataValidationRule> dataValidationRules,
            List<IFileMetadataValidationRule> fileMetadataValidationRules,
            out long rowCount);

        List<SyncJoiningPropertyCandidates> GetHeaders();
        bool ContainsHeaderRow(string[] fields, string sourceKey);
        IReadOnlyList<string> GetValues(string columnName, int maxNonEmptyValues, string[] headers);
    }
}
