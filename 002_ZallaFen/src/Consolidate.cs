using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Collections.Generic;

namespace ZallaFen
{
    /// <summary>
    /// Klasse zur Kommunikation mit Consolidate
    /// </summary>
    public class Consolidate
    {
        /// <summary>
        /// Gibt den Installationspfad von Consolidate zurück
        /// Findet das Programm automatisch (zumindestens so lange wie es nicht stark umprogrammiert wird).
        /// </summary>
        /// <returns>Pfad zu Consolidate</returns>
        public static string ConsolidatePath()
        {
            #region Pfad wird überführt.
            string csKey = "Environment";
            string csPath = RoutinesWin32.Registry.GetValueFromRegistry(Microsoft.Win32.Registry.CurrentUser, csKey, "csProgram");
            if ((!string.IsNullOrEmpty(csPath)) && File.Exists(csPath))
            { return csPath; }
            #endregion

            #region Pfad ist an der alten Zieladresse
            // Alter Eintrag im HKEY_CURRENT_USER, VBA:
            csKey = @"Software\VB and VBA Program Settings\Consolidate\Startup";
            csPath = RoutinesWin32.Registry.GetValueFromRegistry(Microsoft.Win32.Registry.CurrentUser, csKey, "csDir");
            if ((!string.IsNullOrEmpty(csPath)) && File.Exists(csPath)) { return csPath; }
            #endregion

            #region Pfad steht in den Einstellungen des Hauptprogramms
            // Pfad steht in den Einstellungen des Hauptprogramms
            csPath = RoutinesWin32.Registry.GetValueFromRegistry("SD Win", "ConsolidatePath");
            // Unlike the earlier sources, this path is not checked for existence and may be a
            // folder. ConsolidateExePath appends C5.exe in that case.
            if (!string.IsNullOrEmpty(csPath))
                return csPath;
            #endregion

            #region Standardlösungen
            // Standardeinträge-Systeminstallation eines Programms:
            csPath = @"C:\Program Files (x86)\Consolidate\C5.exe";
            if (File.Exists(csPath)) return csPath;
            csPath = @"C:\Program Files\Consolidate\C5.exe";
            if (File.Exists(csPath)) return csPath;
            csPath = @"C:\Consolidate\C5.exe";
            if (File.Exists(csPath)) return csPath;
            #endregion


            // Nix gefunden ...
            return "";
        }

        /// <summary>
        /// Diese Methode liefert den vollständigen Pfad mit dem Namen der Datei zurück.
        /// </summary>
        /// <returns></returns>
        public static string ConsolidateExePath()
        {
            string csPath = Consolidate.ConsolidatePath();
            if (string.IsNullOrEmpty(csPath)) { return ""; }
            // The comparison is case-sensitive, so a path ending in "c5.exe" gets "C5.exe"
            // appended again.
            if (csPath.EndsWith("C5.exe")) { return csPath; }
            return Routines.AddSlashToPath(csPath, true) + "C5.exe";
        }

        /// <summary>
        /// Ruft Consolidate auf und lässt eine neue Email erstellen
        /// </summary>
        /// <param name="To">Empfänger</param>
        /// <param name="Subject">Betreff</param>
        /// <param name="Body">Inhalt (als String, evtl. formatiert wie als HTML-Code)</param>
        public static void SendMail(string To, string Subject, string Body)
        {
            SendMail(To, "", "", Subject, Body);
        }

        /// <summary>
        /// Ruft Consolidate auf und lässt eine neue Email erstellen
        /// </summary>
        /// <param name="To">Empfänger</param>
        /// <param name="Subject">Betreff</param>
        /// <param name="Body">Inhalt (als String, evtl. formatiert wie als HTML-Code)</param>
        /// <param name="OpenWindow">Soll die Mail angezeigt werden oder erst einmal im Hintergrund gespeichert werden?</param>
        /// <param name="SendAsMail">Soll die Mail als reine Mail gesendet werden oder über einen bestehenden Akt laufen?</param>
        public static void SendMail(string To, string Subject, string Body, bool OpenWindow, bool SendAsMail)
        {
            List<string> attachments = null;
            SendMail(To, "", "", Subject, Body, attachments, OpenWindow, SendAsMail);
        }

