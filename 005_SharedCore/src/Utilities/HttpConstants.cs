namespace Shared.Core.Utilities
{
    /// <summary>
    /// HTTP constants.
    /// </summary>
    public static class HttpConstants
    {
        /// <summary>
        /// HTTP header names.
        /// </summary>
        public static class HeaderNames
        {
            /// <summary>
            /// User-Agent.
            /// </summary>
            public const string UserAgent = "User-Agent";
        }
    }
}
