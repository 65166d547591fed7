using System.Threading;
using DevExpress.Xpo;
using DevExpress.Xpo.DB;
using DevExpress.Xpo.DB.Exceptions;
using DorsaVo.Common.Interface;
using DorsaVo.Common.Services;
using DorsaVo.Common.Services.Data;
using DorsaVo.Common.Xpo;

namespace DorsaVo.Common.Data
{
	public static class DatabaseUpdateHelper
	{
		/// <summary>
		/// Creates the database through a non-XPO helper when one exists for this connection
		/// string, then builds the schema. With no helper it returns true without creating
		/// anything.
		/// </summary>
		public static bool CreateDatabase(string connectionString)
		{
			bool created = true;
			// Restored in finally because UpdateDatabase clears XpoDefault.DataLayer.
			IDataLayer savedDataLayer = XpoDefault.DataLayer;
			try
			{
				INonXpoDatabaseHelper helper = NonXpoDatabaseFactory.GetDatabaseHelperClass(connectionString);
				if (helper != null)
				{
					created = helper.CreateDatabase(ConnectionStringHelper.GetParameterValue(connectionString, "Data Source"),
						ConnectionStringHelper.GetParameterValue(connectionString, "Password"));
					// Wait for the data to come back so the next call to UpdateDatabase does not have a null connection.
					Thread.Sleep(20000);
					if (created)
					{
						UpdateDatabase(connectionString);
					}
				}
			}
			catch (UnableToOpenDatabaseException)
			{
				// A database that cannot be opened is reported as false instead of throwing.
				created = false;
			}
			finally
			{
				XpoDefault.DataLayer = savedDataLayer;
			}
			return created;
		}

		/// <summary>Update to the latest database schema</summary>
		/// <param name="connectionString"></param>
		public static void UpdateDatabase(string connectionString)
		{
			// Must do this first since Product is already known on successive calls and will use a stale
			// database connection, but at some point the database does not exist at all (i.e., creating for first time).
			IDataLayer savedDataLayer = null;

			XpoDefault.DataLayer = savedDataLayer;
			XpoDefault.Session = null;

			// Uses AutoCreateOption.DatabaseAndSchema and disposes the layer afterwards, so
			// XpoDefault keeps no data layer from this call.
			using (IDataLayer idl = savedDataLayer = XpoDefault.GetDataLayer(connectionString, AutoCreateOption.DatabaseAndSchema))
			{
				using (var session = new Session(idl))
				{
					// The schema is updated before the object type records are created, both for
					// the assemblies the persistence layer manages.
					session.UpdateSchema(DataAccess.Singleton.PersistenceLayer().DataLayerManagedDataAssemblies.ToArray());
					session.CreateObjectTypeRecords(DataAccess.Singleton.PersistenceLayer().DataLayerManagedDataAssemblies.ToArray());

					session.Connection.Close();
				}

				idl.Connection.Close();
			}
		}
	}
}
