using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Security;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Linq;
using System.Xml.XPath;
using Newtonsoft.Json;
using DorsaVo.Common.Interface;
using DorsaVo.Common.Services;
using DorsaVo.Common.Tools;

namespace Brimeto.QuickLink.Core {
    public static class MessageHelper {

        /// <summary>
        /// Width of the zero-padded size field; the placeholder, the stamped size and the parsing
        /// regex all depend on this one value.
        /// </summary>
        private const int maxMessageSizeDigits = 10;

        public const string WriteMessages = "WriteMessages";
        public const string WriteMessagesPath = "WriteMessagesPath";
        public const string WriteMessagesSink = "WriteMessagesSink";
        public const string Debug = "Debug";

        /// <summary>
        /// Serialises debug writes so that directory creation, file writes and old-file pruning
        /// from different threads do not interleave.
        /// </summary>
        private static readonly object writeFilePadlock = new object();

        public static bool CanConvertTextToMessage(string text) {
            // Parses the whole text as a message only to read its validity flag; the parsed
            // message is then discarded.
            var test = new QuickLinkMessage<GenericPayload>(text);
            return test.Valid;
        }

        public static int GetMessageAgentID(string messageXml) {
            // GetXDocument returns null on malformed XML, and that null is passed straight to the
            // attribute read.
            return GetMessageAgentID(GetXDocument(messageXml));
        }

        public static int GetMessageAgentID(XDocument document) {
            return MessageHelperCore.GetAttributeValue<int>(document, QuickLinkMessageConstants.MessageRootAttributeAgentID);
        }

        public static string GetMessageDocumentType() {
            var document = new XmlDocument();
            // The empty third argument leaves out the standalone attribute, so only version and
            // encoding appear in the declaration.
            var documentType = document.CreateXmlDeclaration("1.0", "utf-8", "");
            return documentType.OuterXml;
        }

        public static int GetMessageID(string xml) {
            return GetMessageID(GetXDocument(xml));
        }

        public static int GetMessageID(XDocument document) {
            return MessageHelperCore.GetAttributeValue<int>(document, QuickLinkMessageConstants.MessageRootAttributeID);
        }

        public static string GetMessageLanguage(XDocument document) {
            return MessageHelperCore.GetAttributeValue<string>(document, QuickLinkMessageConstants.MessageRootAttributeLanguage);
        }

        public static MustRespondType GetMessageMustRespond(XDocument document) {
            return MustRespondTypeHelper.FromXmlValue(MessageHelperCore.GetAttributeValue<string>(document, QuickLinkMessageConstants.MessageRootAttributeMustRespond));
        }

        public static string GetMessagePayload(XDocument document, out string payloadName) {
            GuardAgainst.ArgumentIsNull(document, "document");
            // The payload is read as a child element of the root, so a document without a root
            // cannot be handled.
            GuardAgainst.ValueIsNull(document.Root, "The document's root is null and it should not be.");

            var payloadElement = document.Root.Element(Strings.Payload);
            GuardAgainst.ValueIsNull(payloadElement, "Payload element is not expected to be null.");

            // A missing name attribute gives an empty name rather than null, so callers can always
            // use the out value.
            payloadName = payloadElement.Attribute(Strings.PayloadName) != null ? payloadElement.Attribute(Strings.PayloadName).Value : string.Empty;

            // A self-closing payload has no content, so this returns early and skips converting
            // the whole document.
            if (payloadElement.IsEmpty) {
                return string.Empty;
            }

            // The conversion is used to get InnerXml, which returns the payload's markup as text
            // rather than its text value.
            var xmlDocument = document.ToXmlDocument();
            var payloadNode = xmlDocument.DocumentElement.SelectSingleNode(Strings.Payload);
            return payloadNode.InnerXml;
        }

        /// <summary>
        /// Get's the message size of the string by parsing the message size out of the message.
        /// </summary>
        /// <param name="xmlFragment">The fragment to get parse.</param>
        /// <returns>The message size.  If the message size is not found, then -1</returns>
        public static int GetMessageSize(string xmlFragment) {
            // The digit count is put into the pattern so that it matches only size fields written
            // by GetMessageSizeString.
            var regularExpression = new Regex(string.Format(Strings.MessageSizeRegex, Strings.MessageWrapperTag, Strings.MessageWrapperSizeAttribute, maxMessageSizeDigits), RegexOptions.IgnoreCase);

            var messageSizeMatch = regularExpression.Match(xmlFragment);
            if (messageSizeMatch.Success) {
                // The value is at most 10 digits, so values above int.MaxValue can still match and
                // make Convert.ToInt32 throw.
                return Convert.ToInt32(messageSizeMatch.Groups[Strings.MessageWrapperSizeAttribute].Value);
            }

            return -1;
        }

