namespace DorsaVo.Common.Interface
{
    /// <summary>
    /// Identifies the status of the application version compared to the database version.
    /// </summary>
    public enum DataSchemaVersionStatus
    {
        /// <summary>
        /// The application is unknown.
        /// </summary>
        Invalid,

        /// <summary>
        /// The database version is too old.
        /// </summary>
        DatabaseTooOld,

        /// <summary>
        /// The version of the database matches the version of the application.
        /// </summary>
        UpdatesNotRequired,

        /// <summary>
        /// The version of the database was not updated to handle changes to the application.
        /// </summary>
        ApplicationRequiresUpdate,

        /// <summary>
        /// The application was not updated to handle changes in the database.
        /// </summary>
        SchemaRequiresUpdate,

        // Other names callers use: the schema matches the application, is behind it (older), or
        // ahead of it.
        UpToDate = UpdatesNotRequired,
        /// <summary>
        /// NotImplemented shares the up-to-date value, so a status that is not implemented reads as
        /// needing no update.
        /// </summary>
        SchemaUpToDate = UpdatesNotRequired,
        NotImplemented = UpdatesNotRequired,
        BehindClient = SchemaRequiresUpdate,
        SchemaVersionIsOld = SchemaRequiresUpdate,
        ApplicationNewerThanDatabaseSchema = SchemaRequiresUpdate,
        AheadOfClient = ApplicationRequiresUpdate,
        SchemaVersionIsTooOld = DatabaseTooOld,
        /// <summary>
        /// The explicit 5 places this after SchemaRequiresUpdate (4). NotFound is the same value.
        /// </summary>
        SchemaVersionMissing = 5,
        NotFound = SchemaVersionMissing,
    }
}
