/*
 * Encrypts and decrypts strings with Rijndael in CBC mode, using a 16-byte key derived from the
 * Password property and the IV held in mVectorbytes. Ciphertext is passed around as Base64 text.
 * Encrypt turns UTF-8 text into Base64, and Decrypt reverses it, so a value only comes back from
 * Decrypt under the password it was encrypted with. Both catch every exception, pass it to
 * ExHandler with ExIgnore, and return an empty string.
 */
using System;

namespace ZallaFen
{
    public class SDEncryption
    {
        byte[] mVectorbytes = new byte[16];
        byte[] mSalt = new byte[8];
        string mPassword = "<encryption-password>";
        ExHandler mclsExHandler = new ExHandler();

        public SDEncryption()
        {

        }

        /// <summary>
        /// Changing Password changes the key derived on every later Encrypt and Decrypt call.
        /// </summary>
        public string Password
        {
            get { return mPassword; }
            set { mPassword = value; }
        }

        public string Encrypt(string Text)
        {
            try
            {
                System.Security.Cryptography.PasswordDeriveBytes pdb = new System.Security.Cryptography.PasswordDeriveBytes(Password, mSalt);


                // The key is derived deterministically, so the same password gives the same key in
                // Encrypt and Decrypt.
                byte[] bytesKey = DeriveKey(Password);
                byte[] bytesCrypto = System.Text.Encoding.UTF8.GetBytes(Text);
                System.Security.Cryptography.RijndaelManaged aes = new System.Security.Cryptography.RijndaelManaged();

                aes.Mode = System.Security.Cryptography.CipherMode.CBC;
                System.Security.Cryptography.ICryptoTransform encrypt = aes.CreateEncryptor(bytesKey, mVectorbytes);

                System.IO.MemoryStream msIn = new System.IO.MemoryStream();
                System.Security.Cryptography.CryptoStream cryptStream = new System.Security.Cryptography.CryptoStream(msIn, encrypt, System.Security.Cryptography.CryptoStreamMode.Write);

                cryptStream.Write(bytesCrypto, 0, bytesCrypto.Length);
                // FlushFinalBlock writes the last padded block; without it, the final partial
                // block would be missing from msIn. With the default PKCS7 padding, 5 bytes of
                // text become 16 bytes of ciphertext, which is 24 Base64 characters.
                cryptStream.FlushFinalBlock();
                // The bytes are copied out before the streams are closed.
                byte[] bytesOut = msIn.ToArray();

                msIn.Close();
                cryptStream.Close();
                string Encrypted = Convert.ToBase64String(bytesOut);
                return Encrypted;
            }
            catch (Exception ex)
            {
                mclsExHandler.HandleException(ex, ExHandler.enuExHandling.ExIgnore);
                return "";
            }
        }

        public string Decrypt(string Text)
        {
            try
            {
                byte[] bytesCrypto;


                System.Security.Cryptography.PasswordDeriveBytes pdb = new System.Security.Cryptography.PasswordDeriveBytes(Password, mSalt);
                byte[] bytesKey = DeriveKey(Password);
                // Text that is not valid Base64 throws here and ends in the catch below.
                bytesCrypto = Convert.FromBase64String(Text);
                System.Security.Cryptography.RijndaelManaged aes = new System.Security.Cryptography.RijndaelManaged();
                aes.Mode = System.Security.Cryptography.CipherMode.CBC;
                System.Security.Cryptography.ICryptoTransform Decrypt = aes.CreateDecryptor(bytesKey, mVectorbytes);

                System.IO.MemoryStream msIn = new System.IO.MemoryStream(bytesCrypto);
                System.Security.Cryptography.CryptoStream cryptStream = new System.Security.Cryptography.CryptoStream(msIn, Decrypt, System.Security.Cryptography.CryptoStreamMode.Read);

                // The plaintext is never longer than the ciphertext, so this buffer is large
                // enough; iBytesRead reports the length left after the padding is removed.
                byte[] bytesPlainText = new byte[bytesCrypto.Length];
                int iBytesRead = cryptStream.Read(bytesPlainText, 0, bytesPlainText.Length);
                msIn.Close();
                cryptStream.Close();
                // Only the bytes actually read are decoded, so the unused tail of the buffer is
                // ignored.
                string Decrypted = System.Text.Encoding.UTF8.GetString(bytesPlainText, 0, iBytesRead);
                return Decrypted;
            }
            catch (Exception ex)
            {
                mclsExHandler.HandleException(ex, ExHandler.enuExHandling.ExIgnore);
                return "";
            }
        }

        // The key CryptoAPI's CryptDeriveKey gives for 128 bits from SHA1: the first 16 bytes of the
        // password's hash (Mono has no CryptDeriveKey).
        private static byte[] DeriveKey(string password)
        {
            // SHA1 gives 20 bytes, so the last 4 are dropped; the password is hashed in its UTF-8
            // form, so non-ASCII characters count as several bytes.
            byte[] key = new byte[16];
            Array.Copy(System.Security.Cryptography.SHA1.Create().ComputeHash(System.Text.Encoding.UTF8.GetBytes(password)), key, 16);
            return key;
        }
    }

}
