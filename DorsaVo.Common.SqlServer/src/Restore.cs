/*
 * Restores a SQL Server database from a backup file on disk, using T-SQL `restore` statements run
 * through the base class's query helpers. BuildSql reads the backup's file list, stores it in
 * restoreFiles and adds one `move` clause per file so every file is relocated to a folder and
 * renamed after the target database. Post-processing walks the same stored file list and renames
 * each logical file to match. Both passes name files through GetFileSuffix, whose per-type
 * counters are reset before each pass. This keeps the suffixes, and so the renamed logical names,
 * in step with the moved physical files.
 */
using System;
using System.Data;
using System.IO;
using System.Text;
using DorsaVo.Common.Interface;
using DorsaVo.Common.Tools;

namespace DorsaVo.Common.SqlServer {
	public class Restore: BackupRestoreBase {

		/// <summary>
		/// Per-type counters used by GetFileSuffix to number the second and later files of a type;
		/// they are reset before each pass over restoreFiles.
		/// </summary>
		private int catalogFileCount;
		private int dataFileCount;
		private int logFileCount;
		/// <summary>
		/// File list read from the backup by BuildSql and reused by post-processing, so
		/// post-processing renames nothing unless BuildSql has filled it on this instance.
		/// </summary>
		private DataSet restoreFiles;
		private int unknownFileCount;
		private readonly ILogger logger;

		public Restore(ILocalization localization, ILogger logger)
			: base(localization) {

			this.logger = logger;
			this.Overwrite = false;

		}

		protected override string CouldNotProcessMessage {
			get {
				return this.localization.Get<string>(MessageType.CouldNotRestoreDatabase, this.GetType());
			}
		}

		public string CustomFolder { get; set; }

		public bool Overwrite { get; set; }

		/// <summary>
		/// Turns a numeric backup type code into a localized name combined with the number through
		/// MessageConstants.TwoPartString. Codes without a case below, such as 3, get the Unknown
		/// text.
		/// </summary>
		public static string BackupType(byte type) {
			ILocalization localization = new Services.LocalizationResource(null);
			string name;

			switch (type) {

				case 1:
					name = localization.Get<string>(MessageType.Database, typeof(Restore));
					break;

				case 2:
					name = localization.Get<string>(MessageType.Transactions, typeof(Restore));
					break;

				case 4:
					name = localization.Get<string>(MessageType.File, typeof(Restore));
					break;

				case 5:
					name = localization.Get<string>(MessageType.DifferentialDatabase, typeof(Restore));
					break;

				case 6:
					name = localization.Get<string>(MessageType.DifferentialFile, typeof(Restore));
					break;

				case 7:
					name = localization.Get<string>(MessageType.PartialBackup, typeof(Restore));
					break;

				case 8:
					name = localization.Get<string>(MessageType.DifferentialPartialBackup, typeof(Restore));
					break;

				default:
					name = localization.Get<string>(MessageType.Unknown, typeof(Restore));
					break;

			}
			return string.Format(MessageConstants.TwoPartString, name, type);
		}

		public DataSet GetRestoreFiles(string fileName) {
			// The path is embedded as a string literal, so single quotes are doubled by
			// EscapeSqlLiteral first.
			string sql = string.Format("restore filelistonly from disk = '{0}'", EscapeSqlLiteral(fileName));
			return this.ExecuteQuery(sql);
		}

		public DataSet GetRestoreFiles(FileInfo file) {
			return this.GetRestoreFiles(file.FullName);
		}

		public DataSet GetRestoreHeader(string fileName) {
			string sql = string.Format("restore headeronly from disk = '{0}' with nounload", EscapeSqlLiteral(fileName));
			return this.ExecuteQuery(sql);
		}

		public DataSet GetRestoreHeader(FileInfo file) {
			return this.GetRestoreHeader(file.FullName);
		}

		protected override string BuildSql() {
			this.ResetFileInformation();

			var sql = new StringBuilder();
			// Later rows append ",", a line break and a `move` clause to this statement. If the
			// backup lists no files, the statement ends here with just `replace, nounload`.
			sql.AppendLine(string.Format("restore database {0} from disk = '{1}' with replace, nounload", QuoteIdentifier(this.DatabaseName), EscapeSqlLiteral(this.FileName)));
			this.restoreFiles = GetRestoreFiles(this.FileName);

			if (this.restoreFiles != null && this.restoreFiles.Tables.Count > 0 && this.restoreFiles.Tables[0].Rows.Count > 0) {
				// A non-empty CustomFolder takes priority over the base class's default data
				// folder.
				string basePath = (!string.IsNullOrEmpty(this.CustomFolder)) ? this.CustomFolder : this.GetDefaultDataFolder();

				foreach (DataRow fileRow in this.restoreFiles.Tables[0].Rows) {
					sql.AppendLine(",");
					sql.Append(this.GetMoveClause(fileRow["LogicalName"].ToString(), fileRow["PhysicalName"].ToString(), fileRow["Type"].ToString(), basePath));
				}

			}

			return sql.ToString();

		}

