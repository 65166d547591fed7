/*
 * Loads a second assembly from a manifest resource of the executing assembly, named after that
 * assembly and unpacked by ResourceDecoder, then offers it to the app domain's resource lookups.
 * The static constructor loads it once, before first use; RegisterResourceResolver must be called
 * for the handler to take part.
 */
namespace Embedded.Resources {
    using System;
    using System.IO;
    using System.Reflection;

    internal class EmbeddedAssemblyLoader {
        private static readonly Assembly resourceAssembly;

        static EmbeddedAssemblyLoader() {
            if (resourceAssembly == null) {
                Assembly executingAssembly = Assembly.GetExecutingAssembly();
                string assemblyName = executingAssembly.GetName().Name;
                String[] resourceNames = executingAssembly.GetManifestResourceNames();

                for (int i = 0; i < resourceNames.Length; ++i) {
                    // Only a resource named exactly like the assembly's simple name is unpacked;
                    // if none matches, resourceAssembly stays null.
                    if (assemblyName == resourceNames[i]) {
                        Stream resourceStream = executingAssembly.GetManifestResourceStream(assemblyName);
                        byte[] assemblyBytes = ResourceDecoder.Unpack(resourceStream);
                        resourceAssembly = Assembly.Load(assemblyBytes);
                        return;
                    }
                }
            }
        }

        internal static void RegisterResourceResolver() {
            AppDomain.CurrentDomain.ResourceResolve += new ResolveEventHandler(OnResourceResolve);
        }

        /// <summary>
        /// Returns the loaded assembly only when it holds a resource whose name equals the
        /// requested one exactly; otherwise null, including when nothing was loaded.
        /// </summary>
        private static Assembly OnResourceResolve(Object sender, ResolveEventArgs args) {
            if (resourceAssembly != null) {
                foreach (String resourceName in resourceAssembly.GetManifestResourceNames()) {
                    if (resourceName == args.Name) {
                        return resourceAssembly;
                    }
                }

                return null;
            }

            return resourceAssembly;
        }
    }
}
