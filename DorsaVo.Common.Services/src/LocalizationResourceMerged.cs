/*
 * Variant of LocalizationResource that finds the resource class by the namespace of the given type
 * rather than anywhere in its assembly, so several resource classes in one assembly can be told
 * apart; lookup and conversion are inherited.
 */
using System;
using System.Resources;
using System.Reflection;
using DorsaVo.Common.Interface;
using DorsaVo.Common.Tools;

namespace DorsaVo.Common.Services
{
	public class LocalizationResourceMerged: LocalizationResource, DorsaVo.Common.Interface.ILocalization
    {
        public LocalizationResourceMerged(ILogger logger): base(logger)
        {
            
        }

        /// <summary>
        /// Example: type DorsaVo.Common.Services.MailToHelper with no category gives target
        /// DorsaVo.Common.Services.Properties.Resources and cache key
        /// DorsaVo.Common.Services.MailToHelper. The name must match exactly, and a null type or
        /// assembly goes to GuardAgainst instead of the base's log-and-return-null path.
        /// </summary>
        protected override Type GetAssemblyResourcePropertyClass(Type type, string category)
        {
            GuardAgainst.ArgumentIsNull(type, "type");
            Assembly assembly = type.Assembly;
            GuardAgainst.ValueIsNull(assembly, "No parent assembly for type");
            string fullName = type.FullName;
            if (!string.IsNullOrEmpty(category))
            {
                fullName = string.Format("{0}::{1}",fullName,category); // "DorsaVo.Common.Properties.Resources::Eventing"            
            }

            if (listOfAssemblyResourcePropertyClasses.ContainsKey(fullName))
            {
                string fullTypeName;
                if (listOfAssemblyResourcePropertyClasses.TryGetValue(fullName, out fullTypeName))
                {
                    return assembly.GetType(fullTypeName);
                }
            }
            string suffix;
            if (string.IsNullOrEmpty(category))
            {
                suffix = "Properties.Resources";
            }
            else
            {
                suffix = string.Format("Properties.{0}Resources", category);
            }
            string target = string.Format("{0}.{1}",type.Namespace,suffix);

            Type[] types = assembly.GetTypes();
            foreach (Type t in types)
            {
                if (t.FullName.Equals(target))
                {
                    listOfAssemblyResourcePropertyClasses.Add(fullName, t.FullName);
                    return t;
                }
            }
            return null;
        }

    }
}
