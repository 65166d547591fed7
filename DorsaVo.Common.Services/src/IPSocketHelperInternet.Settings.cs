// Stands in for the missing part of IPSocketHelperInternet: the names of its state entries and settings.
using DorsaVo.Common.Interface;

namespace DorsaVo.Common.Services
{
	public static partial class IPSocketHelperInternet
	{
		/// <summary>
		/// The state entry that InternetAccessCheck sets after each check.
		/// </summary>
		private const string stateInternetAccessControlString = CommonStateNames.HasInternetAccess;

		private const string stateNoInternetAccessControlString = CommonStateNames.ForceNoInternetConnection;

		/// <summary>
		/// Category of the internet settings in the shared common (Text) configuration store.
		/// </summary>
		private const string settingsGroup = "InternetAccess";

		private const string forceInternetAccess = "ForceInternetAccess";

		private const string internetCheckUrl = "InternetCheckUrl";

		private const string quickLinkCentralUrl = "QuickLinkCentralUrl";

		/// <summary>
		/// Both addresses point at this machine unless the settings name others.
		/// </summary>
		private const string defaultInternetCheckUrl = "http://127.0.0.1:31959/";

		private const string defaultQuickLinkCentralUrl = "http://127.0.0.1";

		/// <summary>
		/// Without a configuration store the default is used.
		/// </summary>
		private static string ReadUrlSetting(string name, string defaultValue)
		{
			var configurationService = CreationFactory.Factory.GetInterfacedInstance<IConfigurationStore>();
			if (configurationService != null)
				return configurationService.Read(ConfigurationStoreType.Text, settingsGroup, name, defaultValue);
			return defaultValue;
		}
	}
}
