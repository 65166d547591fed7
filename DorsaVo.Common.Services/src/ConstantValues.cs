// Stands in for the missing ConstantValues key class: the shared names CustomerInterop and DatabaseAliasList look up.
namespace DorsaVo.Common.Services
{
	/// <summary>
	/// Names shared by the services: the wildcard attribute values of an interop script and the
	/// default configuration category.
	/// </summary>
	internal static class ConstantValues
	{
		/// <summary>
		/// The InteropScript version attribute that matches every version.
		/// </summary>
		public const string Any_Version = "Any";

		/// <summary>
		/// The InteropScript operatingsystem attribute that matches every operating system.
		/// </summary>
		public const string Any_OperatingSystem = "Any";

		/// <summary>
		/// The category used when a store has only one.
		/// </summary>
		public const string Default_Category = "Default";
	}
}
