/*
 * Looks up cities by country shortcut together with a zip or a city name, and fills list controls
 * with city names. Every read sorts by Zip, so when several rows match, the lowest zip comes
 * first.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ZallaFen;

namespace ZenlaVik.Tables
{
	public partial class Cities : TableBase
	{
		public Cities(IDbConnection conDb) : base(conDb)
		{
			Init("tblCities");
		}

		public Cities(IDbConnection conDb, IDbTransaction transaction) : base(conDb, transaction)
		{
			Init("tblCities");
		}

		public object ID { get { return G(); } set { S(value); } }
		public object Shortcut { get { return G(); } set { S(value); } }
		public object Zip { get { return G(); } set { S(value); } }
		public object City { get { return G(); } set { S(value); } }
		public object Latitude { get { return G(); } set { S(value); } }
		public object Longitude { get { return G(); } set { S(value); } }

		/// <summary>Reads the city by country shortcut and zip (LIKE pattern).</summary>
		public bool Read(string shortcut, string zip, ExHandler.enuExHandling onEx)
		{
			// zip goes into LIKE, so a caller may pass a pattern such as "80%" to match every zip
			// that starts with 80.
			return ReadWhere(onEx, "Shortcut=@p0 AND Zip LIKE @p1 ORDER BY Zip", shortcut, zip);
		}

		public bool ReadCity(string shortcut, string city)
		{
			return ReadCity(shortcut, city, ExHandler.enuExHandling.ExIgnore);
		}

		public bool ReadCity(string shortcut, string city, ExHandler.enuExHandling onEx)
		{
			return ReadWhere(onEx, "Shortcut=@p0 AND City=@p1 ORDER BY Zip", shortcut, city);
		}

		/// <summary>Rows of the cities with the given SELECT (e.g. a distance query).</summary>
		public DataTable Query(string sql)
		{
			return GetTable(sql);
		}

		public void FillListControl(Control ctl, string shortcut, string zip)
		{
			// City is used both as the shown text and as the value, so the control's selected
			// value is the city name, not its ID.
			ScreenHandler.ListControlFill(ctl, GetTable("SELECT ID, City FROM tblCities WHERE Shortcut=@p0 AND Zip LIKE @p1 ORDER BY City", shortcut, zip), "City", "City");
		}
	}
}
