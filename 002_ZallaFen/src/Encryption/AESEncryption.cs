/*
 * Encrypts and decrypts byte arrays, strings and whole files with AES under a password. The text
 * and file wrappers hash the UTF-8 password with SHA-256 and pass the 32-byte hash to AES_Encrypt
 * or AES_Decrypt. Those run the hash through PBKDF2 (Rfc2898DeriveBytes, 1000 iterations) to get
 * both the 256-bit key and the 128-bit IV, then stream the data through a CBC CryptoStream into
 * memory. Since key and IV come only from the password, decryption needs nothing besides the
 * ciphertext and the same password. File results are written beside the input under a new name,
 * and the file wrappers report any failure as false.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace ZallaFen.Encryption
{
    public static class AESEncryption
    {
        /// <summary>
        /// Encrypts an array of bytes using a password
        /// </summary>
        /// <param name="bytesToBeEncrypted">Bytes to be encrypted</param>
        /// <param name="passwordBytes">Password (byte array)</param>
        /// <returns></returns>
        public static byte[] AES_Encrypt(byte[] bytesToBeEncrypted, byte[] passwordBytes)
        {
            byte[] encryptedBytes = null;

            // The salt is derived from the password bytes.
            byte[] saltBytes = passwordBytes;

            using (MemoryStream ms = new MemoryStream())
            {
                using (RijndaelManaged AES = new RijndaelManaged())
                {
                    // KeySize and BlockSize are set before any bytes are derived, because the
                    // GetBytes lengths below are computed from them.
                    AES.KeySize = 256;
                    AES.BlockSize = 128;

                    // Key and IV are drawn from one PBKDF2 stream in order: the first 32 bytes
                    // (256/8) become the key and the next 16 bytes (128/8) the IV. AES_Decrypt
                    // must draw them in the same order and sizes to get the same pair.
                    var key = new Rfc2898DeriveBytes(passwordBytes, saltBytes, 1000);
                    AES.Key = key.GetBytes(AES.KeySize / 8);
                    AES.IV = key.GetBytes(AES.BlockSize / 8);

                    AES.Mode = CipherMode.CBC;

                    using (var cs = new CryptoStream(ms, AES.CreateEncryptor(), CryptoStreamMode.Write))
                    {

                        cs.Write(bytesToBeEncrypted, 0, bytesToBeEncrypted.Length);
                        // Closing the CryptoStream flushes the final padded block into ms, and
                        // ToArray still works on the closed MemoryStream. With the default PKCS7
                        // padding, the output length is the input length rounded up to the next
                        // multiple of 16: 20 bytes become 32, and 16 bytes also become 32.
                        cs.Close();
                    }
                    encryptedBytes = ms.ToArray();
                }
            }

            return encryptedBytes;
        }
        /// <summary>
        /// Encrypts a text using a password (One-Shot)
        /// </summary>
        /// <param name="input">Unencrypted text</param>
        /// <param name="password">Password</param>
        /// <returns></returns>
        public static string EncryptText(string input, string password)
        {
            // Get the bytes of the string
            byte[] bytesToBeEncrypted = Encoding.UTF8.GetBytes(input);
            // Any password length becomes a 32-byte hash, which suits the byte methods.
            // DecryptText and DecryptFile repeat exactly these steps.
            byte[] passwordBytes = Encoding.UTF8.GetBytes(password);

            // Hash the password with SHA256
            passwordBytes = SHA256.Create().ComputeHash(passwordBytes);

            // Base64 turns the binary ciphertext into a string, and DecryptText reverses this with
            // FromBase64String.
            return Convert.ToBase64String(AES_Encrypt(bytesToBeEncrypted, passwordBytes));
        }
        /// <summary>
        /// Encrypts an array of bytes from a file using a password (One-Shot)
        /// </summary>
        /// <param name="file">Path to input file</param>
        /// <param name="password">Password</param>
        /// <returns></returns>
        public static bool EncryptFile(string file, string password)
        {
            try
            {

                // Get the bytes of the file
                byte[] bytesToBeEncrypted = File.ReadAllBytes(file);
                byte[] passwordBytes = Encoding.UTF8.GetBytes(password);

                // Hash the password with SHA256
                passwordBytes = SHA256.Create().ComputeHash(passwordBytes);

                byte[] bytesEncrypted = AES_Encrypt(bytesToBeEncrypted, passwordBytes);

                // The output name is built from directory, base name and extension. For
                // C:\data\report.txt the file written is C:\data\reportEncrypted.txt; the input
                // file is left in place, and an existing output file is overwritten.
                File.WriteAllBytes(AddSlashToPath(FilePath(file)) + FileName(file) + "Encrypted." + FileExtension(file), bytesEncrypted);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
        /// <summary>
        /// Decrypts an array using a password
        /// </summary>
        /// <param name="bytesToBeDecrypted">Bytes to be decrypted</param>
        /// <param name="passwordBytes">Password (byte array)</param>
        /// <returns></returns>
        public static byte[] AES_Decrypt(byte[] bytesToBeDecrypted, byte[] passwordBytes)
        {
            byte[] decryptedBytes = null;

            // The salt is derived from the password bytes.
            byte[] saltBytes = passwordBytes;

            using (MemoryStream ms = new MemoryStream())
            {
                using (RijndaelManaged AES = new RijndaelManaged())
                {
                    AES.KeySize = 256;
                    AES.BlockSize = 128;

                    var key = new Rfc2898DeriveBytes(passwordBytes, saltBytes, 1000);
                    AES.Key = key.GetBytes(AES.KeySize / 8);
                    AES.IV = key.GetBytes(AES.BlockSize / 8);
                    AES.Mode = CipherMode.CBC;

                    using (var cs = new CryptoStream(ms, AES.CreateDecryptor(), CryptoStreamMode.Write))
                    {
                        // A wrong password or altered data usually shows up as a
                        // CryptographicException from the padding check when the stream closes.
                        // The byte and text methods let it propagate, while DecryptFile turns it
                        // into false.
                        cs.Write(bytesToBeDecrypted, 0, bytesToBeDecrypted.Length);
                        cs.Close();
                    }
                    decryptedBytes = ms.ToArray();
                }
            }
            return decryptedBytes;
        }
        /// <summary>
        /// Decrypts an array of bytes using a password (One-Shot)
        /// </summary>
        /// <param name="input">Encrypted text (base64)</param>
        /// <param name="password">Password</param>
        /// <returns></returns>
        public static string DecryptText(string input, string password)
        {
            //Get the bytes of the string
            byte[] bytesToBeDecrypted = Convert.FromBase64String(input);
            byte[] passwordBytes = Encoding.UTF8.GetBytes(password);

            // Hash the password with SHA256
            passwordBytes = SHA256.Create().ComputeHash(passwordBytes);

            byte[] bytesDecrypted = AES_Decrypt(bytesToBeDecrypted, passwordBytes);

            return Encoding.UTF8.GetString(bytesDecrypted);
        }
        /// <summary>
        ///  Decrypts an array of bytes from a file using a password (One-Shot)
        /// </summary>
        /// <param name="fileEncrypted">Path to encrypted file</param>
        /// <param name="password">Password</param>
        /// <returns></returns>
        public static bool DecryptFile(string fileEncrypted, string password)
        {
            try
            {
                byte[] bytesToBeDecrypted = File.ReadAllBytes(fileEncrypted);
                byte[] passwordBytes = Encoding.UTF8.GetBytes(password);


                // Hash the password with SHA256
                passwordBytes = SHA256.Create().ComputeHash(passwordBytes);

                byte[] bytesDecrypted = AES_Decrypt(bytesToBeDecrypted, passwordBytes);

                // Decrypting reportEncrypted.txt writes reportEncryptedDecrypted.txt in the same
                // folder.
                File.WriteAllBytes(AddSlashToPath(FilePath(fileEncrypted)) + FileName(fileEncrypted) + "Decrypted." + FileExtension(fileEncrypted), bytesDecrypted);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        private static string FileName(string path)
        {
            try
            {
                FileInfo fi = new FileInfo(path);
                // Replace drops every occurrence of the dotted extension in the name, not only the
                // trailing one.
                return fi.Name.Replace("." + FileExtension(path), "");
            }
            catch
            {
                return "";
            }
        }
        private static string FileExtension(string path)
        {
            try
            {
                FileInfo fi = new FileInfo(path);
                // FileInfo.Extension includes the leading dot, so it is cut off here: "report.txt"
                // gives "txt", and a name without an extension gives an empty string.
                if (fi.Extension.StartsWith(".")) return fi.Extension.Substring(1, fi.Extension.Length - 1);
                return fi.Extension;
            }
            catch
            {
                return "";
            }
        }
        private static string FilePath(string path)
        {
            try
            {
                FileInfo fi = new FileInfo(path);
                return fi.DirectoryName;
            }
            catch
            {
                return "";
            }
        }
        private static string AddSlashToPath(string Path)
        {
            // An empty directory stays empty, so the output path becomes relative; a trailing
            // backslash is added only when missing.
            if (Path.Length == 0) return Path;
            if (Path.EndsWith("\\")) return Path;
            return Path + "\\";
        }
    }
}
