using System;
using System.Globalization;

namespace ZallaFen
{
	/// <summary>
	/// Display formatter of the grid columns (FormatType.Custom): "MySqlDate" shows a date as
	/// dd.MM.yyyy, "MySqlTime" a time as HH:mm (both also from MySqlDateTime values), "ADMIN"
	/// and "NextID" (the number ranges' next number and increment) show the value as it is; any
	/// other format is passed on to the value.
	/// </summary>
	public class SDCustomFormatter : IFormatProvider, ICustomFormatter
	{
		public object GetFormat(Type formatType)
		{
			return formatType == typeof(ICustomFormatter) ? this : null;
		}

		public string Format(string format, object arg, IFormatProvider formatProvider)
		{
			if (arg == null || arg is DBNull)
			{
				return "";
			}
			if (arg is MySql.Data.Types.MySqlDateTime)
			{
				MySql.Data.Types.MySqlDateTime mdt = (MySql.Data.Types.MySqlDateTime)arg;
				if (!mdt.IsValidDateTime)
				{
					return "";
				}
				arg = mdt.GetDateTime();
			}
			switch (format)
			{
				case "MySqlDate":
					return arg is DateTime ? ((DateTime)arg).ToString("dd.MM.yyyy") : arg.ToString();
				case "MySqlTime":
					return arg is DateTime ? ((DateTime)arg).ToString("HH:mm") : arg is TimeSpan ? ((TimeSpan)arg).ToString(@"hh\:mm") : arg.ToString();
				case "ADMIN":
				case "NextID":
					return arg.ToString();
			}
			return arg is IFormattable ? ((IFormattable)arg).ToString(format, CultureInfo.CurrentCulture) : arg.ToString();
		}
	}
}
