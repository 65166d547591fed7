// Stand-in for the DevExpress Xpo SQLite provider factory, as DorsaVo.Common.Ux calls it: the open-file dialog filter of its database files.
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
