/*
 * Holds a connection string together with its connection type and database kind. ToString gives
 * the type's enum name with "ConnectionType" removed, so a member named XConnectionType would
 * display as "X".
 */
using System;
using ZallaFen.DBConnection;

namespace ZalraLor
{
  public class ConnectionItem
  {
    private string mConnectionString;
    private SDDBConnection.DBConnectionType mType;
    private ZallaFen.DataHandler.SupportedDatabases mDatabase;   

    public string ConnectionString
    {
      set
      {
        this.mConnectionString = value;
      }
      get
      {
        return this.mConnectionString;
      }
    }

    public SDDBConnection.DBConnectionType ConnectionType
    {
      set
      {
        this.mType = value;
      }
      get
      {
        return this.mType;
      }
    }

    public ZallaFen.DataHandler.SupportedDatabases DataBase
    {
      set
      {
        this.mDatabase = value;
      }
      get
      {
        return this.mDatabase;
      }
    }

    /// <summary>
    /// ToString-Funktion überschrieben
    /// </summary>
    /// <returns></returns>
    public override string ToString()
    {
      return this.ConnectionType.ToString().Replace("ConnectionType", "");
    }       
  }
}
