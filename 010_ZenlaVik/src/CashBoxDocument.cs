/*
 * Holds a document header as a ParamString together with a DataTable of its positions, both given
 * at construction and returned unchanged by two read-only properties.
 */
using System.Data;

namespace ZenlaVik
{
	public class CashBoxDocument
	{
		ZallaFen.ParamString mpsDocs;
		System.Data.DataTable mdtPositions;
		// ---------------------------------------------------------------- \\
		public CashBoxDocument(ZallaFen.ParamString psDocs, DataTable dtPositions)
        {
			mpsDocs = psDocs;
			mdtPositions = dtPositions;
		}
		// ---------------------------------------------------------------- \\
		public ZallaFen.ParamString DocumentHeader
        {
			get { return mpsDocs; }
		}

		public System.Data.DataTable Records
		{
			get { return mdtPositions; }
		}
	}		
}
