/*
 * Encrypts and decrypts strings with Rijndael in CBC mode and carries the result as Base64 text.
 * The key is the first 16 bytes of the SHA1 hash of the password, and the IV is the fixed vector
 * field. Encrypt and Decrypt share the key, the IV and the exception-handling mode, so text comes
 * back only under the same password. On any failure the exception goes to ExHandler in the current
 * mode and the method returns "".
 */
using System;
using System.IO;
using System.Text;
using System.Security.Cryptography;

namespace ZallaFen
{
	/// <summary>
	/// Zusammenfassung für SDEncryption.
	/// </summary>
	public class SDEncryption
	{
		#region Data Structures

		/// <summary>
		/// Never filled, so Encrypt and Decrypt always use the same IV. Its 16 bytes match the
		/// 128-bit block size that RijndaelManaged uses by default.
		/// </summary>
		private byte[] mVectorbytes = new byte[16];
		private byte[] mSalt = new byte[8];
		private string mPassword = "<encryption-password>";
		private ExHandler mclsExHandler = new ExHandler();
		#endregion Data Structures

		/// <summary>
		/// The key CryptoAPI's CryptDeriveKey gives for 128 bits from SHA1: the first 16 bytes of the
		/// password's hash (Mono has no CryptDeriveKey).
		/// </summary>
		internal static byte[] DeriveKey(string password)
		{
			byte[] key = new byte[16];
			// SHA1 gives 20 bytes. Bytes 0–15 become the 128-bit key and bytes 16–19 are dropped.
			Array.Copy(SHA1.Create().ComputeHash(Encoding.UTF8.GetBytes(password)), key, 16);
			return key;
		}

		/// <summary>
		/// Protected so that a subclass can choose how failures are reported. Display is the
		/// default here.
		/// </summary>
		protected ExHandler.enuExHandling menuExHandling = ExHandler.enuExHandling.Display;
		public SDEncryption()
		{
		}
		#region Properties
		// Eigenschaften
		/// <summary>
		/// Passwort
		/// </summary>
		public string Password
		{
			// Setting this changes the key for both Encrypt and Decrypt, so text encrypted under
			// the old password no longer decrypts.
			set { mPassword = value; }
			get { return mPassword; }
		}
		#endregion Properties
		#region Methods

		/// <summary>
		/// Encrypts a string
		/// </summary>
		/// <param name="Text">Text to be encrypted</param>
		/// <returns>Encrypted Text</returns>
		public string Encrypt (string Text)
		{
			try
			{
				//PasswordDeriveBytes to derive key from the password
				PasswordDeriveBytes pdb = new PasswordDeriveBytes(Password, mSalt);

				//Key 
				byte[] bytes = DeriveKey(Password);

				//string to bytearray 
				byte[] rawtext = UTF8Encoding.UTF8.GetBytes(Text); 

				//create Encryptor 
				RijndaelManaged RijndaelCipher = new RijndaelManaged (); 
				RijndaelCipher.Mode = CipherMode.CBC; 

				ICryptoTransform Encryptor = RijndaelCipher.CreateEncryptor(bytes, mVectorbytes); 

				//name the stream, give it the encryptdata 
				MemoryStream memoryStream = new MemoryStream(); 
				CryptoStream cryptoStream = new CryptoStream (memoryStream, Encryptor, CryptoStreamMode.Write); 
				cryptoStream.Write(rawtext, 0, rawtext.Length); 
				// Writes the last padded block. Without it the final partial block would be
				// missing from the memory stream. With the default PKCS7 padding, "abc" (3 bytes)
				// becomes one 16-byte block, which is 24 Base64 characters.
				cryptoStream.FlushFinalBlock(); 
		
				//put stream to byte[] 
				byte[] encrypted = memoryStream.ToArray();

				memoryStream.Close(); 
				cryptoStream.Close(); 

				//convert bytes to string 
				return Convert.ToBase64String(encrypted); 
			}
			catch (Exception objExp)
			{
				this.mclsExHandler.HandleException(objExp,
					menuExHandling);
				// Even an empty text encrypts to one full block, so "" from Encrypt only ever
				// means failure.
				return "";
			}
		}
		/// <summary>
		/// Decrypts a String
		/// </summary>
		/// <param name="Text">Text to be decrypted</param>
		/// <returns>Decrypted Text</returns>
		public string Decrypt (string Text)
		{
			try
			{
				//PasswordDeriveBytes to derive key from the password
				PasswordDeriveBytes pdb = new PasswordDeriveBytes(Password, mSalt);

				//Key 
				byte[] bytes = DeriveKey(Password);

				//string to bytearray 
				byte[] encrypted = Convert.FromBase64String(Text); 

				// create decoder 
				RijndaelManaged RijndaelCipher = new RijndaelManaged(); 
				RijndaelCipher.Mode = CipherMode.CBC; 

				// Must use the same key and IV as Encrypt, or the padding check fails and the
				// exception path returns "".
				ICryptoTransform Decryptor = RijndaelCipher.CreateDecryptor(bytes, mVectorbytes); 

				//name stream, set it to the encrypted 
				MemoryStream memoryStream = new MemoryStream(encrypted); 
				CryptoStream cryptoStream = new CryptoStream (memoryStream, Decryptor, CryptoStreamMode.Read); 

				// Padded ciphertext is never shorter than its plaintext, so a buffer of ciphertext
				// length can hold the result.
				byte[] plainText = new byte[encrypted.Length]; 
				int decryptedCount = cryptoStream.Read(plainText, 0, plainText.Length); 

				memoryStream.Close(); 
				cryptoStream.Close(); 

				//putting stream to string 
				return UTF8Encoding.UTF8.GetString(plainText, 0, decryptedCount); 

			}
			catch (Exception objExp)
			{
				this.mclsExHandler.HandleException(objExp,
					menuExHandling);
				// Unlike Encrypt, this "" can also be a genuinely empty plaintext.
				return "";
			}
		}
		#endregion Methods
	}
}

namespace ZallaFen.Encryption
{
	/// <summary>
	/// The main program's name for SDEncryption; the copies of 002 and 026 stay out of the build, so
	/// the tools and the main program read the same ZenlaVik.ini.
	/// </summary>
	public class SDEncryption : ZallaFen.SDEncryption
	{
		// As its copies in 002 and 026 did, it returns "" for a text it cannot encrypt or decrypt, without a message.
		public SDEncryption() { menuExHandling = ExHandler.enuExHandling.ExIgnore; }
	}
}
