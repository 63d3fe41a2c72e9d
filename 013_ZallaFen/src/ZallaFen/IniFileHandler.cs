/*
 * Loads a settings file into a list of name/value items and writes it back to the same path. Read
 * must come first: it stores the path, creates the list and parses every line after the header
 * with ParamString. GetValue and SetValue then look items up by name, ignoring case, and SetValue
 * marks the data modified. Write rewrites the header and one line per item, then clears that flag.
 * Each public method passes its errors to HandleException, where ExIgnore drops them and ExThrow
 * rethrows them.
 */
using System;
using System.Collections;
using ZallaFen;

namespace ZallaFen
{
	//PsCMUKit-Version 3.00.03  =>31.08.2020.....................
	//
	public class IniFileHandler
	// IniFileHandler with INI file that contains DB State
	{
		// exception handling MODE
		public enum enuExHandling : int
		{
			ExIgnore   = 0,		// simply ignore hte exception
			ExThrow    = 2,		// throw new exception
		}

		/// <summary>
		/// Holds IniItem objects in file order, with items added by SetValue appended at the end;
		/// Write keeps this order.
		/// </summary>
		private ArrayList	marrIniValues;			   
		private string      msIniFilePath;
		private bool		mbIsModified;

		public IniFileHandler()
		{
		}

		/// <summary>
		/// TypeCode stays 0 unless the file line had a Type that parses as an int, so items created
		/// by SetValue are written back as Type=0.
		/// </summary>
		private class IniItem
		{
			public  string  Fieldname{ get{ return msFieldname;} set{ msFieldname = value;} }
			public  int     TypeCode{ get{ return miTypeCode;} set{ miTypeCode = value;} }  
			public  object	Value{ get{ return mobjValue;} set{ mobjValue = value;} }  
			public  string  Comment{ get{ return msComment;} set{ msComment = value;} }  

			private string	msFieldname;
			private int		miTypeCode;
			private object	mobjValue  = "";
			private string	msComment  = "";
		}

		public object GetValue( string Fieldname, object DefaultValue )
		{
			// Uses ExIgnore, so a missing name or any lookup error returns DefaultValue.
			return GetValue( Fieldname, DefaultValue, enuExHandling.ExIgnore );
		}
		public object GetValue( string Fieldname, object DefaultValue, enuExHandling iOnEx )
		{
			object	objRes = DefaultValue;

			try
			{
				int iIndex = GetItemIndex(Fieldname);
				// A missing name is raised as an exception so the chosen mode decides: ExIgnore
				// returns DefaultValue, while ExThrow rethrows it wrapped.
				if( iIndex == -1 ) { throw new Exception("Item " + Fieldname +  " not found !"); }

				IniItem oIni = new IniItem();
				oIni = marrIniValues[iIndex] as IniItem;
				objRes =  oIni.Value;
			}
			catch( Exception ex ) 
			{
				HandleException( ex, iOnEx );
			}
			return objRes;
		}
		public bool IsModified
		{
			get{ return mbIsModified; } set{ mbIsModified = value; } 
		}

		public void SetValue( string Fieldname, object Value ) 
		{
			try
			{
				int iIndex = GetItemIndex( Fieldname );
				if( iIndex == -1 )
				{   
					// New Item
					IniItem oNewItem = new IniItem();
					oNewItem.Fieldname = Fieldname;
					oNewItem.Value = Value;
					marrIniValues.Add( oNewItem );
				}
				else
				{
					// Modify Item
					IniItem oItem = marrIniValues[iIndex] as IniItem;
					oItem.Value = Value;
				}
				mbIsModified = true;
			}
			catch( Exception ex ) 
			{
				// SetValue always uses ExThrow, so a failed lookup or add reaches the caller.
				HandleException( ex, enuExHandling.ExThrow );
			}
		}

		private int GetItemIndex( string Fieldname )
		{
			int iResult;
			iResult = -1;
			IniItem oIni = new IniItem();
			// look for Fieldname...
			for( int i = 0; i < marrIniValues.Count; i++ ) 
			{
				oIni = marrIniValues[i] as IniItem;
				// Both sides are lowercased, so "Port" and "PORT" address one item, and the first
				// match wins.
				if( oIni.Fieldname.ToLower() == Fieldname.ToLower() ) { return i; }
			}
			return iResult;
		}

		public void Read( string Path, enuExHandling iOnEx )
		{
			AnsiFileHandler.Reader objReader = null;

			// Path with Filename (optional)
			try // WICHTIG: ErrorHandling der Datei; notwendig wenn Datei bereits gelocked ist beim Start !
			{
				// The path is stored and the list is reset before the file is opened, so Write
				// still targets this path even if reading fails part way.
				msIniFilePath   = Path;
				// Init ValueListe
				marrIniValues = new ArrayList();
				objReader = new AnsiFileHandler.Reader( Path );
				// 'Read File Headline ...
				string sReadLine = objReader.ReadLine();

				while(( sReadLine = objReader.ReadLine()) != null )
				{
					// Empty lines and lines starting with ";" are treated as comments and skipped.
					if (sReadLine.Length > 0 && !sReadLine.StartsWith(";"))
					{    
						ParamString oParamToken = new ParamString( sReadLine );
						IniItem     oNewItem    = new IniItem();
                        
						// A line without ParamId gets the name "" because ParamString returns ""
						// for a missing field.
						oNewItem.Fieldname = oParamToken.GetValue( "ParamId" ).ToString();
						oNewItem.Value     = oParamToken.GetValue( "Val" );
						int iTypeCode;
						if( int.TryParse( Convert.ToString( oParamToken.GetValue( "Type" ) ), out iTypeCode ) )
							oNewItem.TypeCode = iTypeCode;
						marrIniValues.Add( oNewItem );
			   } // If sReadLine.Length > 0 And Left(sReadLine, 1) <> ';' Then
			}
			}
			catch( Exception ex ) 
			{
				HandleException( ex, iOnEx );
			}
			finally
			{
				// Disposing in finally releases the file even when parsing throws.
				if( objReader != null ) { objReader.Dispose(); }
			}
		}
		// Writes data into file and ANSI Encoding...
		public void Write( enuExHandling iOnEx )
		{
			AnsiFileHandler.Writer objWriter = null;
			try
			{
				objWriter = new AnsiFileHandler.Writer( msIniFilePath );
				// A value that contains "|" will split its line when the file is read back.
				objWriter.WriteLine( "FileType=INI|FileVersion=2.00" );

				foreach( IniItem oItem in marrIniValues )
				{
					// The value is joined as text, so a null Value is written as an empty Val.
					string sLine = "ParamId=" + oItem.Fieldname + "|Type=" + oItem.TypeCode.ToString()
						+ "|Val=" + oItem.Value;
					objWriter.WriteLine( sLine );
				}
				// Set only after every line is written; if writing throws, IsModified stays true.
				mbIsModified = false;
			}
			catch( Exception ex ) 
			{
				HandleException( ex, iOnEx );
			}
			finally
			{
				if( objWriter != null ) { objWriter.Dispose(); }
			}
		}
		private void HandleException( Exception ex, enuExHandling iFct )
		{
            if (ex != null )
            {
                switch( iFct )
                {
                    case enuExHandling.ExIgnore:
                        ex = null;
                        break;
                    case enuExHandling.ExThrow:
			            // The new exception keeps the original message and carries the original as
			            // its inner exception.
			            throw new System.Exception( ex.Message, ex );
                }

            }
		}
	}
}
