using System;
using System.Collections.Generic;
using Models = Shared.Resource.SISInventory.Models;
using System.Threading.Tasks;

namespace SyncExtractor
{
    //Public interface for a SIS extractor.
    public interface ISyncExtractor
    {
        //Generate once randomly and embed in the code. Not NullOrEmpty and System unique.
        Guid Id { get; }

        //SIS Name. Make unique. This name should be persistent and never change.
        string SISName { get; }

        //List of Entity Configurations.
        //Sync Software will save and reload between attempts.
        IEnumerable<ExtractionEntityConfiguration> ExtractionEntityConfigurations { get; }

        //List of UI Configuration Fields.
        IEnumerable<UIConfigField> ConfigurationFields { get; }

        //Sets SyncProfile.
        void SetSyncProfile(Models.SIS syncProfile);

        //Tests that the system can be connected to.
        Task<bool> TestConnectionAsync();

        //SetupExtraction is called as part of sync software setup and before any extraction is started.
        void SetupExtraction();

        //Extracts data from the system. Potentially called multiple times until ExtractionState reported either Complete or Failure.
        Task<ExtractionReply> ExtractAsync(
            ExtractionEntityConfiguration extractionEntity,
            string waterMark,
            int pageSize,
            IProgress<string> progress
           );

        //Shuts down the extractor, to facilitate memory and file management.
        void FinishExtraction();

        //Saves the extraction entities selected
        void SaveExtractionEntitiesSelection(IEnumerable<ExtractionEntityConfiguration> extractionEntities);

        //Gives sync extractors a chance to secure credentials.
        void SecureSaveConfiguration(IEnumerable<UIConfigField> configurationFields);
    }
}
