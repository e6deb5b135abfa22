/*
 * Parses mapping expression text with ExpressionFactory.GetExpression, then checks the source keys
 * it reports, forward evaluation over a key-to-value dictionary, reverse evaluation of a result
 * into key values, and that bad text is refused.
 */
using System;
using System.Linq;
using DataProcessor.Utility.Expressions;
using Xunit;

namespace Tests.DataProcessor.Conversion
{
    /// <summary>Mapping expressions as the converter evaluates them, from the values of their source keys.</summary>
    public class ExpressionTests
    {
        /// <summary>
        /// An empty source value adds no separator, so Ann, an empty middle and Lee joined with a
        /// dot give Ann.Lee. A Replace with the named group Suffix swaps only that group, and an
        /// empty date gives an empty result.
        /// </summary>
        [Theory]
        [InlineData("Join(\" \", [first], [last])", "first=Ann|last=Lee", "Ann Lee")]
        [InlineData("Join(\".\", [first], [middle], [last])", "first=Ann|middle=|last=Lee", "Ann.Lee")]
        [InlineData("Prepend(\"S-\", [id])", "id=42", "S-42")]
        [InlineData("Append([user], \"@school.org\")", "user=ann", "ann@school.org")]
        [InlineData("Replace([mail], , \"(?<Suffix>@(.)*)\", \"Suffix\", \"@new.org\", , )", "mail=ann@old.org", "ann@new.org")]
        [InlineData("Replace(Join(\".\", [first], [last]), , \" \", , \"\", , )", "first=Ann Marie|last=Lee", "AnnMarie.Lee")]
        [InlineData("FormatDateTime([dob], \"yyyyMMdd\", \"yyyy-MM-dd\")", "dob=20100102", "2010-01-02")]
        [InlineData("FormatDateTime([dob], \"yyyyMMdd\", \"yyyy-MM-dd\")", "dob=", "")]
        public void GetExpressionEvaluatesTheNamedExpression(string text, string values, string expected)
        {
            // Builds a dictionary from text such as first=Ann|middle=|last=Lee, where middle gets
            // an empty string. The key check compares sequences, so SourceKeys must come in the
            // same order as the keys here.
            var input = values.Split('|').Select(value => value.Split('=')).ToDictionary(value => value[0], value => value[1]);

            var expression = ExpressionFactory.GetExpression(text);

            Assert.Equal(input.Keys, expression.SourceKeys);
            Assert.Equal(expected, expression.Evaluate(input));
        }

        /// <summary>
        /// Only one prefix or suffix is taken off, so S-S-42 gives S-42 and 01201 gives 012. An
        /// empty prefix or suffix leaves the value as it is.
        /// </summary>
        [Theory]
        [InlineData("Prepend(\"S-\", [id])", "S-S-42", "id=S-42")]
        [InlineData("Prepend(\"\", [id])", "42", "id=42")]
        [InlineData("Append([code], \"01\")", "01201", "code=012")]
        [InlineData("Append([code], \"\")", "012", "code=012")]
        [InlineData("Join(\"::\", [first], [last])", "Ann::Lee", "first=Ann|last=Lee")]
        public void ReverseEvaluateRecoversTheSourceValues(string text, string value, string expected)
        {
            var result = ExpressionFactory.GetExpression(text).ReverseEvaluate(value);

            Assert.Equal(expected, string.Join("|", result.Select(pair => pair.Key + "=" + pair.Value)));
        }

        /// <summary>
        /// Concat is not a known expression name, and Append is given only one argument.
        /// </summary>
        [Theory]
        [InlineData("Append([user])")]
        [InlineData("Concat([first], [last])")]
        public void GetExpressionRefusesAnUnknownNameOrAMissingArgument(string text)
        {
            Assert.Throws<ArgumentException>(() => ExpressionFactory.GetExpression(text));
        }
    }
}
