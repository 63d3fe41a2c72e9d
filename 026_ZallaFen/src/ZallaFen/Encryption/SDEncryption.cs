/*
 * Turns a string into Base64 ciphertext and back, using a key derived from the Password property
 * and the salt field. Encrypt and Decrypt derive the same key the same way and both use Rijndael
 * in CBC mode with mVectorbytes as the IV, so a value decrypts only with the password that
 * encrypted it. Both methods swallow every exception and return an empty string, so a failure
 * looks the same as an empty result.
 */
using System;
using System.Text;
using System.Security.Cryptography;
using System.IO;

namespace ZallaFen.Encryption
{
    public class SDEncryption
    {
        byte[] mVectorbytes = new byte[16];
        byte[] mSalt = new byte[8];
        /// <summary>
        /// Used for both key derivation calls unless Password is assigned first, so both sides must
        /// share it.
        /// </summary>
        string mPassword = "ENCRYPTION_PASSWORD_PLACEHOLDER";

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

        public string Encrypt(string Text)
        {
            try
            {
                PasswordDeriveBytes pdb = new PasswordDeriveBytes(Password, mSalt);
                // A 128-bit size gives a 16-byte key, which Rijndael accepts as a 128-bit key;
                // Decrypt repeats this exact derivation.
                byte[] key = pdb.CryptDeriveKey("RC2", "SHA1", 128, mSalt);

                byte[] encrypted;
                // Da die Unicode-Codierung von den Zeichen im unteren (7-Bit-ASCII-)Bereich
                // auch in UTF-8 eine einfaches One-Byte eingibt...
                byte[] toEncrypt = Encoding.UTF8.GetBytes(Text);

                using (RijndaelManaged rm = new RijndaelManaged())
                {

                    rm.Mode = CipherMode.CBC;
                    // Encryptor and decryptor must get the same key and IV, or decryption fails
                    // its padding check.
                    ICryptoTransform enc = rm.CreateEncryptor(key, mVectorbytes);
                    using (MemoryStream msCrypto = new MemoryStream())
                    {
                        using (CryptoStream cs = new CryptoStream(msCrypto, enc, CryptoStreamMode.Write))
                        {
                            cs.Write(toEncrypt, 0, toEncrypt.Length);

                            // Writes the final padded block; for example, 5 UTF-8 bytes become 16
                            // bytes of ciphertext and 24 Base64 characters.
                            cs.FlushFinalBlock();
                            encrypted = msCrypto.ToArray();

                            msCrypto.Close();
                            cs.Close();

                            string encryptedString = Convert.ToBase64String(encrypted);

                            return encryptedString;
                        }
                    }
                }
            }
            catch(Exception)
            {
                // Any error, including a null Text, yields an empty string.
                return "";
            }
        }

        public string Decrypt(string Text)
        {
            try
            {
                PasswordDeriveBytes pdb = new PasswordDeriveBytes(Password, mSalt);
                byte[] key = pdb.CryptDeriveKey("RC2", "SHA1", 128, mSalt);

                // Malformed Base64 throws here and ends in the empty-string return.
                byte[] encrypted = Convert.FromBase64String(Text);

                using (RijndaelManaged rm = new RijndaelManaged())
                {
                    rm.Mode = CipherMode.CBC;
                    ICryptoTransform enc = rm.CreateDecryptor(key, mVectorbytes);
                    using (MemoryStream msCrypto = new MemoryStream(encrypted))
                    {
                        using (CryptoStream cs = new CryptoStream(msCrypto, enc, CryptoStreamMode.Read))
                        {
                            // Padded plaintext is never longer than the ciphertext, so this buffer
                            // is large enough.
                            byte[] decryptedData = new byte[encrypted.Length];
                            int readBytes = cs.Read(decryptedData, 0, decryptedData.Length);

                            msCrypto.Close();
                            cs.Close();

                            // Only readBytes are decoded, so the unused zero tail of the buffer is
                            // excluded.
                            string decryptedText = Encoding.UTF8.GetString(decryptedData, 0, readBytes);

                            return decryptedText;
                        }
                    }
                }
            }
            catch(Exception)
            {
                // A wrong password usually surfaces as a padding error and also returns an empty
                // string.
                return "";
            }
        }
    }
}
