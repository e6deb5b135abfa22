/*
 * Detail codes numbered 0 to 16; the later names are aliases that share those values.
 */
namespace Shared.Resource
{
    public enum DetailMessageType
    {
        /// <summary>
        /// None is 0, the value an unset field holds.
        /// </summary>
        None = 0,
        DataMisaligned = 1,
        DuplicateColumn = 2,
        MalformedLine = 3,
        IncorrectDataFormat = 4,
        MissingColumn = 5,
        MissingData = 6,
        NonUniqueData = 7,
        MissingHeader = 8,
        RowProcessingError = 9,
        ReferencedDataNotFound = 10,
        FileRowCountLimitExceeded = 11,
        UnsupportedCharacters = 12,
        UserAccountNotFound = 13,
        SelfReferencingData = 14,
        IncorrectPhoneNumberFormat = 15,
        InvalidEnum = 16,
        /// <summary>
        /// Aliases are the same numbers, so ErrorDataFormat and IncorrectDataFormat are both 4;
        /// comparisons treat them as equal, and a switch cannot list both as case labels.
        /// </summary>
        ErrorDataFormat = IncorrectDataFormat,
        ErrorHeaderMissing = MissingHeader,
        ErrorHeaderNotFound = MissingColumn,
        ErrorDataMissing = MissingData,
        NonUniqueDataError = NonUniqueData,
        DataMalformed = DataMisaligned,
        ParsingError = MalformedLine,
        Exception = RowProcessingError,
        RowCountLimitExceeded = FileRowCountLimitExceeded,
        ForeignKeyConstrainError = ReferencedDataNotFound,
        SelfReferencingDataError = SelfReferencingData,
        MissingUserRecord = UserAccountNotFound
    }
}
