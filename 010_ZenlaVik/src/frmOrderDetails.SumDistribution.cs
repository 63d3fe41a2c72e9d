/*
 * Adjusts the calculation rows of an order and pushes them into the position table. DistributeSum
 * splits the amount shown as the sum difference evenly across rows of type A, M or G, and NullAll
 * clears the price fields of A and M rows. Both then call DataTablesUpdate, which copies each
 * calculation row onto the position rows that share its PosNr. Any exception is shown through the
 * app's exception handler instead of being thrown to the caller.
 */
using DevExpress.XtraEditors;
using ZallaFen;
using System;
using System.Data;

namespace ZenlaVik
{
	public partial class frmOrderDetails : XtraForm
	{
		private bool DataTablesUpdate()
		{
			// Inside checked, an integer overflow throws and ends in the catch, which returns
			// false.
			checked
			{
				bool result;
				try
				{
					ParamString paramString = default(ParamString);
					string text = "";
					int num = mdtblCalcGroup.Rows.Count - 1;
					for (int i = 0; i <= num; i++)
					{
						paramString = ParamString.FromDataRow((mdtblCalcGroup.Rows[i]));
						text = ((object)paramString.GetValue("PosNr")).ToString();
						int num2 = mdtblPos.Rows.Count - 1;
						for (int j = 0; j <= num2; j++)
						{
							// Every position row whose PosNr matches is overwritten, so duplicates
							// all get the same values, while rows with no match stay as they were.
							if (text == mdtblPos.Rows[j]["PosNr"].ToString())
							{
								DataRow row = mdtblPos.Rows[j];
								ParamString.ToDataRow(paramString, ref row);
							}
						}
					}
					result = true;
					return result;
				}
				catch (Exception ex)
				{
					mclsAppSettings.ExHandler.ShowException(ex);
					result = false;
					return result;
				}
			}
		}

		private void DistributeSum()
		{
			checked
			{
				try
				{
					double num = DataHandler.CDouble(this.lblSumDifference.Text);
					// With a zero difference or a zero count, nothing is changed and no copy to
					// the position table happens.
					if (num != 0.0 && DistributableValues != 0)
					{
						int calcRowsCount = CalcRowsCount;
						ParamString paramString = default(ParamString);
						int num3 = calcRowsCount - 1;
						for (int i = 0; i <= num3; i++)
						{
							paramString = ParamString.FromDataRow((mdtblCalcGroup.Rows[i]));
							DataHandler.CInt(paramString.GetValue("Line"));
							// Each qualifying row gets the same share, so a difference of 20 with
							// a count of 4 gives 5 per row.
							double num4 = num / (double)DistributableValues;
							DataRow row;
							switch (((object)paramString.GetValue("PosType")).ToString())
							{
							case "A":
							case "M":
							case "G":
							{
								float num5 = DataHandler.CFloat(paramString.GetValue("Quantity"));
								double num6 = DataHandler.CDouble(paramString.GetValue("PiecePrice"));
								double num9 = DataHandler.CDouble(paramString.GetValue("AdditionalCosts", 0));
								// The share is spread per unit, so 10 over a quantity of 4 adds
								// 2.5 to both AdditionalCosts and PiecePrice; a line of quantity
								// zero takes no share and keeps its values.
								if (num5 == 0f)
									break;
								paramString.SetValue("AdditionalCosts", num9 + num4 / DataHandler.CDouble(num5));
								paramString.SetValue("PiecePrice", num6 + num4 / DataHandler.CDouble(num5));
								row = mdtblCalcGroup.Rows[i];
								ParamString.ToDataRow(paramString, ref row);
								break;
							}
							}
						}
						// This runs only after the loop, so the position table receives every
						// adjusted row at once.
						DataTablesUpdate();
					}
				}
				catch (Exception ex)
				{
					mclsAppSettings.ExHandler.ShowException(ex);
				}
			}
		}

		private void NullAll()
		{
			checked
			{
				try
				{
					int calcRowsCount = CalcRowsCount;
					int num = calcRowsCount - 1;
					for (int i = 0; i <= num; i++)
					{
						ParamString paramString = ParamString.FromDataRow((mdtblCalcGroup.Rows[i]));
						DataHandler.CInt(paramString.GetValue("Line"));
						// Only A and M rows are cleared, so G rows keep their prices here even
						// though DistributeSum adjusts them.
						switch (((object)paramString.GetValue("PosType")).ToString())
						{
						case "A":
						case "M":
						{
							paramString.SetValue("PiecePrice", 0);
							paramString.SetValue("AdditionalCosts", 0);
							paramString.SetValue("Surcharge", 0);
							paramString.SetValue("SurchargePercent", 0);
							paramString.SetValue("PlusMinusPercent", 0);
							paramString.SetValue("Minutes", 0);
							DataRow row = mdtblCalcGroup.Rows[i];
							ParamString.ToDataRow(paramString, ref row);
							break;
						}
						}
					}
					// The position table is synced before the display refresh, so the amounts
					// shown reflect the cleared values.
					DataTablesUpdate();
					DisplayAmounts();
				}
				catch (Exception ex)
				{
					mclsAppSettings.ExHandler.ShowException(ex);
				}
			}
		}
	}
}
