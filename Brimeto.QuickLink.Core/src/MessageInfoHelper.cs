using System;
using System.Net;
using System.Xml.Linq;
using DorsaVo.Common.Interface;

namespace Brimeto.QuickLink.Core
{
	/// <summary>
	/// This class helps you find some common information
	/// out of a message.
	/// </summary>
	public class MessageInfoHelper
	{
		#region Public static methods

        /// <summary>
        /// Gets the message Guid
        /// </summary>
        public static Guid GetMessageGuid(System.Xml.Linq.XDocument document)
        {
            // A malformed Guid is logged and turned into Guid.Empty rather than failing the whole
            // message.
            try
            {
                // find attribute
                return MessageHelperCore.GetElementValue<Guid>(document, QuickLinkMessageConstants.MessageInfoElement, QuickLinkMessageConstants.MessageInfoGuid);
            }
            catch (FormatException ex)
            {
                // format it
                string guidText = MessageHelperCore.GetElementValue<string>(document, QuickLinkMessageConstants.MessageInfoElement, QuickLinkMessageConstants.MessageInfoGuid);

                // log it
                EventBroker.LogException(string.Format("MessageHelper.GetMessageGuid format is not a GUID. Data string is {0}", guidText), ex, LoggerLevel.Error);

                // return empty
                return Guid.Empty;
            }
        }

        /// <summary>
		/// Gets name of message from document.
		/// </summary>
		/// <param name="document">Document to read from.</param>
		/// <returns>Name of message</returns>
        public static string GetMessageName(System.Xml.Linq.XDocument document)
		{
            // find attribute
            return MessageHelperCore.GetElementValue<string>(document, QuickLinkMessageConstants.MessageInfoElement, QuickLinkMessageConstants.MessageInfoName);
		}


        /// <summary>
		/// Helper function to get vector from document.
		/// </summary>
		/// <param name="document">Document to read vector from.</param>
		/// <returns>Corresponding vector, if missing or otherwise errored returns Unknown.</returns>
		public static MessageVector GetMessageVector(XDocument document)
		{
            // get string
            string value = GetMessageVectorString(document);

            // parse
			MessageVector vector;

			// did we parse correctly
            if (MessageVectorHelper.TryParse(value, out vector))
            {
				// Only a vector that parses to a known direction is returned as is.
				return vector;
            }

			// log it
            EventBroker.Log(string.Format("MessageHelper.GetMessageVector unrecognized message vector: {0}", value), LoggerLevel.Error);

            // Any unparsable vector string, including a failed source/destination pair, becomes
            // Unknown after being logged.
            return new MessageVector(MessageVectorEnum.Unknown);
		}

        /// <summary>
		/// Gets flag indicating if message was "year" or version.
		/// </summary>
		/// <param name="document">Document to read from.</param>
		/// <returns>True if message is a "year" message.
		/// False otherwise.</returns>
		public static bool GetIsYearVersion(XDocument document)
		{
			// The flag is an attribute of the product version element inside the message element.
			return ProductVersionAttribute<bool>(document, QuickLinkMessageConstants.MessageInfoAttributeProductIsYearVersion);
		}

        private static T ProductVersionAttribute<T>(XDocument document, string attributeName)
        {
            return MessageHelperCore.GetAttributeValue<T>(document, attributeName, QuickLinkMessageConstants.MessageInfoElement, QuickLinkMessageConstants.MessageInfoProductVersion);
        }

        /// <summary>
		/// Returns a well-formed version piece of meta data from the given message XML document
		/// </summary>
		/// <param name="document">The document to parse</param>
		/// <returns>Version</returns>
		public static Version GetVersion(XDocument document)
		{
			// Each part is read separately; major, minor and build must all be non-negative or the
			// Version constructor throws.
			int major = ProductVersionAttribute<int>(document, QuickLinkMessageConstants.MessageInfoAttributeProductVersionMajor);
			int minor = ProductVersionAttribute<int>(document, QuickLinkMessageConstants.MessageInfoAttributeProductVersionMinor);
            int build = ProductVersionAttribute<int>(document, QuickLinkMessageConstants.MessageInfoAttributeProductVersionRelease);

			// Example: major 3, minor 1, build 200 gives version 3.1.200.
			return new Version(major, minor, build);
		}

		/// <summary>
		/// Validates that the incoming package has the same Guid, meaning
		/// that the incoming package was the one responding to this package rather
        /// than one responding to one of our other messages.
		/// </summary>
		/// <param name="message1">The first message.</param>
		/// <param name="message2">The second message.</param>
		/// <returns><c>true</c> if [is valid response package] [the specified incoming package]; otherwise, <c>false</c>.</returns>
		public static bool Validate(IMessage message1, IMessage message2)
		{
            // Throws if either message or its MessageInfo is null. Two messages both carrying
            // Guid.Empty also compare equal.
            Guid guid1 = message1.MessageInfo.Guid;
            return guid1.Equals(message2.MessageInfo.Guid);
		}

        
        #endregion
        
        #region Internal methods

        internal static string GetWindowsLoginName(XDocument document)
        {
            return MessageHelperCore.GetElementValue<string>(document, QuickLinkMessageConstants.MessageInfoElement, QuickLinkMessageConstants.MessageInfoWindowsLoginName);
        }
        #endregion

        #region Private methods

        private static string GetMessageVectorString(XDocument document)
        {
            return MessageHelperCore.GetElementValue<string>(document, QuickLinkMessageConstants.MessageInfoElement, QuickLinkMessageConstants.MessageInfoVector);
        }

        internal static string GetComputerName(System.Xml.Linq.XDocument document)
        {
            return MessageHelperCore.GetElementValue<string>(document, QuickLinkMessageConstants.MessageInfoElement, QuickLinkMessageConstants.MessageInfoComputerName);
        }

        internal static string GetDomainName(System.Xml.Linq.XDocument document)
        {
            return MessageHelperCore.GetElementValue<string>(document, QuickLinkMessageConstants.MessageInfoElement, QuickLinkMessageConstants.MessageInfoDomainName);
        }

        internal static IPAddress GetIPAddress(System.Xml.Linq.XDocument document)
        {
            return MessageHelperCore.GetElementValue<IPAddress>(document, QuickLinkMessageConstants.MessageInfoElement, QuickLinkMessageConstants.MessageInfoIPAddress);
        }

        internal static int GetIPPort(System.Xml.Linq.XDocument document)
        {
            return MessageHelperCore.GetElementValue<int>(document, QuickLinkMessageConstants.MessageInfoElement, QuickLinkMessageConstants.MessageInfoIPPort);
        }
        #endregion
	}
}
