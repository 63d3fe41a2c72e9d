/*
 * Maps one complaint, with its actions and file attachments as table objects created on first use
 * on the same connection and transaction. It can also copy a complaint, together with its actions,
 * under a new number.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ZallaFen;

namespace ZenlaVik.Tables
{
	public partial class Complaint : TableBase
	{
		public Complaint(IDbConnection conDb) : base(conDb)
		{
			Init("tblComplaint");
		}

		public Complaint(IDbConnection conDb, IDbTransaction transaction) : base(conDb, transaction)
		{
			Init("tblComplaint");
		}

		public object IdComplaint { get { return G(); } set { S(value); } }
		public object ComplaintNumber { get { return G(); } set { S(value); } }
		public object IdCompany { get { return G(); } set { S(value); } }
		public object IdAdress { get { return G(); } set { S(value); } }
		public object IdArticle { get { return G(); } set { S(value); } }
		public object IdComplaintType { get { return G(); } set { S(value); } }
		public object IdComplaintState { get { return G(); } set { S(value); } }
		public object IdComplaintResult { get { return G(); } set { S(value); } }
		public object ReferToIdCompany { get { return G(); } set { S(value); } }
		public object ReferToIdDocType { get { return G(); } set { S(value); } }
		public object ReferToIdDoc { get { return G(); } set { S(value); } }
		public object CostsTotal { get { return G(); } set { S(value); } }
		public object LastUpdated { get { return G(); } set { S(value); } }
		public object LastUser { get { return G(); } set { S(value); } }

		private Complaint_Action mActions;
		public Complaint_Action Actions { get { return mActions ?? (mActions = new Complaint_Action(_conDb, mTransaction)); } }

		private FileAttachments mFileAttachments;
		public FileAttachments FileAttachments { get { return mFileAttachments ?? (mFileAttachments = new FileAttachments(_conDb, mTransaction)); } }

		public bool HasInsertTrigger { get { return false; } }
		public bool HasUpdateTrigger { get { return false; } }

		/// <summary>Copies the current complaint to a new number with its actions; returns the new number.</summary>
		public int Copy()
		{
			// The new number is MaxId + 1, taken before Duplicate changes the current row. With
			// complaints numbered up to 57, copying complaint 41 gives 58.
			int iOld = DataHandler.CInt(IdComplaint), iNew = MaxId + 1;
			Duplicate();
			FieldValSet("IdComplaint", iNew);
			Update();
			// Copies the action rows to the new number in one statement. IdAuto is not in the
			// column list, so the copies get their own auto numbers; team members and file
			// attachments are not part of this copy.
			Exec("INSERT INTO tblComplaint_Action (IdComplaint, IdActionType, Description, DateOfAction, IdEmployee) SELECT @p0, IdActionType, Description, DateOfAction, IdEmployee FROM tblComplaint_Action WHERE IdComplaint=@p1", iNew, iOld);
			// Reading the new complaint makes it the current row, so the caller continues working
			// on the copy.
			Read(iNew, ExHandler.enuExHandling.ExIgnore);
			return iNew;
		}
	}
}
