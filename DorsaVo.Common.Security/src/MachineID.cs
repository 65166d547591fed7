/*
 * Produces a long identifier from a directory's creation time. By default it uses the directory
 * holding the executing assembly, and it creates the directory first if it is missing.
 */
namespace DorsaVo.Common.Security
{
    using System.IO;
    using System.Reflection;

    public static class MachineID
    {
        private static long DoIt(string value)
        {
            if (!Directory.Exists(value))
            {
                DirectoryInfo newDir = Directory.CreateDirectory(value);
            }
            DirectoryInfo info2 = new DirectoryInfo(value);
            // ToBinary packs the UTC time together with its Kind.
            return info2.CreationTimeUtc.ToBinary();
        }

        public static long GetMachineID()
        {
            Assembly executingAssembly = Assembly.GetExecutingAssembly();
            return GetMachineID(Path.GetDirectoryName(executingAssembly.Location));
        }

        public static long GetMachineID(string value)
        {
            return DoIt(value);
        }
    }
}
