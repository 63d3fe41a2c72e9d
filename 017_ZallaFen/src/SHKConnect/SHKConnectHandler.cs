/*
 * Wraps four remote service operations (process list, industry list, general company information
 * and user-specific information) that three servers offer, and turns their answers into DataTables
 * or passes the raw responses on. Every request carries the software name, password and interface
 * version held in the instance fields; GetRequestSite builds the endpoint from the chosen server
 * and operation, and GetBinding supplies the HTTP binding. The DataTable builders (GetUnternehmen,
 * GetProzesse, GetBranchen) call the raw response methods for one server or for all three in turn.
 * They catch every exception, report it through the shared ExHandler, and return whatever rows
 * were collected up to the failure. The raw methods instead rethrow timeouts and communication
 * faults as plain exceptions. Two modal dialogs take and return their parameters as pipe-separated
 * key=value strings.
 */
using System;
using System.Windows.Forms;

//Service
using ZallaFen.SHKConnect.Allgemein;
using ZallaFen.SHKConnect.Prozess;
using ZallaFen.SHKConnect.Branche;
using ZallaFen.SHKConnect.Individuell;

//DataTable handling
using System.Data;
using ZallaFen.SHKConnect;

using ZallaFen.IDSConnect;

using System.ServiceModel;

namespace ZallaFen.SHKConnect
{
    /// <summary>
    /// An instance holds no open connection; each service call creates its own client. The three
    /// DataTable fields are replaced by a fresh empty table at the start of each builder call, so a
    /// table handed out earlier is never refilled by a later call.
    /// </summary>
    public class SHKConnectHandler
    {
        //Daten
        private DataTable dtUnternehmen;
        /// <summary>
        /// Like dtUnternehmen, dtProzesse and dtBranchen only ever reference the table built by the
        /// most recent call of their builder method.
        /// </summary>
        private DataTable dtProzesse;
        private DataTable dtBranchen;

        //Zugangsdaten
        private string _msLogin = "YOUR_SOFTWARE_NAME";
        /// <summary>
        /// Login and password are copied into the Softwarename and Softwarepasswort fields of every
        /// request object built in this class.
        /// </summary>
        private string _msPassword = "YOUR_SOFTWARE_PASSWORD";
        /// <summary>
        /// Sent as Schnittstellenversion with every request; the Version constructor replaces this
        /// default of "2.0".
        /// </summary>
        private string _msVersion = "2.0";

        /// <summary>
        /// Shared by the DataTable builders, which report caught exceptions here in Ask mode, and
        /// by the dialogs, which show them; ExceptionHandler exposes it inside the assembly.
        /// </summary>
        private ExHandler clsExHandler = new ExHandler("SHK Connect");

        /// <summary>
        /// Member names matter as strings: Enum.GetName turns them into "ARGE", "Handel" and
        /// "OpenConnect", which the builders compare against Servername and write into the Server
        /// column. ServiceBaseUrl paths use the same names, so renaming a member changes all of
        /// these.
        /// </summary>
        public enum SHKServers
        {
            ARGE = 1,
            Handel = 2,
            OpenConnect = 3
        }
        /// <summary>
        /// Each value picks the last path segment that GetRequestSite appends, spelled exactly like
        /// the member name.
        /// </summary>
        public enum SHKMethod
        {
            ProzessListe = 1,
            Branchenliste = 2,
            AllgemeineAuskuenfte = 3,
            AnwenderIndividuelleAuskuenfte = 4
        }

        #region "Prozeduren"
        /// <summary>
        /// Keeps the field defaults, so requests go out with interface version "2.0".
        /// </summary>
        public SHKConnectHandler()
        {

        }

        /// <summary>
        /// Only the interface version can be changed; login and password keep their field values.
        /// </summary>
        public SHKConnectHandler(string Version)
        {
            _msVersion = Version;
        }

        /// <summary>
        /// Erstellt ein GetAllgemeineAuskunft Objekt
        /// </summary>
        /// <param name="Postleitzahl"></param>
        /// <param name="Entfernung"></param>
        /// <returns></returns>
        private GetAllgemeineAuskunft AllgemeineAuskunftClass(string Postleitzahl,string Entfernung)
        {
            // The credentials and version go into every general request, whether or not a radius
            // search is added below.
            GetAllgemeineAuskunft Answer = new GetAllgemeineAuskunft();
            Answer.Softwarename = this._msLogin;
            Answer.Softwarepasswort = this._msPassword;
            Answer.Schnittstellenversion = this._msVersion;
            // An Umkreis is attached only when a postal code is given. ("12345", "") produces
            // Postleitzahl 12345 with Entfernung "100"; ("", "50") produces no Umkreis at all, so
            // the 50 is ignored.
            if (!String.IsNullOrEmpty(Postleitzahl))
            {
                Umkreis Circle = new Umkreis();
                Circle.Postleitzahl = Postleitzahl;
                if (!String.IsNullOrEmpty(Entfernung))
                {
                    Circle.Entfernung = Entfernung;
                }
                else
                {
                    Circle.Entfernung = "100";
                }
                Answer.Umkreis = Circle;
            }
            return Answer;
        }
        /// <summary>
        /// Liefert eine Auflistung von Unternehmen
        /// </summary>
        /// <returns></returns>
        public GetAllgemeineAuskunftResponse GetAllgemeineAuskunft(SHKServers server)
        {
            // Empty postal code and distance mean the request carries no Umkreis and is not
            // limited by radius.
            return GetAllgemeineAuskunft(server, "", "");
        }

