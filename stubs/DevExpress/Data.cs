// Stand-in for DevExpress.Data (DevExpress is not served by any registry here): only the members that the project's code calls, built on System.Windows.Forms.
using System;
using System.Globalization;
using System.Linq;

namespace DevExpress.Data
{
	public enum UnboundColumnType { Bound, Integer, Decimal, DateTime, String, Boolean, Object }

	public enum ColumnSortOrder { None, Ascending, Descending }

	public enum SummaryItemType { Sum, Min, Max, Count, Average, Custom, None }

	public partial class CurrencyDataController
	{
		/// <summary>
		/// In this stub the flag is only stored and nothing reads it, while DevExpress uses it to
		/// switch off its checks for data access from other threads.
		/// </summary>
		public static bool DisableThreadingProblemsDetection { get; set; }
	}
}

namespace DevExpress.Data.Filtering
{
	// A filter in the criteria language; ToString gives its text, ToRowFilter the form a DataView takes.
	public abstract partial class CriteriaOperator
	{
		public static CriteriaOperator Parse(string text, params object[] parameters)
		{
			// Unlike DevExpress, which parses the text into an operator tree, fills ? placeholders
			// from parameters and throws on bad syntax, this stub keeps the trimmed text unparsed
			// and ignores parameters.
			return string.IsNullOrWhiteSpace(text) ? null : new TextCriteria(text.Trim());
		}

		public static string ToString(CriteriaOperator criteria)
		{
			return ReferenceEquals(criteria, null) ? string.Empty : criteria.ToString();
		}

		public virtual string ToRowFilter()
		{
			return ToString();
		}

		internal static string Literal(object v)
		{
			if (v == null || v is DBNull) return "null";
			if (v is string || v is char || v is Guid) return "'" + v.ToString().Replace("'", "''") + "'";
			if (v is DateTime d) return "#" + d.ToString(d.TimeOfDay.Ticks == 0 ? "yyyy-MM-dd" : "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) + "#";
			if (v is bool b) return b ? "True" : "False";
			return Convert.ToString(v, CultureInfo.InvariantCulture);
		}
	}

	sealed class TextCriteria : CriteriaOperator
	{
		readonly string text;

		public TextCriteria(string text)
		{
			this.text = text;
		}

		public override string ToString()
		{
			return text;
		}
	}

	public enum BinaryOperatorType { Equal, NotEqual, Greater, Less, LessOrEqual, GreaterOrEqual, Like }

	public partial class BinaryOperator : CriteriaOperator
	{
		static readonly string[] ops = { "=", "<>", ">", "<", "<=", ">=", "Like" };
		readonly string property;
		readonly object value;
		readonly BinaryOperatorType type;

		public BinaryOperator(string propertyName, object value, BinaryOperatorType type)
		{
			property = propertyName;
			this.value = value;
			this.type = type;
		}

		public override string ToString()
		{
			return "[" + property + "] " + ops[(int)type] + " " + Literal(value);
		}

		public override string ToRowFilter()
		{
			if (type != BinaryOperatorType.Like) return ToString();
			// DataView's Like works on text only and takes wildcards just at the ends; others are escaped.
			string s = Convert.ToString(value, CultureInfo.InvariantCulture) ?? "";
			bool head = s.StartsWith("%"), tail = s.Length > 1 && s.EndsWith("%");
			string core = s.Substring(head ? 1 : 0, s.Length - (head ? 1 : 0) - (tail ? 1 : 0));
			core = string.Concat(core.Select(c => "*%[]".IndexOf(c) >= 0 ? "[" + c + "]" : c.ToString()));
			return "Convert([" + property + "], 'System.String') Like " + Literal((head ? "%" : "") + core + (tail ? "%" : ""));
		}
	}

	public enum GroupOperatorType { And, Or }

	public partial class GroupOperator : CriteriaOperator
	{
		readonly GroupOperatorType type;
		readonly CriteriaOperator[] operands;

		public GroupOperator(GroupOperatorType type, params CriteriaOperator[] operands)
		{
			this.type = type;
			this.operands = (operands ?? new CriteriaOperator[0]).Where(o => !ReferenceEquals(o, null)).ToArray();
		}

		string Join(Func<CriteriaOperator, string> f)
		{
			string s = string.Join(" " + type + " ", operands.Select(f));
			return operands.Length > 1 ? "(" + s + ")" : s;
		}

		public override string ToString()
		{
			return Join(o => o.ToString());
		}

		public override string ToRowFilter()
		{
			return Join(o => o.ToRowFilter());
		}
	}
}