        /// <summary>
        /// This is to be used for attaching a message size to the outgoing message. The message
        /// size is the second message field occurring after the QuickLink root element tag.
        /// However we first need to be sure that we know the size of the outgoing message
        /// before we can set this field.
        /// This function gets a message size string value that can be concatenated with the outgoing
        /// message header with a known message size of zero. Later we can calculate the true message
        /// size and replace this zero value string by calling SetMessageSize
        /// </summary>
        /// <returns>A zero sized string with QuickLink's message size digits specified</returns>
        public static string GetMessageSizePlaceHolder() {
            // The placeholder has the same width as any real size, so swapping in the real size
            // later does not change the message length.
            return GetMessageSizeString(0);
        }

        public static XDocument GetXDocument(string messageXml) {
            try {
                // Whitespace is preserved so that the reserialised text, and so the measured
                // length, stays close to the input.
                return XDocument.Parse(messageXml, LoadOptions.PreserveWhitespace);
            } catch (XmlException ex) {
                EventBroker.LogException(ex.Message, ex, LoggerLevel.Error);
                return null;
            }
        }

        /// <summary>
        /// This function does these tasks
        /// 1) Generate XML document type string for QuickLink
        /// 2) Set the message size
        /// </summary>
        /// <param name="originalXml">The message's xml</param>
        /// <returns>message xml</returns>
        public static string SetMessageSize(string originalXml) {
            var messageType = GetMessageDocumentType();

            var results = GetXDocument(originalXml);
            // Malformed XML gives an empty result instead of an exception, so callers must check
            // for an empty string.
            if (results == null) {
                var logger = CreationFactory.Factory.GetInterfacedInstance<ILogger>();
                if (logger != null) {
                    logger.Log(string.Format(Strings.InvalidMessage, originalXml));
                }

                return string.Empty;
            }

            // Must replace message size place holder from xml only so ..
            // The size is in bytes (UTF-8), as the sender and the listener count what they receive.
            results.Root.Attribute(Strings.MessageWrapperSizeAttribute).Value = GetMessageSizeString(System.Text.Encoding.UTF8.GetByteCount(results.ToString()) + messageType.Length);

            return string.Format("{0}{1}", messageType, results);
        }

        private static void WriteMessageToDisk(
                string path, 
                IPEndPoint fromEndPoint, 
                IPEndPoint toEndPoint, 
                string fromCategory, 
                DateTime messageDateTime, 
                string messageText, 
                string messageName, 
                string messageDirection,
                string extension) {

            var fileName = string.Format(Strings.WritingMessagesFileFormat, fromCategory, messageDateTime.ToIso8601PathSafe(), messageDirection, IPSocketHelper.GetEndPointsDisplay(fromEndPoint, toEndPoint), messageName, extension);
            var messageFileName = fileName;

            // The directory is created before every write in case it was removed since the last
            // check.
            SystemIOHelper.CreateDirectory(path);
            var fullFileName = PathHelper.CombinePaths(path, messageFileName);
            StringHelper.SaveToFile(fullFileName, messageText);
            // Old files are pruned after every write so that debug dumps cannot fill the
            // directory.
            SystemIOHelper.NukeFiles(path, 100, 200);
        }

