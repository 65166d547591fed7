using System;
using DevExpress.Xpo;

namespace DorsaVo.Common.Xpo
{
    /// <summary>
    /// A stored schema version of a database, read from and written to its XPO schema details object.
    /// </summary>
    public interface ISchemaVersion
    {
        string ConnectionString { get; set; }

        object CurrentSchemaVersion { get; }

        IDataLayer DataLayer { get; set; }

        DateTimeKind DateVersionUpdatedKind { get; }

        string DateVersionUpdatedPropertyName { get; }

        bool HasSchemaVersionBeenUpdated { get; }

        object RequiredSchemaVersion { get; }

        DateTime GetDateVersionUpdated();

        bool UpdateSchemaVersion();
    }
}
