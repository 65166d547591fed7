using System;

namespace DorsaVo.Common.Tools
{
    /// <summary>
    /// Marks a property that XmlHelper writes into, and reads back from, a message payload.
    /// Root puts the value on the payload node itself (as the attribute AttributeName, or as its
    /// text); otherwise it goes into the child ElementName (the property name when empty), as text
    /// or as the attribute AttributeName of that child.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
    public class XmlPayloadAttribute : Attribute
    {
        public string ElementName { get; set; }

        public string AttributeName { get; set; }

        public bool Root { get; set; }

        /// <summary>
        /// No node is written for null, blank strings or the default value of the type.
        /// </summary>
        public bool IgnoreIfDefault { get; set; }

        /// <summary>
        /// Text is written as a CDATA section.
        /// </summary>
        public bool CData { get; set; }

        /// <summary>
        /// The property type implements IXmlPayloadRequiresSpecialProcessing and writes itself.
        /// </summary>
        public bool RequiresSpecialProcessing { get; set; }

        /// <summary>
        /// With RequiresSpecialProcessing, the part gets a child element of its own.
        /// </summary>
        public bool IsMultiPart { get; set; }

        /// <summary>
        /// The type the value is converted to before it is written, and read back through.
        /// </summary>
        public Type XmlType { get; set; }
    }
}
