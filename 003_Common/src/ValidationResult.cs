namespace Common
{
    /// <summary>
    /// Represents the counts of a validation run.
    /// </summary>
    public class ValidationResult
    {
        /// <summary>
        /// Gets or sets the number of critical errors.
        /// </summary>
        public int CriticalErrors { get; set; }

        /// <summary>
        /// Gets or sets the number of errors.
        /// </summary>
        public int Errors { get; set; }

        /// <summary>
        /// Gets or sets the number of warnings.
        /// </summary>
        public int Warnings { get; set; }

        /// <summary>
        /// Adds the counts of another validation result to this one.
        /// </summary>
        /// <param name="validationResult">The validation result to add.</param>
        public void CombineValidationResult(ValidationResult validationResult)
        {
            this.CriticalErrors += validationResult.CriticalErrors;
            this.Errors += validationResult.Errors;
            this.Warnings += validationResult.Warnings;
        }
    }
}
