using System;

namespace SyncExtractor
{
    [Serializable]
    public class UIConfigField
    {
        public string Id { get; set; }                  //Internal unique id
        public string LabelName { get; set; }           //Label and Description for the Field in the UI (ex. Password)
        public UIFieldType FieldType { get; set; }      //Represents basic attributes of field type enumerated to define attributes in UI (ex. Password should be masked)
        public string Value { get; set; }               //Value of the field to be displayed
        public string HelpText { get; set; }            //Help text for the field in the UI
    }
}
