/*
 * Resolves assemblies that the runtime cannot find by itself. Creating an instance hooks the
 * current AppDomain's AssemblyResolve event, and the handler answers only for simple names
 * registered with AddAssemblyForCustomResolve, probing the added search paths in order. Subclasses
 * change where a file is sought by overriding GetAssemblyFileName, and UnInitialize unhooks the
 * handler.
 */
using System.Collections.Generic;
using System.Reflection;
using System.IO;

namespace DorsaVo.Common.Services
{
    public abstract class AssemblyLoaderBase
    {
        public AssemblyLoaderBase()
        {
            System.AppDomain.CurrentDomain.AssemblyResolve += new System.ResolveEventHandler(CustomResolveAssembly);
        }

        /// <summary>
        /// Simple names, compared case-sensitively by List.Contains against the first
        /// comma-separated part of the requested full name.
        /// </summary>
        protected List<string> assemblies = new List<string>();
        protected List<string> searchPaths = new List<string>();
        
        public void AddAssemblyForCustomResolve(string assemblyName)
        {
            assemblies.Add(assemblyName);
        }

        public void AddSearchPath(string searchPath)
        {
            searchPaths.Add(searchPath);
        }

        public void UnInitialize()
        {
            System.AppDomain.CurrentDomain.AssemblyResolve -= new System.ResolveEventHandler(CustomResolveAssembly);
        }

        /// <summary>
        /// The first search path holding the file wins. Null is returned when the name is not
        /// registered or no path has the file, which leaves the load failure to the runtime.
        /// </summary>
        protected virtual Assembly CustomResolveAssembly(object sender, System.ResolveEventArgs args)
        {
            Assembly assembly = null;
            string assemblyName = GetAssemblyNameFromFullName(args.Name);
            if (assemblies.Contains(assemblyName))
            {
                foreach (string path in searchPaths)
                {
                    string assemblyFileName = GetAssemblyFileName(path, assemblyName);
                    if (File.Exists(assemblyFileName))
                    {
                        assembly = Assembly.LoadFrom(assemblyFileName);
                        break;
                    }
                }
            }
            return assembly;
        }

        protected virtual string GetAssemblyFileName(string path, string assemblyName)
        {
            return Path.Combine(path, string.Format("{0}.dll", assemblyName));
        }

        private string GetAssemblyNameFromFullName(string fullName)
        {
            string[] parts = fullName.Split(',');
            return parts[0];
        }
    }
}
