/*
 * Builds a string by joining column values and literal text with a separator, and splits such a
 * string back into column values. The constructor parses the arguments once into the separator, an
 * ordered parameter list and the SourceKeys of bracketed columns. Evaluate and ReverseEvaluate
 * both walk that same list, so parameter order fixes each value's position.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Shared.Resource;

namespace DataProcessor.Utility.Expressions
{
    /// <summary>
    /// Join Expression
    /// </summary>
    public class JoinExpression : IExpression
    {
        /// <summary>
        /// The expression pattern
        /// </summary>
        private const string ExpressionPattern = @"Join\((.*)\)";

        /// <summary>
        /// The parameter pattern
        /// </summary>
        private const string ParameterPattern = @"\[(.*)\]";

        /// <summary>
        /// The replace pattern
        /// </summary>
        private const string ReplacePattern = @"[\[\]]";

        /// <summary>
        /// The separator
        /// </summary>
        private readonly string separator;

        /// <summary>
        /// The expression parameters
        /// </summary>
        private readonly List<ExpressionParameter> expressionParameters = new List<ExpressionParameter>();

        /// <summary>
        /// Join Expression
        /// </summary>
        public JoinExpression(string expression)
        {
            this.Expression = expression;
            this.SourceKeys = new List<string>();
            // The greedy group runs to the last ')', and its text is split on every comma with
            // spaces trimmed and double quotes dropped, so Join("-", [A], "x", [B]) gives -, [A],
            // x and [B].
            string[] parameters = Regex.Match(this.Expression, ExpressionPattern, RegexOptions.None, Constants.RegexTimeout).Groups[1].Value.Split(',').Select(param => param.Trim(' ').Replace("\"", string.Empty)).ToArray();
            // The first argument always becomes the separator, and every later argument becomes a
            // parameter.
            this.separator = parameters[0];

            for (int i = 1; i < parameters.Length; i++)
            {
                // An argument counts as a column key if brackets appear anywhere in it; stripping
                // every bracket turns [A] into key A, which is also added to SourceKeys.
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

        /// <inheritdoc/>
        public List<string> SourceKeys { get; private set; }

        /// <inheritdoc/>
        public string Expression { get; private set; }

        /// <inheritdoc/>
        public string Evaluate(Dictionary<string, string> replacementInput)
        {
            var joinValues = new List<string>();
            foreach (var parameter in this.expressionParameters)
            {
                // Constants are used as written, and a key missing from the input falls back to
                // the key name itself. Empty results are skipped, so with A=1 and B empty the
                // example gives 1-x.
                string joinValue = parameter.IsConstant ? parameter.Parameter : replacementInput.ContainsKey(parameter.Parameter) ? replacementInput[parameter.Parameter] : parameter.Parameter;
                if (!string.IsNullOrEmpty(joinValue))
                {
                    joinValues.Add(joinValue);
                }
            }

            return string.Join(this.separator, joinValues);
        }

        /// <inheritdoc/>
        public Dictionary<string, string> ReverseEvaluate(string expressionValue)
        {
            string[] splitValues = expressionValue.Split(new[] { this.separator }, StringSplitOptions.None);
            var valueMapping = new Dictionary<string, string>();
            int index = 0;
            foreach (var parameter in this.expressionParameters)
            {
                if (!parameter.IsConstant)
                {
                    valueMapping.Add(parameter.Parameter, splitValues[index]);
                }

                // The index advances for constants too, so splitting 1-x-2 on - maps A to 1 and B
                // to 2. A key listed twice makes Add throw.
                index++;
            }

            return valueMapping;
        }
    }
}
