/*
 * Extension methods on bool that act on the result of a Check predicate. When the bool is true
 * they throw a chosen exception or run an action, and when it is false they do nothing. A check
 * and its response are written as one chained expression, and the predicate must return true for
 * the failing case.
 */
using System;
using Shared.Core.Exceptions;

namespace Shared.Core.Utilities
{
    public static class CheckExtensions
    {
        /// <summary>
        /// Checks if 'result' is true. If so, throws an ArgumentNullException,
        /// using 'paramName' to show where.
        /// Else, does nothing.
        /// </summary>
        /// <param name="result">the result of your calculation</param>
        /// <param name="paramName">name of the parameter being checked</param>
        public static void ThrowArgumentNullException(this bool result, string paramName)
        {
            // The name argument is validated first, so a null paramName throws even when result is
            // false.
            if (paramName == null)
            {
                throw new ArgumentNullException(nameof(paramName));
            }

            if (result)
            {
                throw new ArgumentNullException(paramName);
            }
        }

        /// <summary>
        /// Checks if 'result' is true.
        /// If so, throws an ArgumentException with a 'message'.
        /// Else, does nothing.
        /// </summary>
        /// <param name="result">result of your calculation</param>
        /// <param name="message">error message to output</param>
        public static void ThrowArgumentException(this bool result, string message)
        {
            if (message == null)
            {
                throw new ArgumentNullException(nameof(message));
            }

            if (result)
            {
                // The string becomes the exception message, not a parameter name, so a caller such
                // as MultipartUploadHelper that passes a parameter name gets only that name as the
                // message.
                throw new ArgumentException(message);
            }
        }

        /// <summary>
        /// Checks if 'result' is true.
        /// If so, throws an System.InvalidOperationException with a 'message'.
        /// Else, does nothing.
        /// </summary>
        /// <param name="result">result of your calculation</param>
        /// <param name="message">error message to output</param>
        public static void ThrowInvalidOperationException(this bool result, string message)
        {
            if (message == null)
            {
                throw new ArgumentNullException(nameof(message));
            }

            if (result)
            {
                throw new InvalidOperationException(message);
            }
        }

        /// <summary>
        /// Checks if 'result' is true.
        /// If so, throws an NotFoundException{T} with a 'objectId'.
        /// Else, does nothing.
        /// </summary>
        /// <param name="result">result of your calculation</param>
        public static void ThrowNotFoundException<T>(this bool result, string objectId)
        {
            // Unlike the throwers above, this one passes a null objectId through instead of
            // rejecting it.
            if (result)
            {
                throw new NotFoundException<T>(objectId);
            }
        }

        public static void Throw(this bool result, Exception ex)
        {
            if (result)
            {
                // Throws the given instance as is. The caller builds the exception object even
                // when result is false.
                throw ex;
            }
        }

        public static void Do(this bool result, Action action)
        {
            if (result)
            {
                // The action runs synchronously on the calling thread, and any exception it throws
                // reaches the caller.
                action();
            }
        }
    }
}
