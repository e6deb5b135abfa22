using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using Shared.Resource;

namespace DataProcessor.Utility.Expressions
{
    /// <summary>
    /// Format DateTime expression
    /// </summary>
    public class FormatDateTimeExpression : IExpression
    {
        /// <summary>
        /// The parameter pattern
        /// </summary>
        private const string ParameterPattern = @"\[(.*?)\]";

        /// <summary>
        /// Format DateTime expression
        /// </summary>
        public FormatDateTimeExpression(string expression)
        {
            Expression = expression;
            SourceKeys = new List<string>();
            var parameters = Expression.Split(',');
            parameters = parameters.Select(parameter => parameter.Trim(' ', '(', ')')).ToArray();

            string sourceKey = Regex.Match(parameters.First(), ParameterPattern, RegexOptions.None, Constants.RegexTimeout).Value.Trim('[', ']');
            this.SourceKeys.Add(sourceKey);

            this.SourceDateFormat = parameters[1].Replace("\"", string.Empty);
            this.TargetDateFormat = parameters[2].Replace("\"", string.Empty);
        }

        /// <summary>
        /// Gets the source date format.
        /// </summary>
        /// <value>
        /// The source format.
        /// </value>
        public string SourceDateFormat { get; private set; }

        /// <summary>
        /// Gets the target format.
        /// </summary>
        /// <value>
        /// The target format.
        /// </value>
        public string TargetDateFormat { get; private set; }

        /// <summary>
        /// Gets the source keys.
        /// </summary>
        /// <value>
        /// The source keys.
        /// </value>
        public List<string> SourceKeys { get; private set; }

        /// <summary>
        /// Gets the expression used for the formatdatetime.
        /// </summary>
        /// <value>
        /// The expression.
        /// </value>
        public string Expression { get; private set; }

        /// <summary>
        /// Evaluates the specified replacement input.
        /// </summary>
        /// <param name="replacementInput">The replacement input.</param>
        /// <returns>Returns evaluated string.</returns>
        public string Evaluate(Dictionary<string, string> replacementInput)
        {
            if (string.IsNullOrEmpty(replacementInput.First().Value))
            {
                return replacementInput.First().Value;
            }

            var dateTime = DateTime.ParseExact(replacementInput.First().Value, this.SourceDateFormat, CultureInfo.InvariantCulture);
            return dateTime.ToString(this.TargetDateFormat, CultureInfo.InvariantCulture);
        }

        /// <inheritdoc/>
        public Dictionary<string, string> ReverseEvaluate(string expressionValue)
        {
            var dateTime = DateTime.ParseExact(expressionValue, this.TargetDateFormat, CultureInfo.InvariantCulture);
            return new Dictionary<string, string> { { this.SourceKeys.First(), dateTime.ToString(this.SourceDateFormat, CultureInfo.InvariantCulture) } };
        }
    }
}
