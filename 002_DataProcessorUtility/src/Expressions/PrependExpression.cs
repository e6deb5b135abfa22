using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Shared.Resource;

namespace DataProcessor.Utility.Expressions
{
    /// <summary>
    /// Prepend Expression
    /// </summary>
    public class PrependExpression : IExpression
    {
        /// <summary>
        /// The expression pattern
        /// </summary>
        private const string ExpressionPattern = @"Prepend\((.*)\)";

        /// <summary>
        /// The parameter pattern
        /// </summary>
        private const string ParameterPattern = @"\[(.*)\]";

        /// <summary>
        /// The replace pattern
        /// </summary>
        private const string ReplacePattern = @"[\[\]]";

        /// <summary>
        /// The prefix
        /// </summary>
        private readonly string prefix;

        /// <summary>
        /// The expression parameters
        /// </summary>
        private readonly List<ExpressionParameter> expressionParameters = new List<ExpressionParameter>();

        /// <summary>
        /// Prepend Expression
        /// </summary>
        public PrependExpression(string expression)
        {
            this.Expression = expression;
            this.SourceKeys = new List<string>();
            string[] parameters = Regex.Match(this.Expression, ExpressionPattern, RegexOptions.None, Constants.RegexTimeout).Groups[1].Value.Split(',').Select(param => param.Trim(' ').Replace("\"", string.Empty)).ToArray();
            this.prefix = parameters[0];

            for (int i = 1; i < parameters.Length; i++)
            {
                var expressionParameter = new ExpressionParameter()
                {
                    Parameter = parameters[i],
                    IsConstant = !Regex.IsMatch(parameters[i], ParameterPattern, RegexOptions.None, Constants.RegexTimeout)
                };

                if (!expressionParameter.IsConstant)
                {
                    expressionParameter.Parameter = Regex.Replace(expressionParameter.Parameter, ReplacePattern, string.Empty);
                    this.SourceKeys.Add(expressionParameter.Parameter);
                }

                this.expressionParameters.Add(expressionParameter);
            }
        }

        /// <summary>
        /// Gets the source keys.
        /// </summary>
        /// <value>
        /// The source keys.
        /// </value>
        public List<string> SourceKeys { get; private set; }

        /// <summary>
        /// Gets the expression used for the prepend.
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
            return this.prefix + replacementInput.First().Value;
        }

        /// <inheritdoc/>
        public Dictionary<string, string> ReverseEvaluate(string expressionValue)
        {
            var replacedValue = expressionValue.StartsWith(this.prefix, StringComparison.Ordinal) ? expressionValue.Substring(this.prefix.Length) : expressionValue;
            return new Dictionary<string, string> { { this.expressionParameters.First().Parameter, replacedValue } };
        }
    }
}
