/*
 * Walks a message XML document along a path of element names, starting at the root. It then
 * converts either the found element's text or one of its attributes to a requested type.
 * GetElement does the walk, and GetElementValue and GetAttributeValue build on it. A missing step
 * or attribute leaves default(T), and a failed conversion is only logged at Debug level.
 */
namespace Brimeto.QuickLink.Core
{
    using System;
    using System.Xml.Linq;

    using DorsaVo.Common.Interface;
    using DorsaVo.Common.Tools;
    using System.Diagnostics.Contracts;

    /// <summary>
    /// Provides helper methods for accessing common elements within a QuickLink Message Payload
    /// </summary>
    internal static class MessageHelperCore
    {
        #region Methods

        internal static T GetAttributeValue<T>(XDocument document, string attributeName, params string[] elementNames)
        {
            var ret = default(T);
            var element = GetElement(document, elementNames);
            if (element != null)
            {
                var attribute = element.Attribute(attributeName);
                if (attribute != null)
                {
                    bool success;
                    // If the conversion fails, ret keeps whatever Convert returned. The caller is
                    // not told; the failure only appears in the debug log.
                    ret = ConverterHelper.Convert<string, T>(attribute.Value, out success);
                    if (!success)
                    {
                        EventBroker.Log("Could not convert in MessageHelperCore", LoggerLevel.Debug);
                    }  
                }
            }
            return ret;
        }

        /// <summary>
        /// Each name selects the first child with that name under the current element. The walk
        /// stops at the first miss, so a path of ("Credentials", "Port") returns null when
        /// Credentials is absent. With no names, the root itself is returned.
        /// </summary>
        internal static XElement GetElement(XDocument document, params string[] elementNames)
        {
            var ret = document.Root;
            foreach (var elementname in elementNames)
            {
                if (ret == null)
                {
                    break;
                }

                ret = ret.Element(elementname);
            }

            return ret;
        }

        internal static T GetElementValue<T>(XDocument document, params string[] elementNames)
        {
            var ret = default(T);
            var element = GetElement(document, elementNames);
            if (element != null)
            {
                bool success;
                // Value joins the text of the element and all its descendants, so a path ending at
                // an element with children converts that combined text.
                ret = ConverterHelper.Convert<string, T>(element.Value, out success);
                if (!success)
                {
                    EventBroker.Log("Could not convert in MessageHelperCore", LoggerLevel.Debug);
                    return ret;
                }  
            }
            return ret;
        }

        #endregion
   }
}
