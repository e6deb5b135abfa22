using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Shared.Resource;

namespace DataProcessor.Utility.Expressions
{
    /// <summary>
    /// Replace Expression
    /// </summary>
    public class ReplaceExpression : IExpression
    {
        /// <summary>
        /// The expression pattern
        /// </summary>
        private const string ExpressionPattern = @"Replace\((.*)\)";

        /// <summary>
        /// The inner expression pattern
        /// </summary>
        private const string InnerExpressionPattern = @"\((.*)\)";

        /// <summary>
        /// The parameter pattern
        /// </summary>
        private const string ReplaceParamPattern = @"(?<source>.*)\,.*\,\s*?\""(?<replacePattern>.*)\"".*?\,.*\,.*?\""(?<replaceBy>.*?)\"".*?\,.*\,";

        /// <summary>
        /// The replace pattern
        /// </summary>
        private const string PropertyNameReplacePattern = @"[\[\]]";

        /// <summary>
        /// The inner expression
        /// </summary>
        private readonly IExpression innerExpression;

        /// <summary>
        /// The replacement regex pattern
        /// </summary>
        private readonly string replacementRegexPattern;

        /// <summary>
        /// The replacement character
        /// </summary>
        private readonly string replacementCharacter;

        /// <summary>
        /// Replace Expression
        /// </summary>
        public ReplaceExpression(string expression)
        {
            this.Expression = expression;
            this.SourceKeys = new List<string>();
            var replaceGroup = Regex.Match(
                Regex.Match(this.Expression, ExpressionPattern, RegexOptions.None, Constants.RegexTimeout).Groups[1].Value,
                ReplaceParamPattern,
                RegexOptions.None,
                Constants.RegexTimeout);

            string source = replaceGroup.Groups["source"].Value;
            this.replacementRegexPattern = replaceGroup.Groups["replacePattern"].Value;
            this.replacementCharacter = replaceGroup.Groups["replaceBy"].Value;
            if (Regex.IsMatch(source, InnerExpressionPattern, RegexOptions.None, Constants.RegexTimeout))
            {
                this.innerExpression = ExpressionFactory.GetExpression(source);
                this.SourceKeys = this.innerExpression.SourceKeys;
            }
            else
            {
                source = Regex.Replace(source, PropertyNameReplacePattern, string.Empty, RegexOptions.None, Constants.RegexTimeout);
                this.SourceKeys.Add(source);
            }
        }

        /// <summary>
        /// Gets the expression used for the replace.
        /// </summary>
        /// <value>
        /// The expression.
        /// </value>
        public string Expression { get; private set; }

        /// <summary>
        /// Gets the source keys.
        /// </summary>
        /// <value>
        /// The source keys.
        /// </value>
        public List<string> SourceKeys { get; private set; }

        /// <summary>
        /// Evaluates the specified replacement input.
        /// </summary>
        /// <param name="replacementInput">The replacement input.</param>
        /// <returns>Returns evaluated string.</returns>
        public string Evaluate(Dictionary<string, string> replacementInput)
        {
            var replacementValue = string.Empty;
            if (this.innerExpression != null)
            {
                replacementValue = this.innerExpression.Evaluate(replacementInput);
            }
            else
            {
                replacementValue = replacementInput.First().Value;
            }

            replacementValue = Regex.Replace(replacementValue, this.replacementRegexPattern, this.replacementCharacter);
            return replacementValue;
        }

        /// <inheritdoc/>
        public Dictionary<string, string> ReverseEvaluate(string expressionValue)
        {
            throw new System.NotSupportedException();
        }
    }
}
