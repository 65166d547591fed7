/*
 * Lets a JSON file in the debug folder replace the disk space figures reported for a folder.
 */
using Newtonsoft.Json;

using DorsaVo.Common.Tools;

namespace DorsaVo.Common.Services
{
    public static class DebugOverrideHelper
    {
        public static void GetDiskSpaceOverride(string folderName, DiskSpaceInfo diskSpaceInfo)
        {
            string overrideFileName = DebugHelper.DebugFileName(string.Format("DiskSpace - {0}.txt", folderName.FileNameSafe('-')));

            if (System.IO.File.Exists(overrideFileName))
            {
                DiskSpaceInfo overrideInfo = JsonConvert.DeserializeObject<DiskSpaceInfo>(overrideFileName.ReadFromFile());

                DiskSpaceInfoHelper.Clone(overrideInfo, diskSpaceInfo);
                return;
            }

            // With no file yet, the real figures are written out, so editing that file overrides
            // later calls for the same folder.
            bool fileSaved = overrideFileName.SaveToFile(JsonConvert.SerializeObject(diskSpaceInfo, Formatting.Indented), true, true);
        }
    }
}
