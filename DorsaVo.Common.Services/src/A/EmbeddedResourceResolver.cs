/*
 * Loads an assembly from the manifest resource named after the executing assembly, and Register
 * hooks resource resolution so matching requests are answered from it. The static constructor
 * fills the field before Register first reads it.
 */
using System;
using System.Reflection;

namespace A {
    class EmbeddedResourceResolver {
        static readonly Assembly embeddedAssembly;
        internal static void Register() {
            AppDomain.CurrentDomain.ResourceResolve += (sender, args) => {
                // Returns null when nothing was loaded or no name matches exactly, leaving the
                // request to other handlers.
                if (embeddedAssembly != null) {
                    foreach (string resourceName in embeddedAssembly.GetManifestResourceNames())
                        if (resourceName == args.Name)
                            return embeddedAssembly;
                }
                return null;
            };
        }
        static EmbeddedResourceResolver() {
if ((Object)embeddedAssembly == null) {
      			Assembly executing_assembly  = Assembly.GetExecutingAssembly();
      			string assembly_name = executing_assembly.GetName ().Name;
      			String[] names = executing_assembly.GetManifestResourceNames ();

      			// Only the first resource matching the assembly's simple name is loaded.
      			foreach (string resource_name in names)
      				if (assembly_name == resource_name) {
      					System.IO.Stream stream = executing_assembly.GetManifestResourceStream(assembly_name);
      					byte[] data = cb096502cc18e651e5f9561d35cc6c163.cee1939f4b74eb5580e3d8ede8a33338a(stream);
      					embeddedAssembly = Assembly.Load (data);
      					break;
      				}
		}
    }
    }
}
