using System;
using System.Data;
using ZallaFen;

namespace ZenlaVik.Tables
{
	// The positions of the sub group read last.
	public partial class Specification_Positions
	{
		internal string mIdBook, mGroup, mSubGroup;

		public DataTable Query()
		{
			return Query(mIdBook, mGroup, mSubGroup);
		}

		public bool Read(string idBook, string group, string subGroup, string position)
		{
			return Read(idBook, group, subGroup, position, ExHandler.enuExHandling.NoHandling);
		}
	}

	// The details of the position read last.
	public partial class Specification_PositionsDetails
	{
		public object PositionNumber { get => this.G(); set => this.S(value); }

		public string PosNr { get { return DataHandler.CString(PositionNumber); } }

		public DataTable Query()
		{
			return Query(ExHandler.enuExHandling.NoHandling);
		}

		public int NextLine()
		{
			return DataHandler.CInt(this.Scalar("SELECT MAX(Line) FROM tblSpecification_PositionsDetails WHERE IdPosition=@p0", mclsPosition == null ? 0 : DataHandler.CInt(mclsPosition.IdAuto))) + 1;
		}
	}
}
