/*
 * Answers resource lookups from an assembly carried inside this one. The static constructor looks
 * for a manifest resource named exactly like the executing assembly, decodes it with
 * ResourceDecoder and loads the result. Register then hooks the domain's ResourceResolve event.
 * Because the static constructor runs before Register, the inner assembly is already loaded when
 * the handler can fire.
 */
using System;
using System.Reflection;

namespace DorsaVo.Common.Tools
{
    class EmbeddedResourceResolver
    {
        private static readonly Assembly resourceAssembly;
        static EmbeddedResourceResolver()
        {
            if (resourceAssembly == null)
            {
                var executingAssembly = Assembly.GetExecutingAssembly();
                var assemblyName = executingAssembly.GetName().Name;
                foreach (string resourceName in executingAssembly.GetManifestResourceNames())
                {
                    if (assemblyName == resourceName)
                    {
                        var stream = executingAssembly.GetManifestResourceStream(assemblyName);
                        var data = ResourceDecoder.Decode(stream);
                        resourceAssembly = Assembly.Load(data);
                        break;

                    }
                }
            }
        }

        internal static void Register()
        {
            AppDomain.CurrentDomain.ResourceResolve += new ResolveEventHandler(OnResourceResolve);
        }
        /// <summary>
        /// Returns the inner assembly only if it holds a resource with exactly the requested name,
        /// and null otherwise, including when no inner assembly was found.
        /// </summary>
        private static Assembly OnResourceResolve(object sender, ResolveEventArgs args)
        {
            if (resourceAssembly != null)
            {
                foreach (string resourceName in resourceAssembly.GetManifestResourceNames())
                {
                    if (resourceName == args.Name)
                    {
                        var found = resourceAssembly;
                        return found;
                    }
                }
                return null;
            }
            return resourceAssembly;
        }
    }
}
