namespace DorsaVo.Common.Interface
{
	/// <summary>
	/// Provides common names for .config file sections.
	/// </summary>
	public class CommonConfigurationNames
	{
		/// <summary>
		/// The .config section name for the login store.
		/// </summary>
		public const string LoginStoreName = "LoginStore";
	}
}
