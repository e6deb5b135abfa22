/*
 * Exceptions for an object that does not exist. ExceptionHttpStatusCodeMapper maps both to 404,
 * and the generic one names the type of the missing object and its id in its message.
 */
namespace Shared.Core.Exceptions
{
    public class NotFoundException : BaseException
    {
        public NotFoundException(string message) : base(message)
        {
        }
    }

    public class NotFoundException<T> : NotFoundException
    {
        public NotFoundException(string objectId) : base($"{typeof(T).Name} '{objectId}' was not found.")
        {
        }
    }
}
