using System.Linq;
using DorsaVo.Common.Interface;
using DorsaVo.Common.Xpo;
using static DorsaVo.Common.Services.DataAccess;

namespace DorsaVo.Common.Data
{
  /// <summary>
  /// NonXpoDbObjectFactory
  /// </summary>
  public static class NonXpoDatabaseFactory
  {    
    /// <summary>
    /// Get Database Help Class
    /// </summary>    
    public static INonXpoDatabaseHelper GetDatabaseHelperClass()
    {
      //get the connectionstring from the persistent layer
      string connectionString = Singleton.PersistenceLayer().ConnectionString;

      // The helper type is chosen from the unstripped string, because the provider parameter
      // identifies the server type.
      INonXpoDatabaseHelper dbHelperClass = GetDatabaseHelperClass(connectionString);

      //remove the XPODataLayer.DatabaseServer part of the connection string
      connectionString = ConnectionStringHelper.RemoveXpoProviderTypeParameter(Singleton.PersistenceLayer().ConnectionString);

      // An unknown server type gives null, which is returned as is; a failed connection is only
      // logged and the helper is still returned.
      if (dbHelperClass != null)
      {
        //init the connection with the new database string 
        //(ref @Database is maybe part of the connetionstring)
        bool flag = dbHelperClass.InitializeDatabaseConnection(connectionString);
      }

      return dbHelperClass;
    }

    /// <summary>
    /// Get Database Help Class
    /// </summary>    
    public static INonXpoDatabaseHelper GetDatabaseHelperClass(string connectionString)
    {
      //init...
      INonXpoDatabaseHelper retValue = null;

      //check what kind of database should be used
      DatabaseServerEnumeration dbServer = ConnectionStringHelper.GetDatabaseServer(connectionString);

      switch (dbServer)
      {
        // Only these two server kinds are supported; any other value yields null.
        case DatabaseServerEnumeration.MSSqlServer2008:
          retValue = new SQLServerNonXpoDatabaseHelper();          
          break;

        case DatabaseServerEnumeration.SQLite:
          retValue = new SQLiteNonXpoDatabaseHelper();          
          break;        

        default:
          retValue = null;
          break;
      }      

      return retValue;
    }
  }
}
