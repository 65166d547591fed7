using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraGrid;
using DorsaVo.Common.Interface;
using DorsaVo.Common.Services;
using DorsaVo.Common.Tools;
using Brimeto.Exe.QuickLink.ManagementStudio;
using Brimeto.QuickLink.Client;
using Brimeto.QuickLink.Client.Ux;
using Brimeto.QuickLink.Core;
using Brimeto.QuickLink.HubStandIn;
using Brimeto.QuickLink.Management.StudioUx.ButtonUxFeatures;
using Brimeto.QuickLink.Messages.Management;
using Xunit;
using Xunit.Abstractions;

namespace QuickLink.Tests
{
    /// <summary>
    /// The hub status control of the start page, and what the hub sends the studio
    /// (broadcast, hub events, ping), with the studio's own client logged on to the hub stand-in.
    /// </summary>
    [Collection("CreationFactory")]
    public class HubStatusAndEventsTests
    {
        private readonly ITestOutputHelper output;

        public HubStatusAndEventsTests(ITestOutputHelper output)
        {
            this.output = output;
        }

        [Fact]
        public void HubStatusFillsItsTablesFromTheHub()
        {
            LoggedOn(output, (hub, client) =>
            {
                var status = CreationFactory.Factory.Get<HubStatusUserControl>();
                status.Initialize();

                // 254/113: the hub's agents; 254/114: this studio's seat, its listener, the counts.
                Assert.Equal(HubServer.HubAgents().Values.Count(), Table(status, "Agents").Rows.Count);
                DataTable seats = Table(status, "SeatsInUse");
                Assert.Equal(hub.Connections().Single().SeatId, seats.Rows.Cast<DataRow>().Single().Field<Guid>("SeatId"));
                Assert.Equal(client.ListenerEndPoint.ToString(), seats.DataSet.Tables["SeatConnections"].Rows[0]["IPEndPoint"]);
                Assert.NotEmpty(Table(status, "SeatCounts").Rows);

                // 254/128 when the hub reports a locked licence: the hub holds none.
                status.HubEventNotification(hub, QuickLinkEventTopicNames.HubEventNotification, new EventBrokerArgs(new HubEventInfo(Product.Management, HubEvent.LockedLicenseDetected)));
                Assert.Empty(Table(status, "LockedLicenses").Rows);
                CreationFactory.Factory.Release(status);
                status.Dispose();
            });
        }

        [Fact]
        public void BroadcastIsKeptInMessagesReceived()
        {
            // The broadcast payload reads the entry assembly (the studio's exe), which xunit's
            // AppDomain lacks: the job runs in a domain of its own that has one.
            MessagesTests.ProgramDomain.Run(BroadcastJob);
        }

        private static void BroadcastJob()
        {
            LoggedOn(null, (hub, client) =>
            {
                // The main form shows the hub's messages and keeps them in the message store.
                var studio = CreationFactory.Factory.Get<QuickLinkManagementStudioForm>();
                try
                {
                    string text = "Backup tonight " + Guid.NewGuid().ToString("N");
                    Assert.Equal(1, hub.Broadcast(text, "Admin", BroadcastMessageTo.All));
                    Assert.True(WaitFor(() => client.MessageStore.ToList().Any(m => m.Text.StartsWith(text) && m.Text.EndsWith("Admin"))));
                }
                finally
                {
                    CreationFactory.Factory.Release(studio);
                    studio.Dispose();
                }
            });
        }

        [Fact]
        public void OfflineArmsTheShutDownTimerAndOnlineStopsIt()
        {
            LoggedOn(output, (hub, client) =>
            {
                var timer = (System.Timers.Timer)typeof(QuickLinkClientListener).GetField("hubOfflineTimer", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(StudioOnHub.Listener(client));
                IState state = CreationFactory.Factory.GetInterfacedInstance<IState>();
                try
                {
                    Assert.Equal(1, hub.SendHubEvent(HubEvent.Offline, "maintenance"));
                    Assert.True(WaitFor(() => timer.Enabled));
                    Assert.False(state.GetState<bool>(QuickLinkStates.HubIsOnline));
                    Assert.Equal(15 * 60 * 1000, timer.Interval);

                    Assert.Equal(1, hub.SendHubEvent(HubEvent.Started, null));
                    Assert.True(WaitFor(() => !timer.Enabled));
                    Assert.True(state.GetState<bool>(QuickLinkStates.HubIsOnline));
                }
                finally
                {
                    // Armed, it would close every process of the test host's name.
                    timer.Enabled = false;
                }
            });
        }

        [Fact]
        public void PingIsAnswered()
        {
            LoggedOn(output, (hub, client) =>
            {
                Assert.EndsWith(": answered, Success=True", hub.Ping().Single());
            });
        }

        [Fact]
        public void ForcePingReachesTheHub()
        {
            LoggedOn(output, (hub, client) =>
            {
                DateTime lastSeen = hub.Connections().Single().LastSeen;
                Thread.Sleep(50);
                ForcePingUxButton.ForcePing(null);
                Assert.True(WaitFor(() => hub.Connections().Single().LastSeen > lastSeen));
            });
        }

        [Fact]
        public void UserDataSetModeTogglesTheStateAndItsButton()
        {
            ProgramStartUp.Start();
            IState state = CreationFactory.Factory.GetInterfacedInstance<IState>();
            bool before = state.GetState<bool>(QuickLinkStateNames.UserDataSetModeIsFull);
            var button = new BarButtonItem();

            UserDataSetMode.ToggleUserDataSetMode(button);
            Assert.Equal(!before, state.GetState<bool>(QuickLinkStateNames.UserDataSetModeIsFull));
            Assert.Equal(BarButtonStyle.Check, button.ButtonStyle);
            Assert.Equal(!before, button.Down);

            UserDataSetMode.ToggleUserDataSetMode(button);
            Assert.Equal(before, state.GetState<bool>(QuickLinkStateNames.UserDataSetModeIsFull));
            Assert.Equal(before, button.Down);
        }

        /// <summary>
        /// Starts a hub on a free loopback port and logs the studio's client on to it, listening.
        /// </summary>
        private static void LoggedOn(ITestOutputHelper output, Action<HubServer, IQuickLinkClientCommunicationsManager> test)
        {
            StudioOnHub.LoggedOn(output, WaitFor, (hub, client) =>
            {
                // The studio gives the hub its listener on 127.0.0.1 (Connection/ListenerAddress).
                Assert.Equal(client.ListenerEndPoint, hub.Connections().Single().Listener);
                test(hub, client);
            });
        }

        /// <summary>
        /// The table a grid of the control shows, found by the data member it is bound to.
        /// </summary>
        private static DataTable Table(Control control, string dataMember)
        {
            GridControl grid = Descendants(control).OfType<GridControl>().Single(g => g.DataMember == dataMember);
            return ((DataSet)grid.DataSource).Tables[dataMember];
        }

        private static IEnumerable<Control> Descendants(Control control)
        {
            foreach (Control child in control.Controls)
            {
                yield return child;
                foreach (Control descendant in Descendants(child))
                {
                    yield return descendant;
                }
            }
        }

        private static bool WaitFor(Func<bool> condition)
        {
            for (int wait = 0; wait < 100 && !condition(); wait++)
            {
                Thread.Sleep(100);
            }

            return condition();
        }
    }
}
