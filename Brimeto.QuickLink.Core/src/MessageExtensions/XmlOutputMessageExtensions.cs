/*
 * Extension methods that write the standard QuickLink message envelope through DorsaVo's XmlOutput
 * writer. StandardMessageHeader writes the QPIM root and its attributes. Inside that root it calls
 * MessageInfo, MessageCredentials and UnexpectedError in that order, so the sections appear in the
 * XML in that order. Each method writes into the writer it is given and returns that same writer,
 * which is what lets the calls chain. The credentials, unexpected-response and debug sections are
 * left out entirely when their source value is null, or for Debug also empty. MessageInfo is
 * always written.
 */
using System;
using DorsaVo.Common.Interface;

namespace Brimeto.QuickLink.Core.MessageExtensions
{
    /// <summary>
    /// Message serialization methods for XmlOutput objects
    /// </summary>
    public static class XmlOutputMessageExtensions
    {
        /// <summary>
        /// Debug attribute
        /// </summary>
        public static DorsaVo.Common.Tools.XmlOutput DebugNode(this DorsaVo.Common.Tools.XmlOutput xml, IMessage message)
        {
            // A null or empty Debug string writes nothing, so such a message carries no Debug
            // element at all.
            if (string.IsNullOrEmpty(message.Debug)) return xml;
            xml .Node("Debug").InnerText(message.Debug);
            return xml;
        }
        /// <summary>
        /// Writes UnexpectedResponse with Level and Special as attributes and Text and en-US as
        /// child elements. The tag names are literals equal to those in QuickLinkMessageConstants,
        /// so a rename has to be made in both places.
        /// </summary>
        public static DorsaVo.Common.Tools.XmlOutput UnexpectedError(this DorsaVo.Common.Tools.XmlOutput xml, IMessage message)
        {
            UnexpectedResponse response = message.UnexpectedResponse;
            // With no UnexpectedResponse on the message, the element is omitted rather than
            // written empty.
            if (response == null) return xml;
            xml.Node("UnexpectedResponse")
                .Attribute("Level", response.Level) 
                .Attribute("Special", response.SpecialInstruction) 
                .Within()
                    .Node("Text").InnerText(response.Text)
                    .Node("en-US").InnerText(response.TextEnUS)
                .EndWithin();
            return xml;
        }

        /// <summary>
        /// Writes the licensing credentials as ten child elements of a Credentials element, in the
        /// fixed order shown.
        /// </summary>
        public static DorsaVo.Common.Tools.XmlOutput MessageCredentials(this DorsaVo.Common.Tools.XmlOutput xml, IMessage message)
        {
            MessageCredentials credentials = message.Credentials;
            // Without credentials, no Credentials element is produced.
            if (credentials == null) return xml;
            xml.Node("Credentials")
                    .Within()
                        .Node("OwnerID").InnerText(credentials.OwnerID)
                        .Node("BrimetoCustomerNumber").InnerText(credentials.BrimetoCustomerNumber)
                        .Node("BrimetoCustomerID").InnerText(credentials.BrimetoCustomerID)
                        .Node("CustomerID").InnerText(credentials.CustomerID)
                        .Node("ComputerName").InnerText(credentials.ComputerName)
                        .Node("DomainName").InnerText(credentials.DomainName)
                        .Node("TCPIPAddress").InnerText(credentials.TcpipAddress)
                        .Node("License").InnerText(credentials.License)
                        .Node("LicenseType").InnerText(credentials.LicenseType)
                        .Node("HubName").InnerText(credentials.HubName)
                    .EndWithin();
            return xml;
        }

        public static DorsaVo.Common.Tools.XmlOutput MessageInfo(this DorsaVo.Common.Tools.XmlOutput xml, IMessage message)
        {
            // These empty defaults keep the Direction and Vector elements present, with empty
            // text, when MessageInfo.Vector is null.
            string direction = "";
            string vector = "";
            if (message.MessageInfo.Vector != null)
            {
                // Direction comes from the vector's own Direction property, while Vector is the
                // text of the vector's ToString.
                direction = message.MessageInfo.Vector.Direction.ToString();
                vector = message.MessageInfo.Vector.ToString();
            }
            
            // All twelve children are written in this order. DateTimeUtc is the current UTC time
            // at serialization in round-trip "o" format, so serializing the same message twice
            // yields two different stamps.
            xml.Node("MessageInfo")
                 .Within()
                     .Node("MessageGUID").InnerText(message.MessageInfo.Guid)
                     .Node("Direction").InnerText(direction)
                     .Node("Vector").InnerText(vector)
                     .Node("AgentName").InnerText(message.MessageInfo.AgentName)
                     .Node("MessageName").InnerText(message.MessageInfo.Name)
                     .Node("ProductName").InnerText(message.MessageInfo.ProductName)
                     .Node("WindowsLoginName").InnerText(message.MessageInfo.WindowsLoginName)
                     .Node("ComputerName").InnerText(message.MessageInfo.ComputerName)
                     .Node("DomainName").InnerText(message.MessageInfo.DomainName)
                     .Node("TCPIPAddress").InnerText(message.MessageInfo.IPAddress)
                     .Node("ListenerPort").InnerText(message.MessageInfo.IPPort)
                     .Node("DateTimeUtc").InnerText(DateTime.UtcNow.ToString("o"))
                 .EndWithin();
            return xml;
        }
      

        /// <summary>
        /// Writes the QPIM root and its three leading sections. Debug and the payload are not
        /// written here, so the caller adds them, for example through DebugNode.
        /// </summary>
        public static DorsaVo.Common.Tools.XmlOutput StandardMessageHeader(this DorsaVo.Common.Tools.XmlOutput xml, IMessage message)
        {
            // Size gets whatever MessageHelper.GetMessageSizePlaceHolder returns, because no
            // content has been written yet when the header is. MustRespond goes through
            // MustRespondTypeHelper.GetXmlValue rather than the enum's name.
            xml.Node("QPIM")
                  .Attribute("Size", MessageHelper.GetMessageSizePlaceHolder())
                  .Attribute("AgentID", message.AgentID) // 17 = QuickLink
                  .Attribute("MessageID", message.MessageID.ToString())
                  .Attribute("i18n", message.Language)
                  .Attribute("MustRespond", MustRespondTypeHelper.GetXmlValue(message.MustRespond))
                  .Within()
                      .MessageInfo(message)
                      .MessageCredentials(message)
                      .UnexpectedError(message);
            // No EndWithin follows, unlike the other methods here, so the QPIM scope is left open
            // for what the caller writes next.
            return xml;
        }
    }
}
