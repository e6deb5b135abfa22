/*
 * One ExtractAsync result: rows as string-keyed dictionaries, an ExtractionState and a watermark.
 */
using System.Collections.Generic;

namespace SyncExtractor
{
    public class ExtractionReply 
    {    
        public string Watermark { get; set; }
        public List<Dictionary<string, string>> ExtractedData { get; set; }
        public ExtractionState ExtractionState { get; set; }
   }
}