        private static void SendMessageToSink(IPEndPoint sinkEndPoint, IPEndPoint fromEndPoint, IPEndPoint toEndPoint, string fromCategory, SendMessageDirection direction, string messageText) {
            var sender = CreationFactory.Factory.Get<MessageSinkSender>();
            if (sender == null) {
                return;
            }

            var sinkWrapper = new SinkWrapper();
            // The length starts as a blank value and is filled in after serialisation, because the
            // final JSON length is not known until then.
            sinkWrapper.aMessageLength = SinkWrapperHelper.BlankMessageLength;
            sinkWrapper.DateTime = DateTime.Now;
            sinkWrapper.SinkMessageType = Strings.SinkMessageTypeMessage;
            sinkWrapper.Category = fromCategory;
            sinkWrapper.Direction = direction;
            sinkWrapper.MessageText = messageText;
            // A missing endpoint is shown as the "none" address on port 0, so the sink always
            // receives an address string.
            sinkWrapper.Receiver = (toEndPoint == null) ? new IPEndPoint(IPAddress.Parse(Strings.NoneIpAddress), 0).ToString() : toEndPoint.ToString();
            sinkWrapper.Sender = (fromEndPoint != null) ? fromEndPoint.ToString() : new IPEndPoint(IPAddress.Parse(Strings.NoneIpAddress), 0).ToString();

            var productInformation = CreationFactory.Factory.GetInterfacedInstance<IProductInformation>();
            if (productInformation != null) {
                sinkWrapper.Product = productInformation.Product;
            }

            var state = CreationFactory.Factory.GetInterfacedInstance<IState>();
            if (state != null) {
                sinkWrapper.Module = state.GetState<string>(Strings.MessageSourceStatePath);
            }

            var messageJson = JsonConvert.SerializeObject(sinkWrapper);
            // This runs after serialisation because the size has to describe the finished JSON
            // text.
            SinkWrapperHelper.SetMessageSize(ref messageJson);

            // Dump out the message
            string str;

            // No response is requested, and the out text is ignored.
            sender.SendRawText(
                messageJson,
                sinkEndPoint,
                MustRespondType.No,
                out str);
        }

        /// <summary>
        /// Copies a message to the configured debug directory, to the sink, or to both; any failure
        /// is only logged so that debugging never breaks message flow.
        /// </summary>
        public static void WriteMessageXml(IPEndPoint fromEndPoint, IPEndPoint toEndPoint, string fromCategory, SendMessageDirection direction, DateTime messageDateTime, string messageText) {
            // Wait for other threads
            lock (writeFilePadlock) {
                try {
                    var path = string.Empty;
                    IPEndPoint ipEndPoint = null;

                    var configurationStore = CreationFactory.Factory.GetInterfacedInstance<IConfigurationStore>();
                    if (configurationStore != null) {
                        path = configurationStore.Read(ConfigurationStoreType.Registry, Debug, WriteMessagesPath, string.Empty).Trim();
                        // A path that cannot be created is treated as not configured, which turns
                        // off disk output but leaves sink output on.
                        if (!CreateDirectory(path)) {
                            path = string.Empty;
                        }

                        ipEndPoint = configurationStore.Read<IPEndPoint>(ConfigurationStoreType.Registry, Debug, WriteMessagesSink, null);
                        // With neither output configured, the message is not parsed at all.
                        // Without a configuration store, the code goes on with both outputs off.
                        if (string.IsNullOrEmpty(path) && ipEndPoint == null) {
                            return;
                        }
                    }

                    var messageName = string.Empty;
                    var messageDirection = direction.ToString();
                    var messageExtension = Strings.DefaultMessageFileXmlExtension;
                    // Text that is empty or is not XML is still recorded, as a raw file with an
                    // invalid-direction prefix and no message name.
                    if (!string.IsNullOrEmpty(messageText.Trim()) && messageText.IsValidXml()) {
                        // We have a valid message
                        var message = new QuickLinkMessage<GenericPayload>(messageText);
                        if (!WriteThisMessage(message)) {
                            return;
                        }

                        messageName = AgentMessageIdsManager.Singleton.GetFullMessageName(message.AgentID, message.MessageID);
                    } else {
                        // Not a valid message, write to a Raw file
                        messageDirection = Strings.WritingMessagesFileInvalid + messageDirection;
                        messageExtension = Strings.DefaultMessageFileRawExtension;
                    }

                    // Write to disk
                    if (!string.IsNullOrEmpty(path)) {
                        WriteMessageToDisk(path, fromEndPoint, toEndPoint, fromCategory, messageDateTime, messageText, messageName, messageDirection, messageExtension);
                    }

                    // Send to Message Sink
                    if (ipEndPoint != null) {
                        SendMessageToSink(ipEndPoint, fromEndPoint, toEndPoint, fromCategory, direction, messageText);
                    }
                } catch (Exception ex) {
                    EventBroker.LogException(Strings.Messages_QuickLinkException, ex, LoggerLevel.Error);
                }
            }
        }

