/*
 * Loads a compressed assembly stored as a manifest resource of the executing assembly, then serves
 * it to the runtime for resource lookups. The static field is filled once, at type initialization,
 * so Initialize only registers the handler. The handler returns that loaded assembly when it holds
 * the requested resource, or null otherwise.
 */
namespace A {
    using System;
    using System.Reflection;
    using System.IO;

    internal class Initializer {
        /// <summary>
        /// Embedded library assembly whose resources are served by ResolveAssemblyReference.
        /// </summary>
        private static readonly Assembly embeddedLibraries = GetLibraries();

        private static Assembly GetLibraries() {
            Assembly executingAssembly = Assembly.GetExecutingAssembly();
            string executingAssemblyName = executingAssembly.GetName().Name;

            string[] embeddedLibraryNames = executingAssembly.GetManifestResourceNames();

            // Only a resource named exactly like the executing assembly's simple name is used;
            // with no match the field stays null.
            for (int i = 0; i < embeddedLibraryNames.Length; i++) {
                if (executingAssemblyName != embeddedLibraryNames[i]) {
                    continue;
                }

                using (Stream embeddedLibraryStream = executingAssembly.GetManifestResourceStream(executingAssemblyName)) {
                    // The stream is expanded by Compress.UncompressStreamPartialTrust, and the
                    // resulting bytes are loaded from memory.
                    byte[] embeddedLibrary = Compress.UncompressStreamPartialTrust(embeddedLibraryStream);
                    return Assembly.Load(embeddedLibrary);
                }
            }
            return null;
        }

        public Initializer() {
        }

        internal static void Initialize() {
            // ResourceResolve fires when the runtime cannot find a manifest resource, so this
            // handler answers resource lookups, not assembly loads.
            AppDomain.CurrentDomain.ResourceResolve += new ResolveEventHandler(ResolveAssemblyReference);
        }

        private static Assembly ResolveAssemblyReference(object sender, System.ResolveEventArgs e) {
            if (embeddedLibraries != null) {
                string[] resources = embeddedLibraries.GetManifestResourceNames();
                for (int i = 0; i < resources.Length; ++i) {
                    // Names must match by exact, case-sensitive string equality.
                    if (resources[i] != e.Name) {
                        continue;
                    }

                    return embeddedLibraries;
                }
                return null;
            } else {
                return embeddedLibraries;
            }
        }
    }
}
