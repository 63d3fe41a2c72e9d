/*
 * Encrypts and decrypts strings with Rijndael in CBC mode, with the ciphertext carried as Base64
 * text. Each call derives the key from the Password property and the salt field in the same way,
 * and uses the vector field as IV. A string therefore only decrypts with the same password on an
 * instance with the same salt and vector. Both methods catch every exception and return an empty
 * string instead.
 */
namespace ZallaFen.Encryption
{
    using System;
    using System.IO;
    using System.Security.Cryptography;
    using System.Text;

    public class SDEncryption
    {
        /// <summary>
        /// Used as the IV by both methods and never reassigned by the class, so every instance
        /// encrypts and decrypts with the same IV.
        /// </summary>
        byte[] mVectorbytes = new byte[16];
        byte[] mSalt = new byte[8];
        string mPassword = "<default-password>";

        public SDEncryption()
        {
        }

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

        public  string Encrypt(string Text)
        {
            try
            {
                PasswordDeriveBytes pdb = new PasswordDeriveBytes(this.Password, this.mSalt);
                // CryptDeriveKey yields a 128-bit (16-byte) key, which Rijndael accepts as an
                // AES-128 key. Decrypt repeats this call with identical arguments so both sides
                // get the same key.
                byte[] bytes = pdb.CryptDeriveKey("RC2", "SHA1", 128, this.mSalt);
                byte[] inputByteArray = System.Text.Encoding.UTF8.GetBytes(Text);
                using (RijndaelManaged myAlg = new RijndaelManaged())
                {
                    myAlg.Mode = CipherMode.CBC;
                    ICryptoTransform encryptor = myAlg.CreateEncryptor(bytes, this.mVectorbytes);
                    using (MemoryStream ms = new MemoryStream())
                    {
                        using (CryptoStream cs = new CryptoStream(ms, encryptor, CryptoStreamMode.Write))
                        {
                            cs.Write(inputByteArray, 0, inputByteArray.Length);
                            // FlushFinalBlock writes the padded last block into ms before ToArray
                            // reads it; without it the output would be one block short.
                            cs.FlushFinalBlock();
                            byte[] encrypted = ms.ToArray();
                            ms.Close();
                            cs.Close();
                            return Convert.ToBase64String(encrypted);
                        }
                    }
                }
            }
            catch (Exception)
            {
                return "";
            }
        }

        public string Decrypt(string Text)
        {
            try
            {
                PasswordDeriveBytes pdb = new PasswordDeriveBytes(this.Password, this.mSalt);
                byte[] bytes = pdb.CryptDeriveKey("RC2", "SHA1", 128, this.mSalt);
                byte[] inputByteArray = Convert.FromBase64String(Text);
                using (RijndaelManaged myAlg = new RijndaelManaged())
                {
                    myAlg.Mode = CipherMode.CBC;
                    ICryptoTransform encryptor = myAlg.CreateDecryptor(bytes, this.mVectorbytes);
                    using (MemoryStream ms = new MemoryStream(inputByteArray))
                    {
                        using (CryptoStream cs = new CryptoStream(ms, encryptor, CryptoStreamMode.Read))
                        {
                            // The plaintext is never longer than the ciphertext, so a buffer the
                            // size of the input is large enough. Only decryptedCount bytes are
                            // decoded.
                            byte[] bytes2 = new byte[inputByteArray.Length];
                            int decryptedCount = cs.Read(bytes2, 0, bytes2.Length);
                            ms.Close();
                            cs.Close();
                            return Encoding.UTF8.GetString(bytes2, 0, decryptedCount);
                        }
                    }
                }
            }
            catch (Exception)
            {
                return "";
            }
        }
    }
}
