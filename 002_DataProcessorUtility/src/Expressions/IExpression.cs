/*
 * Contract for a template over SourceKeys. Evaluate fills the template from a key-to-value map,
 * and ReverseEvaluate maps a produced value back to such a map.
 */
using System.Collections.Generic;

namespace DataProcessor.Utility.Expressions
{
    public interface IExpression
    {
        string Expression { get; }
        List<string> SourceKeys { get; }
        string Evaluate(Dictionary<string, string> replacementInput);
        Dictionary<string, string> ReverseEvaluate(string expressionValue);
    }
}
