/*
 * Maps the car table and computes kilometre totals from the drivers' logbook. Lists show CarName1,
 * and a copy is stored under a new ID.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ZallaFen;

namespace ZenlaVik.Tables
{
	public class Cars : TableBase
	{
		public Cars(IDbConnection conDb) : base(conDb)
		{
			Init("tblCars");
		}

		public Cars(IDbConnection conDb, IDbTransaction transaction) : base(conDb, transaction)
		{
			Init("tblCars");
		}

		public object ID { get { return G(); } set { S(value); } }
		public object CarName1 { get { return G(); } set { S(value); } }
		public object CarName2 { get { return G(); } set { S(value); } }
		public object LicenceNumber { get { return G(); } set { S(value); } }
		public object LastUpdated { get { return G(); } set { S(value); } }
		public object LastUser { get { return G(); } set { S(value); } }

		protected override string ListDisplay
		{
			get { return "CarName1"; }
		}

		public bool HasInsertTrigger { get { return false; } }
		public bool HasUpdateTrigger { get { return false; } }

		public bool CheckId(string id, ExHandler.enuExHandling onEx)
		{
			// Any id that DataHandler.CInt turns into a positive number counts as valid; 0 and
			// negative values do not.
			return DataHandler.CInt(id) > 0;
		}

		/// <summary>Copies the current car to a new key and reads the copy.</summary>
		public bool Copy(string newId)
		{
			// The ID is set between Duplicate and Update so that the written row carries newId,
			// and the final Read makes the copy the current row.
			Duplicate();
			FieldValSet("ID", newId);
			Update();
			return Read(newId, ExHandler.enuExHandling.ExIgnore);
		}

		public double KMFromMovements(string id)
		{
			// Sums each trip's end value minus its start value. Trips from 100 to 150 and from 150
			// to 230 give 50 + 80 = 130, while MaxKMFromMovements gives 230 for the same rows.
			return DataHandler.CDouble(Scalar("SELECT SUM(EndValue - StartValue) FROM tblLogBook_Driver WHERE IdCar=@p0", id));
		}

		public double MaxKMFromMovements(string id)
		{
			return DataHandler.CDouble(Scalar("SELECT MAX(EndValue) FROM tblLogBook_Driver WHERE IdCar=@p0", id));
		}
	}
}
