using System;
using System.Data;
using ZallaFen;

namespace ZenlaVik.Tables
{
	public partial class Adress
	{
		/// <summary>A new address record with the given number.</summary>
		public void Add(string id)
		{
			Add();
			ID = id;
		}
	}
}
