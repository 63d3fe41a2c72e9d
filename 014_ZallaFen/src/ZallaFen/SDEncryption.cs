/*
 * Turns strings into Base64 ciphertext and back with Rijndael (AES) in CBC mode, keyed from the
 * Password property. Both directions derive the same 128-bit key from the password and salt and
 * use the same IV, so Decrypt reverses Encrypt only while Password is unchanged. Every failure
 * goes to an ExHandler with ExIgnore and is reported as an empty string.
 */
using System;
using System.Text;
using System.Security.Cryptography;
using System.IO;

namespace ZallaFen
{
  public class SDEncryption
  {
    private byte[] mVectorbytes = new byte[16];
    private byte[] mSalt = new byte[8];
    private string mPassword = "<ENCRYPTION_PASSWORD>";
    private ExHandler mclsExHandler = new ExHandler();
      

    public SDEncryption()
    {
      
    }

    public string Password
    {
      get
      {
        return this.mPassword;
      }
      set
      {
        this.mPassword = value;
      }
    }


    public string Encrypt(string Text)
    {
      try
      {      


        PasswordDeriveBytes pdb = new PasswordDeriveBytes(this.Password, this.mSalt);     
        // A requested size of 128 bits yields a 16-byte key, which RijndaelManaged accepts for
        // AES-128.
        byte[] bytes = pdb.CryptDeriveKey("RC2", "SHA1", 128, this.mSalt);

        byte[] rgbIV = this.mVectorbytes;
        // UTF-8 lets non-ASCII text round-trip through Decrypt.
        byte[] clearBytes = System.Text.Encoding.UTF8.GetBytes(Text); 

        RijndaelManaged r = new RijndaelManaged();
        r.Mode = CipherMode.CBC;

        ICryptoTransform encrypt = r.CreateEncryptor(bytes, rgbIV);

        MemoryStream memStream = new MemoryStream();        
        CryptoStream encStream = new CryptoStream(memStream, encrypt, CryptoStreamMode.Write);

        // Write the encrypted data to the cryptostream
        encStream.Write(clearBytes, 0, clearBytes.Length);
        // Flushing the final block writes the padding, so the output is a multiple of 16 bytes: 5
        // input bytes become 16 cipher bytes, or 24 Base64 characters.
        encStream.FlushFinalBlock();

        byte[] cipherBytes = memStream.ToArray(); 

        memStream.Close();
        encStream.Close();
        
        string EncryptedData = Convert.ToBase64String(cipherBytes); 

        return EncryptedData;
      }
      catch(Exception ex)
      {
        mclsExHandler.HandleException(ex, ExHandler.enuExHandling.ExIgnore);
        // Even empty input encrypts to one full padding block, so an empty result here always
        // means failure.
        return "";
      }

    }


    public string Decrypt(string Text)
    {
        try
        {
          PasswordDeriveBytes pdb = new PasswordDeriveBytes(this.Password, this.mSalt);          
          byte[] bytes = pdb.CryptDeriveKey("RC2", "SHA1", 128, this.mSalt);

          byte[] rgbIV = this.mVectorbytes;                           
          // Invalid Base64, or a key that does not match the one used to encrypt, usually fails
          // here or during Read and returns an empty string.
          byte[] cipherBytes = Convert.FromBase64String(Text);

          RijndaelManaged r = new RijndaelManaged();
          r.Mode = CipherMode.CBC;

          ICryptoTransform decrypt = r.CreateDecryptor(bytes, rgbIV);
          MemoryStream memStream = new MemoryStream(cipherBytes);
          CryptoStream decStream = new CryptoStream(memStream, decrypt, CryptoStreamMode.Read);

          // Read the decrypted data out of the crypto stream
          // and place it into the temporary buffer.                   
          byte[] plainBytes = new byte[cipherBytes.Length];
          // The plaintext is never longer than the ciphertext; only the returned count of bytes is
          // decoded below.
          int totalBytesReded = decStream.Read(plainBytes, 0, plainBytes.Length);
          
          memStream.Close();
          decStream.Close();

          // Convert the buffer into a string. 
          string plaintext = System.Text.Encoding.UTF8.GetString(plainBytes,0, totalBytesReded);         
      
          return plaintext;
        }
        catch(Exception ex)
        {
          mclsExHandler.HandleException(ex, ExHandler.enuExHandling.ExIgnore);
          return "";
        }
    }
  }
}
