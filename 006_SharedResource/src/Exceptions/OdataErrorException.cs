namespace Shared.Resource.Exceptions
{
    using System;
    using Microsoft.OData;

    /// <inheritdoc />
    /// <summary>
    /// An exception that exposes OdataError
    /// </summary>
    public class OdataErrorException : Exception
    {
        /// <summary>
        /// Initialize an instance of this exception
        /// </summary>
        /// <param name="odataErrorCode"></param>
        /// <param name="message"></param>
        public OdataErrorException(string odataErrorCode, string message) : base(message)
        {
            this.Error = new ODataError
            {
                ErrorCode = odataErrorCode,
                Message = message
            };
        }

        /// <summary>
        /// Initialize an instance of this exception
        /// </summary>
        /// <param name="error"></param>
        public OdataErrorException(ODataError error) : base(error.Message)
        {
            this.Error = error;
        }

        /// <summary>
        /// Gets the error.
        /// </summary>
        /// <returns>the exception content.</returns>
        /// The odata error.
        public ODataError Error { get; set; }
    }
}
