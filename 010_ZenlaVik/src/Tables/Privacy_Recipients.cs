/*
 * Record class for the recipients named under a processing activity of the privacy register,
 * linked to it by IdAutoPrivacy. The Adress helper, made on first use, is built with the
 * connection only and does not get the transaction passed in here.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using ZallaFen;

namespace ZenlaVik.Tables
{
	public partial class Privacy_Recipients : TableBase
	{
		public Privacy_Recipients(IDbConnection conDb) : this(conDb, null) { }
		public Privacy_Recipients(IDbConnection conDb, IDbTransaction transaction) : base(conDb, transaction) { Init("tblPrivacy_Recipients"); }

		private Adress mclsAdress;
		public Adress Adress { get { return mclsAdress ?? (mclsAdress = new Adress(_conDb)); } }

		public object IdAuto { get => G(); set => S(value); }
		public object IdAutoPrivacy { get => G(); set => S(value); }
		public object IdAdress { get => G(); set => S(value); }
		public object DescriptionLine1 { get => G(); set => S(value); }
		public object Remark { get => G(); set => S(value); }
		public object FileName { get => G(); set => S(value); }
		public object FilePath { get => G(); set => S(value); }
	}
}