        private static bool CreateDirectory(string path) {
            // Trimmed again so that whitespace-only paths from any caller count as empty.
            path = path.Trim();
            if (string.IsNullOrEmpty(path)) {
                return false;
            }

            // Already exists
            if (Directory.Exists(path)) {
                return true;
            }

            // Try to create path
            try {
                var info = Directory.CreateDirectory(path);
                // Returns whether the directory exists now, rather than trusting that the create
                // call succeeded.
                return Directory.Exists(path);
            } catch {
                // If failed, return false
                return false;
            }
        }

        internal static string GetMessageDebug(XDocument document) {
            GuardAgainst.ArgumentIsNull(document, "document");
            GuardAgainst.ValueIsNull(document.Root, "The document's root is null and it should not be.");

            var debug = MessageHelperCore.GetElementValue<string>(document, Debug);
            return debug;
        }

        private static string GetMessageSizeString(int size) {
            // The format string is built with the digit count so that every size has the same
            // fixed width.
            return size.ToString(string.Format(Strings.PadMessageSizeFormat, maxMessageSizeDigits));
        }

        private static bool WriteThisMessage(IMessage message) {
            return true;
        }

        /// <summary>
        /// Gets the quick link message agent version from the specified type.
        /// </summary>
        /// <returns>The value of the greatest integer constant in the agent message ids class (type)</returns>
        public static int GetMessageAgentVersion(Type messageIdsType) {
            // Only types marked with AgentMessageIdsAttribute have a version; any other type gives
            // 0.
            if (ReflectionHelper.GetFirstAttribute<AgentMessageIdsAttribute>(messageIdsType) == null) {
                return 0;
            }

            var fields = messageIdsType.GetFields(BindingFlags.Static | BindingFlags.Public);
            // IsLiteral keeps only const fields; the int check below leaves out consts of other
            // types.
            var integerFields = fields.Where(field => field.IsLiteral);
            // Starting at 0 means negative or missing constants give version 0.
            var version = 0;
            foreach (var field in integerFields) {
                if (field.FieldType != typeof(int)) {
                    continue;
                }

                int value = (int)field.GetValue(null);
                if (value > version) {
                    version = value;
                }
            }

            return version;
        }

        /// <summary>
        /// Retrieves the message sink IP address from the registry, or returns a placeholder
        /// address if not found.
        /// </summary>
        public static string GetMessageSinkAddress() {
            var messageSinkIpAddress = String.Empty;

            var configurationStore = CreationFactory.Factory.GetInterfacedInstance<IConfigurationStore>();

            // Must have writing of messages enabled and a valid WriteMessagesSink
            if (configurationStore != null
                && configurationStore.ValueExists(ConfigurationStoreType.Registry, Debug, WriteMessages)
                && configurationStore.Read(ConfigurationStoreType.Registry, Debug, WriteMessages, false)
                && configurationStore.ValueExists(ConfigurationStoreType.Registry, Debug, WriteMessagesSink)) {
                messageSinkIpAddress = configurationStore.Read(ConfigurationStoreType.Registry, Debug, WriteMessagesSink, String.Empty);
            }

            // Cannot have an empty IP address here either
            if (messageSinkIpAddress == string.Empty) {
                messageSinkIpAddress = Strings.NoneIpAddress;
            }

            return messageSinkIpAddress;
        }

        /// <summary>
        /// Given the parameters, this creates an error message with the specified string data
        /// </summary>
        /// <param name="englishText">The en-US springs</param>
        /// <param name="localizedText">Localized message</param>
        /// <param name="incomingMessageXml">The incoming message</param>
        public static IMessage CreateErrorMessage(string englishText, string localizedText, string incomingMessageXml) {
            EventBroker.Log(string.Format("{0}({1})", englishText, incomingMessageXml), LoggerLevel.Error);

            // Format it up as a Generic message type
            var payload = new ErrorPayload();
            payload.Data = incomingMessageXml;
            // The message ID -1 and the internal agent mark this as a locally made error, sent
            // hub-to-client and needing no reply.
            var message = new QuickLinkMessage<ErrorPayload>(payload, -1, (int)Product.InternalAgentMessages, MustRespondType.No, new MessageVector(MessageVectorEnum.HubToClient));
            message.UnexpectedResponse = new UnexpectedResponse();
            message.UnexpectedResponse.Text = localizedText;
            message.UnexpectedResponse.TextEnUS = englishText;
            message.UnexpectedResponse.Level = MessageType.QpFatalError;
            return message;
        }

        public static void InitializeWriteDebugCommunications() {
        }

    }

}