        /// <summary>
        /// Liefert eine Auflistung von Unternehmen
        /// </summary>
        /// <returns></returns>
        public GetAllgemeineAuskunftResponse GetAllgemeineAuskunft(SHKServers server, string Postleitzahl, string Entfernung)
        {
            // Answer stays null only if the client itself returns null; every failure leaves
            // through an exception instead.
            GetAllgemeineAuskunftResponse Answer = null;
            
            try
            {
                GetAllgemeineAuskunft Request = AllgemeineAuskunftClass(Postleitzahl,Entfernung);

                // The endpoint is recomputed on each call, so a change to ServiceBaseUrl takes
                // effect on the next request.
                string ServerSite = GetRequestSite(server, SHKMethod.AllgemeineAuskuenfte);
                
                // A new client is built for each request, combining the shared binding settings
                // with the per-server address.
                AllgemeineAuskuenfteBeanClient ws = new AllgemeineAuskuenfteBeanClient(GetBinding(), new EndpointAddress(ServerSite));

                // Only this remote call and the endpoint construction can raise the timeout and
                // communication exceptions handled below.
                Answer = ws.GetAllgemeineAuskunft(Request);
            }
            catch (TimeoutException e)
            {
                // Timeouts are rethrown as a plain Exception whose message is this English prefix
                // plus the original message. The original is not attached as an inner exception,
                // so callers only see the text.
                throw new System.Exception("The service operation timed out. " + e.Message);
            }
            catch (CommunicationException e)
            {
                // Communication faults are rethrown the same way as timeouts: a plain Exception
                // with a prefix and the original message.
                throw new System.Exception("There was a communication problem. " + e.Message);
            }
            catch (System.Exception e)
            {
                // Any other exception is rethrown with its original type.
                throw e;
            }
            return Answer;
        }

        /// <summary>
        /// Liefert eine Auflistung aller Server
        /// </summary>
        /// <returns></returns>
        public DataTable GetUnternehmen()
        {
            // An empty Servername makes the main overload query all three servers.
            return GetUnternehmen("", "", "");
        }

        /// <summary>
        /// Liefert eine Auflistung aller Server
        /// </summary>
        /// <returns></returns>
        public DataTable GetUnternehmen(string Servername)
        {
            // Servername must be "", "Alle" or an exact, case-sensitive SHKServers member name.
            // Any other string matches no block and yields an empty table without error.
            return GetUnternehmen(Servername, "", "");
        }

        /// <summary>
        /// Liefert eine Auflistung aller Server
        /// </summary>
        /// <returns></returns>
        public DataTable GetUnternehmen(SHKServers server)
        {
            // Converts the enum to its member name so the string-based overload can match it
            // against its checks.
            return GetUnternehmen(System.Enum.GetName(typeof(SHKServers), server),"","");
        }


