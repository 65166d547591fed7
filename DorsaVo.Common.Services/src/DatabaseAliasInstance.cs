using System.ComponentModel;
using System.Text;
using DorsaVo.Common.Tools;
using DorsaVo.Common.Interface;
// ReSharper disable InconsistentNaming

namespace DorsaVo.Common.Services
{
	/// <summary>
	/// This class holds details of one instance of a data source
	/// </summary>
	[TypeConverter(typeof(DatabaseAliasConverter))]
	public class DatabaseAliasInstance
	{
		#region Constants

		/// <summary>
		/// Key name to use when saving a SQL database user's password using an instance of a <see cref="CryptographyKeyValue"/>
		/// </summary>
		public const string sqlAuthenticationPasswordKeyName = "SqlAuthenticationPassword";

		#endregion
		#region Constructors
		/// <summary>
		/// Constructor set up with values
		/// </summary>
		/// <param name="aliasName">Short name of the database alias</param>
		/// <param name="databaseType">Type of database above</param>
		/// <param name="serverName">Server that the database exists on</param>
		/// <param name="databaseName">Database that the alias is supposed to use</param>
		/// <param name="useAuthentication">Method of logging in to database</param>
		/// <param name="sqlAuthenticationUserName">SQL Authentication user name</param>
		/// <param name="sqlAuthenticationUserPassword">SQL Authentication user password</param>
		/// <param name="saveSQLPassword">Whether the SQL Authentication password was saved</param>
		/// <param name="databaseFile">File that database is held in</param>
		public DatabaseAliasInstance ( string aliasName, DatabaseServerEnumeration databaseType, string serverName,
									   string databaseName, LoginAuthentication useAuthentication, string sqlAuthenticationUserName,
									   string sqlAuthenticationUserPassword, bool saveSQLPassword, string databaseFile )
		{
			AliasName = aliasName;
			DatabaseType = databaseType;
			ServerName = serverName;
			DatabaseName = databaseName;
			UseAuthentication = useAuthentication;
			SqlAuthenticationUserName = sqlAuthenticationUserName;
			// The value is stored as given, without going through encryption, so it must already
			// be in the encrypted hex form that GetUnencryptedPassword decrypts.
			SqlAuthenticationEncryptedPassword = sqlAuthenticationUserPassword;
			SaveSQLPassword = saveSQLPassword;
			DatabaseFile = databaseFile;
		}
		/// <summary>
		/// Constructor no paremeters for the setting up of variables
		/// </summary>
		public DatabaseAliasInstance ()
		{
			// Puts every field at its default, so no property is left null.
			Clear ();
		}
		#endregion
		#region	Properties
		/// <summary>
		/// Short name of the database
		/// </summary>
		public string AliasName { get; set; }
		/// <summary>
		/// File containing the database
		/// </summary>
		public string DatabaseFile { get; set; }
		/// <summary>
		/// Database that the alias is supposed to use
		/// </summary>
		public string DatabaseName { get; set; }
		/// <summary>
		/// Type of database
		/// </summary>
		public DatabaseServerEnumeration DatabaseType { get; set; }
		/// <summary>
		/// If SQL Server authentication is to be used, whether the password should be saved too
		/// </summary>
		public bool SaveSQLPassword { get; set; }
		/// <summary>
		/// Server that the database exists on
		/// </summary>
		public string ServerName { get; set; }
		/// <summary>
		/// If SQL Server authentication is to be used, the encrypted password for the user
		/// </summary>
		public string SqlAuthenticationEncryptedPassword { get; set; }
		/// <summary>
		/// If SQL Server authentication is to be used, the user name to use (should be left null otherwise)
		/// </summary>
		public string SqlAuthenticationUserName { get; set; }
		/// <summary>
		/// Method of logging in to database
		/// </summary>
		public LoginAuthentication UseAuthentication { get; set; }
		#endregion
		#region Methods
		/// <summary>
		/// Clear and initialise the values of the instance
		/// </summary>
		public void Clear ()
		{
			AliasName = string.Empty;
			DatabaseType = DatabaseServerEnumeration.NotEntered;
			ServerName = string.Empty;
			DatabaseName = string.Empty;
			DatabaseFile = string.Empty;
			UseAuthentication = LoginAuthentication.AccessControl;
			SqlAuthenticationUserName = string.Empty;
			SqlAuthenticationEncryptedPassword = string.Empty;
			// Defaults to true, so a freshly cleared alias never reports that a password has to be
			// asked for.
			SaveSQLPassword = true;
		}
		/// <summary>
		/// Copy all Database Instance information from source to self
		/// </summary>
		/// <param name="source"> Instance to copy values from</param>
		public void CopyFrom ( DatabaseAliasInstance source )
		{
			// The encrypted password is copied as it stands, not decrypted and encrypted again. A
			// null source throws before any field is changed.
			AliasName = source.AliasName;
			DatabaseType = source.DatabaseType;
			ServerName = source.ServerName;
			DatabaseName = source.DatabaseName;
			DatabaseFile = source.DatabaseFile;
			UseAuthentication = source.UseAuthentication;
			SqlAuthenticationUserName = source.SqlAuthenticationUserName;
			SqlAuthenticationEncryptedPassword = source.SqlAuthenticationEncryptedPassword;
			SaveSQLPassword = source.SaveSQLPassword;
		}

