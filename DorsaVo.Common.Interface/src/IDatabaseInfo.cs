/*
 * Exposes the database's schema version string, an expected version string and a
 * DataSchemaVersionStatus.
 */
namespace DorsaVo.Common.Interface
{
    #region Using Directives


    #endregion Using Directives

    public interface IDatabaseInfo
    {
        string SchemaVersion { get; }

        DataSchemaVersionStatus GetDataSchemaVersionStatus();

        string GetExpectedVersion();
    }
}
