/*
 * Maps objects to and from XML by reflecting over public properties marked with
 * XmlPayloadAttribute, and offers smaller XML utilities. ConvertPayloadToXmlNode writes each
 * marked property as element text, CDATA or attribute under a given XmlNode.
 * InitializeObjectFromElement reads the same layout back from an XElement through
 * GetXmlPayloadFromValue. Both convert values through ConverterHelper, with an optional
 * intermediate XmlType, and hand properties flagged RequiresSpecialProcessing to the
 * IXmlPayloadRequiresSpecialProcessing methods ToXml and FromXml. The remaining methods escape
 * text, validate and reformat XML, convert between XmlDocument and XDocument, and read typed
 * element or attribute values.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using DorsaVo.Common.Interface;

namespace DorsaVo.Common.Tools
{
    public static class XmlHelper
    {
        /// <summary>
        /// Properties without XmlPayloadAttribute are skipped. New nodes are created through
        /// rootNode.OwnerDocument, so pass a node inside a document rather than the XmlDocument
        /// itself, whose OwnerDocument is null.
        /// </summary>
        public static void ConvertPayloadToXmlNode(this XmlNode rootNode, object item)
        {
            XmlDocument doc = rootNode.OwnerDocument;
            var itemProperties = item.GetType().GetProperties();
            foreach (var property in itemProperties)
            {
                var xmlPayloadAttribute = property.GetFirstAttribute<XmlPayloadAttribute>();
                if (xmlPayloadAttribute == null)
                {
                    continue;
                }

                var value = property.GetValue(item, null);
                // Special properties skip null values and write themselves. They write directly
                // into rootNode, or, when IsMultiPart is set, into a new child named by
                // ElementName, or by the property name when ElementName is empty.
                if (xmlPayloadAttribute.RequiresSpecialProcessing)
                {
                    if (value == null)
                    {
                        continue;
                    }

                    // Throws before writing anything for this property when the declared property
                    // type does not implement the interface.
                    if (!typeof (IXmlPayloadRequiresSpecialProcessing).IsAssignableFrom(property.PropertyType))
                    {
                        throw new InvalidOperationException(String.Format(
                            "To serialize the property '{0}' with XmlPayloadAttribute.RequiresSpecialProcessing=true, the type '{0}.PropertyType' must implement IXmlPayloadRequiresSpecialProcessing",
                            property.Name));
                    }

                    XmlNode specialPropertyNode = rootNode;
                    if (xmlPayloadAttribute.IsMultiPart)
                    {
                        string specialPropertyNodeName = property.Name;
                        if (!String.IsNullOrEmpty(xmlPayloadAttribute.ElementName))
                        {
                            specialPropertyNodeName = xmlPayloadAttribute.ElementName;
                        }

                        specialPropertyNode = doc.CreateElement(specialPropertyNodeName);
                        rootNode.AppendChild(specialPropertyNode);
                    }

                    var xmlPart = (IXmlPayloadRequiresSpecialProcessing)value;
                    xmlPart.ToXml(specialPropertyNode);
                }
                else
                {
                    // A null value is dropped only under IgnoreIfDefault; otherwise the node below
                    // is still created with a null converted value.
                    if (value == null && xmlPayloadAttribute.IgnoreIfDefault)
                    {
                        continue;
                    }

                    string convvertedValue = null;
                    if (value != null)
                    {
                        // Under IgnoreIfDefault, no node is produced for empty or whitespace-only
                        // strings, or for values equal to the property type's default, such as 0
                        // for an int property or false for bool.
                        if (xmlPayloadAttribute.IgnoreIfDefault)
                        {
                            if (value.GetType() == typeof(string))
                            {
                                if (String.IsNullOrWhiteSpace((value as string)))
                                {
                                    continue;
                                }
                            }

                            if (value.Equals(ObjectHelper.GetDefaultValue(property.PropertyType)))
                            {
                                continue;
                            }
                        }

                        // With XmlType set, the value is first replaced by its conversion to that
                        // type when ConverterHelper allows it; otherwise a warning is logged and
                        // the original value is kept.
                        if (xmlPayloadAttribute.XmlType != null)
                        {
                            if (ConverterHelper.CanConvert(property.PropertyType, xmlPayloadAttribute.XmlType))
                            {
                                ConverterHelper.Convert(property.PropertyType, value, xmlPayloadAttribute.XmlType, out value);
                            }
                            else
                            {
                                EventBroker.Log(String.Format("Unable to convert type {0} to type {1}", property.PropertyType, xmlPayloadAttribute.XmlType), LoggerLevel.Warning);
                                convvertedValue = value.ToString();
                            }
                        }

                        // Only properties declared exactly as DateTime whose value is still a
                        // DateTime after any XmlType conversion go through
                        // DateTimeHelper.ToIso8601. DateTime? properties and all other types use
                        // ToString, which for types such as double follows the current culture.
                        if (property.PropertyType == typeof(DateTime) && value is DateTime)
                        {
                            convvertedValue = DateTimeHelper.ToIso8601((DateTime)value);
                        }
                        else
                        {
                            convvertedValue = value.ToString();
                        }
                    }

                    string elementName = null;
                    string attributeName = null;
                    // Root writes to rootNode itself, as an attribute when AttributeName is set.
                    // With no ElementName, an element named after the property is used and
                    // AttributeName is ignored. ElementName alone gives element text, and
                    // ElementName plus AttributeName gives an attribute on that element.
                    if (xmlPayloadAttribute.Root)
                    {
                        if (!String.IsNullOrEmpty(xmlPayloadAttribute.AttributeName))
                        {
                            attributeName = xmlPayloadAttribute.AttributeName;
                        }
                    }
                    else if (String.IsNullOrEmpty(xmlPayloadAttribute.ElementName))
                    {
                        elementName = property.Name;
                    }
                    else if (String.IsNullOrEmpty(xmlPayloadAttribute.AttributeName))
                    {
                        elementName = xmlPayloadAttribute.ElementName;
                    }
                    else
                    {
                        elementName = xmlPayloadAttribute.ElementName;
                        attributeName = xmlPayloadAttribute.AttributeName;
                    }

                    XmlNode parentNode = null;
                    if (xmlPayloadAttribute.Root)
                    {
                        parentNode = rootNode;
                    }
                    else
                    {
                        // SelectSingleNode treats elementName as an XPath relative to rootNode, so
                        // an existing child with that name is reused. Several properties sharing
                        // one ElementName with different AttributeName values therefore end up as
                        // attributes on one element.
                        parentNode = rootNode.SelectSingleNode(elementName);
                        if (parentNode == null)
                        {
                            parentNode = doc.CreateElement(elementName);
                            rootNode.AppendChild(parentNode);
                        }
                    }

                    if (String.IsNullOrEmpty(attributeName))
                    {
                        // A CDATA section is appended, while InnerText replaces the node's whole
                        // content, so a reused element keeps its earlier content only in the CDATA
                        // case.
                        if (xmlPayloadAttribute.CData)
                        {
                            var cdataSection = doc.CreateCDataSection(convvertedValue);
                            parentNode.AppendChild(cdataSection);
                        }
                        else
                        {
                            parentNode.InnerText = convvertedValue;
                        }
                    }
                    else
                    {
                        var elementAttribute = doc.CreateAttribute(attributeName);
                        elementAttribute.Value = convvertedValue;
                        parentNode.Attributes.Append(elementAttribute);
                    }
                }
            }
        }

        /// <summary>
        /// Uses a fresh NameTable and binds prefix to the root element's namespace URI. This lets
        /// XPath queries reach elements in a default namespace, e.g. "p:item" with prefix "p". The
        /// document must have a root element.
        /// </summary>
        public static XmlNamespaceManager GetNamespaceManager(XmlDocument doc, string prefix)
        {
            var nameTable = new NameTable();

            // Create an XmlNamespaceManager for resolving namespaces.
            var nsMgr = new XmlNamespaceManager(nameTable);
            nsMgr.AddNamespace(prefix, doc.DocumentElement.NamespaceURI);
            return nsMgr;
        }

        /// <summary>
        /// Ampersands are replaced first so the entities added by the later replacements are not
        /// escaped again; "a&lt;b&amp;c" becomes "a&amp;lt;b&amp;amp;c". A null input yields an
        /// empty string.
        /// </summary>
        public static string ConvertTextToValidXml(string text)
        {
            if (text == null)
            {
                return String.Empty;
            }

            return text.Replace("&", "&amp;")
                .Replace("<", "&lt;")
                .Replace(">", "&gt;")
                .Replace("'", "&apos;")
                .Replace("\"", "&quot;");
        }

        /// <summary>
        /// Returns the declaration only, with no trailing line break.
        /// </summary>
        public static string GetXmlDelaration()
        {
            return @"<?xml version=""1.0"" encoding=""utf-8""?>";
        }

        /// <summary>
        /// Reads each marked public property from element, using the layout ConvertPayloadToXmlNode
        /// writes. Special properties get a new instance from Activator.CreateInstance, so their
        /// type needs a public parameterless constructor, and the instance is then assigned with
        /// SetValue.
        /// </summary>
        public static void InitializeObjectFromElement(XElement element, object item)
        {
            var itemProperties = item.GetType().GetProperties();
            foreach (var property in itemProperties)
            {
                var xmlPayloadAttribute = property.GetFirstAttribute<XmlPayloadAttribute>(true);
                if (xmlPayloadAttribute == null)
                {
                    continue;
                }

                var sourceType = typeof(string);
                var destinationType = property.PropertyType;
                if (xmlPayloadAttribute.RequiresSpecialProcessing)
                {
                    if (!typeof(IXmlPayloadRequiresSpecialProcessing).IsAssignableFrom(property.PropertyType))
                    {
                        throw new InvalidOperationException(String.Format(
                            "To serialize the property '{0}' with XmlPayloadAttribute.RequiresSpecialProcessing=true, the type '{0}.PropertyType' must implement IXmlPayloadRequiresSpecialProcessing",
                            property.Name));
                    }

                    var xmlPart = (IXmlPayloadRequiresSpecialProcessing)Activator.CreateInstance(property.PropertyType);
                    XElement specialPropertyNode;
                    // With IsMultiPart set, the child is looked up by ElementName or by property
                    // name; if it is absent, Element returns null and FromXml receives null.
                    if ( xmlPayloadAttribute.IsMultiPart)
                    {
                        if ( String.IsNullOrEmpty( xmlPayloadAttribute.ElementName))
                        {
                            specialPropertyNode = element.Element(property.Name);
                        }
                        else
                        {
                            specialPropertyNode = element.Element(xmlPayloadAttribute.ElementName);
                        }
                    }
                    else
                    {
                        specialPropertyNode = element;
                    }

                    xmlPart.FromXml(specialPropertyNode);
                    property.SetValue(item, xmlPart, null);
                    continue;
                }
                else if (!ConverterHelper.CanConvert(sourceType, destinationType))
                {
                    throw new InvalidOperationException(String.Format("Can't convert from source type={0} to destinationType={1}", sourceType, destinationType));
                }
                
                // payload is the trimmed text found in the XML. When the node is missing it is the
                // property type's default instead, as text for value types (e.g. "0" for int) and
                // null for reference types.
                var payload = XmlHelper.GetXmlPayloadFromValue(element, property, xmlPayloadAttribute) ;

                object convertedValue;
                // With XmlType set, the text is converted in two steps, from string to XmlType and
                // then from XmlType to the property type; the first step overwrites payload.
                if (xmlPayloadAttribute.XmlType != null)
                {
                    bool convertedXmlPayload = ConverterHelper.Convert(sourceType, payload, xmlPayloadAttribute.XmlType, out payload);
                    bool convertedValueFromXmlType = ConverterHelper.Convert(xmlPayloadAttribute.XmlType, payload, destinationType, out convertedValue);
                }
                else
                {
                    bool convertedXmlPayload = ConverterHelper.Convert(sourceType, payload, destinationType, out convertedValue);
                }

                // Read-only properties are skipped only after conversion has already run.
                if (!property.CanWrite)
                {
                    continue;
                }

                property.SetValue(item, convertedValue, null);
            }
        }

        public static bool IsValidXml(this string xmlText)
        {
            string errorMessage;
            return IsValidXml(xmlText, out errorMessage);
        }

        /// <summary>
        /// Only XmlException is caught, logged and described in errorMessage; other exceptions,
        /// such as the one XDocument.Parse throws for a null xmlText, propagate.
        /// </summary>
        public static bool IsValidXml(string xmlText, out string errorMessage)
        {
            errorMessage = String.Empty;
            bool valid = true;
            try
            {
                XDocument.Parse(xmlText);
            }
            catch ( XmlException ex)
            {
                errorMessage = String.Format("Invalid XML loaded.  Error: {0}", ex.Message);
                EventBroker.LogException(errorMessage, ex);
                valid = false;
            }

            return valid;
        }

        public static void PrettyPrintXml(XmlDocument xmlDocument)
        {
            ChangeXmlFormating(xmlDocument, Formatting.Indented);
        }

        /// <summary>
        /// Invalid input is returned unchanged after IsValidXml has logged the parse error. Valid
        /// input is parsed again into an XmlDocument and reformatted with indentation.
        /// </summary>
        public static string PrettyPrintXml(string xml)
        {
            if (!XmlHelper.IsValidXml(xml))
            {
                return xml;
            }

            var d = new XmlDocument();
            d.LoadXml(xml);
            XmlHelper.PrettyPrintXml(d);
            return d.OuterXml;
        }

        /// <summary>
        /// Every "]&gt;" is escaped wherever it appears, not only inside CDATA; e.g. "]]&gt;"
        /// becomes "]]&amp;gt;".
        /// </summary>
        public static string ReplaceCDataEndMarkers(string xmlText)
        {
            return xmlText.Replace("]>", "]&gt;");
        }

        public static void SqueezeSpacesFromXml(XmlDocument xmlDocument)
        {
            ChangeXmlFormating(xmlDocument, Formatting.None);
        }

        /// <summary>
        /// MoveToContent places the reader on the root element, so loading starts there rather than
        /// at the document's leading nodes; the reader is disposed on return.
        /// </summary>
        public static XDocument ToXDocument(this XmlDocument xmlDocument)
        {
            using (var nodeReader = new XmlNodeReader(xmlDocument))
            {
                nodeReader.MoveToContent();
                return XDocument.Load(nodeReader);
            }
        }

        public static XmlDocument ToXmlDocument(this XDocument xDocument)
        {
            var xmlDocument = new XmlDocument();
            using (var xmlReader = xDocument.CreateReader())
            {
                xmlDocument.Load(xmlReader);
            }

            return xmlDocument;
        }

        public static string XmlDocumentToString(XmlDocument xmlDocument)
        {
            return xmlDocument.OuterXml;
        }

        /// <summary>
        /// Round-trips the document through text: it is saved with the requested Formatting and
        /// then reloaded in place, replacing its content. PreserveWhitespace is set before
        /// reloading so the indentation from Formatting.Indented survives as whitespace nodes. The
        /// flag stays set on the document afterwards.
        /// </summary>
        private static void ChangeXmlFormating(XmlDocument xmlDocument, Formatting formatting)
        {
            var stringBuilder = new StringBuilder();
            using (var xmlTextWriter = new XmlTextWriter(new StringWriterUtf8(stringBuilder)))
            {
                xmlTextWriter.Formatting = formatting;
                xmlDocument.Save(xmlTextWriter);
            }

            xmlDocument.PreserveWhitespace = true;
            xmlDocument.LoadXml(stringBuilder.ToString().Trim());
        }

        /// <summary>
        /// Gets a value.
        /// </summary>
        /// <param name="rootElement">The element.</param>
        /// <param name="property">The property.</param>
        /// <param name="payloadAttribute">The payload attribute.</param>
        /// <returns>A value.</returns>
        private static object GetXmlPayloadFromValue(XElement rootElement, PropertyInfo property, XmlPayloadAttribute payloadAttribute)
        {
            // The property type's default is the result whenever the expected node or attribute is
            // missing.
            object value = ObjectHelper.GetDefaultValue(property.PropertyType);
            // Root with a non-null AttributeName reads that attribute of rootElement. Root without
            // one takes rootElement.Value, the concatenated text of all its descendants.
            if (payloadAttribute.Root)
            {
                if (payloadAttribute.AttributeName != null)
                {
                    var attribute = rootElement.Attribute(payloadAttribute.AttributeName);
                    if (attribute != null)
                    {
                        value = attribute.Value;
                    }
                }
                else
                {
                    value = rootElement.Value;
                }
            }
            else if (String.IsNullOrEmpty(payloadAttribute.ElementName))
            {
                // With no ElementName, the child named after the property is read and
                // AttributeName is ignored, matching the writer.
                if (rootElement.Element(property.Name) != null)
                {
                    value = rootElement.Element(property.Name).Value;
                }
            }
            else if (String.IsNullOrEmpty(payloadAttribute.AttributeName))
            {
                var element = rootElement.Element(payloadAttribute.ElementName);
                if (element != null)
                {
                    value = rootElement.Element(payloadAttribute.ElementName).Value;
                }
                else
                {
                    value = ObjectHelper.GetDefaultValue(property.PropertyType);
                }
            }
            else
            {
                var element = rootElement.Element(payloadAttribute.ElementName);
                if (element != null)
                {
                    var attribute = element.Attribute(payloadAttribute.AttributeName);
                    if (attribute != null)
                    {
                        value = attribute.Value;
                    }
                }
            }

            // Non-null results become trimmed strings, so a value-type default such as 0 becomes
            // "0"; only null stays null.
            if (value != null)
            {
                value = value.ToString().Trim();
            }

            return value;
        }

        /// <summary>
        /// Both GetRootAttributeValue overloads read from the root element through
        /// GetAttributeValue.
        /// </summary>
        public static T GetRootAttributeValue<T>(XDocument document, string attributeName)
        {
            return XmlHelper.GetAttributeValue<T>(document.Root, attributeName);
        }

        public static T GetRootAttributeValue<T>(this XElement rootElement, string attributeName)
        {
            return XmlHelper.GetAttributeValue<T>(rootElement, attributeName);
        }

        public static T GetElementAttributeValue<T>(XDocument document, string elementName, string attributeName)
        {
            // Looks only at direct children of the root and takes the first match; if there is
            // none, default(T) is returned.
            var e = document.Root.Elements(elementName).Select(e1 => e1).FirstOrDefault();
            if (e != null)
            {
                return XmlHelper.GetAttributeValue<T>(e, attributeName);
            }

            return default(T);
        }

        /// <summary>
        /// The first direct child with that name has its text, including the text of nested
        /// elements, converted from string to T by ConverterHelper. A missing child gives
        /// default(T).
        /// </summary>
        public static T GetElementValue<T>(XElement rootElement, string elementName)
        {
            var e = rootElement.Elements(elementName).Select(e1 => e1).FirstOrDefault();
            if (e != null)
            {
                bool ifSucceeded;
                var value = ConverterHelper.Convert<String, T>(e.Value, out ifSucceeded);
                return value;
            }

            return default(T);
        }

        /// <summary>
        /// A missing attribute gives default(T); otherwise the attribute text goes through
        /// ConverterHelper.Convert&lt;String, T&gt;.
        /// </summary>
        public static T GetAttributeValue<T>(XElement element, string attributeName)
        {
            var attribute = element.Attributes(attributeName).Select(a => a).FirstOrDefault();
            if (attribute != null)
            {
                var stringValue = attribute.Value;
                bool ifCoverted;
                var value = ConverterHelper.Convert<String, T>(stringValue, out ifCoverted);
                return value;
            }

            return default(T);
        }

        public static T GetElementAttributeValue<T>(XElement root, string elementName, string attributeName)
        {
            var element = root.Elements(elementName).Select(e => e).FirstOrDefault();
            if (element != null)
            {
                return XmlHelper.GetAttributeValue<T>(element, attributeName);
            }

            return default(T);
        }

        /// <summary>
        /// ReadInnerXml returns the markup between the element's own tags, e.g.
        /// "&lt;a&gt;x&lt;b/&gt;&lt;/a&gt;" yields "x&lt;b/&gt;". A missing element gives an empty
        /// string.
        /// </summary>
        public static string GetElementInnerXml(XElement rootElement, string elementName)
        {
            var node = rootElement.Elements(elementName).Select(e => e).FirstOrDefault();
            if (node != null)
            {
                using (var reader = node.CreateReader())
                {
                    reader.MoveToContent();
                    return reader.ReadInnerXml();
                }
            }

            return String.Empty;
        }

        /// <summary>
        /// The attribute holds value.ToString(), so value must be non-null. parentNode must belong
        /// to a document for CreateAttribute to work.
        /// </summary>
        public static void AppendAttribute(this XmlNode parentNode, string attributeName, object value)
        {
            var attribute = parentNode.OwnerDocument.CreateAttribute(attributeName);
            attribute.Value = value.ToString();
            parentNode.Attributes.Append(attribute);
        }
    }
}
