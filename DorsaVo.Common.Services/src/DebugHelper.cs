/*
 * Locates debug files in a Debug folder under the common application data folder, and tells
 * whether debugging is switched on in the System configuration store.
 */
using System;
using System.IO;

using DorsaVo.Common.Interface;
using DorsaVo.Common.Tools;

namespace DorsaVo.Common.Services
{
    public static class DebugHelper
    {
        public static bool DebugFileExists(string fileName)
        {
            string fullFileName = DebugFileName(fileName);

            return File.Exists(fullFileName);
        }

        public static string DebugFileName(string fileName)
        {
            string debugFolderName = PathHelper.CombinePaths(EnvironmentHelper.GetBrimetoSpecialFolderName(Environment.SpecialFolder.CommonApplicationData), "Debug", fileName);

            string fullFileName = debugFolderName;

            // Every path lookup, including the one in DebugFileExists, goes through this directory
            // call before the path is returned.
            bool folderCreated = SystemIOHelper.CreateDirectoryFromFileName(fullFileName);

            return fullFileName;
        }

        public static bool IsDebugEnabled()
        {
            IConfigurationStore configurationStore = CreationFactory.Factory.GetInterfacedInstance<IConfigurationStore>();

            // Only the presence of a Debug category counts; its values are not read.
            bool isEnabled = configurationStore.CategoryExists(ConfigurationStoreType.System, "Debug");

            return isEnabled;
        }
    }
}