        /// <summary>
        /// Liefert eine Auflistung aller Server
        /// </summary>
        /// <returns></returns>
        public DataTable GetUnternehmen(string Servername, string Postleitzahl, string Entfernung)
        {
            // A fresh schema table for this call; rows from all queried servers collect in it.
            dtUnternehmen = UnternehmenTable;
            try
            {
                //Kontrolle für ARGE
                if (Servername == "" || Servername == "Alle" || Servername == System.Enum.GetName(typeof(SHKServers), SHKServers.ARGE))
                {
                    // An exception here jumps to the catch below and skips the remaining servers.
                    // Rows already imported from earlier servers stay in the returned table.
                    GetAllgemeineAuskunftResponse resARGE = GetAllgemeineAuskunft(SHKServers.ARGE, Postleitzahl, Entfernung);
                    // A response without an Unternehmen array adds no rows.
                    if (resARGE != null && resARGE.Unternehmen != null)
                    {
                        for (int i = 0; i < resARGE.Unternehmen.Length; i++)
                        {
                            // Because duplicates are dropped by ID, the first server that reports
                            // a company wins. If ARGE and Handel both return ID 7, the table holds
                            // one row for ID 7 with Server "ARGE".
                            ImportUnternehmenRow(ref dtUnternehmen, resARGE.Unternehmen[i], "ARGE");
                        }
                    }
                }
                //Kontrolle für Handel
                if (Servername == "" || Servername == "Alle" || Servername == System.Enum.GetName(typeof(SHKServers), SHKServers.Handel))
                {
                    // Runs after ARGE when all servers are requested, so a Handel company whose ID
                    // is already present from ARGE adds no row.
                    GetAllgemeineAuskunftResponse resHandel = GetAllgemeineAuskunft(SHKServers.Handel, Postleitzahl, Entfernung);
                    if (resHandel != null && resHandel.Unternehmen != null)
                    {
                        for (int i = 0; i < resHandel.Unternehmen.Length; i++)
                        {
                            ImportUnternehmenRow(ref dtUnternehmen, resHandel.Unternehmen[i], "Handel");
                        }
                    }
                }
                //Kontrolle für OpenConnect
                if (Servername == "" || Servername == "Alle" || Servername == System.Enum.GetName(typeof(SHKServers), SHKServers.OpenConnect))
                {
                    // OpenConnect is queried last and can only add IDs that neither earlier server
                    // delivered.
                    GetAllgemeineAuskunftResponse resOpen = GetAllgemeineAuskunft(SHKServers.OpenConnect, Postleitzahl, Entfernung);
                    if (resOpen != null && resOpen.Unternehmen != null)
                    {
                        for (int i = 0; i < resOpen.Unternehmen.Length; i++)
                        {
                            ImportUnternehmenRow(ref dtUnternehmen, resOpen.Unternehmen[i], "OpenConnect");
                        }
                    }
                }
            }
            catch (System.Exception e)
            {
                // After the handler has dealt with the exception, execution continues and the
                // partly filled, or empty, table is returned instead of an exception.
                clsExHandler.HandleException(e,ExHandler.enuExHandling.Ask);
            }
            // The returned reference is the same object held in dtUnternehmen until the next call
            // replaces it.
            return dtUnternehmen;
        }

        /// <summary>
        /// The table is passed by ref but never reassigned here; rows are added to the caller's
        /// table object.
        /// </summary>
        private void ImportUnternehmenRow(ref DataTable dtUnternehmenTable, Unternehmen firma, string server)
        {
            // Builds the lookup expression from the company ID. For ID 42 the filter is "ID=42".
            string filter = "ID=" + firma.ID.ToString();
            DataTable dr = SDTableHelper.Select(dtUnternehmenTable, filter);
            // A row is added only when the lookup through SDTableHelper yields no rows, so each
            // company ID appears at most once per table.
            if (dr.Rows.Count == 0)
            {
                // NewRow gives a row with the schema of UnternehmenTable. Every column name
                // assigned below must exist there, or the indexer throws.
                DataRow row = dtUnternehmenTable.NewRow();
                row["ID"] = firma.ID;
                row["Name"] = firma.Name;
                row["Benutzername_erforderlich"] = firma.Benutzername_erforderlich;
                // The schema has a column for each ...Specified value, and each is copied right
                // next to the flag it belongs to.
                row["Benutzername_erforderlichSpecified"] = firma.Benutzername_erforderlichSpecified;
                row["Kundennummer_erforderlich"] = firma.Kundennummer_erforderlich;
                row["Kundennummer_erforderlichSpecified"] = firma.Kundennummer_erforderlichSpecified;
                row["Land"] = firma.Land;
                row["Ort"] = firma.Ort;
                row["Passwort_erforderlich"] = firma.Passwort_erforderlich;
                row["Passwort_erforderlichSpecified"] = firma.Passwort_erforderlichSpecified;
                row["PLZ"] = firma.PLZ;
                row["Strasse"] = firma.Strasse;
                // The caller passes the server label as a literal string that matches the enum
                // member name used elsewhere.
                row["Server"] = server;
                dtUnternehmenTable.Rows.Add(row);
            }
        }


