using System;
using System.Text;
using System.IO;

namespace ZallaFen
{
	/// <summary>
	/// Schnittstelle zum Anlegen und Verarbeiten von Dateien mit festgelegtem Ansieeset
	/// </summary>
	public class AnsiFileHandler
	{
		#region interne Klasse Reader
		/// <summary>
		/// Klasse zum sequentiellen Lesen von Dateien mit festgelegtem Ansieeset
		/// </summary>
		public class Reader
		{
			#region private Variablen
			/// <summary>
			/// Byte 26 is declared but never read; only CR followed by LF ends a line.
			/// </summary>
			const byte EOF = 26;
			const byte CR = 13;
			const byte LF = 10;
			private System.IO.BinaryReader mBinReader;
			private long mlFileLength;
			private int miBytesRead;
			private enuCodepages miCodepage = enuCodepages.windows_1252;
			#endregion private Variablen

			#region Konstruktoren
			/// <summary>
			/// Opens the file read-only and remembers its length up front, so ReadLine stops at
			/// that length rather than on a stream end-of-file exception.
			/// </summary>
			public Reader(string path)
			{
				System.IO.FileInfo fi = new System.IO.FileInfo(path);
				System.IO.FileStream fs = new System.IO.FileStream(path, System.IO.FileMode.Open, System.IO.FileAccess.Read);
				mBinReader = new System.IO.BinaryReader(fs);
				mlFileLength = fi.Length;
			}
			#endregion Konstruktoren

			#region Properties
			public enuCodepages Codepage
			{
				get {return miCodepage;}
				set {miCodepage = value;}
			}
			public long FileLength
			{
				get {return mlFileLength;}
			}
			#endregion Properties

			#region Methoden
			public void Dispose()
			{
				try
				{
					if (mBinReader != null)
					{
						mBinReader.Close();
					}
				}
				catch{}
				GC.SuppressFinalize(this);
			}

			/// <summary>
			/// Returns one line without its CR LF, decoded with Codepage. Returns null at end of
			/// file; a read error is thrown; an empty line returns an empty string.
			/// </summary>
			public string ReadLine()
			{
				try
				{
					Byte bData;
					// The buffer starts at 4096 bytes and grows for longer lines.
					Byte[] arrBufferField= new Byte[4096]; 
					int iPos = 0;
					bool bReady;
					if (this.miBytesRead >= this.mlFileLength)
					{
						return(null);
					}
					else
					{
						bReady = false;
					}
					while (!bReady)
					{
						if (this.miBytesRead >= this.mlFileLength)
						{
							bReady = true;
						}
						else
						{
							bData = mBinReader.ReadByte();
							// A lone CR, or a lone LF, stays in the line text; only the pair CR LF
							// ends it.
							if (bData == CR && mBinReader.PeekChar() == LF)
							{
								bData = mBinReader.ReadByte();
								miBytesRead += 2;
								bReady = true;
							}
							else
							{
								if (iPos == arrBufferField.Length)
								{
									Array.Resize(ref arrBufferField, arrBufferField.Length * 2);
								}
								arrBufferField[iPos] = bData;
								miBytesRead ++;
								iPos ++;
							}
						}
					}
					if (iPos == 0)
					{
						// An empty line returns an empty string; null only means end of file.
						return(String.Empty);
					}
					else
					{
						return Encoding.GetEncoding((int)this.Codepage).GetString(arrBufferField,0,iPos);
					}
				}
				catch
				{
					throw;
				}
			}

			#endregion Methoden
		}
		#endregion interne Klasse Reader

		#region interne Klasse Writer
		/// <summary>
		/// Klasse zum Anlegen von Dateien mit festgelegtem Ansiecodepage
		/// </summary>
		public class Writer
		{
			#region private Variablen
			const byte CR = 13;
			const byte LF = 10;
			private System.IO.BinaryWriter mBinWriter;
			private enuCodepages miCodepage = enuCodepages.windows_1252;
			#endregion private Variablen

			#region Konstruktoren
			/// <summary>
			/// FileMode.Create truncates an existing file, so the old contents are gone before the
			/// first line is written.
			/// </summary>
			public Writer(string path)
			{
				System.IO.FileInfo fi = new System.IO.FileInfo(path);
				System.IO.FileStream fs = new System.IO.FileStream(path, System.IO.FileMode.Create, System.IO.FileAccess.Write);
				mBinWriter = new System.IO.BinaryWriter(fs);
			}
            #endregion Konstruktoren

            #region Properties
            public enuCodepages Codepage
            {
                get { return miCodepage; }
                set { miCodepage = value; }
            }
            #endregion Properties

            #region Methoden
            public void Dispose()
			{
				try
				{
					if (mBinWriter != null)
					{
						mBinWriter.Close();
					}
				}
				catch{}
				GC.SuppressFinalize(this);
			}

			/// <summary>
			/// Always writes CR LF after the text, whatever the platform, to match what Reader
			/// splits on.
			/// </summary>
			public void WriteLine(string rec)
			{
				Byte[]	arrBuffer;
				arrBuffer = Encoding.GetEncoding((int)Codepage).GetBytes(rec);
				mBinWriter.Write(arrBuffer);
				mBinWriter.Write(Convert.ToByte(CR));
				mBinWriter.Write(Convert.ToByte(LF));
			}
			#endregion
		}
		#endregion interne Klasse Writer

		#region enum enuCodepage
		/// <summary>
		/// Codepages
		/// </summary>
		public enum enuCodepages
		{
			/// <summary>
			/// Windows ANSI
			/// </summary>
			windows_1252 = 1252,
			/// <summary>
			/// Dos File Dos Codepage
			/// </summary>
			german_437 = 437
		}
		#endregion enum enuCodepage
	}
}