        /// <summary>
        /// Ruft Consolidate auf und lässt eine neue Email erstellen
        /// </summary>
        /// <param name="To">Empfänger</param>
        /// <param name="CC">CC (mehere mit ; trennen)</param>
        /// <param name="BCC">BCC (mehere mit ; trennen)</param>
        /// <param name="Subject">Betreff</param>
        /// <param name="Body">Inhalt (als String, evtl. formatiert wie als HTML-Code)</param>
        public static void SendMail(string To, string CC, string BCC, string Subject, string Body)
        {
            List<string> attachments = null;
            SendMail(To, CC, BCC, Subject, Body, attachments, true, false);
        }

        /// <summary>
        /// Ruft Consolidate auf und lässt eine neue Email erstellen
        /// </summary>
        /// <param name="To">Empfänger</param>
        /// <param name="CC">CC (mehere mit ; trennen)</param>
        /// <param name="BCC">BCC (mehere mit ; trennen)</param>
        /// <param name="Subject">Betreff</param>
        /// <param name="Body">Inhalt (als String, evtl. formatiert wie als HTML-Code)</param>
        /// <param name="Attachments">Array mit den zu hängenden Anhängen</param>
        public static void SendMail(string To, string CC, string BCC, string Subject, string Body, string[] Attachments)
        {
            SendMail(To, CC, BCC, Subject, Body, Attachments, true, false);
        }

        /// <summary>
        /// Ruft Consolidate auf und lässt eine neue Email erstellen
        /// </summary>
        /// <param name="To">Empfänger</param>
        /// <param name="CC">CC (mehere mit ; trennen)</param>
        /// <param name="BCC">BCC (mehere mit ; trennen)</param>
        /// <param name="Subject">Betreff</param>
        /// <param name="Body">Inhalt (als String, evtl. formatiert wie als HTML-Code)</param>
        /// <param name="Attachments">Liste der Anhänge</param>
        /// <param name="OpenWindow">Soll die Mail angezeigt werden oder erst einmal im Hintergrund gespeichert werden?</param>
        /// <param name="SendAsMail">Soll die Mail als reine Mail gesendet werden oder über einen bestehenden Akt laufen?</param>
        public static void SendMail(string To, string CC, string BCC, string Subject, string Body, List<string> Attachments, bool OpenWindow, bool SendAsMail)
        {
            string[] stringAttachments = null;
            if (Attachments != null && Attachments.Count > 0)
            {
                stringAttachments = new string[Attachments.Count];
                for (int i = 0; i < Attachments.Count; i++)
                { stringAttachments.SetValue(Attachments[i], i); }
            }
            SendMail(To, CC, BCC, Subject, Body, stringAttachments, OpenWindow, SendAsMail);
        }

