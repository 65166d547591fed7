namespace DorsaVo.Common.Ux {
   /// <summary>
   /// A simply structure used to provide database and login information
   /// regarding a connection.
   /// </summary>
   public class DatabaseAndLoginInformation {
      /// <summary>
      /// Construct a DatabaseAndLoginInformation structure.
      /// </summary>
      /// <param name="databaseServerName">Server name.</param>
      /// <param name="databaseName">Database name.</param>
      /// <param name="databaseLoginName">Database login name.</param>
      /// <param name="applicationLoginName">Application login name.</param>
      public DatabaseAndLoginInformation(string databaseServerName, string databaseName, string databaseLoginName,
         string applicationLoginName) {
         // Arguments are stored without any checks, so any of them may be null or empty, and every
         // property can still be changed afterwards.
         DatabaseServerName = databaseServerName;
         DatabaseName = databaseName;
         DatabaseLoginName = databaseLoginName;
         ApplicationLoginName = applicationLoginName;
      }

      /// <summary>
      /// Database server name.
      /// </summary>
      public string DatabaseServerName { get; set; }

      /// <summary>
      /// Database name.
      /// </summary>
      public string DatabaseName { get; set; }

      /// <summary>
      /// Database login name.
      /// </summary>
      public string DatabaseLoginName { get; set; }

      /// <summary>
      /// Application login name.
      /// </summary>
      public string ApplicationLoginName { get; set; }
   }
}