        /// <summary>
        /// Ermittelt die Prozessliste eines SHK Connect Servers
        /// </summary>
        /// <param name="server">Server auf dem die Abfrage starten soll</param>
        /// <returns>SHKProcesses Array</returns>
        public GetProzessListeResponse GetProzessListe(SHKServers server)
        {
            // Stays null only when the client returns null; failures leave through the exceptions
            // below.
            GetProzessListeResponse Answer =null;

            try
            {                
                // The process list request carries only the credentials and the version, with no
                // further filter.
                GetProzessListe Request = new GetProzessListe();
                Request.Softwarename = this._msLogin;
                Request.Softwarepasswort = this._msPassword;
                Request.Schnittstellenversion = this._msVersion;          
               
                // Resolves the ProzessListe endpoint of the chosen server, or of the
                // ServiceBaseUrl replacement when that is set.
                string ServerSite = GetRequestSite(server, SHKMethod.ProzessListe);

                // The shared binding also decides the security mode, based on whether the resolved
                // addresses use plain http.
                ProzessListeBeanImplClient ws = new ProzessListeBeanImplClient(GetBinding(), new EndpointAddress(ServerSite));

                Answer = ws.GetProzessListe(Request);
                }
            catch (TimeoutException e)
            {
                // Handled like the other raw methods: a plain Exception with a prefix and the
                // original message.
                throw new System.Exception("The service operation timed out. " + e.Message);
            }
            catch (CommunicationException e)
            {
                // The communication fault's message is kept, but its type is replaced by
                // System.Exception.
                throw new System.Exception("There was a communication problem. " + e.Message);
            }
            catch (System.Exception e)
            {
                // Any other exception is passed on to the caller with its original type.
                throw e;
            }
            return Answer;
        }

        /// <summary>
        /// Liefert eine gefüllte DataTable der Prozesse die der Server bereitstellt
        /// </summary>
        /// <param name="server"></param>
        /// <returns></returns>
        public DataTable GetProzesse(SHKServers server)
        {
            // Each call starts from an empty process table, so results from different servers are
            // never combined here.
            dtProzesse = ProzessTable;
            try
            {
                GetProzessListeResponse Response = GetProzessListe(server);
                // A null response leaves the table empty.
                if (Response != null)
                {
                    // The enum member name becomes the Server column value of every row from this
                    // call.
                    string Servername = System.Enum.GetName(typeof(SHKConnectHandler.SHKServers), server);
                    
                    // Unlike companies and industries, processes are not de-duplicated; every
                    // returned entry becomes a row.
                    for (int i = 0; i < Response.Prozess.Length; i++)
                    {
                        DataRow row = dtProzesse.NewRow();
                        row["Name"] = Response.Prozess[i].Name;
                        row["Prozesscode"] = Response.Prozess[i].Prozesscode;
                        row["Version"] = Response.Prozess[i].Version;
                        // Beschreibung joins name and version with a space, so Name "A" and
                        // Version "1.0" give "A 1.0".
                        row["Beschreibung"] = Response.Prozess[i].Name + " " + Response.Prozess[i].Version;
                        //Anzahl der Teilprozesse
                        if (Response.Prozess[i].Teilprozess != null)
                        {
                            // Stores the number of subprocesses rather than the subprocesses
                            // themselves; a missing array counts as 0.
                            row["Anzahl_Teilprozesse"] = Response.Prozess[i].Teilprozess.Length;
                        }
                        else
	                    {
                            row["Anzahl_Teilprozesse"] = 0;
	                    }
                        row["Server"] = Servername;
                        
                        // Rows are added in the order the server returned the processes.
                        dtProzesse.Rows.Add(row);
                    }
                    
                }
            }
            catch (System.Exception e)
            {
                // Reported in Ask mode, after which the rows added before the failure are
                // returned.
                clsExHandler.HandleException(e, ExHandler.enuExHandling.Ask);
            }

            return dtProzesse;
        }

        /// <summary>
        /// Liefert eine Branchenauflistung
        /// </summary>
        /// <param name="server"></param>
        /// <returns></returns>
        public GetBranchenListeResponse GetBranchenListe(SHKServers server)
        {
            // As with the other raw methods, null here means the client itself returned null.
            GetBranchenListeResponse Answer =null;

            try
            {
            //Request erstellung
            GetBranchenListe Request = new GetBranchenListe();
            Request.Softwarename = this._msLogin;
            Request.Softwarepasswort = this._msPassword;
            Request.Schnittstellenversion = this._msVersion;

            // Resolves the Branchenliste endpoint for the chosen server.
            string ServerSite = GetRequestSite(server, SHKMethod.Branchenliste);

            BranchenlisteBeanClient ws = new BranchenlisteBeanClient(GetBinding(), new EndpointAddress(ServerSite));

            // The response's Branche array is read by GetBranchen.
            Answer = ws.GetBranchenListe(Request);
            }
            catch (TimeoutException e)
            {
                // Rewrapped into a plain Exception with a prefix, the same as in the other raw
                // methods.
                throw new System.Exception("The service operation timed out. " + e.Message);
            }
            catch (CommunicationException e)
            {
                // The communication fault's original message is appended to the prefix.
                throw new System.Exception("There was a communication problem. " + e.Message);
            }
            catch (System.Exception e)
            {
                // Other exceptions are passed on with their original type.
                throw e;
            }
            
            return Answer;
        }
        /// <summary>
        /// Liefert eine gefüllte DataTable aller Branchen für einen Server
        /// </summary>
        /// <param name="server"></param>
        /// <returns></returns>
        public System.Data.DataTable GetBranchen(SHKServers server)
        {
            // Goes through the string overload, so only the single matching server block runs.
            return GetBranchen(System.Enum.GetName(typeof(SHKConnectHandler.SHKServers),server));
        }

