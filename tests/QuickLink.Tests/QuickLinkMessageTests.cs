/*
 * Checks that QuickLink messages keep their header, credentials and payload through a trip to XML
 * text and back, and which replies a client accepts. Each test builds a message, writes it with
 * ToXmlString and reads it again through the string constructor or MessageHelper, comparing field
 * by field. The reply tests run a one-request hub on a loopback TcpListener in a background task,
 * send an echo through a communications manager and compare what the hub wrote with what the
 * manager returned. The class shares the "CreationFactory" xUnit collection, so its tests do not
 * run in parallel with other tests in that collection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Brimeto.QuickLink.Core;
using Brimeto.QuickLink.Messages.BackupAndRestore;
using Brimeto.QuickLink.Messages.Licensing;
using DorsaVo.Common.Interface;
using DorsaVo.Common.Tools;
using Newtonsoft.Json;
using Xunit;

namespace QuickLink.Tests
{
    /// <summary>
    /// Messages go to their XML text and are read back as the program reads them (QuickLinkMessage,
    /// MessageHelper); replies go through the program's sender and communications manager over a
    /// loopback socket.
    /// </summary>
    [Collection("CreationFactory")]
    public class QuickLinkMessageTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so Start runs before every test, but its Lazy
        /// does the start-up work only once per process.
        /// </summary>
        public QuickLinkMessageTests()
        {
            // Messages read the factory's services.
            ProgramStartUp.Start();
        }

        /// <summary>
        /// The second and third arguments are the message id and the agent id; the first test reads
        /// them back as 101 and 254.
        /// </summary>
        private static QuickLinkMessage<EchoPayload> NewEcho(string text)
        {
            var message = new QuickLinkMessage<EchoPayload>(new EchoPayload(text), 101, 254,
                MustRespondType.RespondOnSendersSocket, new MessageVector(MessageVectorEnum.ClientToHub));
            // Every credential gets a value other than its default, so a field that is not written
            // or not read back makes the comparisons in the first test fail.
            message.Credentials.OwnerID = 634572959508677259;
            message.Credentials.License = 4000;
            message.Credentials.LicenseType = UniLicenseType.Normal;
            message.Credentials.CustomerID = "1234567-1";
            message.Credentials.BrimetoCustomerNumber = "1234567";
            message.Credentials.BrimetoCustomerID = "77";
            message.Credentials.ComputerName = "STUDIO1";
            message.Credentials.DomainName = "TRADER";
            message.Credentials.TcpipAddress = "127.0.0.1";
            message.Credentials.HubName = "Hub One";
            return message;
        }

        [Fact]
        public void EchoMessageReadsBackWithItsIdsGuidCredentialsAndText()
        {
            // The text holds non-ASCII letters and the XML special characters <, >, & and ", so
            // the round trip also covers escaping and encoding.
            var written = NewEcho("Grüße, <hub> & \"friends\"");
            string xml = written.ToXmlString();

            // The reader's view of the header.
            Assert.Equal(254, MessageHelper.GetMessageAgentID(xml));
            Assert.Equal(101, MessageHelper.GetMessageID(xml));
            // The size header counts UTF-8 bytes, not characters: ü and ß take two bytes each, so
            // the byte count is at least two more than xml.Length.
            Assert.Equal(Encoding.UTF8.GetByteCount(xml), MessageHelper.GetMessageSize(xml));

            var read = new QuickLinkMessage<EchoPayload>(xml);

            Assert.True(read.Valid);
            Assert.Equal(written.AgentID, read.AgentID);
            Assert.Equal(written.MessageID, read.MessageID);
            // The reply tests depend on this GUID surviving the trip, because a reply is matched
            // to its request by it.
            Assert.Equal(written.MessageInfo.Guid, read.MessageInfo.Guid);
            Assert.Equal(MustRespondType.RespondOnSendersSocket, read.MustRespond);
            Assert.Equal(written.Language, read.Language);
            Assert.Equal(written.Payload.Text, read.Payload.Text);
            Assert.Equal("EchoPayload", read.Payload.PayloadName);

            var expected = written.Credentials;
            var actual = read.Credentials;
            Assert.Equal(expected.OwnerID, actual.OwnerID);
            Assert.Equal(expected.License, actual.License);
            Assert.Equal(expected.LicenseType, actual.LicenseType);
            Assert.Equal(expected.CustomerID, actual.CustomerID);
            Assert.Equal(expected.BrimetoCustomerNumber, actual.BrimetoCustomerNumber);
            Assert.Equal(expected.BrimetoCustomerID, actual.BrimetoCustomerID);
            Assert.Equal(expected.ComputerName, actual.ComputerName);
            Assert.Equal(expected.DomainName, actual.DomainName);
            Assert.Equal(expected.TcpipAddress, actual.TcpipAddress);
            Assert.Equal(expected.HubName, actual.HubName);

            // A listener first reads every message as a generic payload and then asks for the
            // specific one.
            var generic = new QuickLinkMessage<GenericPayload>(xml);
            // InitializeSpecificPayload turns the generic payload read from the same text into the
            // echo payload, which must give the same text as the typed read.
            Assert.Equal(written.Payload.Text, generic.Payload.InitializeSpecificPayload<EchoPayload>().Text);
        }

        [Fact]
        public void UnexpectedResponseReadsBack()
        {
            var written = NewEcho("x");
            // The local and English texts differ, so a swap of the two fields on reading makes the
            // asserts below fail.
            written.UnexpectedResponse = new UnexpectedResponse
            {
                Text = "Lokaler Text",
                TextEnUS = "English text",
                Level = MessageType.Error,
                SpecialInstruction = UnexpectedResponseSpecialType.CloseClient
            };

            var read = new QuickLinkMessage<EchoPayload>(written.ToXmlString());

            Assert.NotNull(read.UnexpectedResponse);
            Assert.Equal("Lokaler Text", read.UnexpectedResponse.Text);
            Assert.Equal("English text", read.UnexpectedResponse.TextEnUS);
            Assert.Equal(MessageType.Error, read.UnexpectedResponse.Level);
            Assert.Equal(UnexpectedResponseSpecialType.CloseClient, read.UnexpectedResponse.SpecialInstruction);
        }

        #region Replies

        /// <summary>
        /// The client side as the program joins it: a communications manager sending through a
        /// QuickLinkSender.
        /// </summary>
        private class TestCommunicationsManager : QuickLinkCommunicationsManager
        {
            /// <summary>
            /// Sets the QuickLinkSender that the sends in these tests go through.
            /// </summary>
            public TestCommunicationsManager()
                : base(null)
            {
                Sender = new QuickLinkSender();
            }

            /// <summary>
            /// Opens no socket; it only stores the end point that the send overrides below pass on.
            /// </summary>
            public override bool Connect(IPEndPoint ipEndPoint)
            {
                IPEndPoint = ipEndPoint;
                return true;
            }

            /// <summary>
            /// Forwards to the base overload that takes an end point, using the one stored by
            /// Connect.
            /// </summary>
            public override bool SendMessage(IMessage message, out string responseMessageXml)
            {
                return SendMessage(message, IPEndPoint, out responseMessageXml);
            }

            public override bool SendRawText(string text, MustRespondType mustRespond, out string responseMessageXml)
            {
                return SendRawText(text, IPEndPoint, mustRespond, out responseMessageXml);
            }
        }

        /// <summary>
        /// Answers one request on 127.0.0.1 with the reply that makeReply builds from it.
        /// </summary>
        private static string SendThroughLoopbackHub(Func<QuickLinkMessage<EchoPayload>, IMessage> makeReply, out bool accepted, out string replyXml)
        {
            // Port 0 lets the system pick a free port; the client reads the real port back from
            // LocalEndpoint.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            string reply = null;
            // The hub answers exactly one connection and then ends, so each call of this method
            // handles one request.
            var hub = Task.Run(() =>
            {
                using (var client = listener.AcceptTcpClient())
                {
                    var stream = client.GetStream();
                    var received = new List<byte>();
                    var buffer = new byte[4096];
                    // size starts at -1, so the loop keeps reading until a size can be parsed from
                    // the header and that many bytes have arrived; a read of 0 means the client
                    // closed and stops the loop early.
                    int size = -1;
                    while (size <= 0 || received.Count < size)
                    {
                        int count = stream.Read(buffer, 0, buffer.Length);
                        if (count <= 0)
                        {
                            break;
                        }

                        received.AddRange(buffer.Take(count));
                        // The size is parsed again from all bytes received so far, because the
                        // header may not be complete after a single read.
                        size = MessageHelper.GetMessageSize(Encoding.UTF8.GetString(received.ToArray()));
                    }

                    var request = new QuickLinkMessage<EchoPayload>(Encoding.UTF8.GetString(received.ToArray()));
                    // Kept in the captured variable so the caller can compare the exact text the
                    // hub sent with what the manager returned.
                    reply = makeReply(request).ToXmlString();
                    byte[] bytes = Encoding.UTF8.GetBytes(reply);
                    stream.Write(bytes, 0, bytes.Length);
                }
            });

            try
            {
                var manager = new TestCommunicationsManager();
                manager.SuppressUnexpectedResponseMessage = true;
                manager.Connect(new IPEndPoint(IPAddress.Loopback, ((IPEndPoint)listener.LocalEndpoint).Port));
                string response;
                // The é is two bytes in UTF-8, so the request's byte size differs from its
                // character count.
                accepted = manager.SendMessage(NewEcho("ping é"), out response);
                // Waits for the hub task, so reply is set before it is read; the test fails if the
                // hub has not finished within 30 seconds.
                Assert.True(hub.Wait(TimeSpan.FromSeconds(30)));
                replyXml = reply;
                return response;
            }
            finally
            {
                // Runs even when an assertion fails, so the port is released before the next call.
                listener.Stop();
            }
        }

        /// <summary>
        /// The reply uses DoNotRespond and a hub-to-client vector, as a hub's answer would.
        /// </summary>
        private static QuickLinkMessage<EchoPayload> Answer(QuickLinkMessage<EchoPayload> request)
        {
            // Built from the request, so it carries the request's GUID.
            return new QuickLinkMessage<EchoPayload>(new EchoPayload(request.Payload.Text), request,
                MustRespondType.DoNotRespond, new MessageVector(MessageVectorEnum.HubToClient));
        }

        [Fact]
        public void ReplyIsAcceptedOnlyWithTheRequestsGuidAndAMessageIdAboveZero()
        {
            bool accepted;
            string replyXml;

            string response = SendThroughLoopbackHub(Answer, out accepted, out replyXml);
            Assert.True(accepted);
            // An accepted reply comes back as exactly the text the hub wrote.
            Assert.Equal(replyXml, response);
            Assert.Equal("ping é", new QuickLinkMessage<EchoPayload>(response).Payload.Text);

            // Another GUID: the communications manager puts an error message in place of the reply.
            response = SendThroughLoopbackHub(request =>
            {
                var reply = Answer(request);
                // Only the GUID changes; the message id and payload stay as in the accepted case.
                reply.MessageInfo.Guid = Guid.NewGuid();
                return reply;
            }, out accepted, out replyXml);
            Assert.False(accepted);
            Assert.NotEqual(replyXml, response);
            // The text in place of the reply is still a message and reads back with an unexpected
            // response.
            Assert.NotNull(new QuickLinkMessage<GenericPayload>(response).UnexpectedResponse);

            // A message id of 0: the sender does not take it as a reply.
            response = SendThroughLoopbackHub(request =>
            {
                var reply = Answer(request);
                // Everything else matches the accepted case, so the message id alone decides this
                // rejection.
                reply.MessageID = 0;
                return reply;
            }, out accepted, out replyXml);
            Assert.False(accepted);
        }

        #endregion

        #region Payloads with lists

        [Fact]
        public void LicensingPayloadWithListsReadsBack()
        {
            // Two users and one lent entry check that list order and every item field survive the
            // round trip.
            var payload = new ListOfUsersForProductPayload { Product = Product.QuickLink, NumberAvailable = 3 };
            payload.UserList.Add(new UserForProduct { Name = "ann", Computer = "PC1", SeatTypeName = "Floating", LevelName = "Admin", Database = "Main" });
            payload.UserList.Add(new UserForProduct { Name = "bob", Computer = "PC2", SeatTypeName = "Named", LevelName = "User", Database = "Main" });
            payload.LentList.Add(new LentForProduct { Name = "cid", LevelName = "User", DueBackUTC = new DateTime(2030, 1, 31, 8, 0, 0) });
            var written = new QuickLinkMessage<ListOfUsersForProductPayload>(payload, LicensingMessageIds.ListOfUsersForProduct, 150,
                MustRespondType.DoNotRespond, new MessageVector(MessageVectorEnum.HubToClient));

            var read = new QuickLinkMessage<ListOfUsersForProductPayload>(written.ToXmlString()).Payload;

            Assert.Equal(Product.QuickLink, read.Product);
            Assert.Equal(3, read.NumberAvailable);
            // UserForProduct's ToString joins name, computer and database with slashes, as the
            // expected strings show.
            Assert.Equal(new[] { "ann/PC1/Main", "bob/PC2/Main" }, read.UserList.Select(u => u.ToString()).ToArray());
            Assert.Equal(new[] { "Admin", "User" }, read.UserList.Select(u => u.LevelName).ToArray());
            Assert.Equal(new[] { "Floating", "Named" }, read.UserList.Select(u => u.SeatTypeName).ToArray());
            // Assert.Single fails unless there is exactly one item and returns it.
            var lent = Assert.Single(read.LentList);
            Assert.Equal("cid", lent.Name);
            Assert.Equal("User", lent.LevelName);
            Assert.Equal(new DateTime(2030, 1, 31, 8, 0, 0), lent.DueBackUTC);
        }

        [Fact]
        public void BackupAndRestoreListsReadBackFromTheirJsonPayload()
        {
            // The hub sends backup lists and logs as JSON inside a JsonPayload.
            var backups = new BackupItemList(Product.DataLink)
            {
                new BackupItem { ID = 1, BackupName = "Nightly", BackupType = BackupTypes.FolderBased, Product = Product.DataLink, Source = @"C:\Data", DestinationPath = @"D:\Backups", Time = new DateTime(1, 1, 1, 2, 30, 0) },
                new BackupItem { ID = 2, BackupName = "Weekly", BackupType = BackupTypes.FolderBased, Product = Product.DataLink, Encrypt = true, Overwrite = true }
            };
            var logs = new List<BackupLogItem>
            {
                new BackupLogItem { LogID = 7, BackupID = 1, BackupName = "Nightly", SizeCompressed = 1024, SizeUncompressed = 4096, FileExists = true }
            };

            // JsonConvert turns the list into a string, and the message carries that string inside
            // its XML.
            var backupsMessage = new QuickLinkMessage<JsonPayload>(new JsonPayload { Json = JsonConvert.SerializeObject(backups) },
                BackupAndRestoreMessageIds.GetListOfScheduledBackupInformationID, 151, MustRespondType.DoNotRespond, new MessageVector(MessageVectorEnum.HubToClient));
            var logsMessage = new QuickLinkMessage<JsonPayload>(new JsonPayload { Json = JsonConvert.SerializeObject(logs) },
                BackupAndRestoreMessageIds.GetListOfBackupLogsID, 151, MustRespondType.DoNotRespond, new MessageVector(MessageVectorEnum.HubToClient));

            // The backup list is read back through the client's handler, while the log list is
            // deserialized directly from the payload's JSON below.
            BackupItemList readBackups = HandleBackupMessagesClient.HandleBackupList(new QuickLinkMessage<JsonPayload>(backupsMessage.ToXmlString()));
            var readLogsPayload = new QuickLinkMessage<JsonPayload>(logsMessage.ToXmlString()).Payload;

            Assert.Equal(new[] { "Nightly", "Weekly" }, readBackups.Select(b => b.BackupName).ToArray());
            Assert.Equal(@"C:\Data", readBackups[0].Source);
            Assert.Equal(new DateTime(1, 1, 1, 2, 30, 0), readBackups[0].Time);
            Assert.True(readBackups[1].Encrypt);
            // IsJson must be true for the read payload before its Json text is deserialized.
            Assert.True(readLogsPayload.IsJson);
            var log = Assert.Single(JsonConvert.DeserializeObject<List<BackupLogItem>>(readLogsPayload.Json));
            Assert.Equal(7, log.LogID);
            Assert.Equal(4096, log.SizeUncompressed);
        }

        #endregion
    }
}