		protected override bool PerformAdditionalPreProcessingTasks() {

			// Without Overwrite, an existing database stops the restore by returning false. With
			// Overwrite, the database is dropped first, and the result of the drop decides whether
			// to continue.
			if (!this.Overwrite) {

				if (SQLServerTools.DatabaseExists(this.ConnectionString)) {
					return false;
				}
			}

			if (this.Overwrite) {
				return this.DropDatabase();
			}

			return true;

		}

		public bool DropDatabase() {
			return SQLServerTools.DropDatabase(this.ConnectionString, this.DatabaseName);
		}

		protected override bool PerformAdditionalPostProcessingTasks() {

			// Resetting the counters lets GetFileSuffix hand out the same suffixes in the same row
			// order as in BuildSql. For two data files and one log, that is Data, Data1 and Log.
			this.ResetFileCountInformation();
			bool result = true;

			if (this.restoreFiles != null && this.restoreFiles.Tables.Count > 0 && this.restoreFiles.Tables[0].Rows.Count > 0) {

				foreach (DataRow fileRow in this.restoreFiles.Tables[0].Rows) {

					var renameFileClause = string.Format("{0}_{1}", this.DatabaseName, this.GetFileSuffix(fileRow["Type"].ToString()));
					var sql = string.Format("alter database {0} modify file ( name = {1}, newname = {2})", QuoteIdentifier(this.DatabaseName), QuoteIdentifier(fileRow["LogicalName"].ToString()), QuoteIdentifier(renameFileClause));
					// A failed rename is only logged with LastError; result stays true.
					bool executed = this.ExecuteNonQuery(sql);
					if (!executed) {
						logger.Log(LastError, LoggerLevel.Medium);
					}

				}

			}

			return result;

		}

		protected override bool ValidateProperties() {
			return true;
		}

		private string GetFileSuffix(string fileType) {

			int fileCount;
			string name = "unknown";

			switch (fileType) {

				case "D":

					name = "Data";
					fileCount = this.dataFileCount;
					this.dataFileCount++;
					break;

				case "L":

					name = "Log";
					fileCount = this.logFileCount;
					this.logFileCount++;
					break;

				case "F":

					name = "FullText";
					fileCount = this.catalogFileCount;
					this.catalogFileCount++;
					break;

				default:
					fileCount = this.unknownFileCount;
					this.unknownFileCount++;
					break;

			}

			// The first file of a type gets no number, so suffixes run Data, Data1, Data2.
			// Unrecognized types share one counter under "unknown".
			if (fileCount == 0) {
				return name;
			}

			return string.Format("{0}{1}", name, fileCount);

		}

		private string GetMoveClause(string logicalName, string physicalName, string fileType, string path) {
			var fileSuffix = this.GetFileSuffix(fileType);
			var fileExtension = Path.GetExtension(physicalName);
			var newFileName = SystemIOHelper.StringToValidPathString(this.DatabaseName);
			// For database Sales and a first data file whose physical name ends in .mdf, the new
			// name is Sales_Data.mdf, placed under path.
			var newFileNameWithSuffix = string.Format("{0}_{1}{2}", newFileName, fileSuffix, fileExtension);
			var moveClause = string.Format("move '{0}' to '{1}'", EscapeSqlLiteral(logicalName), EscapeSqlLiteral(Path.Combine(path, newFileNameWithSuffix)));
			return moveClause;
		}

		private static string EscapeSqlLiteral(string value) {
			// Doubles single quotes, so a'b becomes a''b. Null stays null.
			return value == null ? null : value.Replace("'", "''");
		}

		private static string QuoteIdentifier(string value) {
			// Wraps the value in brackets and doubles any closing bracket, so a]b becomes [a]]b].
			// Null becomes [].
			return "[" + (value ?? string.Empty).Replace("]", "]]") + "]";
		}

		private void ResetFileCountInformation() {
			this.dataFileCount = 0;
			this.logFileCount = 0;
			this.catalogFileCount = 0;
			this.unknownFileCount = 0;
		}

		private void ResetFileInformation() {
			if (this.restoreFiles != null) {
				this.restoreFiles.Dispose();
				this.restoreFiles = null;
			}
			this.ResetFileCountInformation();
		}

	}

}
