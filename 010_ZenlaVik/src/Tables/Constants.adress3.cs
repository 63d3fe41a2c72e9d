using ZallaFen;

namespace ZenlaVik.Tables
{
	public partial class Constants
	{
		public bool Read(string type, object id)
		{
			return Read(type, id, ExHandler.enuExHandling.ExIgnore);
		}
	}
}
