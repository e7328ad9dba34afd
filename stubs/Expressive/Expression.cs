// Replacement for the Expressive expression library (not served here), handing on to NCalc (NCalcSync).
// Only what LogicStatementProcessor calls: new Expression(text).Evaluate(). The text it builds is
// Expressive syntax; NCalc reads it once `In(` matches NCalc's `in`, `null` is a null value and
// #yyyy-MM-dd# dates are written #yyyy/MM/dd# (NCalc's invariant date separator).
using System.Globalization;
using System.Text.RegularExpressions;
using NCalc;

namespace Expressive
{
    public class Expression
    {
        private static readonly Regex IsoDate = new Regex(@"#(\d{4})-(\d{2})-(\d{2})#");
        private readonly string _expression;

        public Expression(string expression) => _expression = expression;

        public object Evaluate()
        {
            var expression = new NCalc.Expression(IsoDate.Replace(_expression, "#$1/$2/$3#"), CultureInfo.InvariantCulture)
            {
                Options = ExpressionOptions.IgnoreCaseAtBuiltInFunctions | ExpressionOptions.AllowNullParameter
            };
            expression.Parameters["null"] = null;
            return expression.Evaluate();
        }
    }
}
