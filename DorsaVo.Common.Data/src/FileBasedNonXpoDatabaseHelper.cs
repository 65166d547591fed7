using System;
using System.IO;
using DorsaVo.Common.Xpo;

namespace DorsaVo.Common.Data
{
  /// <summary>
  /// FileBasedNonXpoObjectHelper Database Helper
  /// </summary>
  public abstract class FileBasedNonXpoDatabaseHelper : BaseNonXpoDatabaseHelper
  {
    /// <summary>
    /// Default Constructor
    /// </summary>
    protected FileBasedNonXpoDatabaseHelper()
    { 
    }

    /// <summary>
    /// Replace the databasename of the connection string,
    /// keeping the directory and the extension of the database file
    /// </summary>
    /// <param name="connectionString">Database Connection String</param>
    /// <param name="newDatabaseName">New Database Name which should be used</param>
    /// <returns>System.String that is the new here generated ConnectionString</returns>
    public override string ReplaceDataSource(string connectionString, string newDatabaseName)
    {
      //get filename
      string fileName = ConnectionStringHelper.GetParameterValue(connectionString, StaticStrings.DATASOURCE_PARAMETER_NAME);
      //get the extension of the database
      string fileNameExtension = Path.GetExtension(fileName);
      //get directory path of the database
      string directory = Path.GetDirectoryName(fileName);
      //combine the filename... so generate a full path of the new database name
      string paramValue = Path.ChangeExtension(Path.Combine(directory, newDatabaseName), fileNameExtension);
      // For example a data source of C:\db\main.sqlite with new name archive becomes
      // C:\db\archive.sqlite; if the new name carries its own extension, it is replaced.
      return ConnectionStringHelper.SetParameterValue(connectionString, StaticStrings.DATASOURCE_PARAMETER_NAME, paramValue);      
    }
  }
}
