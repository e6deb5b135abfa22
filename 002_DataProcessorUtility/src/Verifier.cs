/*
 * Compares source entity data with directory data. Compare matches entities by sync source id and
 * checks their mapped properties; CompareReferences matches reference lists by parent id. Each
 * method first records, one at a time, the ids found on only one side. It then compares the
 * matched items in Parallel.ForEach, collecting each item's ErrorEntry in a ConcurrentBag so
 * threads need no locking, and finally unions both lists into the out errorList. CompareRowData
 * takes each source value directly, from an expression, or from the entity definition's default,
 * and StringsAreEqual with AppendError turn mismatches into messages.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Threading.Tasks;
using Shared.Resource.SISInventory.Models;
using Shared.Resource.SyncProfileService;
using DataProcessor.Utility.Expressions;
using DataProcessor.Utility.DataModels;
using DataProcessor.Utility.Properties;
using Newtonsoft.Json;

namespace DataProcessor.Utility
{
    public class Verifier
    {
        private readonly SyncSchemaResource schema;
        public Verifier(SyncSchemaResource schema)
        {
            if (schema == null)
            {
                throw new ArgumentNullException(nameof(schema));
            }
            this.schema = schema;
        }

        public static void Compare(IEnumerable<EntityData> sourceData, IEnumerable<EntityData> aadData, EntityDefinition sourceEntityDefinition, EntityMapping entityMapping, List<string> ignoreList, out List<ErrorEntry> errorList)
        {
            ConcurrentBag<ErrorEntry> errorConcurrentBag = new ConcurrentBag<ErrorEntry>();
            errorList = new List<ErrorEntry>();

            // A directory entity without a sync source id cannot be matched, so it is reported
            // once by its displayName and left out of every later step.
            foreach (EntityData invalidAADEntity in aadData.Where(
                aadEntity => string.IsNullOrEmpty(aadEntity.SyncSourceId)))
            {
                var errorMessage = new ErrorEntry();
                string displayName = invalidAADEntity.Properties["displayName"];
                errorMessage.ErrorsInTarget.Add("Invalid target entity with display name " + displayName + ". Missing sync source id.");

                errorList.Add(errorMessage);
            }

            // This query is lazy and filtered again each time it is enumerated below. Ids are
            // compared with case-sensitive string equality, the same as the Join's default
            // comparer.
            IEnumerable<EntityData> validAADEntities = aadData.Where(
                aadEntity => !string.IsNullOrEmpty(aadEntity.SyncSourceId));

            // Valid directory ids absent from the source become source-side errors; source ids
            // absent from the directory become target-side errors in the next loop.
            foreach (EntityData invalidAADEntity in validAADEntities.Where(
                aadEntity => !sourceData.Any(sourceEntity => 
                    sourceEntity.SyncSourceId.Equals(aadEntity.SyncSourceId))))
            {
                var errorMessage = new ErrorEntry();
                errorMessage.ErrorsInSource.Add("Found in directory but missing in source file " + invalidAADEntity.SyncSourceId);

                errorList.Add(errorMessage);
            }

            foreach (EntityData sourceEntity in sourceData.Where(
                sourceEntity => !validAADEntities.Any(aadEntity => aadEntity.SyncSourceId.Equals(sourceEntity.SyncSourceId))))
            {
                var errorMessage = new ErrorEntry();
                errorMessage.ErrorsInTarget.Add("Found in source file but missing in directory " + sourceEntity.SyncSourceId);

                errorList.Add(errorMessage);
            }

            // The join yields one pair per matching id combination, so a source entity whose id
            // appears on two directory entities is compared with each of them.
            Parallel.ForEach(
                sourceData.Join(validAADEntities // Validated by this point as a condition for this to run.
                    , sourceEntity => sourceEntity.SyncSourceId
                    , aadEntity => aadEntity.SyncSourceId
                    , (sourceEntity, aadEntity) => new { sourceEntity, aadEntity })
                , pair =>
                {
                    var errorMessage = new ErrorEntry();

                    // Compare the properties of the source entity and each directory entity sharing its sync source id
                    CompareRowData(pair.sourceEntity, pair.aadEntity, sourceEntityDefinition, entityMapping, ignoreList, ref errorMessage);
                    // A pair with no differences adds nothing to the bag.
                    if (errorMessage.ErrorsInSource.Any() || errorMessage.ErrorsInTarget.Any())
                    {
                        errorConcurrentBag.Add(errorMessage);
                    }
                });

            // Union drops duplicates by ErrorEntry equality. The errors found one at a time come
            // first, followed by the parallel ones in no fixed order.
            errorList = errorList.Union(errorConcurrentBag).ToList();
        }

        public static void CompareReferences(IEnumerable<EntityReferenceData> sourceData, IEnumerable<EntityReferenceData> aadData, out List<ErrorEntry> errorList)
        {
            ConcurrentBag<ErrorEntry> errorConcurrentBag = new ConcurrentBag<ErrorEntry>();
            errorList = new List<ErrorEntry>();

            // Grouping gives unique keys on each side, so every parent is either one-sided and
            // reported below, or present in both groupings.
            var sourceGroupedData = sourceData.GroupBy(
                (sourceDataEntry) => sourceDataEntry.ParentSourceId);

            var aadGroupedData = aadData.GroupBy(
                (aadDataEntry) => aadDataEntry.ParentSourceId);

            foreach (var missingEntity in sourceGroupedData.Where(
                source => !aadGroupedData.Any(
                    target => target.Key.Equals(source.Key))))
            {
                var errorMessage = new ErrorEntry();
                errorMessage.ErrorsInTarget.Add("Missing from directory. " + missingEntity.Key);
                errorList.Add(errorMessage);
            }

            foreach (var missingEntity in aadGroupedData.Where(
                target => !sourceGroupedData.Any(
                    source => source.Key.Equals(target.Key))))
            {
                var errorMessage = new ErrorEntry();
                errorMessage.ErrorsInSource.Add("Missing from source file. " + missingEntity.Key);
                errorList.Add(errorMessage);
            }

            // The join keeps only the source group and looks the directory group up again by key.
            // Single succeeds there because group keys are unique.
            Parallel.ForEach(
                sourceGroupedData.Join(aadGroupedData,
                    sourceEntity => sourceEntity.Key,
                    aadEntity => aadEntity.Key,
                    (sourceEntity, aadEntity) => sourceEntity),
                sourceEntity =>
                {
                    var errorMessage = new ErrorEntry();
                    var aadEntity = aadGroupedData.Single(
                        targetGroup => targetGroup.Key.Equals(sourceEntity.Key));

                    // Except is one-way and distinct. Source refs A, B, B against directory refs
                    // A, C report B once, and the extra directory ref C is not reported.
                    IEnumerable<string> missingRefs = sourceEntity.Select(sourceReference => sourceReference.ReferenceSourceId).Except(
                        aadEntity.Select(
                            targetReference => targetReference.ReferenceSourceId));
                    if (missingRefs.Any())
                    {
                        errorMessage.ErrorsInTarget.AddRange(
                            missingRefs.Select(
                                missingReference => 
                                    "Missing target reference " + 
                                    missingReference + 
                                    " in " + 
                                    sourceEntity.Key)
                        );
                        errorConcurrentBag.Add(errorMessage);
                    }
                });

            errorList = errorList.Union(errorConcurrentBag).ToList();
        }

        /// <summary>
        /// Adds to errorEntry every mapped property that differs between one source entity and one
        /// directory entity. A missing value is recorded and the loop moves on rather than
        /// stopping.
        /// </summary>
        private static void CompareRowData(
            EntityData sourceEntityData, 
            EntityData aadEntityData, 
            EntityDefinition sourceEntityDefinition, 
            EntityMapping mapping, 
            List<string> ignoreList, 
            ref ErrorEntry errorEntry)
        {
            foreach (PropertyMapping propertyMapping in mapping.Mappings)
            {
                string sourceKey = propertyMapping.Source;
                string targetPropertyKey = propertyMapping.TargetProperty;

                // A mapping is skipped when either its source key or its target key appears in
                // ignoreList, compared case-insensitively.
                if (ignoreList.Any(ignoreProp => ignoreProp.Equals(sourceKey, StringComparison.OrdinalIgnoreCase)
                                                 || ignoreProp.Equals(targetPropertyKey, StringComparison.OrdinalIgnoreCase)))
                {
                    continue;
                }

                // An absent target key leaves aadValue null. That absence is reported here, and it
                // also prevents the value comparison further down.
                string aadValue = aadEntityData.Properties.FirstOrDefault(
                    keyValue => keyValue.Key.Equals(targetPropertyKey, StringComparison.OrdinalIgnoreCase)).Value;
                if (aadValue == null)
                {
                    errorEntry.ErrorsInTarget.Add("Missing target property " + targetPropertyKey);
                }

                string sourceValue = string.Empty;
                if (propertyMapping.IsExpression)
                {
                    // The mapping's source text is itself the expression, and its SourceKeys name
                    // the source columns to look up.
                    var expression = ExpressionFactory.GetExpression(sourceKey);

                    var replacementInput = new Dictionary<string, string>();
                    foreach (string key in expression.SourceKeys)
                    {
                        string sourceKeyValue = sourceEntityData.Properties.SingleOrDefault(
                                kv => kv.Key.Equals(key, StringComparison.OrdinalIgnoreCase)).Value;

                        // A blank or whitespace value falls back to the definition's default. If
                        // there is no definition, the key is left out of replacementInput and the
                        // expression is evaluated without it.
                        if (string.IsNullOrWhiteSpace(sourceKeyValue))
                        {
                            PropertyDefinition entityProperty = sourceEntityDefinition.EntityProperties.SingleOrDefault(
                                entityProperty => entityProperty.Name.Equals(key, StringComparison.OrdinalIgnoreCase));
                            if (entityProperty != null)
                            {
                                replacementInput.Add(key, entityProperty.DefaultValue);
                            }
                            else
                            {
                                errorEntry.ErrorsInSource.Add("Missing source property " + key + " for expression " + expression.Expression);
                            }
                        }
                        else
                        {
                            replacementInput.Add(key, sourceKeyValue);
                        }
                    }

                    sourceValue = expression.Evaluate(replacementInput);
                }
                else
                {
                    //Datasource has additional columns that are not sync target properties, 
                    //so when the column is missing from the datasource we fall back
                    //to the default value from the source entity definition.
                    if (!sourceEntityData.Properties.Any(kv => kv.Key.Equals(sourceKey, StringComparison.OrdinalIgnoreCase)))
                    {
                        PropertyDefinition entityProperty = sourceEntityDefinition.EntityProperties
                            .SingleOrDefault(entityProperty => entityProperty.Name.Equals(sourceKey, StringComparison.OrdinalIgnoreCase));
                        if (entityProperty != null)
                        {
                            sourceValue = entityProperty.DefaultValue;
                        }
                        else
                        {
                            // sourceValue stays string.Empty here, so the null check below does
                            // not repeat this entry, and the empty value is still compared.
                            errorEntry.ErrorsInSource.Add("Missing value for source " + sourceKey);
                        }
                    }
                    else
                    {
                        // A column that is present but empty is used as it is, unlike the blank
                        // check in the expression branch.
                        sourceValue = sourceEntityData.Properties.Single(
                            kv => kv.Key.Equals(sourceKey, StringComparison.OrdinalIgnoreCase)
                        ).Value;
                    }
                }

                // sourceValue starts as string.Empty, so it is null only when a property value, a
                // default or an evaluation result is null.
                if (sourceValue == null)
                {
                    errorEntry.ErrorsInSource.Add("Missing source property " + sourceKey);
                }

                // Values are compared only when both exist, so a missing value yields its own
                // message and not also a mismatch.
                if (sourceValue != null
                    && aadValue != null)
                {
                    string errorInEval = string.Empty;
                    if (!StringsAreEqual(sourceKey, sourceValue, aadValue, ref errorInEval))
                    {
                        errorEntry.ErrorsInTarget.Add(errorInEval);
                    }
                }
            }
        }

        private static string AppendError(string error, string field, string sourceValue, string aadValue)
        {
            // Builds one newline-terminated line that names the field and wraps each value in
            // braces, e.g. source {Ann} and directory {ann}, between the resource texts.
            string text = Resources.FieldValueMismatchText + " " + field + " " + Resources.SourceValueText + ": {" + sourceValue + "} " + Resources.AADValueText + ": {" + aadValue + "}\n";
            error += text;
            return error;
        }
        
        private static bool StringsAreEqual(string property, string source, string target, ref string error)
        {
            // The comparison is exact and case-sensitive, so "Ann" and "ann" differ; null and
            // empty count as equal to each other.
            if (source == target)
            {
                return true;
            }
            else if (string.IsNullOrEmpty(source) && string.IsNullOrEmpty(target))
            {
                return true;
            }
            else
            {
                error = AppendError(error, property, source, target);
                return false;
            }
        }
    }
}