        /// <summary>
        /// Liefert eine gefüllte oder leere DataTable aller Branchen
        /// </summary>
        /// <param name="Servername"></param>
        /// <returns></returns>
        public System.Data.DataTable GetBranchen(string Servername)
        {
            // Fresh table per call; industries from all queried servers collect in it.
            dtBranchen = BranchenTable;
            try
            {
                // sServer holds the current block's member name. It is used both for the match
                // test and as the Server column value, so both always agree.
                string sServer = "";
                //Kontrolle für ARGE
                sServer = System.Enum.GetName(typeof(SHKServers), SHKServers.ARGE);
                if (Servername == "" || Servername == "Alle" || Servername == sServer)
                {
                    // An exception in any server call skips the remaining servers, and the catch
                    // returns the rows gathered so far.
                    GetBranchenListeResponse resARGE = GetBranchenListe(SHKServers.ARGE);
                    if (resARGE != null)
                    {
                        for (int i = 0; i < resARGE.Branche.Length; i++)
                        {
                            // Duplicate industry IDs are dropped, so an ID present on several
                            // servers keeps the label of the first server queried.
                            ImportBranchenRow(ref dtBranchen, resARGE.Branche[i], sServer);
                        }
                    }
                }
                
                //Kontrolle für Handel
                sServer = System.Enum.GetName(typeof(SHKServers), SHKServers.Handel);
                if (Servername == "" || Servername == "Alle" || Servername == sServer)
                {
                    GetBranchenListeResponse resHandel = GetBranchenListe(SHKServers.Handel);
                    if (resHandel != null)
                    {
                        for (int i = 0; i < resHandel.Branche.Length; i++)
                        {
                            // Handel entries are added only for IDs not already imported from ARGE
                            // in this call.
                            ImportBranchenRow(ref dtBranchen, resHandel.Branche[i], sServer);
                        }
                    }
                }

                //Kontrolle für OpenConnect
                sServer = System.Enum.GetName(typeof(SHKServers), SHKServers.OpenConnect);
                if (Servername == "" || Servername == "Alle" || Servername == sServer)
                {
                    GetBranchenListeResponse resOpen = GetBranchenListe(SHKServers.OpenConnect);
                    if (resOpen != null)
                    {
                        for (int i = 0; i < resOpen.Branche.Length; i++)
                        {
                            // OpenConnect is queried last and can only add IDs that neither
                            // earlier server delivered.
                            ImportBranchenRow(ref dtBranchen, resOpen.Branche[i], sServer);
                        }
                    }
                }

            }
            catch (System.Exception e)
            {
                 // Reported in Ask mode; the method then returns the partly filled or empty table.
                 clsExHandler.HandleException(e, ExHandler.enuExHandling.Ask);
            }
            return dtBranchen;
        }

        /// <summary>
        /// Mirrors ImportUnternehmenRow: the table is passed by ref but not reassigned.
        /// </summary>
        private void ImportBranchenRow(ref DataTable dtBranchenTable, Branche.Branche branche, string server)
        {
            // For industry ID 3 the lookup filter is "ID=3". A row is added only if the lookup
            // yields none.
            string filter = "ID=" + branche.ID.ToString();
            DataTable dr = SDTableHelper.Select(dtBranchenTable, filter);
            if (dr.Rows.Count == 0)
            {
                DataRow row = dtBranchenTable.NewRow();
                row["ID"] = branche.ID;
                row["Name"] = branche.Name;
                row["Server"] = server;
                dtBranchenTable.Rows.Add(row);
            }
        }

        /// <summary>
        /// Ruft eine individuelle Auskunft ab
        /// </summary>
        /// <param name="server"></param>
        /// <param name="UnternehmensId"></param>
        /// <returns></returns>
        public GetIndividuelleAuskunftResponse GetIndividuelleAuskunft(SHKServers server, int UnternehmensId)
        {
            // A null user leaves Kundennummer, Benutzername and Passwort unset, and Prozesscode is
            // sent as an empty string.
            return GetIndividuelleAuskunft(server, UnternehmensId, null, "");
        }

        /// <summary>
        /// Ruft eine individuelle Auskunft ab
        /// </summary>
        /// <param name="server"></param>
        /// <param name="UnternehmensId"></param>
        /// <param name="user"></param>
        /// <returns></returns>
        public GetIndividuelleAuskunftResponse GetIndividuelleAuskunft(SHKServers server, int UnternehmensId, IDSUser user)
        {
            // Passes the user on with an empty Prozesscode.
            return GetIndividuelleAuskunft(server, UnternehmensId, user,"");
        }

