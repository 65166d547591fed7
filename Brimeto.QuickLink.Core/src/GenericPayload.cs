using System;
using System.Xml;
using System.Xml.Linq;
using DorsaVo.Common.Tools;

namespace Brimeto.QuickLink.Core
{
	/// <summary>
	/// Represents and opaque generic payload. Often times a client
	/// may have a specialized payload to parse but the application
	/// may just want to handle it generically. Consider the Hub where
	/// it is just routing information from point A to point B..its likely
	/// it won't need to know anything about the payload, but just can't
	/// treat it like a string either since that won't make it part
	/// of the XML.
	/// 
	/// NOTE: Why not combine with string payload since they take
	/// care of the same kind of issues. By having both they are
	/// easier to discern (you code) and a client can create their
	/// own, if needed.
	/// </summary>
	public class GenericPayload : MessagePayloadBase
	{
		#region Public members

		/// <summary>
		/// Gets or sets the payload as XML string.
		/// </summary>
		/// <value>The payload as XML string.</value>
		[XmlPayload]
		public string PayloadAsXmlString { get; set; }

		#endregion
		#region IMessagePayload members

		/// <summary>
		/// Sets the payload from the document. Note: this is going to store the 
		/// data as a string so it can be gotten at later.
		/// </summary>
		/// <param name="document"></param>
		/// <returns></returns>
		public override bool FromXml(XDocument document)
		{
            string name;			
            // Surrounding whitespace is trimmed so the stored string round-trips without extra
            // text nodes.
            PayloadAsXmlString = MessageHelper.GetMessagePayload(document, out name).Trim();
            PayloadName = name;
			return true;
		}

		/// <summary>
		/// Returns the raw payload as string
		/// </summary>
		/// <returns></returns>
		public override string ToXmlString()
		{
			return PayloadAsXmlString;
		}

		/// <summary>
		/// Converts a generic message into a specific one, hence "Specific Payload"
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <returns></returns>
        public T InitializeSpecificPayload<T>() where T : IMessagePayload
		{
			T spayload = Activator.CreateInstance<T>();

			//	Create a new document instead of using the
			//	documentSource that was passed in because we
			//	want to strip the spurious enclosing element.
            XmlDocument doc = new XmlDocument();
            // Rebuilds a minimal root/payload wrapper so the specific payload's FromXml sees the
            // same shape as a full message.
            doc.AppendChild(doc.CreateElement("root"));
            XmlNode payloadRoot = doc.DocumentElement.AppendChild(doc.CreateElement(Strings.Payload));

            XmlAttribute xmlNameAttribute = doc.CreateAttribute(Strings.PayloadName);
            xmlNameAttribute.Value = PayloadName;
            payloadRoot.Attributes.Append(xmlNameAttribute);
            // Throws XmlException if the stored string is not well-formed XML fragment content.
            payloadRoot.InnerXml = PayloadAsXmlString;

			XDocument newDocument = XmlHelper.ToXDocument(doc);
			if (spayload.FromXml(newDocument) == true)
				return spayload;

			// A failed specific parse yields default(T), which is null for reference types;
			// callers must check.
			return default(T);
		}

		#endregion
	}
}
