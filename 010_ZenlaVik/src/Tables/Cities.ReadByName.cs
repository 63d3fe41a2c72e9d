using ZallaFen;

namespace ZenlaVik.Tables
{
	public partial class Cities
	{
		/// <summary>Reads the city of the country with exactly this name and zip.</summary>
		public bool Read(string shortcut, string city, string zip)
		{
			return ReadWhere(ExHandler.enuExHandling.ExIgnore, "Shortcut=@p0 AND City=@p1 AND Zip=@p2", shortcut, city, zip);
		}
	}
}