        /// <summary>
        /// Ruft eine individuelle Auskunft ab
        /// </summary>
        /// <param name="server"></param>
        /// <param name="UnternehmensId"></param>
        /// <param name="user"></param>
        /// <param name="Prozesscode"></param>
        /// <returns></returns>
        public GetIndividuelleAuskunftResponse GetIndividuelleAuskunft(SHKServers server, int UnternehmensId, IDSUser user, string Prozesscode)
        {
            GetIndividuelleAuskunftResponse Answer = null;

            try
            {
                //Aufbau des Request
                GetIndividuelleAuskunft Request = new GetIndividuelleAuskunft();
                // The software credentials are always sent, separately from the optional end-user
                // credentials set below.
                Request.Softwarename = this._msLogin;
                Request.Softwarepasswort = this._msPassword;
                Request.Schnittstellenversion = this._msVersion;

                //Benutzerangaben vorhanden?
            if (user != null)
            {
                  // These end-user fields are filled only when a user is given; otherwise they
                  // keep whatever default the new request object has.
                  Request.Kundennummer = user.CustomerId;
                  Request.Benutzername = user.UserName;
                  Request.Passwort = user.Password;
                   
            }
                // The company ID is sent as given and is not checked against any table in this
                // class.
                Request.UnternehmensID =UnternehmensId;
                // The shorter overloads pass "", so the field is an empty string rather than null
                // in those calls.
                Request.Prozesscode = Prozesscode;

                string ServerSite = GetRequestSite(server, SHKMethod.AnwenderIndividuelleAuskuenfte);

                // A new client per call, the same as for the other operations.
                AnwenderIndividuelleAuskuenfteBeanClient ws = new AnwenderIndividuelleAuskuenfteBeanClient(GetBinding(), new EndpointAddress(ServerSite));


                Answer = ws.GetIndividuelleAuskunft(Request);
            }
            catch (TimeoutException e)
            {
                // Same rewrapping as the other raw methods: a plain Exception with a prefix and
                // the original message.
                throw new System.Exception("The service operation timed out. " + e.Message);
            }
            catch (CommunicationException e)
            {
                // The communication fault's message is kept under a plain System.Exception.
                throw new System.Exception("There was a communication problem. " + e.Message);
            }
            catch (System.Exception e)
            {
                // Other exceptions reach the caller with their original type.
                throw e;
            }
            return Answer;


        }

        /// <summary>
        /// Liefert die URL für die aktuelle Verbindung
        /// </summary>
        /// <param name="server"></param>
        /// <param name="method"></param>
        /// <returns></returns>
        private string GetRequestSite(SHKServers server, SHKConnectHandler.SHKMethod method)
        {
            // Stays empty for an enum value outside the three members. The base-URL replacement
            // and the method segment below are then both skipped.
            string Answer = "";

            // Each of the three members maps to its own fixed https services address.
            switch (server)
            {
                case SHKServers.ARGE:
                    Answer = "https://arge20.shk-connect.de/services/";
                    break;
                case SHKServers.Handel:
                    Answer = "https://shkgh20.shk-connect.de/services/";
                    break;
                case SHKServers.OpenConnect:
                    Answer = "https://o-connect.de/services/";
                    break;
                default:
                    break;
            }

            // A set ServiceBaseUrl takes the place of every server's address.
            if (!String.IsNullOrEmpty(Answer) && !String.IsNullOrEmpty(ServiceBaseUrl))
            {
                // Trailing slashes of the base are trimmed before the server's member name and
                // "/services/" are added. With base "B/" and ARGE this gives "B/ARGE/services/".
                Answer = ServiceBaseUrl.TrimEnd('/') + "/" + server.ToString() + "/services/";
            }

            // The method segment is appended only when a server address was found, so an unknown
            // server yields "".
            if (!String.IsNullOrEmpty(Answer))
            {
                // Each operation appends its segment directly after the trailing slash of the
                // services path.
                switch (method)
                {
                    case SHKMethod.ProzessListe:
                        Answer += "ProzessListe";
                        break;
                    case SHKMethod.Branchenliste:
                        Answer += "Branchenliste";
                        break;
                    case SHKMethod.AllgemeineAuskuenfte:
                        Answer += "AllgemeineAuskuenfte";
                        break;
                    case SHKMethod.AnwenderIndividuelleAuskuenfte:
                        Answer += "AnwenderIndividuelleAuskuenfte";
                        break;
                    default:
                        break;
                }
            }
            // For example, Handel with Branchenliste and no base URL gives the Handel services
            // address followed by "Branchenliste".
            return Answer;
        }

