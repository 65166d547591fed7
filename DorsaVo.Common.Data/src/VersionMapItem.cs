/*
 * Immutable record that pairs a schema version string with a description, a numeric ID and the
 * Type given for that version's schema update.
 */
using System;

namespace DorsaVo.Common.Data
{
	public class VersionMapItem
	{
		public VersionMapItem(string version, string description, int id, Type schemaUpdateType)
		{
			Version = version;
			Description = description;
			ID = id;
			SchemaUpdateType = schemaUpdateType;
		}

		public string Version { get; private set; }

		public string Description { get; private set; }

		public int ID { get; private set; }

		public Type SchemaUpdateType { get; private set; }
	}
}
