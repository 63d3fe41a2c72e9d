using System;
using System.Data;
using System.Globalization;

namespace ZallaFen
{
    // Evaluates arithmetic and logical expressions ("4*2.5", "3 > 2 AND 1 = 1") with the expression syntax of DataColumn.
    public static class Evaluator
    {
        public static object Evaluate(string expression)
        {
            using (DataTable dt = new DataTable { Locale = CultureInfo.InvariantCulture })
                return dt.Compute(expression, "");
        }

        public static bool EvaluateToBool(string expression) { return Convert.ToBoolean(Evaluate(expression), CultureInfo.InvariantCulture); }
        public static int EvaluateToInteger(string expression) { return Convert.ToInt32(Evaluate(expression), CultureInfo.InvariantCulture); }
        public static double EvaluateToDouble(string expression) { return Convert.ToDouble(Evaluate(expression), CultureInfo.InvariantCulture); }
        public static string EvaluateToString(string expression) { return Convert.ToString(Evaluate(expression), CultureInfo.InvariantCulture); }
    }

    // A conditional formula "condition ? value if true : value if false"; X stands for the source value.
    // Each value is evaluated as an expression, or taken as text when it is none.
    public class ConditionalFormula
    {
        private readonly string msCondition = "", msThen = "", msElse = "";

        public ConditionalFormula(string formula)
        {
            formula = formula ?? "";
            int q = formula.IndexOf('?');
            int c = q < 0 ? -1 : formula.IndexOf(':', q + 1);
            Evaluation = q > 0 && c > q;
            if (Evaluation)
            {
                msCondition = formula.Substring(0, q).Trim();
                msThen = formula.Substring(q + 1, c - q - 1).Trim();
                msElse = formula.Substring(c + 1).Trim();
                Evaluator.EvaluateToBool(Replace(msCondition, "0"));
            }
        }

        // The formula has the form of a condition with its two values.
        public bool Evaluation { get; private set; }

        public string EvaluateFormula(string val)
        {
            string part = Evaluator.EvaluateToBool(Replace(msCondition, val)) ? msThen : msElse;
            try
            {
                return Evaluator.EvaluateToString(Replace(part, val));
            }
            catch (Exception)
            {
                return Replace(part, val).Trim('\'', '"');
            }
        }

        private static string Replace(string s, string val)
        {
            return s.Replace("X", val).Replace("x", val);
        }
    }
}