        /// <summary>
        /// Holt einen einzelnen Prozess aus einer Liste
        /// </summary>
        /// <param name="Prozessliste"></param>
        /// <param name="Prozesscode"></param>
        /// <returns></returns>
        public Individuell.Prozess GetProzessFromListe(Individuell.Prozess[] Prozessliste, string Prozesscode)
        {
            // Returns null both for a null list and when no entry matches.
            Individuell.Prozess Answer = null;

            if (Prozessliste != null)
            {
                for (int i = 0; i < Prozessliste.Length; i++)
                {
                    // The string comparison is ordinal and case-sensitive, and the first matching
                    // entry in list order is returned.
                    if (Prozessliste[i].Prozesscode == Prozesscode)
                    {
                        Answer = Prozessliste[i];
                        break;
                    }
                }
            }
            return Answer;
        }

        /// <summary>
        /// Liefert die Enumeration aus einem String
        /// </summary>
        /// <param name="Server"></param>
        /// <returns></returns>
        public SHKServers GetServerFromString(string Server)
        {
            // Enum.Parse is case-sensitive here and throws for names such as "Alle" or "". A
            // numeric string such as "2" parses to Handel.
            return (SHKServers)System.Enum.Parse(typeof(SHKServers), Server);
        }
        #endregion

        #region "Dialoge"

        /// <summary>
        /// Starte erst einmal einen einfachen Suchdialog
        /// </summary>
        /// <returns></returns>
        public ParamString ShowSHKDialog()
        {
            // Opens the search dialog with no preset industry, no automatic search and an empty
            // search value.
            return ShowSHKDialog("",false,"");
        }

        /// <summary>
        /// Dialog anzeigen
        /// </summary>
        /// <returns></returns>
        public ParamString ShowSHKDialog(string Branche, bool StartSearch, string SearchValue)
        {
            try
            {
                //Uebergabe der Parameter
                ParamString psInput = new ParamString("Branche=" + Branche  + "|StartSearch=" + StartSearch.ToString() + "|SearchValue=" + SearchValue);
                // The input string takes the form "Branche=...|StartSearch=True|SearchValue=...".
                // bool.ToString gives "True" or "False", so ("", true, "x") becomes
                // "Branche=|StartSearch=True|SearchValue=x".
                frmSHKDialog frmSHK = new frmSHKDialog(psInput);

                // ShowDialog blocks until the form closes. Its psResult then replaces the input,
                // and the form is disposed.
                frmSHK.ShowDialog();
                psInput = frmSHK.psResult;
                frmSHK.Dispose();

                return psInput;
            }
            catch (System.Exception e)
            {
                // On any error the exception is shown and null is returned, so callers must handle
                // a null result.
                clsExHandler.ShowException(e);
                return null;
            }
        }

        /// <summary>
        /// Holt einen Dialog für Benutzerdaten hoch
        /// </summary>
        /// <returns></returns>
        public ParamString ShowSHKUserDialog()
        {
            // Opens the user dialog with empty user name, password and customer ID.
            return ShowSHKUserDialog("","","");
        }

        /// <summary>
        /// Holt einen Dialog für Benutzerdaten hoch
        /// </summary>
        /// <returns></returns>
        public ParamString ShowSHKUserDialog(string Username, string Password, string CustomerId)
        {
            try
            {
                //Uebergabe der Parameter
                ParamString psInput = new ParamString("Username=" + Username + "|Password=" + Password + "|CustomerId=" + CustomerId);
                // The input string takes the form "Username=...|Password=...|CustomerId=...", with
                // the password embedded as given.
                frmSHKUserDialog frmUser = new frmSHKUserDialog(psInput);

                // Blocks until the form closes; the form's psResult is then returned after the
                // form is disposed.
                frmUser.ShowDialog();
                psInput = frmUser.psResult;
                frmUser.Dispose();

                return psInput;
            }
            catch (System.Exception e)
            {
                // Errors are shown to the user and yield null instead of a ParamString.
                clsExHandler.ShowException(e);
                return null;
            }
        }
        #endregion

        #region "Eigenschaften"

        /// <summary>
        /// Base address that replaces the SHK Connect servers (app setting "SHKConnectBaseUrl"),
        /// e.g. "http://127.0.0.1:8090" gives http://127.0.0.1:8090/ARGE/services/ProzessListe.
        /// Empty: the servers' own https addresses.
        /// </summary>
        public static string ServiceBaseUrl = System.Configuration.ConfigurationManager.AppSettings["SHKConnectBaseUrl"];

