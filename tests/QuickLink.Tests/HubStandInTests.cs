using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using Newtonsoft.Json;
using DorsaVo.Common.Data;
using DorsaVo.Common.Interface;
using DorsaVo.Common.Interface.Security;
using DorsaVo.Common.Services;
using DorsaVo.Common.Tools;
using Brimeto.QuickLink.Client;
using Brimeto.QuickLink.Core;
using Brimeto.QuickLink.HubStandIn;
using Brimeto.QuickLink.ManagementStudio.Core;
using Brimeto.QuickLink.Messages.BackupAndRestore;
using Brimeto.QuickLink.Messages.Licensing;
using Brimeto.QuickLink.Messages.Management;
using Xunit;
using Xunit.Abstractions;

namespace QuickLink.Tests
{
    /// <summary>
    /// The studio's own client (IQuickLinkClientCommunicationsManager as the studio core's
    /// QuickLinkManagementStudioFactory binds it) logs on to the hub stand-in on 127.0.0.1 and asks
    /// one thing of each message group.
    /// </summary>
    [Collection("CreationFactory")]
    public class HubStandInTests
    {
        private readonly ITestOutputHelper output;

        public HubStandInTests(ITestOutputHelper output)
        {
            this.output = output;
            // xunit makes a new instance for each fact, so the program's factory is started before
            // every test in this class.
            ProgramStartUp.Start();
        }

