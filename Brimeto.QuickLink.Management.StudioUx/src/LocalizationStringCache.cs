// Stands in for the missing cache of this part's localization keys, with the lookup of their texts.
using System;
using DorsaVo.Common.Interface;
using DorsaVo.Common.Services;

namespace Brimeto.QuickLink.Management.StudioUx
{
    /// <summary>
    /// Localization keys of the hub name and lent seat commands, named as in this part's
    /// resources, and the lookup of a key's text in them.
    /// </summary>
    internal class LocalizationStringCache
    {
        private static readonly Lazy<LocalizationStringCache> singleton = new Lazy<LocalizationStringCache>(() => new LocalizationStringCache());

        private LocalizationStringCache()
        {
        }

        public static LocalizationStringCache Singleton
        {
            get { return singleton.Value; }
        }

        public string SetServerNameText
        {
            get { return "EnterQuickLinkHubName"; }
        }

        public string SetServerNameTitle
        {
            get { return "SetQuickLinkServerName"; }
        }

        public string HubServerNameChanged
        {
            get { return "HubNameSetSuccess"; }
        }

        public string ProblemSettingHubName
        {
            get { return "HubNameSetFailed"; }
        }

        public string HubServerNameUnchanged
        {
            get { return "HubNameDidNotChange"; }
        }

        public string DoNotHavePermissionTo
        {
            get { return "HubNameSetFailedNoPermission"; }
        }

        /// <summary>
        /// The text of the key in this part's resources, with its named parameters resolved.
        /// </summary>
        public string GetFormatedString(string key)
        {
            ILocalization localization = CreationFactory.Factory.GetInterfacedInstance<ILocalization>();
            return localization.GetFormatedString(key, GetType());
        }
    }
}