        /// <summary>
        /// Lets other code in the same assembly report through the same handler instance this class
        /// uses.
        /// </summary>
        internal ExHandler ExceptionHandler
        {
            get { return this.clsExHandler; }
        }
        /// <summary>
        /// Each read builds a new, empty table. Its column names must match those assigned in
        /// ImportUnternehmenRow.
        /// </summary>
        private DataTable UnternehmenTable
        {
            get
            {
                DataTable dt = new DataTable("Unternehmen");
                DataColumn column;
                //create Columns
                column = new DataColumn("ID", System.Type.GetType("System.Int32"));
                dt.Columns.Add(column);
                column = new DataColumn("Name", System.Type.GetType("System.String"));
                dt.Columns.Add(column);
                column = new DataColumn("Land", System.Type.GetType("System.String"));
                dt.Columns.Add(column);
                column = new DataColumn("Ort", System.Type.GetType("System.String"));
                dt.Columns.Add(column);
                column = new DataColumn("PLZ", System.Type.GetType("System.String"));
                dt.Columns.Add(column);
                column = new DataColumn("Strasse", System.Type.GetType("System.String"));
                dt.Columns.Add(column);
                column = new DataColumn("Benutzername_erforderlich", System.Type.GetType("System.Boolean"));
                dt.Columns.Add(column);
                column = new DataColumn("Benutzername_erforderlichSpecified", System.Type.GetType("System.Boolean"));
                dt.Columns.Add(column);
                column = new DataColumn("Kundennummer_erforderlich", System.Type.GetType("System.Boolean"));
                dt.Columns.Add(column);
                column = new DataColumn("Kundennummer_erforderlichSpecified", System.Type.GetType("System.Boolean"));
                dt.Columns.Add(column);
                column = new DataColumn("Passwort_erforderlich", System.Type.GetType("System.Boolean"));
                dt.Columns.Add(column);
                column = new DataColumn("Passwort_erforderlichSpecified", System.Type.GetType("System.Boolean"));
                dt.Columns.Add(column);
                //Servername
                column = new DataColumn("Server", System.Type.GetType("System.String"));
                // Server is the last column and receives the enum member name of the source
                // server.
                dt.Columns.Add(column); 
                
                return dt;
            }
        }
        /// <summary>
        /// Each read returns a new empty table whose columns match the assignments in GetProzesse.
        /// </summary>
        private DataTable ProzessTable
        {
            get
            {
                DataTable dt = new DataTable("Prozesse");
                DataColumn column;
                //create Columns
                column = new DataColumn("Name", System.Type.GetType("System.String"));
                dt.Columns.Add(column);
                column = new DataColumn("Beschreibung", System.Type.GetType("System.String"));
                dt.Columns.Add(column);
                column = new DataColumn("Prozesscode", System.Type.GetType("System.String"));
                dt.Columns.Add(column);
                column = new DataColumn("Version", System.Type.GetType("System.String"));
                dt.Columns.Add(column);
                // Int32 column holding the count of subprocesses, which is 0 when the service sent
                // none.
                column = new DataColumn("Anzahl_Teilprozesse", System.Type.GetType("System.Int32"));
                dt.Columns.Add(column);
                column = new DataColumn("Server", System.Type.GetType("System.String"));
                dt.Columns.Add(column);

                return dt;
            }
        }

        /// <summary>
        /// Each read returns a new empty table whose columns match the assignments in
        /// ImportBranchenRow.
        /// </summary>
        private DataTable BranchenTable
        {
            get
            {
                DataTable dt = new DataTable("Branchen");
                DataColumn column;
                //create Columns
                column = new DataColumn("ID", System.Type.GetType("System.Int32"));
                dt.Columns.Add(column);
                column = new DataColumn("Name", System.Type.GetType("System.String"));
                dt.Columns.Add(column);
                column = new DataColumn("Server", System.Type.GetType("System.String"));
                dt.Columns.Add(column);

                return dt;
            }
        }

        
        /// <summary>
        /// Erstellt die Binding Version
        /// </summary>
        /// <returns></returns>
        private BasicHttpBinding GetBinding()
        {
            // A new binding is created for every request; nothing here is cached.
            BasicHttpBinding bind = new BasicHttpBinding();
            // Raises the message size limit from the BasicHttpBinding default of 65536 bytes to
            // Int32.MaxValue, so large lists are accepted.
            bind.MaxReceivedMessageSize = 2147483647;
            // The mode is decided from the ARGE process-list address alone. A ServiceBaseUrl
            // beginning with "http:" turns off transport security for all servers, since it
            // replaces every address; otherwise the https addresses get Transport mode.
            bind.Security.Mode = GetRequestSite(SHKServers.ARGE, SHKMethod.ProzessListe).StartsWith("http:") ? BasicHttpSecurityMode.None : BasicHttpSecurityMode.Transport;
            return bind;
        }
        #endregion



        
    }
}
