/*
 * Predicates that return true when a value fails a check, so the bool can feed one of the
 * CheckExtensions throwers as in the example below. Each one is marked Pure and has no side
 * effects.
 */
using System.Diagnostics.Contracts;

namespace Shared.Core.Utilities
{
    /// <summary>
    /// Generic checks and casts that are useful. Helps to avoid repeating the same checks over and over.
    /// Some extension methods as ThrowArgumentNullException are added on bool (this) so it could be used directly
    /// </summary>
    /// <example>
    ///             Check.IfNullOrEmptyOrBlank(path).ThrowArgumentException("path");
    /// </example>
    [ContractVerification(true)]
    public static class Check
    {
        /// <summary>
        /// Checks if a 'target' object is null
        /// </summary>
        /// <typeparam name="T">A reference class</typeparam>
        /// <param name="target">An object to check if its null</param>
        /// <returns>True if null, False if not null</returns>
        [Pure]
        public static bool IfNull<T>(T target)
            where T : class
        {
            return target == null;
        }

        /// <summary>
        /// Checks if a 'target' string is empty
        /// target=null also gets true
        /// </summary>
        /// <param name="target">A string to check if its empty</param>
        /// <returns>True if empty or null, False if not empty</returns>
        [Pure]
        public static bool IfEmpty(string target)
        {
            // Gives the same result as IfNullOrEmpty, because both treat null as empty.
            return target == null || target.Length == 0;
        }

        /// <summary>
        /// Checks if a 'target' string is null
        /// target=Empty also gets true
        /// </summary>
        /// <param name="target">A string to check if its null</param>
        /// <returns>True if null or empty, False otherwise</returns>
        [Pure]
        public static bool IfNullOrEmpty(string target)
        {
            return string.IsNullOrEmpty(target);
        }

        /// <summary>
        /// Checks if a 'target' array of any type is null or length zero
        /// </summary>
        /// <param name="array">An array of any type</param>
        /// <returns>True if null or empty</returns>
        [Pure]
        public static bool IfNullOrEmpty<T>(T[] array)
        {
            // The element type is unconstrained, so arrays of value or reference types are
            // accepted. Only the length is inspected, so an array holding nulls counts as
            // non-empty.
            return array == null || array.Length == 0;
        }

        /// <summary>
        /// Checks if a string is null or empty or white spaces (blank spaces etc)
        /// Uses [string.Trim()] method
        /// </summary>
        /// <param name="target">A string to check</param>
        /// <returns>True if blank</returns>
        [Pure]
        public static bool IfNullOrEmptyOrBlank(string target)
        {
            // Trim strips every whitespace character, so a string of spaces and tabs returns true
            // while " a " returns false.
            return target == null || target.Trim().Length == 0;
        }

        /// <summary>
        /// Inverts its input so a condition that must hold can still be chained: Check.IfFalse(ok)
        /// is true, and so throws, exactly when ok is false.
        /// </summary>
        [Pure]
        public static bool IfFalse(bool target)
        {
            return !target;
        }

        [Pure]
        public static bool IfTrue(bool target)
        {
            // Returns its input unchanged, so Check.IfTrue(x) followed by a thrower reads as
            // throwing when x holds.
            return target;
        }
    }
}