		/// <summary>
		/// Returns a formatted display name for this database authentication pairing.
		/// </summary>
		/// <returns>A non-null string showing the display name</returns>
		public string DisplayName ()
		{
			var result = new StringBuilder ();

			result.Append ( DatabaseServerEnumerationHelper.DisplayName ( DatabaseType ) );
			result.Append ( ": " );
			// Only Sql and Access add a location; any other kind, including NotEntered, ends right
			// after the ": " separator. For example, Sql with server SRV1 and database Sales gives
			// the type's display name followed by ": SRV1.Sales".
			switch ( DatabaseType )
			{
				case DatabaseServerEnumeration.Sql:
					result.Append ( ServerName );
					result.Append ( "." );
					result.Append ( DatabaseName );
					break;
				case DatabaseServerEnumeration.Access:
					result.Append ( DatabaseFile );
					break;
			}
			return result.ToString ();
		}

		/// <summary>
		/// Get SQL Authentication decrypted password
		/// </summary>
		/// <returns> A string of decrypted password</returns>
		public string GetUnencryptedPassword ()
		{
			return DescryptSQLAuthenticationEncryptedPassword ( SqlAuthenticationEncryptedPassword );
		}

		/// <summary>
		/// Check if need to get database password from user
		/// </summary>
		/// <returns> Yes if should ask user to give password, false if not   </returns>
		public bool NeedToGetDatabaseAuthenticationPassword ()
		{
			// The database kind, UseAuthentication and SaveSQLPassword decide this. Excel counts
			// the same as Sql here.
			return ( ( DatabaseType == DatabaseServerEnumeration.Sql || DatabaseType == DatabaseServerEnumeration.Excel ) && UseAuthentication == LoginAuthentication.SqlServerAuthentication && SaveSQLPassword == false );
		}
		/// <summary>
		/// Set up wether we are encrypting the password, changing login type, etc...
		/// </summary>
		/// <param name="useAuthentication">Method of logging in to database</param>
		/// <param name="sqlAuthenticationUserName">The user name to use when logging in to the database. Should be null if not</param>
		/// <param name="sqlAuthenticationUserPassword">Users password for this database should be put in here even if not saved</param>
		/// <param name="saveSQLPassword">Whether the user want the password saved on this computer</param>
		public void SetAuthentication ( LoginAuthentication useAuthentication, string sqlAuthenticationUserName, string sqlAuthenticationUserPassword,
								 bool saveSQLPassword )
		{
			UseAuthentication = useAuthentication;
			// Reset password encrypted
			SqlAuthenticationEncryptedPassword = string.Empty;
			// The stored ciphertext was already emptied above. Switching to another login method,
			// or choosing not to save, therefore never leaves an old password behind.
			if ( useAuthentication == LoginAuthentication.SqlServerAuthentication )
			{
				SqlAuthenticationUserName = sqlAuthenticationUserName;
				SaveSQLPassword = saveSQLPassword;
				// Only encrypt and keep the password when it is to be saved
				if ( saveSQLPassword )
					SqlAuthenticationEncryptedPassword = GetSQLAuthenticationEncryptedPassword ( sqlAuthenticationUserPassword );

				// Returning here keeps the user name and save flag that were just set, instead of
				// running the clearing below.
				return;
			}

			// Clear these values
			SqlAuthenticationUserName = string.Empty;
			// Any login method other than SQL Server authentication ends with SaveSQLPassword
			// false and no user name.
			SaveSQLPassword = false;
		}

		/// <summary>
		/// Returns a simple string of the display name
		/// </summary>
		public override string ToString ()
		{
			// Gives only the alias name; DisplayName adds the database kind and location.
			return AliasName;
		}
		/// <summary>
		/// Decypher the given text, assuming it is a password
		/// </summary>
		/// <param name="encryptedPassword">Password to be decrypted</param>
		private static string DescryptSQLAuthenticationEncryptedPassword ( string encryptedPassword )
		{
			// A null or empty value, which is what Clear and an unsaved password leave, yields an
			// empty password without calling the decryption helper.
			if ( string.IsNullOrEmpty ( encryptedPassword ) )
				return string.Empty;

			// Uses the same key name and HexBytes encoding as
			// GetSQLAuthenticationEncryptedPassword. Changing either side alone makes previously
			// saved passwords unreadable.
			return CryptographyHelper.DecryptViaMachineCredentials ( sqlAuthenticationPasswordKeyName, encryptedPassword, CryptographyStringEncode.HexBytes );
		}
		/// <summary>
		/// Encrypt the SQL Authentication password associated with instance
		/// </summary>
		/// <param name="unencryptedPassword">Passowrd to be encrypted</param>
		private static string GetSQLAuthenticationEncryptedPassword ( string unencryptedPassword )
		{
			return CryptographyHelper.EncryptViaMachineCredentials ( sqlAuthenticationPasswordKeyName, unencryptedPassword, CryptographyStringEncode.HexBytes );
		}
		#endregion
	}
}
