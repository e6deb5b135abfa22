/*
 * Parses an Append(argument, argument) expression, then appends a fixed suffix to a looked-up
 * input value or strips that suffix back off. The constructor splits the two arguments and treats
 * bracketed ones as input keys, which it exposes through SourceKeys. It stores the second argument
 * as the suffix. Evaluate and ReverseEvaluate both need exactly one bracketed argument.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Shared.Resource;

namespace DataProcessor.Utility.Expressions
{
    public class AppendExpression : IExpression
    {
        private const string ExpressionPattern = "Append\\((.*)\\)";
        private const string ParameterPattern = "\\[(.*)\\]";
        private const string ReplacePattern = "[\\[\\]]";
        private string suffix;

        private List<ExpressionParameter> expressionParameters = new List<ExpressionParameter>();

        public AppendExpression(string expression)
        {
            Expression = expression;

            SourceKeys = new List<string>();
            // The greedy group takes everything between "Append(" and the last ")". Trimming
            // spaces and removing double quotes then turns Append([Name], "_1") into ["[Name]",
            // "_1"].
            string[] parameters = Regex.Match(Expression, ExpressionPattern, RegexOptions.None, Constants.RegexTimeout).Groups[1].Value.Split(',').Select(param => param.Trim(' ').Replace("\"", string.Empty)).ToArray();
            // A comma inside an argument splits it further, so any count other than two is
            // rejected.
            if (parameters.Length != 2)
            {
                throw new ArgumentException("expression: " + (expression ?? string.Empty));
            }
            suffix = parameters[1];
            for (int i = 0; i < parameters.Length; i++) 
            {
                var expressionParameter = new ExpressionParameter
                {
                    Parameter = parameters[i],
                    IsConstant = !Regex.IsMatch(parameters[i], ParameterPattern, RegexOptions.None, Constants.RegexTimeout)
                };

                // A bracketed argument such as [Name] becomes the input key "Name" in SourceKeys;
                // an unbracketed one stays a constant.
                if (!expressionParameter.IsConstant)
                {
                    expressionParameter.Parameter = Regex.Replace(expressionParameter.Parameter, ReplacePattern, string.Empty, RegexOptions.None, Constants.RegexTimeout);
                    SourceKeys.Add(expressionParameter.Parameter);
                }
                expressionParameters.Add(expressionParameter);
            }
        }
        public List<string> SourceKeys { get; private set; }

        public string Expression { get; private set; }

        public string Evaluate(Dictionary<string, string> replacementInput)
        {
            // Single throws unless exactly one argument is bracketed. With {Name: "Ann"} the
            // result is "Ann_1", and a missing key gives just "_1".
            string input = expressionParameters.Single(
                        parameter => !parameter.IsConstant).Parameter;

            replacementInput.TryGetValue(
            input,
            out string output);

            return (output ?? string.Empty) + suffix;
        }

        public Dictionary<string, string> ReverseEvaluate(string expressionValue)
        {
            string nonConstantParameter = expressionParameters.Single(
                        parameter => !parameter.IsConstant).Parameter;

            // An ordinal suffix check inverts Evaluate: "Ann_1" maps back to {Name: "Ann"}, and a
            // value without the suffix, such as "Ann", is returned whole.
            string propertyValue = expressionValue.EndsWith(suffix, StringComparison.Ordinal) ? expressionValue.Substring(0, expressionValue.Length - suffix.Length) : expressionValue;
            return new Dictionary<string, string>()
            {
                {
                    nonConstantParameter, propertyValue
                }
            };
        }
    }
}
