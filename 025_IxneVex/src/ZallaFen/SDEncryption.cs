/*
 * Turns strings into Base64 ciphertext and back with Rijndael in CBC mode. The key is derived from
 * Password and the mSalt bytes through PasswordDeriveBytes.CryptDeriveKey, and the IV comes from
 * mVectorbytes. Encrypt and Decrypt derive the key the same way, so text round-trips only while
 * Password stays the same. Errors go to ExHandler with Inform, and the method returns "".
 */
using System ;
using System.Security.Cryptography ;
using System.IO ;
using System.Text ;

namespace ZallaFen
{
	/// <summary>
	/// Summary description for SDEncryption.
	/// </summary>
	public class SDEncryption
	{
		private byte[] mVectorbytes = new byte[16];
		private byte[] mSalt = new byte[8];
		private string mPassword = "<encryption-password>";
		private ExHandler mclsExHandler = new ExHandler();

		public SDEncryption()
		{
		}
		/// <summary>
		/// Changing Password changes the derived key, so text encrypted earlier no longer decrypts.
		/// </summary>
		public string Password
		{
			get
			{
				return mPassword;
			}
			set
			{
				mPassword = value;
			}
		}
		public string Encrypt(string Text)
		{
			try
			{
				// Erzeuge Schlüsselmaterial
				PasswordDeriveBytes pdb = new PasswordDeriveBytes(Password, mSalt);
				// 128 bits gives a 16-byte key, and the IV in mVectorbytes is also 16 bytes,
				// matching Rijndael's default 128-bit block.
				byte[] bytKey = pdb.CryptDeriveKey("RC2", "SHA1", 128, mSalt);

				// Wandle als Eingabe benutzten String in byte[]
				byte[] inputbytes = Encoding.UTF8.GetBytes(Text);

				// Erstelle Kryptographiedienstanbieter
				RijndaelManaged rijn = new RijndaelManaged();
				rijn.Mode = CipherMode.CBC;

				// Initialisiere Transformation
				ICryptoTransform transform = rijn.CreateEncryptor(bytKey, mVectorbytes);
				MemoryStream memstr = new MemoryStream();
				CryptoStream crstr = new CryptoStream(memstr, transform, CryptoStreamMode.Write);

				// Verschlüssele String
				crstr.Write(inputbytes, 0, inputbytes.Length);
				crstr.FlushFinalBlock();

				// Read only after FlushFinalBlock, so the final padded block is included.
				byte[] verschlüsselten = memstr.ToArray();

				// Aufräumen
				memstr.Close();
				crstr.Close();

				// Gebe verschlüsselten String zurück
				string verschlüsselteDaten = Convert.ToBase64String(verschlüsselten);
				return verschlüsselteDaten;
			}
			catch (Exception excpt)
			{
				mclsExHandler.HandleException(excpt, ExHandler.enuExHandling.Inform);
				return "";
			}
		}
		public string Decrypt(string Text)
		{
			try
			{
				// Erzeuge Schlüsselmaterial
				PasswordDeriveBytes pdb = new PasswordDeriveBytes(Password, mSalt);
				byte[] bytKey = pdb.CryptDeriveKey("RC2", "SHA1", 128, mSalt);

				// Wandle Base64-String in ein Array von byte[] um.
				byte[] entschlüsselt = Convert.FromBase64String(Text);

				// Erstelle Kryptographiedienstanbieter
				RijndaelManaged rijn = new RijndaelManaged();

				// Initialisiere Transformation
				rijn.Mode = CipherMode.CBC;
				ICryptoTransform transform = rijn.CreateDecryptor(bytKey, mVectorbytes);
				MemoryStream memstr = new MemoryStream(entschlüsselt);
				CryptoStream crstr = new CryptoStream(memstr, transform, CryptoStreamMode.Read);

				// Entschlüssele Passwort
				byte[] vondatenleer = new byte[entschlüsselt.Length];
				int Datenlen = crstr.Read(vondatenleer, 0, vondatenleer.Length);

				// Aufräumen.
				memstr.Close();
				crstr.Close();

				// Gebe entschlüsseltes Passwort zurück
				string orgText= Encoding.UTF8.GetString(vondatenleer, 0, Datenlen);
				return orgText;
			}
			catch (Exception excpt)
			{
				mclsExHandler.HandleException(excpt, ExHandler.enuExHandling.Inform);
				return "";
			}
		}
	}
}
