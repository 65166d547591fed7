/*
 * Supplies the SQLite-specific parts of a file-based connection control. It builds the connection
 * string from the selected database file and an optional password, reports the server type as
 * SQLite, and takes the file-dialog filter from the SQLite provider factory.
 */
namespace DorsaVo.Common.Ux.DatabaseConnection
{
    using DevExpress.Xpo.DB;
    using DevExpress.XtraEditors;
    using DorsaVo.Common;
    using DorsaVo.Common.Interface;
    using DorsaVo.Common.Services;
    using DorsaVo.Common.Xpo;
    using System;

    /// <summary>
    /// Database and table are located in .db file.
    /// </summary>
    [QpClass("6ee84b0df80541c5abfcc46a27385cf3")]
    public class SQLiteConnectionUserControl : FileBasedConnectionUserControl, IDatabaseConnectionUserControl
    {
        #region Constructor

        public SQLiteConnectionUserControl()
            : base()
        {

        }

        #endregion
        #region DatabaseConnectionUserControlBase

        public override string GetConnectionString()
        {
            // A password that is empty or only whitespace counts as no password, so the
            // password-less overload is used; otherwise the trimmed password is passed on.
            if (string.IsNullOrEmpty(passwordTextEdit.Text.Trim()))
            {
                return XpoConnectionProviderHelper.SqliteConnectionString(
                    databaseFileButtonEdit.Text);
            }
            else
            {
                return XpoConnectionProviderHelper.SqliteConnectionString(
                    databaseFileButtonEdit.Text,
                    passwordTextEdit.Text.Trim());
            }

        }

        protected override DatabaseServerEnumeration GetDatabaseServerEnumeration()
        {
            return DatabaseServerEnumeration.SqLite;
        }

        protected override string GetFileFilter()
        {
            // A new factory is created on each call just to read its file filter.
            SQLiteProviderFactory factory = new SQLiteProviderFactory();
            return factory.FileFilter;
        }

        #endregion
    }

}
