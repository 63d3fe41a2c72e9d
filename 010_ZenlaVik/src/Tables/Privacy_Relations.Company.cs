using System.Data;
using ZallaFen;

namespace ZenlaVik.Tables
{
	public partial class Privacy_Relations
	{
		private int mIdCompany;

		/// <summary>Relations of the company: a new record gets its IdCompany.</summary>
		public Privacy_Relations(IDbConnection conDb, int idCompany) : this(conDb, null)
		{
			mIdCompany = idCompany;
		}

		public override void Add()
		{
			base.Add();
			if (mIdCompany != 0) IdCompany = mIdCompany;
		}
	}
}
