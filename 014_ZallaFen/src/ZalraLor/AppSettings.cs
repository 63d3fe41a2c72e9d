/*
 * Reads and writes application settings kept in an ini file under AppPath, using IniFileHandler.
 * Every value except the USE_Crypto flag is decrypted on read and encrypted on write whenever that
 * flag reads as true. The constructor loads the file once, and each SetIniValue rewrites the whole
 * file straight away. The constants are the field names used in that file.
 */
using System;
using System.Windows.Forms;

namespace ZalraLor
{
  public class AppSettings
  {    
    public const string IniField_Path_IniFile = "Path_IniFile";
    public const string IniField_Path_ExeFile = "Path_ExeFile";
    public const string IniField_Bool_Use_Crypto = "USE_Crypto";
    public const string IniField_Server = "Server";
    public const string IniField_Database = "Database";
    public const string IniField_User = "User";
    public const string IniField_Password = "Password";
    public const string IniField_Port = "Port";
      
    /// <summary>
    /// Must be assigned before an AppSettings is constructed, because Init reads the ini file from
    /// this folder.
    /// </summary>
    public static string AppPath;
    public ZallaFen.IniFileHandler mclsIniFileHandler = new ZallaFen.IniFileHandler();
    private ZallaFen.IniFileHandler mclsAppIniFileHandler = new ZallaFen.IniFileHandler();    
    public ZallaFen.SDEncryption mclsCrypto = new ZallaFen.SDEncryption();
    public static string IniPath = AppPath + @"MelmeTec.ini";
    

    public AppSettings()
    {
      this.Init();
    }

    public bool Use_Crypto
    {
      get
      {
        bool bResult = false;
        // Re-reads the flag from the loaded settings on every call; a missing field counts as
        // false.
        string sResult = this.GetIniValue(AppSettings.IniField_Bool_Use_Crypto, false);

        if(ZallaFen.DataHandler.CBoolean(sResult) == true)
        {
          bResult = true;
        }

        return bResult;
      }
    }

    private void Init()
    {
      this.mclsAppIniFileHandler.Read(AppSettings.AppPath + @"MelmeTec.ini",ZallaFen.IniFileHandler.enuExHandling.ExIgnore);
    }    

    public string GetIniValue(string Fieldname)
    {      
      return GetIniValue(Fieldname, "");
    }

    public string GetIniValue(string Fieldname, object defaultValue)
    {
      string sValue = "";
      string sDefaultValue = "";

      if(defaultValue != null)
      {
        sDefaultValue = defaultValue.ToString();
      }
      
      // A missing field yields the default's string form, which then also passes through Decrypt
      // when crypto is on.
      sValue = this.mclsAppIniFileHandler.GetValue(Fieldname, defaultValue).ToString();

      // Crypto
      if(Fieldname != AppSettings.IniField_Bool_Use_Crypto && this.Use_Crypto == true)
      {
        sValue = this.mclsCrypto.Decrypt(sValue);
      }

      return sValue;      
    }

    public void SetIniValue(string Fieldname, object Value)
    {
      try
      {
        string sValue = Value.ToString();

        // Crypto
        if(Fieldname != AppSettings.IniField_Bool_Use_Crypto && this.Use_Crypto == true)
        {          
          sValue = this.mclsCrypto.Encrypt(sValue);
        }        
      
        this.mclsAppIniFileHandler.SetValue(Fieldname, sValue);
        // ExThrow makes write failures reach the catch below, which shows them in a message box
        // instead of propagating.
        this.mclsAppIniFileHandler.Write(ZallaFen.IniFileHandler.enuExHandling.ExThrow);
      }
      catch(Exception ex)
      {
        MessageBox.Show(ex.Message);
      }
    }

  }
}
