/*
 * Non-persistent XPO base for the database info record: product, schema version string and its UTC
 * update time. DatabaseEventManager reads SchemaVersion for event start and end stamps.
 * SchemaVersioning uses GetExpectedVersion as the required version, and GetDataSchemaVersionStatus
 * compares the two.
 */
using System;
using System.Reflection;
using DevExpress.Xpo;
using DorsaVo.Common.Interface;
using DorsaVo.Common.Tools;

namespace DorsaVo.Common.Data
{
	[NonPersistent]
	public class DatabaseInfoBase : QPDataObject, IDatabaseInfo
	{
		public DatabaseInfoBase(Session session) : base(session)
		{
		}

		[ValueConverter(typeof (ProductValueConverter))]
		[Size(DataConstants.MediumText)]
		public Product Product
		{
			get { return product; }
			set { SetPropertyValue("Product", ref product, value); }
		}

		[Size(25)]
		[ValueConverter(typeof (StringTrimValueConverter))]
		public string SchemaVersion
		{
			get { return schemaVersion; }
			set { SetPropertyValue("SchemaVersion", ref schemaVersion, value); }
		}

		public DateTime SchemaVersionUpdatedUtc
		{
			get { return schemaVersionUpdatedUtc; }
			set { SetPropertyValue("SchemaVersionUpdatedUtc", ref schemaVersionUpdatedUtc, value); }
		}

		public void ClearSchemaVersion()
		{
			SchemaVersion = string.Empty;
		}

		/// <summary>
		/// An empty stored version counts as BehindClient. Otherwise VersionHelper.Compare(client,
		/// stored) below zero means AheadOfClient and above zero means BehindClient, while zero
		/// leaves NotImplemented as the result.
		/// </summary>
		public virtual DataSchemaVersionStatus GetDataSchemaVersionStatus()
		{
			var status = DataSchemaVersionStatus.NotImplemented;
			var client = GetExpectedVersion();

			if (string.IsNullOrEmpty(SchemaVersion))
			{
				status = DataSchemaVersionStatus.BehindClient;
			}

			if (status == DataSchemaVersionStatus.NotImplemented)
			{
				var compare = VersionHelper.Compare(client, SchemaVersion);
				if (compare < 0)
				{
					status = DataSchemaVersionStatus.AheadOfClient;
				}
				else if (compare > 0)
				{
					status = DataSchemaVersionStatus.BehindClient;
				}
			}
			return status;
		}

		public string GetExpectedVersion()
		{
			// GetExecutingAssembly returns the assembly holding this base class, so subclasses in
			// other assemblies still get this library's version.
			var assembly = Assembly.GetExecutingAssembly();
			if (assembly != null)
			{
				return assembly.GetName().Version.ToString();
			}

			if (SchemaVersion != null)
			{
				return SchemaVersion;
			}

			return string.Empty;
		}

		private Product product;
		private string schemaVersion;
		private DateTime schemaVersionUpdatedUtc;
	}
}
