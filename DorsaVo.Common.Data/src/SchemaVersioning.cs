/*
 * Points the schema versioning base at a DatabaseInfoBase subclass, whose SchemaVersion and
 * SchemaVersionUpdatedUtc properties hold the version and its UTC time. The required version comes
 * from GetExpectedVersion on a temporary instance created in a short-lived session.
 */
using System;
using DevExpress.Xpo;
using DorsaVo.Common.Tools;
using DorsaVo.Common.Xpo;
using DorsaVo.Common.Services;
using DorsaVo.Common.Services.Data;

namespace DorsaVo.Common.Data
{
	public class SchemaVersioning : SchemaVersionBase<string>
	{
		public SchemaVersioning(IDataLayer dataLayer, Type xpoObjectType) : base(dataLayer)
		{
			// Rejects any type not derived from DatabaseInfoBase, so the cast in
			// GetRequiredSchemaVersion holds.
			GuardAgainst.ArgumentIsNotDescendantOfType(xpoObjectType, typeof (DatabaseInfoBase), "xpoBaseType");
			this.xpoObjectType = xpoObjectType;
		}

		public override DateTimeKind DateVersionUpdatedKind
		{
			get { return DateTimeKind.Utc; }
		}

		public override string DateVersionUpdatedPropertyName
		{
			get { return "SchemaVersionUpdatedUtc"; }
		}

		public override string VersionPropertyName
		{
			get { return "SchemaVersion"; }
		}

		public override Type XpoObjectType
		{
			get { return xpoObjectType; }
		}

		public override string GetRequiredSchemaVersion()
		{
			using (var session = new Session(DataAccess.Singleton.PersistenceLayer().DataLayer))
			{
				var info = (DatabaseInfoBase) Activator.CreateInstance(xpoObjectType, session);
				var required = info.GetExpectedVersion();
				return required;
			}
		}

		private readonly Type xpoObjectType;
	}
}