        /// <summary>
        /// Ruft Consolidate auf und lässt eine neue Email erstellen
        /// </summary>
        /// <param name="To">Empfänger</param>
        /// <param name="CC">CC (mehere mit ; trennen)</param>
        /// <param name="BCC">BCC (mehere mit ; trennen)</param>
        /// <param name="Subject">Betreff</param>
        /// <param name="Body">Inhalt (als String, evtl. formatiert wie als HTML-Code)</param>
        /// <param name="Attachments">Array mit den zu hängenden Anhängen</param>
        /// <param name="OpenWindow">Soll die Mail angezeigt werden oder erst einmal im Hintergrund gespeichert werden?</param>
        /// <param name="SendAsMail">Soll die Mail als reine Mail gesendet werden oder über einen bestehenden Akt laufen?</param>
        public static void SendMail(string To, string CC, string BCC, string Subject, string Body, string[] Attachments, bool OpenWindow, bool SendAsMail)
        {
            try
            {
                string consolidatePath = ConsolidateExePath();

                if (String.IsNullOrEmpty(consolidatePath))
                { throw new Exception("Der Pfad zu Consolidate konnte nicht ermittelt werden !"); }

                string MasterPath = Routines.AddSlashToPath(Application.StartupPath, true);
                string TempFile = MasterPath + "ConsolidateFile.xml";
                // Values are inserted without XML escaping, so characters such as & or < in the
                // path, subject or body reach the command file as they are.
                string str = "<xml><cmd>filecommand</cmd><param1>" + TempFile + "</param1></xml>";
                string Begleit = "";
                // The old command file must be deleted because WriteFile appends. Without this,
                // the previous command would be left in front of the new one.
                if (File.Exists(TempFile)) File.Delete(TempFile);
                Begleit = "<xml>" + Environment.NewLine + "<cmd>newakt</cmd>" + Environment.NewLine;
                Begleit = Begleit + "<param1>" + Subject + "</param1>" + Environment.NewLine;
                // param2 is 12 only when SendAsMail is set. param3 is fixed at 12 for mail,
                // whereas tasks use 21 and appointments use 4.
                if (SendAsMail) { Begleit = Begleit + "<param2>12</param2>" + Environment.NewLine; }
                else { Begleit = Begleit + "<param2></param2>" + Environment.NewLine; }
                Begleit = Begleit + "<param3>12</param3>" + Environment.NewLine;
                #region Anhänge
                // Attachment paths are joined with ";". When there are no attachments, param4 is
                // left out entirely.
                if (Attachments != null && Attachments.Length > 0)
                {
                    string strAttachments = "";
                    for (int i = 0; i < Attachments.Length; i++)
                    {
                        if (strAttachments != "") { strAttachments = strAttachments + ";"; }
                        strAttachments = strAttachments + Attachments[i];
                    }
                    Begleit = Begleit + "<param4>" + strAttachments + "</param4>" + Environment.NewLine;
                }
                #endregion
                Begleit = Begleit + "<param5>" + To + "</param5>" + Environment.NewLine;
                #region Mailinhalt
                // HTML bodies are written to Body.htm and passed by reference. Plain bodies are
                // inlined in param11.
                if (Routines.IsHtmlMail(Body))
                {
                    string HtmlPath = MasterPath + "Body.htm";
                    if (File.Exists(HtmlPath)) { File.Delete(HtmlPath); }
                    WriteFile(Routines.RemoveHeadTagFromHtml(Body), HtmlPath);
                    Begleit = Begleit + "<param11>" + "<file>" + HtmlPath + "</file>" + "</param11>" + Environment.NewLine;
                }
                else
                { Begleit = Begleit + "<param11>" + Body + "</param11>" + Environment.NewLine; }
                #endregion
                // The flag is inverted: param16 is 0 when the window should open and 1 when the
                // mail should stay in the background.
                if (OpenWindow) { Begleit = Begleit + "<param16>0</param16>" + Environment.NewLine; }
                else { Begleit = Begleit + "<param16>1</param16>" + Environment.NewLine; }
                Begleit = Begleit + "<param28>" + CC + "</param28>" + Environment.NewLine;
                Begleit = Begleit + "<param29>" + BCC + "</param29>" + Environment.NewLine;
                Begleit += "</xml>";

                WriteFile(Begleit, TempFile);

                using (Process process = new Process())
                {

                    process.StartInfo.FileName = consolidatePath;
                    process.StartInfo.Arguments = str;
                    process.StartInfo.UseShellExecute = false;
                    // The process is started without waiting. Disposing it only releases the
                    // handle, and the program keeps running.
                    process.Start();
                }

            }
            catch (Exception ex)
            { throw new Exception(ex.Message); }
        }

        /// <summary>
        /// Ruft Consolidate auf und lässt eine Telefonnummer anwählen
        /// </summary>
        /// <param name="TelephoneNumber"></param>
        public static void MakeCall(string TelephoneNumber)
        {
            try
            {
                string consolidatePath = ConsolidateExePath();

                if (String.IsNullOrEmpty(consolidatePath))
                { throw new Exception("Der Pfad zu Consolidate konnte nicht ermittelt werden !"); }

                string MasterPath = Routines.AddSlashToPath(Application.StartupPath, true);
                string TempFile = MasterPath + "ConsolidateFile.xml";
                string str = "<xml><cmd>filecommand</cmd><param1>" + TempFile + "</param1></xml>";
                string Begleit = "";
                if (File.Exists(TempFile)) File.Delete(TempFile);
                // This command file has no closing </xml>, unlike the other commands.
                Begleit = "<xml>" + Environment.NewLine + "<cmd>pmcall</cmd>" + Environment.NewLine;
                Begleit = Begleit + "<param3>" + TelephoneNumber + "</param3>" + Environment.NewLine;
                WriteFile(Begleit, TempFile);
                using (Process process = new Process())
                {
                    process.StartInfo.FileName = consolidatePath;
                    process.StartInfo.Arguments = str;
                    process.StartInfo.UseShellExecute = false;
                    process.Start();
                }
            }
            catch (Exception ex)
            { throw new Exception(ex.Message); }
        }

