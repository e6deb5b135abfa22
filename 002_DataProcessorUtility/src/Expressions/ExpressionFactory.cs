/*
 * Chooses an IExpression implementation from the name written before the first opening parenthesis
 * of an expression string and hands the whole string to that type's constructor, which parses its
 * own arguments. Names match case-insensitively, and an unknown name throws ArgumentException.
 */
using System;
using System.Text.RegularExpressions;
using Shared.Resource;

namespace DataProcessor.Utility.Expressions
{
    /// <summary>
    /// Factory for expressions
    /// </summary>
    public static class ExpressionFactory
    {
        /// <summary>
        /// The expression name pattern
        /// </summary>
        private const string ExpressionNamePattern = @"(.*?)\(";

        /// <summary>
        /// The expression name regex
        /// </summary>
        private static readonly Regex expressionNameRegex = new Regex(
            ExpressionNamePattern, RegexOptions.Compiled, Constants.RegexTimeout);

        /// <summary>
        /// Returns the expession object for the given string
        /// </summary>
        public static IExpression GetExpression(string expressionStr)
        {
            IExpression expression = null;
            // The lazy pattern stops at the first '(', so for Replace(Join(...), ...) the name is
            // Replace, and the nested Join is parsed later when ReplaceExpression calls back into
            // this factory.
            Match expressionNameMatch = expressionNameRegex.Match(expressionStr);

            if (expressionNameMatch.Groups.Count < 2)
            {
                return expression;
            }

            // Lowercasing the captured name lets Join, JOIN and join reach the same case, but
            // leading spaces stay in the name and fall through to the default branch.
            switch (expressionNameMatch.Groups[1].Value.ToLower())
            {
                case "join":
                    expression = new JoinExpression(expressionStr);
                    break;

                case "prepend":
                    expression = new PrependExpression(expressionStr);
                    break;

                case "append":
                    expression = new AppendExpression(expressionStr);
                    break;

                case "replace":
                    expression = new ReplaceExpression(expressionStr);
                    break;

                case "formatdatetime":
                    expression = new FormatDateTimeExpression(expressionStr);
                    break;

                default:
                    throw new ArgumentException("No expression evaluator for " + expressionNameMatch.Groups[1].Value);
            }

            return expression;
        }
    }
}
