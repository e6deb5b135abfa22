namespace Shared.Core.Logging
{
    /// <summary>
    /// Marks personal data inside a logged string, so it can be told apart and scrubbed.
    /// The default formatter marks the whole content; derived formatters mark only its private parts.
    /// </summary>
    public class PiiFormatter
    {
        /// <summary>
        /// Marks the start of personal data.
        /// </summary>
        public const string PiiStartMarker = "_PII::_";

        /// <summary>
        /// Marks the end of personal data.
        /// </summary>
        public const string PiiEndMarker = "_::PII_";

        /// <summary>
        /// Formats content that holds personal data.
        /// </summary>
        /// <param name="content">The content; null gives null.</param>
        /// <returns>The content with its personal data marked.</returns>
        public virtual string ToPiiString(string content)
        {
            return content == null ? null : PiiStartMarker + content + PiiEndMarker;
        }
    }

    /// <summary>
    /// The personal data formatters.
    /// </summary>
    public static class PiiFormat
    {
        /// <summary>
        /// Marks the whole content.
        /// </summary>
        public static PiiFormatter Default { get; } = new PiiFormatter();

        /// <summary>
        /// Marks the path and query of a URL, keeping its scheme and host.
        /// </summary>
        public static UrlPiiFormatter Url { get; } = new UrlPiiFormatter();
    }
}
