/*
 * Reads and writes text files line by line in a single-byte code page, Windows-1252 by default or
 * 437, through a binary reader and writer. Reader counts the bytes it has consumed against the
 * length taken when the file was opened, and decodes each line's bytes with the selected code
 * page. Writer encodes each string and appends CR LF, so its output splits back into the same
 * lines. Codepage should be set before reading or writing, and Dispose closes the file.
 */
using System;
using System.IO;
using System.Text;

namespace ZallaFen
{
	public class AnsiFileHandler
	{
		public class Reader
		{
			#region member variables

			private const byte EOF = 26;
			private const byte CR = 13;
			private const byte LF = 10;

			private BinaryReader mBinReader;
			/// <summary>
			/// Taken once at open time; bytes appended to the file later are not read.
			/// </summary>
			private long mlFileLength;
			/// <summary>
			/// Bytes consumed so far, including both bytes of each CR LF; ReadLine treats reaching
			/// mlFileLength as end of file.
			/// </summary>
			private int miBytesRead;
			private AnsiFileHandler.enuCodepages miCodepage = AnsiFileHandler.enuCodepages.windows_1252;

			#endregion

			public Reader(string path)
			{
				FileInfo fileInfo = new FileInfo(path);
				FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Read);
				this.mBinReader = new BinaryReader(stream);
				this.mlFileLength = fileInfo.Length;
			}

			public AnsiFileHandler.enuCodepages Codepage
			{
				get
				{
					return this.miCodepage;
				}
				set
				{
					this.miCodepage = value;
				}
			}

			public long FileLength
			{
				get
				{
					return this.mlFileLength;
				}
			}

			public void Dispose()
			{
				try
				{
					if (this.mBinReader != null)
					{
						this.mBinReader.Close();
					}
				}
				catch { }
				GC.SuppressFinalize(this);
			}

			/// <summary>
			/// Reads bytes up to CR LF or end of file and decodes them with Codepage; a lone CR or
			/// LF stays in the text. Returns null at end of file and throws on an error; an empty
			/// line returns an empty string.
			/// </summary>
			public string ReadLine()
			{
				try
				{
					byte b;
					byte[] buffer = new byte[4096];
					int count = 0;
					// A file ending in CR LF gives no extra empty line: after its last line this
					// count equals the length and null is returned.
					if (this.miBytesRead >= this.mlFileLength)
					{
						return null;
					}
					bool bEndOfLine = false;

					while (!bEndOfLine)
					{
						if (this.miBytesRead >= this.mlFileLength)
						{
							bEndOfLine = true;
						}
						else
						{
							b = this.mBinReader.ReadByte();
							// PeekChar looks ahead without consuming and returns -1 at end of
							// file, so a final CR is kept as text. Example: bytes 41 42 0D 0A give
							// "AB" and advance the count by 4.
							if (b == CR && this.mBinReader.PeekChar() == LF)
							{
								this.mBinReader.ReadByte();
								this.miBytesRead += 2;
								bEndOfLine = true;
							}
							else
							{
								if (count == buffer.Length)
								{
									// Doubling the buffer keeps lines longer than 4096 bytes
									// whole.
									Array.Resize(ref buffer, buffer.Length * 2);
								}
								buffer[count] = b;
								this.miBytesRead++;
								count++;
							}
						}
					}

					if (count == 0)
					{
						return String.Empty;
					}
					return Encoding.GetEncoding((int)this.Codepage).GetString(buffer, 0, count);
				}
				catch (Exception)
				{
					throw;
				}
			}
		}

		public class Writer
		{
			#region member variables

			private const byte CR = 13;
			private const byte LF = 10;

			private BinaryWriter mBinWriter;
			private AnsiFileHandler.enuCodepages miCodepage = AnsiFileHandler.enuCodepages.windows_1252;

			#endregion

			public Writer(string path)
			{
				// FileMode.Create replaces any existing file with an empty one.
				FileStream stream = new FileStream(path, FileMode.Create, FileAccess.Write);
				this.mBinWriter = new BinaryWriter(stream);
			}

			public AnsiFileHandler.enuCodepages Codepage
			{
				get
				{
					return this.miCodepage;
				}
				set
				{
					this.miCodepage = value;
				}
			}

			public void Dispose()
			{
				try
				{
					if (this.mBinWriter != null)
					{
						this.mBinWriter.Close();
					}
				}
				catch { }
				GC.SuppressFinalize(this);
			}

			public void WriteLine(string rec)
			{
				byte[] bytes = Encoding.GetEncoding((int)this.Codepage).GetBytes(rec);
				this.mBinWriter.Write(bytes);
				this.mBinWriter.Write(CR);
				this.mBinWriter.Write(LF);
			}
		}

		public enum enuCodepages : int
		{
			windows_1252 = 1252,
			german_437 = 437,
		}
	}
}
