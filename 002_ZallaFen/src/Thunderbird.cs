/*
 * Locates the Thunderbird executable through the registry and starts it with a compose window
 * prefilled with recipients, subject, body and attachments. ThunderbirdPath tries three registry
 * locations in turn, and ThunderbirdExePath turns the result into a path ending in
 * thunderbird.exe. Every SendMail overload funnels into the string-array version, which builds one
 * -compose argument and starts the process without waiting for it.
 */
using System;
using System.Collections.Generic;
using System.Net.Mail;

using AlneZo;
using static ZallaFen.RoutinesWin32;


namespace ZallaFen
{
    public class Thunderbird
    {
        /// <summary>
        /// Returns the first non-empty value among three: the Path value of the App Paths entry
        /// under LocalMachine, the PathToExe of the version named by CurrentVersion, and the
        /// ThunderbirdPath setting under SD Win. The last lookup is returned unchecked, so the
        /// result can be empty, and it may hold either a folder or a full file path.
        /// </summary>
        public static string ThunderbirdPath()
        {
            string sKey = @"Software\Microsoft\Windows\CurrentVersion\App Paths\thunderbird.exe";
            string value = Registry.GetValueFromRegistry(Microsoft.Win32.Registry.LocalMachine, sKey, "Path");

            if (!string.IsNullOrEmpty(value))
            {
                return value;
            }
            else
            {
                sKey = @"Mozilla\Mozilla Thunderbird";
                string version = Registry.GetValueFromRegistry(sKey, "CurrentVersion");
                if (!string.IsNullOrEmpty(version))
                {
                    // Trim keeps surrounding whitespace in the stored version out of the key path.
                    sKey = @"Mozilla\Mozilla Thunderbird\" + version.Trim() + @"\Main";
                    value = Registry.GetValueFromRegistry(sKey, "PathToExe");

                    if (!string.IsNullOrEmpty(value))
                    {
                        return value;
                    }
                }

                value = Registry.GetValueFromRegistry("SD Win", "ThunderbirdPath");
                return value;
            }
        }

        /// <summary>
        /// Returns an empty string when nothing was found. A value already ending in
        /// thunderbird.exe is returned unchanged (the test is case-sensitive); otherwise the value
        /// is treated as a folder, passed through AddSlashToPath, and thunderbird.exe is appended.
        /// </summary>
        public static string ThunderbirdExePath()
        {
            string tbPath = ThunderbirdPath();

            if (string.IsNullOrEmpty(tbPath))
            {
                return "";
            }

            if (tbPath.EndsWith("thunderbird.exe"))
            {
                return tbPath;
            }
            else
            {
                return Routines.AddSlashToPath(tbPath, true) + "thunderbird.exe";
            }
        }

        /// <summary>
        /// These convenience overloads pass no attachments and UseFileForAttachment true; this one
        /// also sends empty CC and BCC.
        /// </summary>
        public static void SendMail(string To, string Subject, string Body, bool HTMLFormat)
        {
            List<string> AttachmentList = null;

            SendMail(To, "", "", Subject, Body, AttachmentList, true, HTMLFormat);
        }

        public static void SendMail(string To, string CC, string BCC, string Subject, string Body, bool HTMLFormat)
        {
            List<string> AttachmentList = null;

            SendMail(To, CC, BCC, Subject, Body, AttachmentList, true, HTMLFormat);
        }

        public static void SendMail(string To, string CC, string BCC, string Subject, string Body, List<string> Attachments, bool UseFileForAttachment, bool HTMLFormat)
        {
            string[] attachList = null;
            // An empty list is treated like null, so the array overload receives null rather than
            // a zero-length array.
            if (Attachments != null && Attachments.Count > 0)
            {
                attachList = new string[Attachments.Count];
                for (int i = 0; i < Attachments.Count; i++)
                {
                    attachList.SetValue(Attachments[i], i);
                }
            }

            SendMail(To, CC, BCC, Subject, Body, attachList, UseFileForAttachment, HTMLFormat);
        }

        /// <summary>
        /// Builds the compose argument and starts Thunderbird; a missing executable path is raised
        /// as an exception.
        /// </summary>
        public static void SendMail(string To, string CC, string BCC, string Subject, string Body, string[] Attachments, bool UseFileForAttachment, bool HTMLFormat)
        {
            try
            {
                string tbPath = ThunderbirdExePath();

                if (string.IsNullOrEmpty(tbPath))
                {
                    throw new Exception("Der Pfad zum Emailclient Thunderbird konnte nicht ermittelt werden !");
                }

                string strAttach = "";
                string strParam = "";

                if (Attachments != null)
                {                
                    for (int i = 0; i < Attachments.Length; i++)
                    {
                        if (!string.IsNullOrEmpty(Attachments[i]))
                        {
                            if (i > 0)
                            {
                                if (UseFileForAttachment)
                                {
                                    strAttach += ",file:///";
                                }
                                else
                                {
                                    strAttach += ",";
                                }
                            }
                            else
                            {
                                if (UseFileForAttachment)
                                {
                                    strAttach = "file:///";
                                }
                            }

                            if (UseFileForAttachment)
                            {                            
                                strAttach += Attachments[i].Trim().Replace(@"\", "/");
                            }
                            else
                            {
                                strAttach += Attachments[i].Trim();
                            }
                        }
                    }
                }

                // In Thunderbird's compose syntax, format 1 selects HTML and format 2 plain text.
                string strDefFormat = "format='1'";
                if (!HTMLFormat)
                {
                    strDefFormat = "format='2'";
                }


                string sep = @"""";

                // Each value sits in single quotes inside the compose string. Double quotes are
                // escaped through EscapeQuotes, and apostrophes in subject and body become the
                // typographic U+2019 so they cannot close the quoted value early.
                strParam += @" -compose " + sep + "to='" + EscapeQuotes(To) + "',cc='" + EscapeQuotes(CC) + "',bcc='" + EscapeQuotes(BCC) + "',subject='" + EscapeQuotes(Subject).Replace("'", "\u2019") + "'," + strDefFormat + ",body='" + EscapeQuotes(Body).Replace("'", "\u2019") + "',attachment='" + EscapeQuotes(strAttach) + "'";

                // UseShellExecute false runs the executable directly with the argument string.
                // Disposing the Process after Start releases only this object, and Thunderbird
                // keeps running.
                using (System.Diagnostics.Process process = new System.Diagnostics.Process())
                {
                    process.StartInfo.FileName = tbPath;
                    process.StartInfo.Arguments = strParam;
                    process.StartInfo.UseShellExecute = false;
                    process.Start();
                }
            }
            catch (Exception ex)
            {
                // Any failure, including the missing path, reaches callers as a plain Exception
                // that carries only the original message.
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Maps null or empty to an empty string and puts a backslash before each double quote, so
        /// a "b" c becomes a \"b\" c.
        /// </summary>
        private static string EscapeQuotes(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return "";
            }

            return value.Replace("\"", "\\\"");
        }

    }
}
