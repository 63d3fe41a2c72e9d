using System;
using System.IO;
using System.Data;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;

namespace ZallaFen
{
	//PsCMUKit-Version 3.00.03  =>31.08.2020.....................
	//
	// Handle exceptions, including displaying Exception Dialogs
	//
	public class ExHandler
	// class that handles exceptions
	{
		// exception handling MODE
		public enum enuExHandling : int
		{
			ExIgnore   = 0,		// simply ignore hte exception
			ExThrow    = 2,		// throw new exception
			ExShow     = 4,		// display error message: "MessageBoxButtons.OK"
			ExInternal = 1024,	// use exception handling from ps exception file
		}


		// known error values not defined by this class...
		public const string cSqlCeException = "SqlCeException"; 
		public const string cSqlException   = "SqlException";	



		// NEW constants and functions created in version 3 of the error files...
		public enum enuMsgNoPs : uint
		{
			#region Generic Error Messages

			// Generic Error Messages; Mandatory for every MANDT...
			ErrRequired							= 1,
			ErrItemNotFound						= 5,
			ErrItemAlreadyExists				= 6,
			ErrNoItemSelected					= 7,
			ErrNoFieldsAssigned					= 8,
			ErrInvalidValue						= 9,		// obsolete
			ErrValueNotNumeric					= 10,
			ErrValueTooLong						= 11,
			ErrValueNotInRange					= 12,
			ErrInvalidDate						= 13,
			ErrOnlyDateOrEmptyAllowed			= 14,
			ErrInvalidTime						= 15,
			ErrCirculationLoop					= 20,
			ErrCalcualtion						= 21,
			ErrStructure						= 22,
			ErrStructureArticleHasSubItems		= 23,
			ErrCantDeleteLine					= 24,

			// reserved range for Data Layer (CMUKit)
			ErrRecordDoesNotExist				= 101,
			ErrRecordAlreadyExists				= 102,
			ErrNoRecordFound					= 103,  // call by IDAL
			ErrEOF								= 104,  // call by IDAL
			ErrChangingValueOfPrimaryKey		= 105,
			ErrFirstDeleteRelations				= 106,
			ErrRecordObstructed					= 108,
			ErrRecordCanNotBeDeleted			= 109,
			ErrCantUpdateRecord					= 110,
			ErrFirstPrintRecord					= 120,

			// Datei & Ordner Operationen
			ErrFileNotFound						= 200,
			ErrWorngFileformat					= 201,
			ErrDateiExistiertBereits			= 203,
			ErrFileCorrupted					= 204,

			// Others
			ErrCanceledByUser					= 300,
			ErrTimeout							= 301, // call by IDAL

			ErrIndividual						= 888,

			//  Generic Errors for Receive_Message_Dlg() Funktion
			ErrForbidden						= 990,
			ErrLogin							= 991,
			ErrFurtherLicencesNeeded			= 992,
			ErrDemoTimeExpired					= 993,
			#endregion

			#region Fragen (1001 - 1024)
			// Fragen (1001 - 1024)
			QstSaveChanges				= 1001,		// Datensatz wurde geändert! Änderungen speichern?
			QstCancelProcess			= 1002,		// Prozess in Entwicklung! Soll der Prozess abgebrochen werden?
			QstStartProcess				= 1003,
			QstFirstSaveChanges			= 1004,

			QstDeleteLine				= 1020,		// Möchten Sie die Positon löschen?
			QstDeleteAllLines			= 1021,		// Möchten Sie alle Positonen löschen?

			QstAddToBasket				= 1050,
			QstDeleteBasket				= 1052,
			QstSaveBasket				= 1054,

			QstDeleteRecord				= 1100,
			QstDeleteRecords			= 1101,
			QstCopyRecord				= 1102,
			QstDeleteRecordInclRelations = 1103,		// Datensatz inclusive aller Beziehungen löschen?
			QstDeleteRelation			= 1104,


			QstReconnectDatabase		= 1110,			// Verbindung mit dem Server/Datenbank verloren! Erneut verbinden?

			QstDeleteFile					= 1200,
			QstRenameFile					= 1201,
			QstOverwriteFile				= 1202,

			QstPrintoutOk				= 1300,

			QstExitProgram				= 1350,
			#endregion

			#region Infos (2001 - 2020)
			// Infos (2001 - 2020)
			InfoRestartProgram			= 2001,
			InfoUnlockKeyNecessary		= 2002,

			InfoSuccess					= 2010,
			InfoTooMuchResults			= 2011,

			InfoNoNewMessages			= 2020,

			InfoFirstOpenDatabase		= 2100,

			InfoFileCreated				= 2200,
			#endregion
		}
		public string ExMessagePs( enuMsgNoPs iMsgNoPs, object vParam1, object vParam2 )
		{
			// Ermittelt die Fehlermeldung aus den Ressourcen
			try
			{
				string	sMsgNo;

				// Values are narrowed to 16 bits first, so any value above 65535 would fail here
				// and return the exception text instead of a message.
				uint iMsgNoTemp = Convert.ToUInt16( iMsgNoPs );
				// Numbers map to resource keys by range: 2010 gives "I010", 1001 gives "Q001" and
				// 5 gives "E005". The order of the checks matters because 2000 and above also
				// satisfy the 1000 test.
				if		( iMsgNoTemp >= 2000 ) { sMsgNo = string.Format( "I{0:000}", ( iMsgNoTemp - 2000 )); }
				else if	( iMsgNoTemp >= 1000 ) { sMsgNo = string.Format( "Q{0:000}", ( iMsgNoTemp - 1000 )); }
				else                         { sMsgNo = string.Format( "E{0:000}", ( iMsgNoTemp )); }

				string sMsg;
				// Message 888 has no resource text; the first parameter is the whole message, so
				// it must not be null.
				if		( sMsgNo == "E888" )	{ sMsg = vParam1.ToString(); }
				else							{ sMsg = ResourceManager.GetString( sMsgNo ); }

				// A missing resource key is reported as text and is never thrown.
				if( sMsg == null ) { return "No error description available !"; } 
				else
				{
					// Both parameters must be non-null, because ToString is called on them even
					// when the text has no placeholder. Callers pass "" when a parameter is
					// unused.
					sMsg = sMsg.Replace( "$1", vParam1.ToString() );
					sMsg = sMsg.Replace( "$2", vParam2.ToString() );
					// Resource texts mark line breaks with "|", so the message text cannot contain
					// a literal pipe.
					sMsg = sMsg.Replace( "|", "\n" );
				}
				return sMsg;
	
			}
			catch( Exception ex )
			{
				// Fehlermeldungen konnten nicht ermittelt werden
				return ex.Message;
			} 
		}

		public string DialogTitle 
		{
			get{ return msDialogTitle; } 
			set{ msDialogTitle = value; } 
		}

		private string msDialogTitle = "";
		private string msBaseName = "";

		public string BaseName 
		{
			get
			{
				// An empty base name falls back to the simple name of the executing assembly,
				// taken as the text before the first comma of its full name.
				if( msBaseName == "" )
				{
					string sFullName = Assembly.GetExecutingAssembly().FullName.ToString();
					return sFullName.Substring( 0, sFullName.IndexOf(','));
				}
				else
				{
					return msBaseName;
				}
			} 
			set{ msBaseName = value; } 
		}


		private global::System.Resources.ResourceManager mResourceManager;

		private global::System.Resources.ResourceManager ResourceManager
		{
			// WICHTIG: Zuerst nach CE (ResFile) statt nach der Desktop-Version (DLL) suchen !
			get
			{
				try
				{
					// try CompactEdition FIRST because the library contains all versions...
					if ( mResourceManager != null ) { return mResourceManager; }
					// Creating a ResourceManager does not check that the resource exists. The
					// lookup on the next line forces the MissingManifestResourceException, so that
					// the fallback below can run.
					mResourceManager = new global::System.Resources.ResourceManager( BaseName + ".PsExMessagesCE"
						, System.Reflection.Assembly.GetExecutingAssembly());
					mResourceManager.GetString("E888"); // no error will be catched if file doesn't exist !!
					// The manager is cached after the first successful lookup, so a later change
					// to BaseName has no effect on it.
					return mResourceManager;
				}
				catch ( System.Resources.MissingManifestResourceException )
				{
					//	' Desktopversion => 'ExMessage' als DLL...
                    mResourceManager = new global::System.Resources.ResourceManager(BaseName + ".PsExMessages"
                        , System.Reflection.Assembly.GetExecutingAssembly());
                    // The fallback is not probed, so a missing desktop resource fails only at the
                    // first GetString call in ExMessagePs.
                    return mResourceManager;
				}
				catch ( System.Exception ex ) 
                {
					// Only the message is kept; the original exception type and stack trace are
					// lost.
					throw new System.Exception(ex.Message);
				} 
			}
		}

		/// <summary>
		/// Null exceptions are ignored in every mode. ExShow and ExInternal both show the same
		/// warning box.
		/// </summary>
		public void HandleException( System.Exception ex, enuExHandling iFct )
		{
            if (ex != null )
            {
			    switch ( iFct ) 
			    {
				    case enuExHandling.ExIgnore :
					    // This only clears the local copy; the caller's exception is unaffected.
					    ex = null;
					    break;
				    case enuExHandling.ExThrow :
					    // The new exception carries only the message text and does not keep the
					    // original as its inner exception.
					    throw new System.Exception(ExMessage(ex));
				    case enuExHandling.ExShow :
				    case enuExHandling.ExInternal :
                        ShowException(ex);
                        break;
			    }
            }
		}
		public void HandleException( string msg, enuExHandling iFct )
		{
			switch ( iFct ) 
			{
				case enuExHandling.ExIgnore :
					break;
				case enuExHandling.ExThrow :
					throw new System.Exception(msg);
				case enuExHandling.ExShow :
				case enuExHandling.ExInternal :
					ShowException(msg);
					break;
			}
		}

		/// <summary>
        /// Raise an exception handled by resourcefile.
        /// All exceptions have been defined at constant 'PsExMessages.txt'.
        /// </summary>
        /// <param name="iErrNoPs">Exception number defined in 'PsExMessages.txt'</param>
		public void ThrowException( enuMsgNoPs iErrNoPs )
		{
			ThrowException( iErrNoPs, "", "" );
        }
        public void ThrowException(enuMsgNoPs iErrNoPs, object vParam1)
        {
            ThrowException(iErrNoPs, vParam1, "");
        }
        public void ThrowException( enuMsgNoPs iErrNoPs, object vParam1, object vParam2 )
		{
			// This always throws, and the message is resolved from the resources before throwing.
			throw new System.Exception( ExMessagePs( iErrNoPs, vParam1, vParam2 ) );
		}

        /// <summary>
        /// Displays an exception message box
        /// </summary>
        /// <param name="ex">Exception</param>
        public DialogResult ShowException( Exception ex )
        {
            return ShowException( ExMessage( ex ), MessageBoxButtons.OK );
        }
        /// <summary>
        /// Displays an exception message box
        /// </summary>
        /// <param name="ex">Exception</param>
        /// <param name="btn">MessageBoxButtons</param>
        public DialogResult ShowException( Exception ex, MessageBoxButtons btn )
        {
            return ShowException( ExMessage( ex ), btn );
        }
        /// <summary>
        /// Displays an exception message box
        /// </summary>
        /// <param name="msg">Message</param>
        public DialogResult ShowException( string msg )
        {
            return ShowException(msg, MessageBoxButtons.OK );
        }
        /// <summary>
        /// Displays an exception message box
        /// </summary>
        /// <param name="msg">Message</param>
        /// <param name="btn">MessageBoxButtons</param>
        public DialogResult ShowException( string msg, MessageBoxButtons btn )
        {
            // The wait cursor is replaced by the default cursor while the box is open and is
            // always restored afterwards.
            Cursor oldCursor = Cursor.Current;
            
            try
            {
                	Cursor.Current = Cursors.Default;
			        return MessageBox.Show( msg, DialogTitle, btn, MessageBoxIcon.Warning,MessageBoxDefaultButton.Button1 );

            }
            catch
            {
                // Any failure to show the box is swallowed and reported as DialogResult.None.
                return DialogResult.None;
            }
            finally
            {
                Cursor.Current = oldCursor;
            }
        }
		private string ExMessage( System.Exception ex )
		{
			Exception	exInner;
			string		sMessage;

			sMessage = "";
			// Only the outer message is returned; the inner exception is read but never added to
			// the text.
			exInner = ex.InnerException;
			sMessage = ex.Message;
			return sMessage;
		}


		//*******************************************
		//	Exception MessageBoxes
		//*******************************************

		// Requests deleting a record
		public DialogResult DlgDeleteRecord( string id )
		{
			return DlgQuestion( enuMsgNoPs.QstDeleteRecord, id, "", false );
		}

		// Requests to save changes after first edit of a record
		public DialogResult DlgFirstSaveChanges()
		{
			return DlgQuestion(enuMsgNoPs.QstFirstSaveChanges, "", "", false);
		}

		// Requests to save changes on changed record
		public DialogResult DlgSaveChanges()
		{
			return DlgQuestion(enuMsgNoPs.QstSaveChanges, "", "", true);
		}

		// Requests to start a process
		public DialogResult DlgStartProcess()
		{
			return DlgQuestion(enuMsgNoPs.QstStartProcess, "", "", false);
		}

		public DialogResult DlgOverwriteFile( string path )
		{
			// A missing file, or a failure while checking for it, counts as permission to write.
			DialogResult dr = DialogResult.Yes;
			try
			{
				if( File.Exists( path ))
				{
					dr = DlgQuestion(enuMsgNoPs.QstOverwriteFile, path, "", false);
				}
			}
			catch{}
			return dr;
		}
		/// <summary>
        /// Displays an exception dialog, handled by resourcefile.
        /// All exceptions have been defined at constant 'PsExMessages.txt'.
        /// </summary>
        /// <param name="iQstNoPs">Exception number defined in 'PsExMessages.txt'</param>
        /// <param name="vParam1">Any type of parameter1 to be displayed in 'PsExMessages.txt'</param>
        /// <param name="vParam2">Any type of parameter2 to be displayed in 'PsExMessages.txt'</param>
        /// <param name="bCancelButton">Displays a "CANCEL"-button</param>
		public DialogResult DlgQuestion( enuMsgNoPs iQstNoPs, object vParam1, object vParam2, bool bCancelButton )
		{
			MessageBoxButtons msgButton;
			if( bCancelButton )
			{
				msgButton = MessageBoxButtons.YesNoCancel;
			}
			else
			{
				msgButton = MessageBoxButtons.YesNo;
			}
			// Yes is the default button; with bCancelButton the dialog can also return Cancel.
			return MessageBox.Show(ExMessagePs(iQstNoPs, vParam1, vParam2), DialogTitle, msgButton, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
		}

        /// <summary>
        /// Displays an exception dialog, handled by resourcefile.
        /// All exceptions have been defined at constant 'PsExMessages.txt'.
        /// </summary>
        /// <param name="iInfoNoPs">Exception number defined in 'PsExMessages.txt'</param>
        /// <param name="vParam1">Any type of parameter1 to be displayed in 'PsExMessages.txt'</param>
        /// <param name="vParam2">Any type of parameter2 to be displayed in 'PsExMessages.txt'</param>
		public void DlgInfo( enuMsgNoPs iInfoNoPs, object vParam1, object vParam2 )
		{
			MessageBox.Show(ExMessagePs(iInfoNoPs, vParam1, vParam2), DialogTitle, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
		}
	}
}
