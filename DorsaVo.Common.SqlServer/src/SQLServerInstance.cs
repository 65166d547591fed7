/*
 * Holds a SQL Server server name, instance name and version. It can tell whether the server is
 * this machine and formats the server\instance form used to address it.
 */
using System;

namespace DorsaVo.Common.SqlServer {
	public class SQLServerInstance {
		public SQLServerInstance(string server, string instance, string version) {
			this.Server = server;
			this.Instance = instance;
			this.Version = version;
		}
		public string Instance { get; set; }
		public bool IsLocal {
			get {
				// Server is compared to the machine name case-insensitively without trimming,
				// while "." and "localhost" are matched after trimming.
				if (string.Compare(this.Server, Environment.MachineName, true) == 0)
					return true;
				if (string.Compare(this.Server.Trim(), ".", true) == 0)
					return true;
				return string.Compare(this.Server.Trim(), "localhost", true) == 0;
			}
		}
		public string Server { get; set; }
		public string Version { get; set; }

		public override string ToString() {
			string serverName = Server;
			if (!string.IsNullOrEmpty(Instance)) {
				// Produces server\instance, for example HOST\SQLEXPRESS. With no instance, only
				// the server name is returned.
				serverName = string.Format(@"{0}\{1}", serverName, Instance);
			}
			return serverName;
		}
	}
}
