/*
 * Holds one seat request: endpoint, module, Windows and product login names, product version,
 * requested access type and database. The constructor sets every property once, and the private
 * setters keep them fixed afterwards.
 */
namespace Brimeto.QuickLink.Core
{
	using System.Net;
	using DorsaVo.Common.Interface.Security;

	public class ObtainSeatInfo : IObtainSeatInfo
	{
		public ObtainSeatInfo(IPEndPoint endPoint, string module, string windowsLoginName, string productLoginName, string productVersion, AccessType requestedAccessType, string database)
		{
			this.EndPoint = endPoint;
			this.Module = module;
			this.WindowsLoginName = windowsLoginName;

			this.ProductLoginName = productLoginName;
			this.RequestedAccessType = requestedAccessType;

			// Database and ProductVersion are filled only while still blank. On a new instance
			// they start null, so the given values are stored even when those values are
			// themselves null or empty.
			if (string.IsNullOrWhiteSpace(this.Database))
			{
				this.Database = database;
			}

			if (string.IsNullOrWhiteSpace(this.ProductVersion))
			{
				this.ProductVersion = productVersion;
			}
		}

		public IPEndPoint EndPoint { get; private set; }

		public string Module { get; private set; }

		public string ProductLoginName { get; private set; }

		public string ProductVersion { get; private set; }

		public AccessType RequestedAccessType { get; private set; }

		public string WindowsLoginName { get; private set; }

		public string Database { get; private set; }
	}
}