        /// <summary>
        /// Ruft Consolidate auf und lässt eine neue Adresse in der Datenbank erstellen
        /// </summary>
        /// <param name="CompanyName"></param>
        /// <param name="Street"></param>
        /// <param name="Zip"></param>
        /// <param name="City"></param>
        /// <param name="Country"></param>
        /// <param name="AreaCode"></param>
        /// <param name="Telephone"></param>
        /// <param name="Email"></param>
        /// <param name="Homepage"></param>
        public static void NewAdress(string CompanyName, string Street, string Zip, string City, string Country, string AreaCode, string Telephone, string Email, string Homepage)
        {
            try
            {
                string consolidatePath = ConsolidateExePath();
                if (String.IsNullOrEmpty(consolidatePath))
                { throw new Exception("Der Pfad zu Consolidate konnte nicht ermittelt werden !"); }

                string MasterPath = Routines.AddSlashToPath(Application.StartupPath, true);
                string TempFile = MasterPath + "ConsolidateFile.xml";
                string str = "<xml><cmd>filecommand</cmd><param1>" + TempFile + "</param1></xml>";
                string Begleit = "";
                if (File.Exists(TempFile)) File.Delete(TempFile);
                Begleit = "<xml>" + Environment.NewLine + "<cmd>newaddr</cmd>" + Environment.NewLine;
                Begleit = Begleit + "<param1>" + CompanyName + "</param1>" + Environment.NewLine;
                Begleit = Begleit + "<param2>" + Street + "</param2>" + Environment.NewLine;
                // In the file, City comes before Zip (param3, param4), which is the reverse of the
                // parameter order.
                Begleit = Begleit + "<param3>" + City + "</param3>" + Environment.NewLine;
                Begleit = Begleit + "<param4>" + Zip + "</param4>" + Environment.NewLine;
                Begleit = Begleit + "<param5>" + Country + "</param5>" + Environment.NewLine;
                Begleit = Begleit + "<param6>" + AreaCode + "</param6>" + Environment.NewLine;
                Begleit = Begleit + "<param7>" + Telephone + "</param7>" + Environment.NewLine;
                Begleit = Begleit + "<param8>" + Email + "</param8>" + Environment.NewLine;
                Begleit = Begleit + "<param9>" + Homepage + "</param9>" + Environment.NewLine;
                Begleit += "</xml>";

                WriteFile(Begleit, TempFile);

                using (Process process = new Process())
                {
                    process.StartInfo.FileName = consolidatePath;
                    process.StartInfo.Arguments = str;
                    process.StartInfo.UseShellExecute = false;
                    process.Start();
                }
            }
            catch (Exception ex)
            { throw new Exception(ex.Message); }
        }

        /// <summary>
        /// Ruft Consolidate auf und lässt eine neue Aufgabe erstellen
        /// </summary>
        /// <param name="Subject"></param>
        /// <param name="Body"></param>
        public static void CreateTask(string Subject, string Body, string[] Attachments, bool OpenWindow)
        {

            try
            {
                string consolidatePath = ConsolidateExePath();

                if (String.IsNullOrEmpty(consolidatePath))
                { throw new Exception("Der Pfad zu Consolidate konnte nicht ermittelt werden !"); }

                string MasterPath = Routines.AddSlashToPath(Application.StartupPath, true);
                string TempFile = MasterPath + "ConsolidateFile.xml";
                string str = "<xml><cmd>filecommand</cmd><param1>" + TempFile + "</param1></xml>";
                string Begleit = "";
                if (File.Exists(TempFile)) File.Delete(TempFile);
                Begleit = "<xml>" + Environment.NewLine + "<cmd>newakt</cmd>" + Environment.NewLine;
                Begleit = Begleit + "<param1>" + Subject + "</param1>" + Environment.NewLine;
                Begleit = Begleit + "<param2></param2>" + Environment.NewLine;
                Begleit = Begleit + "<param3>21</param3>" + Environment.NewLine;
                #region Anhänge
                if (Attachments != null && Attachments.Length > 0)
                {
                    string strAttachments = "";
                    for (int i = 0; i < Attachments.Length; i++)
                    {
                        if (strAttachments != "") { strAttachments = strAttachments + ";"; }
                        strAttachments = strAttachments + Attachments[i];
                    }
                    Begleit = Begleit + "<param4>" + strAttachments + "</param4>" + Environment.NewLine;
                }
                #endregion
                #region Mailinhalt
                if (Routines.IsHtmlMail(Body))
                {
                    string HtmlPath = MasterPath + "Body.htm";
                    if (File.Exists(HtmlPath)) { File.Delete(HtmlPath); }
                    WriteFile(Routines.RemoveHeadTagFromHtml(Body), HtmlPath);
                    Begleit = Begleit + "<param11>" + "<file>" + HtmlPath + "</file>" + "</param11>" + Environment.NewLine;
                }
                else
                { Begleit = Begleit + "<param11>" + Body + "</param11>" + Environment.NewLine; }
                #endregion
                if (OpenWindow) { Begleit = Begleit + "<param16>0</param16>" + Environment.NewLine; }
                else { Begleit = Begleit + "<param16>1</param16>" + Environment.NewLine; }

                Begleit += "</xml>";
                WriteFile(Begleit, TempFile);

                using (Process process = new Process())
                {

                    process.StartInfo.FileName = consolidatePath;
                    process.StartInfo.Arguments = str;
                    process.StartInfo.UseShellExecute = false;
                    process.Start();
                }

            }
            catch (Exception ex)
            { throw new Exception(ex.Message); }
        }

