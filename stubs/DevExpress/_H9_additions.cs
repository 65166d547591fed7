// Stand-in additions (H9) for DevExpress members that DorsaVo.Common.Ux calls and the stand-in lacked: the Xpo SQLite provider factory.
namespace DevExpress.Xpo.DB
{
    /// <summary>
    /// Describes the SQLite data store provider; FileFilter is the open-file dialog filter for its
    /// database files.
    /// </summary>
    public class SQLiteProviderFactory
    {
        public string FileFilter
        {
            get { return "SQLite databases (*.sqlite;*.db;*.db3)|*.sqlite;*.db;*.db3|All files (*.*)|*.*"; }
        }
    }
}
