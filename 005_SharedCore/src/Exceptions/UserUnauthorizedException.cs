/*
 * Exception for a user who may not do what was asked. ExceptionHttpStatusCodeMapper maps it to 401.
 */
namespace Shared.Core.Exceptions
{
    public class UserUnauthorizedException : BaseException
    {
        public UserUnauthorizedException(string message) : base(message)
        {
        }
    }
}
