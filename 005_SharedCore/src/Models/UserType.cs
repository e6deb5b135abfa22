namespace Shared.Core.Models
{
    /// <summary>
    /// Represents the user type.
    /// </summary>
    public enum UserType
    {
        /// <summary>
        /// Represents an unknown user.
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// Represents a teacher.
        /// </summary>
        Teacher = 1,

        /// <summary>
        /// Represents a student.
        /// </summary>
        Student = 2
    }
}
