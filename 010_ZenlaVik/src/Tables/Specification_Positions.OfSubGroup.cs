/*
 * Extends specification positions and their detail lines with work tied to a current parent.
 * mIdBook, mGroup and mSubGroup hold the sub group that the calling code sets, and Add, Query and
 * FreePositionNumber fall back on them. The detail part builds every statement from the key of the
 * owning position, so that position must be loaded before lines are added, read, counted or
 * deleted.
 */
using System;
using System.Data;
using ZallaFen;

namespace ZenlaVik.Tables
{
	// The positions of the sub group read last.
	public partial class Specification_Positions
	{
		/// <summary>
		/// Internal, so code in the same assembly can set the current sub group before calling Add,
		/// Query or FreePositionNumber.
		/// </summary>
		internal string mIdBook, mGroup, mSubGroup;

		public override void Add()
		{
			base.Add();
			// Set after base.Add, so the new record starts in the current sub group.
			IdBook = mIdBook;
			GroupNumber = mGroup;
			SubGroupNumber = mSubGroup;
		}

		public DataTable Query()
		{
			return Query(mIdBook, mGroup, mSubGroup);
		}

		public bool Read(string idBook, string group, string subGroup, string position)
		{
			return Read(idBook, group, subGroup, position, ExHandler.enuExHandling.NoHandling);
		}

		public object SurchargeMaterial { get => G(); set => S(value); }
		public object SurchargeSalary { get => G(); set => S(value); }

		/// <summary>Next free (numeric) position number in the sub group of the position in the fields.</summary>
		public string FreePositionNumber(ExHandler.enuExHandling onEx)
		{
			// Non-numeric position numbers are skipped. Example: "1", "3" and "3a" give "4"; with
			// no numbers the result is "1", and an error leaves the highest number seen so far
			// plus one.
			int iMax = 0, i;
			try
			{
				// Each key part falls back on the current sub group when the loaded field is
				// empty.
				string sBook = DataHandler.CString(IdBook), sGroup = DataHandler.CString(GroupNumber), sSub = DataHandler.CString(SubGroupNumber);
				foreach (DataRow r in GetTable("SELECT PositionNumber FROM tblSpecification_Positions WHERE IdBook=@p0 AND GroupNumber=@p1 AND SubGroupNumber=@p2",
					sBook == "" ? mIdBook : sBook, sGroup == "" ? mGroup : sGroup, sSub == "" ? mSubGroup : sSub).Rows)
					if (int.TryParse(DataHandler.CString(r[0]), out i) && i > iMax) iMax = i;
			}
			catch (Exception ex)
			{
				// The error is handled as onEx says, and a number is still returned.
				_clsExHandler.HandleException(ex, onEx);
			}
			return (iMax + 1).ToString();
		}
	}

	// The details of the position read last.
	public partial class Specification_PositionsDetails
	{
		public object IdBook { get => G(); set => S(value); }
		public object GroupNumber { get => G(); set => S(value); }
		public object SubGroupNumber { get => G(); set => S(value); }
		public object PositionNumber { get => G(); set => S(value); }

		/// <summary>
		/// The text form of the PositionNumber field, unlike the stored PosNr column of a position.
		/// </summary>
		public string PosNr { get { return DataHandler.CString(PositionNumber); } }

		public DataTable Query()
		{
			return Query(ExHandler.enuExHandling.NoHandling);
		}

		public void DeleteAll(ExHandler.enuExHandling onEx = ExHandler.enuExHandling.NoHandling)
		{
			try
			{
				// Deletes every line of the owning position.
				this.Exec("DELETE FROM tblSpecification_PositionsDetails" + cWherePosition, PositionKey());
			}
			catch (Exception ex)
			{
				_clsExHandler.HandleException(ex, onEx);
			}
		}

		public int NextLine()
		{
			return DataHandler.CInt(this.Scalar("SELECT MAX(Line) FROM tblSpecification_PositionsDetails" + cWherePosition, PositionKey())) + 1;
		}
	}
}
