// Stands in for the missing Resources lookup of the client UX: a localized text by key for a type.
using System;
using DorsaVo.Common.Interface;
using DorsaVo.Common.Services;

namespace Brimeto.QuickLink.Client.Ux
{
    internal static class Resources
    {
        /// <summary>
        /// Looks the key up in the resources of the type's assembly; a missing key reads as its
        /// words.
        /// </summary>
        public static string Get(Type type, string key)
        {
            return CreationFactory.Factory.GetInterfacedInstance<ILocalization>().Get<string>(key, type);
        }
    }
}
