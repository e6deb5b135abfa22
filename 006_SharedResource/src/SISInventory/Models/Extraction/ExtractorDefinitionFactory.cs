/*
 * GetExtractorDefinition switches on the sync option and hands off to one of two static getters,
 * each of which returns a definition already held on the SIS object or throws when it is null; the
 * factory itself keeps no state.
 */
namespace Shared.Resource.SISInventory.Models.Extraction
{
	using System;

	public class ExtractorDefinitionFactory
	{
		private static ExtractorDefinitionFactory instance;

		private ExtractorDefinitionFactory()
		{
		}

		/// <summary>
		/// The single instance is built on the first read of this property and the same object is
		/// returned afterwards.
		/// </summary>
		public static ExtractorDefinitionFactory Instance => instance ?? ( instance = new ExtractorDefinitionFactory() );


		public IExtractorDefinition GetExtractorDefinition(SIS sis, SyncOption syncOption)
		{
			switch (syncOption)
			{
				case SyncOption.Manual:
				case SyncOption.Hybrid:
					return GetFileExtractorDefinition(sis);
				case SyncOption.Automatic:
					return GetRestExtractorDefinition(sis);
				default:
					// The doubled braces in the interpolated string produce literal braces, so the
					// message shows the option's name wrapped in braces.
					throw new NotImplementedException($"Extractor definition for Sync Option {{{syncOption}}} is not available");
			}
		}

		private static FileExtractorDefinition GetFileExtractorDefinition(SIS sis)
		{
			// Hybrid syncs also reach this check, through the shared case above.
			if (sis.ExtractorDefinition == null)
				throw new Exception("Schema for the SIS does not define an ExtractorDefinition for Manual Sync");

			return sis.ExtractorDefinition;
		}

		private static RestExtractorDefinition GetRestExtractorDefinition(SIS sis)
		{
			if (sis.RestExtractorDefinition == null)
				throw new Exception("Schema for the SIS does not define a RestExtractorDefinition for Automatic Sync");

			return sis.RestExtractorDefinition;
		}
	}
}