        [Fact]
        public void StudioLogsOnToTheHubStandInAndIsAnswered()
        {
            string dataDirectory = StudioOnHub.NewDataDirectory();
            string source = Path.Combine(dataDirectory, "Drawings");
            Directory.CreateDirectory(source);
            // One small file is enough for the backup run below to have something to copy into the
            // Copies folder.
            File.WriteAllText(Path.Combine(source, "plan.txt"), "plan");

            var factory = CreationFactory.Factory;

            using (var hub = new HubServer(dataDirectory, line => output.WriteLine(line)))
            {
                // Connect is given the hub object itself and not a port number, so the port the
                // hub ends up on does not matter to the test.
                hub.Start(0);
                var client = StudioOnHub.Client();
                Assert.NotNull(client);
                string response;
                try
                {
                    // The client makes its listener on a worker thread that may still be running.
                    for (int wait = 0; wait < 100 && !HasListener(client); wait++)
                    {
                        // At most 100 waits of 100 ms, about ten seconds. The loop does not fail
                        // by itself, so a listener that never appears only shows up later in
                        // Connect or the asserts.
                        System.Threading.Thread.Sleep(100);
                    }

                    // Handshake: 254/100, 150/120, 254/115.
                    StudioOnHub.Connect(client, hub);
                    // Exactly one connection means the handshake registered a single seat for this
                    // client.
                    Assert.Single(hub.Connections());
                    // The hub holds no licence, so the basic licence information from the
                    // handshake reports Invalid.
                    Assert.Equal(UniLicenseType.Invalid, client.GetBasicLicenseInformationPayload().UniLicenseType);

                    // Management: the hub name (254/117) and the employees (254/120), with the administrator.
                    bool isUserDefined;
                    Assert.Equal(Environment.MachineName, client.GetHubName(out isUserDefined));
                    Assert.False(isUserDefined);
                    var employees = new QuickLinkMessage<EmptyPayload>(new EmptyPayload(), ManagementMessageIds.GetEmployeesDatasetID, 254, MustRespondType.Respond, new MessageVector(MessageVectorEnum.ClientRequest));
                    Assert.True(client.SendMessage(employees, out response));
                    // The answer is read as a DataSetPayload. Single fails if the Employee table
                    // has no row for admin or has more than one.
                    DataRow admin = new QuickLinkMessage<DataSetPayload>(response).Payload.GetDataSet().Tables["Employee"].Select("LoginName = 'admin'").Single();
                    // The hub's stored value is compared with EmployeeBase's own encryption of the
                    // same password.
                    Assert.Equal(EmployeeBase.GetEncryptedPassword("admin"), admin["EncryptedPassword"]);

                    // Licensing: the hub holds no licence, so lending a seat (150/106) is refused.
                    var licensing = new ClientLicensingManager(client, factory.GetInterfacedInstance<IState>(), null);
                    Assert.Null(licensing.CanLendSeat("someone", Product.AutoBidMechanical, AccessType.Enterprise, DateTime.Today.AddDays(30)));
                    var lend = new QuickLinkMessage<GetRequestLendSeatPayload>(new GetRequestLendSeatPayload(), 106, 150, MustRespondType.Yes, new MessageVector(MessageVectorEnum.Client));
                    // A refused request makes SendMessage return false, but the out string still
                    // carries the refusal, which is parsed below.
                    Assert.False(client.SendMessage(lend, out response));
                    var refusal = new QuickLinkMessage<SuccessfulPayload>(response);
                    Assert.False(refusal.Payload.Success);
                    // The refusal's reason is carried in UnexpectedResponse.Text, not in the
                    // payload.
                    Assert.Contains("holds no licence", refusal.UnexpectedResponse.Text);

                    // Backup and restore: a job saved (151/102) is listed (151/101); run, it has a log (151/104).
                    var job = new BackupInformationPayload { BackupName = "Drawings", Product = Product.AutoBidMechanical, Source = source, DestinationPath = Path.Combine(dataDirectory, "Copies"), ScheduledTime = "23:30" };
                    Assert.True(client.SendMessage(new QuickLinkMessage<BackupInformationPayload>(job, 102, 151, MustRespondType.Yes, new MessageVector(MessageVectorEnum.Local)), out response));
                    Assert.True(new QuickLinkMessage<SuccessfulPayload>(response).Payload.Success);
                    var list = new BackupInformationPayload { Product = Product.AutoBidMechanical, RequestJson = true };
                    // With RequestJson set, the answer is a JsonPayload that HandleBackupList
                    // turns into items. Single checks that the job saved above is the only one.
                    Assert.True(client.SendMessage(new QuickLinkMessage<BackupInformationPayload>(list, 101, 151, MustRespondType.Yes, new MessageVector(MessageVectorEnum.ToServer)), out response));
                    BackupItem saved = HandleBackupMessagesClient.HandleBackupList(new QuickLinkMessage<JsonPayload>(response)).Single();
                    Assert.Equal("Drawings", saved.BackupName);
                    // The logs are requested right after this call, so the test relies on the run
                    // having written its log by the time RunBackup returns.
                    hub.RunBackup(hub.FindBackup("Drawings"), "Test", false);
                    var logs = new GetBackupLogsRequestPayload { Product = Product.AutoBidMechanical, BackupID = saved.ID, RequestJson = true };
                    Assert.True(client.SendMessage(new QuickLinkMessage<GetBackupLogsRequestPayload>(logs, 104, 151, MustRespondType.Yes, new MessageVector(MessageVectorEnum.ToServer)), out response));
                    BackupLogItem log = JsonConvert.DeserializeObject<List<BackupLogItem>>(new QuickLinkMessage<JsonPayload>(response).Payload.Json).Single();
                    Assert.True(log.Succeeded && log.FileExists);
                    // The copy lands under the log's ActualDestination, inside a folder named
                    // after the backup.
                    Assert.True(File.Exists(Path.Combine(log.ActualDestination, "Drawings", "plan.txt")));
                }
                finally
                {
                    // Disconnect sits in a finally so the hub drops the seat even when an assert
                    // above fails.
                    StudioOnHub.Disconnect(client);
                }

                // 254/104 (no answer awaited) dropped the connection.
                for (int wait = 0; wait < 50 && hub.Connections().Count > 0; wait++)
                {
                    // Up to 50 waits of 100 ms, about five seconds, for the hub to notice that the
                    // connection is gone.
                    System.Threading.Thread.Sleep(100);
                }

                Assert.Empty(hub.Connections());
            }

            // This is reached only when every assert passed, so a failed run leaves its data
            // directory behind.
            Directory.Delete(dataDirectory, true);
        }

        private static bool HasListener(IQuickLinkClientCommunicationsManager client)
        {
            try
            {
                // Until the client has made its listener, this getter can throw
                // NullReferenceException; the catch counts that as no listener yet.
                return client.ListenerEndPoint != null;
            }
            catch (NullReferenceException)
            {
                return false;
            }
        }
    }
}