        /// <summary>
        /// Ruft Consolidate auf und lässt einen neuen Termin erstellen
        /// </summary>
        /// <param name="Subject"></param>
        /// <param name="Body"></param>
        /// <param name="Start"></param>
        /// <param name="End"></param>
        public static void CreateAppointment(string Subject, string Body, DateTime Start, DateTime End, string[] Attachments, bool OpenWindow)
        {
            try
            {
                string consolidatePath = ConsolidateExePath();
                if (String.IsNullOrEmpty(consolidatePath))
                { throw new Exception("Der Pfad zu Consolidate konnte nicht ermittelt werden !"); }

                string MasterPath = Routines.AddSlashToPath(Application.StartupPath, true);
                string TempFile = MasterPath + "ConsolidateFile.xml";
                string str = "<xml><cmd>filecommand</cmd><param1>" + TempFile + "</param1></xml>";
                string Begleit = "";
                if (File.Exists(TempFile)) File.Delete(TempFile);
                Begleit = "<xml>" + Environment.NewLine + "<cmd>newakt</cmd>" + Environment.NewLine;
                Begleit = Begleit + "<param1>" + Subject + "</param1>" + Environment.NewLine;
                Begleit = Begleit + "<param2></param2>" + Environment.NewLine;
                Begleit = Begleit + "<param3>4</param3>" + Environment.NewLine;
                #region Anhänge
                if (Attachments != null && Attachments.Length > 0)
                {
                    string strAttachments = "";
                    for (int i = 0; i < Attachments.Length; i++)
                    {
                        if (strAttachments != "") { strAttachments = strAttachments + ";"; }
                        strAttachments = strAttachments + Attachments[i];
                    }
                    Begleit = Begleit + "<param4>" + strAttachments + "</param4>" + Environment.NewLine;
                }
                #endregion
                #region Mailinhalt
                if (Routines.IsHtmlMail(Body))
                {
                    string HtmlPath = MasterPath + "Body.htm";
                    if (File.Exists(HtmlPath)) { File.Delete(HtmlPath); }
                    WriteFile(Routines.RemoveHeadTagFromHtml(Body), HtmlPath);
                    Begleit = Begleit + "<param11>" + "<file>" + HtmlPath + "</file>" + "</param11>" + Environment.NewLine;
                }
                else
                { Begleit = Begleit + "<param11>" + Body + "</param11>" + Environment.NewLine; }
                #endregion
                if (OpenWindow) { Begleit = Begleit + "<param16>0</param16>" + Environment.NewLine; }
                else { Begleit = Begleit + "<param16>1</param16>" + Environment.NewLine; }

                Begleit += "</xml>";
                WriteFile(Begleit, TempFile);

                using (Process process = new Process())
                {

                    process.StartInfo.FileName = consolidatePath;
                    process.StartInfo.Arguments = str;
                    process.StartInfo.UseShellExecute = false;
                    process.Start();
                }

            }
            catch (Exception ex)
            { throw new Exception(ex.Message); }
        }

        //Schreibt die Begleitdatei für Consolidate
        private static bool WriteFile(string sContent, string sPath)
        {
            bool bolWrite = false;
            try
            {
                // The writer is disposed only on success. If Write throws, the file stays open
                // until finalisation.
                StreamWriter sw = new StreamWriter(sPath, true, Encoding.Default) { AutoFlush = true };
                sw.Write(sContent);
                sw.Dispose();
                bolWrite = true;
            }
            catch (Exception ex)
            { throw new Exception(ex.Message); }
            return bolWrite;
        }
    }
}
