/*
 * Record class for the documentation entries of a processing activity in the privacy register,
 * each with an employee, a working date, a description and an attached file. IdAutoPrivacy holds
 * the activity's IdAuto, through which Privacy_Relations copies and deletes these entries together
 * with the activity.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using ZallaFen;

namespace ZenlaVik.Tables
{
	public partial class Privacy_Documentation : TableBase
	{
		public Privacy_Documentation(IDbConnection conDb) : this(conDb, null) { }
		public Privacy_Documentation(IDbConnection conDb, IDbTransaction transaction) : base(conDb, transaction) { Init("tblPrivacy_Documentation"); }

		public object IdAuto { get => G(); set => S(value); }
		public object IdAutoPrivacy { get => G(); set => S(value); }
		public object IdEmployee { get => G(); set => S(value); }
		public object WorkingDate { get => G(); set => S(value); }
		public object DescriptionLine1 { get => G(); set => S(value); }
		public object Remark { get => G(); set => S(value); }
		public object FileName { get => G(); set => S(value); }
		public object FilePath { get => G(); set => S(value); }
	}
}
