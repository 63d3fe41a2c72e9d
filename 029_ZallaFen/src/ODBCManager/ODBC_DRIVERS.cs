namespace ZallaFen.ODBCManager
{
  public enum ODBC_DRIVERS
  {
    /// <summary>
    /// As the first and only member it equals 0, the default value for this enum.
    /// </summary>
    SQL_SERVER
  }
}
