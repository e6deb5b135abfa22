using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Serialization;
using Shared.Resource;

namespace Shared.Resources.ErrorMappings
{
    /// <summary>
    /// Represents an EntityType to which a particular CommonError might be applicable.
    /// </summary>
    [Serializable]
    public class ApplicableEntityType
    {
        /// <summary>
        /// Name of the Entity. this has to match one of the ValueObject-EntityTypes.
        /// </summary>
        [XmlAttribute("name")]
        public string EntityType { get; set; }

        /// <summary>
        /// List of EntityTypes dependent on this Entity. When a particular Entity is deemed crucial,
        /// we ending up forcefully deleting all the dependent Entities, regardless of their End-of-Life state.
        /// </summary>
        [XmlArray("DependentEntityTypes")]
        [XmlArrayItem("DependentEntityType")]
        public List<string> DependentEntityTypes { get; set; }

        /// <summary>
        /// List of Message parts to which this Entity type is applicable. For e.g. when a message
        /// is of type Code or Category, HTTPResponse Entity is <b>NOT</b> applicable.
        /// While, HTTPResponse is applicable to all other messages.
        /// </summary>
        [XmlArray("MessageParts")]
        [XmlArrayItem("MessagePart")]
        public List<string> MessageParts { get; set; }
    }

    /// <summary>
    /// Represents a common error which exist within Core Service
    /// and the user-readable messages for each of them.
    /// </summary>
    [Serializable]
    [XmlType(TypeName = "ErrorCode")]
    public class CommonError
    {
        public const string EscrowKeyRegexMarker = "EscrowKey";

        /// <summary>
        /// Name of the Common Error.
        /// </summary>
        [XmlAttribute("name")]
        public string ErrorCode { get; set; }

        /// <summary>
        /// To signify the Operation[Create/Read/Update/Delete/ReRegister] for which this error WILL occur.
        /// </summary>
        [XmlAttribute("operation")]
        public string Operation { get; set; }

        /// <summary>
        /// Sample log message for this Common Error.
        /// This will be used in Regex generation.
        /// </summary>
        [XmlElement("SampleMessage")]
        public string SampleMessage { get; set; }

        /// <summary>
        /// The Regex which will be used to determine the right Common Error Code.
        /// </summary>
        [XmlElement("Regex")]
        public string RegexString { get; set; }

        private Regex regexExpression;

        [XmlIgnore]
        public Regex RegexExpression
        {
            get
            {
                if (this.regexExpression == null && !string.IsNullOrWhiteSpace(this.RegexString))
                {
                    this.regexExpression = new Regex(this.RegexString,
                        RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.Singleline | RegexOptions.CultureInvariant,
                        Resource.Constants.RegexTimeout);
                }

                return this.regexExpression;
            }

        }

        /// <summary>
        /// User Readable string for this Common Error.
        /// </summary>
        [XmlElement("UserReadableMessageFormat")]
        public string UserReadableMessageFormat { get; set; }

        /// <summary>
        /// To specify which EntityType(Common Across all exposed ValueObjects) this Error is applicable to.
        /// </summary>
        [XmlArray("ApplicableEntityTypes")]
        [XmlArrayItem("ApplicableEntityType")]
        public List<ApplicableEntityType> ApplicableEntityTypes { get; set; }

        /// <summary>
        /// When a client's delete error condition is marked as such (true), this error is simply ignored.
        /// </summary>
        [XmlAttribute("ignoreDuringCleanup")]
        public bool IgnoreDuringCleanup { get; set; }
    }

    [Serializable]
    public sealed class ErrorMappings : IErrorMappings
    {
        /// <summary>
        /// Just a string bearing the config file name.
        /// </summary>
        public const string FileName = "ErrorMapping\\ErrorMappings.xml";

        public const string FolderName = "ErrorMapping";

        private ErrorMappings() { }

        public static ErrorMappings Mappings => Instance.Value;

        /// <summary>
        /// List of Error codes as described in the Error spec.
        /// </summary>
        public List<CommonError> CommonErrors { get; set; }

        private static readonly Lazy<ErrorMappings> Instance = new(() =>
        {
            var settings = new XmlReaderSettings();
            settings.DtdProcessing = DtdProcessing.Prohibit;
            var serializer = new XmlSerializer(typeof(ErrorMappings));
            string startUpPath = AppDomain.CurrentDomain.BaseDirectory;
            string filePath = Path.Combine(startUpPath, ErrorMappings.FileName);

            if (!File.Exists(filePath))
            {
                filePath = Path.Combine(startUpPath, "bin", ErrorMappings.FileName);
            }

            using var xmlReader = XmlReader.Create(filePath, settings);
            return (ErrorMappings)serializer.Deserialize(xmlReader);
        });

        public CommonError GetCommonError(string errorCode, string operation)
        {
            if (string.IsNullOrWhiteSpace(errorCode) || string.IsNullOrWhiteSpace(operation))
            {
                return null;
            }

            if (Mappings.CommonErrors.Any(error => error.ErrorCode.Equals(errorCode, StringComparison.OrdinalIgnoreCase)
            && error.Operation.Equals(operation, StringComparison.OrdinalIgnoreCase)))
            {
                return Mappings.CommonErrors.First(error => error.ErrorCode.Equals(errorCode, StringComparison.OrdinalIgnoreCase) 
                && error.Operation.Equals(operation, StringComparison.OrdinalIgnoreCase));

            }
            return null;
        }
    }
}
