using System.Collections.Generic;

namespace Shared.Resources.ErrorMappings
{
    public interface IErrorMappings
    {
        List<CommonError> CommonErrors { get; set; }

        /// <summary>
        /// Get common error details based on error code and operation
        /// </summary>
        /// <param name="errorCode">errorCode</param>
        /// <param name="operation">operation</param>
        /// <returns>common error details</returns>
        CommonError GetCommonError(string errorCode, string operation);
    }
}
