/*
 * Record class for the data types listed under one processing activity of the privacy register.
 * IdAutoPrivacy holds the activity's IdAuto, which Privacy_Relations uses to copy and delete these
 * rows. The Relations helper is made on first use with the same connection and transaction and
 * reaches the tblRelations links of a data type.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using ZallaFen;

namespace ZenlaVik.Tables
{
	public partial class Privacy_DataTypes : TableBase
	{
		public Privacy_DataTypes(IDbConnection conDb) : this(conDb, null) { }
		public Privacy_DataTypes(IDbConnection conDb, IDbTransaction transaction) : base(conDb, transaction) { Init("tblPrivacy_DataTypes"); }

		private Relations mclsRelations;
		public Relations Relations { get { return mclsRelations ?? (mclsRelations = new Relations(_conDb, mTransaction)); } }

		public object IdAuto { get => G(); set => S(value); }
		public object IdAutoPrivacy { get => G(); set => S(value); }
		public object DescriptionLine1 { get => G(); set => S(value); }
		public object Remark { get => G(); set => S(value); }
		public object FileName { get => G(); set => S(value); }
		public object FilePath { get => G(); set => S(value); }
	}
}
