/*
 * Converts a folder of SIMS CSV exports into SDS-format CSV files, driven by a JSON sync schema
 * that the constructor loads once. ConvertToSdsFiles handles the school entity first. It parses
 * the school file, builds a DfE number from the first school row, and writes that number into the
 * in-memory schema mappings as a default value. Every other entity defined in the schema is then
 * parsed and exported through DataConversionHelper, which reads those same changed mappings, so
 * the school step must run before the rest. Source file names come from a fixed table keyed by
 * schema entity name.
 */
using Common;
using Common.Resources;
using DataProcessor.Utility.DataModels;
using Microsoft.VisualBasic.FileIO;
using Newtonsoft.Json;
using Shared.Core;
using Shared.Core.Utilities;
using Shared.Resource.SISInventory.Models;
using Shared.Resource.SISInventory.Models.Extraction;
using Shared.Resource.SyncProfileService;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace DataConversion
{
    public class CapitaSimsConverter
    {
        #region fields

        private readonly ILogger logger;

        /// <summary>
        /// This schema is passed to every helper call, and ConvertToSdsFiles changes default values
        /// on its mappings in place, so later exports from this instance see those values.
        /// </summary>
        private readonly SyncSchemaResource schema;

        private readonly string simsImportPath;

        #region constants

        /// <summary>
        /// This is a relative path, so it is resolved against the process's current working
        /// directory.
        /// </summary>
        private const string IncludedSchemaFilename = @".\gb-csv-capitatosds-v2.json";

        private const string SimsSchoolEntityName = "SIMS.School";
        private const string DfeNumberTargetPropertyName = "DfE Number";
        private const string SchoolDfeNumberTargetPropertyName = "School DfE Number";
        private const string LeaNumberSourcePropertyName = "LEANumber";
        private const string SchoolNumberSourcePropertyName = "Number";

        #endregion

        #endregion

        /// <summary>
        /// Throws argument exceptions, in this order, when the logger is null, the schema file is
        /// missing or the import directory does not exist; the schema is deserialized only after
        /// all three checks pass.
        /// </summary>
        public CapitaSimsConverter(ILogger logger, string simsImportPath, string schemaFilePath = IncludedSchemaFilename)
        {
            Check.IfNull(logger).ThrowArgumentNullException(nameof(logger));
            Check.IfTrue(string.IsNullOrWhiteSpace(schemaFilePath) || !File.Exists(schemaFilePath))
                .ThrowArgumentException(string.Format(Strings.SchemaFileNotFound, schemaFilePath));
            Check.IfTrue(string.IsNullOrWhiteSpace(simsImportPath) || !Directory.Exists(simsImportPath))
                .ThrowArgumentException(string.Format(Strings.SIMSExportDirectoryNotFound, simsImportPath));
            this.logger = logger;
            schema = Helpers.Deserialize<SyncSchemaResource>(schemaFilePath);
            this.simsImportPath = simsImportPath;
        }

        /// <summary>
        /// Exports the SIMS entities defined in the schema from the source SIMS export folder to the destination folder path.
        /// </summary>
        /// <param name="destFolderPath">The destination folder.</param>
        /// <exception cref="Shared.Core.Exceptions.ArgumentException">destFolderPath not found.</exception>
        public void ConvertToSdsFiles(string destFolderPath)
        {
            // The destination folder must already exist; it is not created here.
            Check.IfTrue(string.IsNullOrWhiteSpace(destFolderPath) || !Directory.Exists(destFolderPath))
                .ThrowArgumentException(string.Format(Strings.DestinationFolderNotFound, destFolderPath));

            logger.Log(LogType.Message, Strings.SIMS_BeginConversion);

            // Single throws if the schema has no SIMS.School definition or has more than one, and
            // the same holds for its mapping below; the definition is kept so the loop can exclude
            // it.
            var simsSchoolEntityDef =
                schema.SchemaDefinition.Single(entityDefinition =>
                    entityDefinition.Name.Equals(SimsSchoolEntityName, StringComparison.OrdinalIgnoreCase));
            var simsSchoolEntityMapping =
                schema.Mappings.Single(mapping => mapping.SourceEntityType.Equals(SimsSchoolEntityName, StringComparison.OrdinalIgnoreCase));

            // The school file is required, so ParseFile throws if it is missing. If the file
            // yields no rows, the First calls below throw. Only the first row feeds the DfE
            // number, so LEANumber "123" and Number "4567" concatenate to "1234567".
            var schoolEntities = DataConversionHelper.ParseFile(simsImportPath,
                SimsExportedFileNames[SimsSchoolEntityName], SimsSchoolEntityName, logger, schema);

            // Construct the SchoolDfE number in format of 'LEANumber' + 'Number' property value from source SIMS_School.
            var schoolDfeNumber = schoolEntities.First().Properties[LeaNumberSourcePropertyName] +
                                  schoolEntities.First().Properties[SchoolNumberSourcePropertyName];
            // Every mapping whose target is "DfE Number" gets this value as its default, and
            // ExportToTargetCsv writes it whenever a row has no value for that mapping's source
            // column.
            simsSchoolEntityMapping.Mappings.Where(propertyMapping => propertyMapping.TargetProperty.Equals(DfeNumberTargetPropertyName,
                    StringComparison.OrdinalIgnoreCase)).ToList()
                .ForEach(schoolDfeNumberMapping => { schoolDfeNumberMapping.DefaultValue = schoolDfeNumber; });

            // Since School.CSV from SIMS does not have a 'DfE NUMBER' property, inject the default constructed SchoolDfE value.
            // This will be in turn used to export this school as a secondary entity in other entities.
            DataConversionHelper.ExportToTargetCsv(simsSchoolEntityMapping.MappingName, schoolEntities, destFolderPath, schema);

            // Each remaining schema definition is processed in schema order, and each needs an
            // entry in SimsExportedFileNames and exactly one mapping whose source entity type
            // matches its name.
            foreach (var entity in schema.SchemaDefinition.Except(new[] { simsSchoolEntityDef }))
            {
                var entityMapping = schema.Mappings.Single(mapping =>
                    mapping.SourceEntityType.Equals(entity.Name, StringComparison.OrdinalIgnoreCase));

                // Set these secondary entity's associated SchoolDfE numbers to the constructed number.
                entityMapping.Mappings.Where(propertyMapping => propertyMapping.TargetProperty.Equals(SchoolDfeNumberTargetPropertyName,
                        StringComparison.OrdinalIgnoreCase)).ToList()
                    .ForEach(schoolDfeNumberMapping => { schoolDfeNumberMapping.DefaultValue = schoolDfeNumber; });

                var mappingName = entityMapping.MappingName;
                var sdsEntity = entityMapping.TargetEntityTypeShortName;
                logger.Log(LogType.Message, Strings.SIMSProcessingEntity, sdsEntity);
                // Each of these files is required too, so a missing one stops the conversion after
                // earlier files have already been written.
                var sourceEntities = DataConversionHelper.ParseFile(simsImportPath,
                    SimsExportedFileNames[entity.Name],
                    entity.Name,
                    logger,
                    schema);
                DataConversionHelper.ExportToTargetCsv(mappingName, sourceEntities, destFolderPath, schema);
                logger.Log(LogType.Message, Strings.SIMSEntityExported, sdsEntity, destFolderPath);
            }
            logger.Log(LogType.Message, Strings.Convert_ConversionComplete, destFolderPath);
        }

        /// <summary>
        /// Lookups here use the default case-sensitive comparer, so schema entity names must match
        /// these keys exactly even though schema lookups elsewhere ignore case; an unlisted entity
        /// throws KeyNotFoundException.
        /// </summary>
        private static readonly Dictionary<string, string> SimsExportedFileNames = new Dictionary<string, string>
        {
            { SimsSchoolEntityName, "school_SIMS.csv" },
            { "SIMS.Class", "section_SIMS.csv" },
            { "SIMS.Student", "student_SIMS.csv" },
            { "SIMS.Teacher", "teacher_SIMS.csv" },
            { "SIMS.StudentEnrollment", "studentenrollment_SIMS.csv" },
            { "SIMS.TeacherRoster", "teacherroster_SIMS.csv" }
        };
    }
}
