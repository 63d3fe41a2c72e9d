/*
 * Entry point: reads the AppPath argument, makes sure it ends in a slash, sets German culture for
 * formatting and UI text, enables form skins and runs frmMain with that path. Any exception
 * escaping startup or the message loop goes to ExHandler with StopApp.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using System.Globalization;
using Microsoft.Win32;

using ZallaFen;
using IxneVex;
using IxneVex.Properties;
using DevExpress.Skins;

namespace IxneVex
{
	static class Program
	{
		[STAThread]
		static void Main(string[] args)
		{
			ExHandler mclsExHandler = new ExHandler();

			try
			{
				string path2ini = Routines.ValueFromArgs(args, "AppPath");
				path2ini = Routines.AddSlashToPath(path2ini, true);

				// Culture is set before any form is created, so dates and numbers follow German
				// formats throughout.
				Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
				Thread.CurrentThread.CurrentUICulture = new CultureInfo("de");

				SkinManager.EnableFormSkins();
				SkinManager.EnableFormSkins();
				Application.Run(new frmMain(path2ini));

			}
			catch (Exception excpt)
			{
				mclsExHandler.HandleException(excpt, ExHandler.enuExHandling.StopApp); 
			}

		}
	}
}
