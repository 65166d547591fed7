/*
 * Writes each item of a list to a file as its ToString text, one per line, creating the target
 * directory first unless told not to. The two-argument overload always creates the directory.
 * Writing is left to StringHelper.SaveToFile, whose result is returned.
 */
namespace DorsaVo.Common.Tools
{
    using System.Collections.Generic;
    using System.IO;

    public static class ListHelper
    {
        #region Methods

            public static bool SaveToFile<T>(string fileName, IList<T> list)
            {
                return SaveToFile(fileName, list, true);
            }
        
            public static bool SaveToFile<T>(string fileName, IList<T> list, bool createDirectory)
            {
                // The directory is taken from the file path with Path.GetDirectoryName, and
                // SystemIOHelper.CreateDirectory is called only when it does not already exist.
                if(createDirectory && !Directory.Exists(Path.GetDirectoryName(fileName)))
                {
                    var directoryCreated = SystemIOHelper.CreateDirectory(Path.GetDirectoryName(fileName));
                }

                var stringBuilder = new System.Text.StringBuilder();
                foreach(var item in list)
                {
                    // AppendLine adds Environment.NewLine after every item, including the last. An
                    // empty list produces empty text, and a null item throws at ToString.
                    stringBuilder.AppendLine(item.ToString());
                }

                return StringHelper.SaveToFile(fileName, stringBuilder.ToString());
            }

        #endregion
    }
}
