/*
 * An AssemblyLoaderBase singleton that looks for each registered assembly in a subfolder of every
 * search path, chosen by whether the process is 64-bit. The private constructor leaves the
 * AssemblyLoader property as the only way to get an instance, so the AssemblyResolve hook is
 * installed on its first access.
 */
using DorsaVo.Common.Tools;
using DorsaVo.Common.Interface;

namespace DorsaVo.Common.Services
{
    public class ProcessorSensitiveAssemblyLoader : AssemblyLoaderBase
    {
        private string processorSensitiveFolderName = "_XYjYjZGeead57KΟΟ";

        private ProcessorSensitiveAssemblyLoader()
        {
            // The 64-bit folder name replaces the default once, when the instance is built.
            if (DorsaVo.Common.Tools.OperatingSystemHelper.ProcessIsX64())
            {
                processorSensitiveFolderName = "_XYjYjZGeead_KΟΟ";
            }
        }

        private static ProcessorSensitiveAssemblyLoader assemblyLoader;

        public static ProcessorSensitiveAssemblyLoader AssemblyLoader
        {
            get
            {
                if (assemblyLoader == null)
                {
                    assemblyLoader = new ProcessorSensitiveAssemblyLoader();
                }
                return ProcessorSensitiveAssemblyLoader.assemblyLoader;
            }
        }

        /// <summary>
        /// Inserts the processor folder between the search path and the file name, so assembly Foo
        /// is sought as path, folder, Foo.dll combined.
        /// </summary>
        protected override string GetAssemblyFileName(string path, string assemblyName)
        {
            return DorsaVo.Common.Interface.PathHelper.CombinePaths(path, processorSensitiveFolderName, string.Format("{0}.dll", assemblyName));
        }
    }
}
