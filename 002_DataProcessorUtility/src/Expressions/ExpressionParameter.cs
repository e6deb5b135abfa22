namespace DataProcessor.Utility.Expressions
{
    /// <summary>
    /// Expression parameter indcating the parameter value and wheather it is [parameter] pattern or constant
    /// </summary>
    public class ExpressionParameter
    {
        /// <summary>
        /// Gets or sets the parameter.
        /// </summary>
        /// <value>
        /// The parameter.
        /// </value>
        public string Parameter { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is constant.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is constant; otherwise, <c>false</c>.
        /// </value>
        public bool IsConstant { get; set; }
    }
}
