/*
 * Console tool that opens an Access .mdb file in the Datas subfolder of a base folder and rebuilds
 * a fixed list of text and memo columns so they accept NULL. Main takes the base folder from an
 * AppPath=... argument via ValueFromArgs and falls back to the executable's folder. It then opens
 * the connection through clsAccessConection and calls ChangeColumnToNull for each column, in three
 * groups: the article table, the document assembly header table and the service table. Errors are
 * printed rather than rethrown. Whatever happens, the connection is closed and the console waits
 * for Enter.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace AccessDBCleaner
{
	class Program
	{
		/// <summary>
		/// Base folder, always ending in a backslash once Main has set it; for example "C:\App"
		/// becomes "C:\App\".
		/// </summary>
		public static string msAppPath;
		static void Main(string[] args)
		{
			// Declared outside the try so the finally block can close the connection even when
			// opening or a column change throws.
			clsAccessConection myClsAccessConection = null;

			try
			{
				msAppPath = ValueFromArgs(args, "AppPath");
				if (msAppPath == "")
				{
					msAppPath = Application.StartupPath;
				}
				// Adds the separator so that appending the Datas subfolder gives C:\App\Datas\...
				// rather than C:\AppDatas\....
				if (!msAppPath.EndsWith(@"\"))
				{
					msAppPath += @"\";
				}
				Console.WriteLine("ZenlaVik ACCESS-Datenbank reparieren");
				Console.WriteLine("-----------------------------------------------------");

				// A missing database ends the run early; the finally block still runs and waits
				// for Enter.
				if (!File.Exists(msAppPath + @"Datas\ZenlaVik.mdb"))
				{
					Console.WriteLine("Datenbank konnte nicht ermittelt werden !");
					return;
				}

				myClsAccessConection = new clsAccessConection();
				myClsAccessConection.AccessOpenConnection(msAppPath + @"Datas\ZenlaVik.mdb");

				// AccessOpenConnection can return without throwing when neither provider could
				// open the file, so the state is checked here; if the connection is closed, no
				// column is touched.
				if(myClsAccessConection.IsConnectionOpen())
				{
					// Each column change runs only if the previous one succeeded. The first
					// failure leaves every later column of that table unchanged and suppresses the
					// success message, but the next table group still runs.
					bool bIsRepaired = false;
					//tblArticles
					if (myClsAccessConection.ChangeColumnToNull(@"tblArticles", @"CustomsTariffNumber", @"VARCHAR(50)"))
					{
						if (myClsAccessConection.ChangeColumnToNull(@"tblArticles", @"Department1Text", @"VARCHAR(20)"))
						{
							if (myClsAccessConection.ChangeColumnToNull(@"tblArticles", @"Department2Text", @"VARCHAR(20)"))
							{
								if (myClsAccessConection.ChangeColumnToNull(@"tblArticles", @"Department3Text", @"VARCHAR(20)"))
								{
									if (myClsAccessConection.ChangeColumnToNull(@"tblArticles", @"Department4Text", @"VARCHAR(20)"))
									{
										if (myClsAccessConection.ChangeColumnToNull(@"tblArticles", @"ExtraExpense1Text", @"VARCHAR(20)"))
										{
											if (myClsAccessConection.ChangeColumnToNull(@"tblArticles", @"ExtraExpense2Text", @"VARCHAR(20)"))
											{
												if (myClsAccessConection.ChangeColumnToNull(@"tblArticles", @"ExtraExpense3Text", @"VARCHAR(20)"))
												{
													if (myClsAccessConection.ChangeColumnToNull(@"tblArticles", @"ExtraExpense4Text", @"VARCHAR(20)"))
													{
														if (myClsAccessConection.ChangeColumnToNull(@"tblArticles", @"AdditionalExpense1Text", @"VARCHAR(20)"))
														{
															if (myClsAccessConection.ChangeColumnToNull(@"tblArticles", @"AdditionalExpense2Text", @"VARCHAR(20)"))
															{
																if (myClsAccessConection.ChangeColumnToNull(@"tblArticles", @"AdditionalExpense3Text", @"VARCHAR(20)"))
																{
																	if (myClsAccessConection.ChangeColumnToNull(@"tblArticles", @"AdditionalExpense4Text", @"VARCHAR(20)"))
																	{
																		bIsRepaired = true;
																	}
																}
															}
														}
													}
												}
											}
										}
									}
								}
							}
						}
					}
					if (bIsRepaired)
					{
						Console.WriteLine("Artikeltabelle erfolgreich reorganisiert !");
					}
					
					//Document Assembly Items
					bIsRepaired = false;
					// Same chain for the assembly header table; the flag was reset just before, so
					// the article table's result cannot print this table's message.
					if (myClsAccessConection.ChangeColumnToNull(@"tblDocs_Details_AssembliesHeader", @"Department1Text", @"VARCHAR(20)"))
					{
						if (myClsAccessConection.ChangeColumnToNull(@"tblDocs_Details_AssembliesHeader", @"Department2Text", @"VARCHAR(20)"))
						{
							if (myClsAccessConection.ChangeColumnToNull(@"tblDocs_Details_AssembliesHeader", @"Department3Text", @"VARCHAR(20)"))
							{
								if (myClsAccessConection.ChangeColumnToNull(@"tblDocs_Details_AssembliesHeader", @"Department4Text", @"VARCHAR(20)"))
								{
									if (myClsAccessConection.ChangeColumnToNull(@"tblDocs_Details_AssembliesHeader", @"ExtraExpense1Text", @"VARCHAR(20)"))
									{
										if (myClsAccessConection.ChangeColumnToNull(@"tblDocs_Details_AssembliesHeader", @"ExtraExpense2Text", @"VARCHAR(20)"))
										{
											if (myClsAccessConection.ChangeColumnToNull(@"tblDocs_Details_AssembliesHeader", @"ExtraExpense3Text", @"VARCHAR(20)"))
											{
												if (myClsAccessConection.ChangeColumnToNull(@"tblDocs_Details_AssembliesHeader", @"ExtraExpense4Text", @"VARCHAR(20)"))
												{
													if (myClsAccessConection.ChangeColumnToNull(@"tblDocs_Details_AssembliesHeader", @"AdditionalExpense1Text", @"VARCHAR(20)"))
													{
														if (myClsAccessConection.ChangeColumnToNull(@"tblDocs_Details_AssembliesHeader", @"AdditionalExpense2Text", @"VARCHAR(20)"))
														{
															if (myClsAccessConection.ChangeColumnToNull(@"tblDocs_Details_AssembliesHeader", @"AdditionalExpense3Text", @"VARCHAR(20)"))
															{
																if (myClsAccessConection.ChangeColumnToNull(@"tblDocs_Details_AssembliesHeader", @"AdditionalExpense4Text", @"VARCHAR(20)"))
																{
																	bIsRepaired = true;
																}
															}
														}
													}
												}
											}
										}
									}
								}
							}
						}
					}
					if (bIsRepaired)
					{
						Console.WriteLine("Dokumentenstücklistetabelle erfolgreich reorganisiert !");
					}

					//Service
					bIsRepaired = false;
					// The service table has a single MEMO column, so that one change alone decides
					// its message.
					if (myClsAccessConection.ChangeColumnToNull(@"tblDocs_Service", @"Notice", @"MEMO"))
					{
						bIsRepaired = true;
					}
					if (bIsRepaired)
					{
						Console.WriteLine("Servicetabelle erfolgreich reorganisiert !");
					}
				}
			}
			catch (Exception e)
			{
				// Reached mainly by the wrapped exception AccessOpenConnection throws for
				// non-provider failures; only the message is shown and no columns are changed.
				Console.WriteLine(e.Message);
			}
			finally
			{
				if (myClsAccessConection != null)
				{
					// Closes the connection before the console waits for Enter.
					myClsAccessConection.AccessCloseConnection();
				}
				Console.WriteLine("Weiter mit Enter ...");
				Console.ReadLine();
			}
		}

		/// <summary>
		/// Get Parameter from command line
		/// </summary>
		/// <param name="args">String array of all parameter</param>
		/// <param name="paramName">parameter name to search for</param>
		/// <returns>string the parameter value</returns>
		public static string ValueFromArgs(string[] args, string paramName)
		{
			// Matching is case-insensitive on the "name=" prefix, and the first matching argument
			// wins. The value is everything after the first '=' with surrounding whitespace
			// trimmed, e.g. "apppath= D:\Prog " gives "D:\Prog". No arguments or no match returns
			// an empty string, which Main treats as not given.
			string retValue = "";
			if (args.Length == 0)
			{
				return retValue;
			}

			for (int i = 0; i < args.Length; i++)
			{
				if (args[i].ToLower().StartsWith(paramName.ToLower() + "="))
				{
					int iPos = args[i].IndexOf("=");
					if (iPos > 0)
					{
						retValue = args[i].Substring(iPos + 1).Trim();
					}
					break;
				}
			}
			return retValue;
		}
	}
}
