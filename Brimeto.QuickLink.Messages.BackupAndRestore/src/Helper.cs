// Stands in for the missing Helper of the backup and restore messages: common texts looked up by key.
using System;
using DorsaVo.Common.Interface;
using DorsaVo.Common.Services;

namespace Brimeto.QuickLink.Messages.BackupAndRestore
{
    public static class Helper
    {
        /// <summary>
        /// The common text of the key; without a localization the key itself.
        /// </summary>
        public static string Common(string key)
        {
            var localization = CreationFactory.Factory.GetInterfacedInstance<ILocalization>();
            return localization == null ? key : localization.Get<string>(key, typeof(Helper));
        }
    }
}
