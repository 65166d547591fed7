using System;
using System.IO;
using System.Net;
using System.Reflection;
using System.Threading;
using DorsaVo.Common.Interface;
using DorsaVo.Common.Services;
using DorsaVo.Common.Tools;
using Brimeto.QuickLink.Client;
using Brimeto.QuickLink.HubStandIn;
using Xunit;
using Xunit.Abstractions;

namespace QuickLink.Tests
{
    /// <summary>
    /// What the tests that run the studio's client against the hub stand-in share: the hub's data
    /// folder, the client as the factory gives it, its listener, connecting and disconnecting.
    /// </summary>
    internal static class StudioOnHub
    {
        /// <summary>
        /// A data folder of its own in the temp folder, with the stand-in's HubData.xml.
        /// </summary>
        internal static string NewDataDirectory(string prefix = "QuickLinkHubTest")
        {
            string dataDirectory = Path.Combine(Path.GetTempPath(), prefix + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dataDirectory);
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, HubServer.DataFileName), Path.Combine(dataDirectory, HubServer.DataFileName));
            return dataDirectory;
        }

        /// <summary>
        /// The studio's client from the factory. The test host has no entry assembly to take the
        /// version from; the code's own override stands in.
        /// </summary>
        internal static IQuickLinkClientCommunicationsManager Client()
        {
            var factory = CreationFactory.Factory;
            var client = factory.GetInterfacedInstance<IQuickLinkClientCommunicationsManager>();
            factory.GetInterfacedInstance<IState>().SetState("Client.Communications.ProductVersionOverride", "1.0.0.0");
            client.KillIfOldServerVersion = false;
            client.SuppressUnexpectedResponseMessage = true;
            return client;
        }

        internal static void Connect(IQuickLinkClientCommunicationsManager client, HubServer hub)
        {
            Assert.True(client.Connect(new IPEndPoint(IPAddress.Loopback, hub.Port)));
        }

        /// <summary>
        /// Logs the client off and stops its listener (a listener left running holds the test host open).
        /// </summary>
        internal static void Disconnect(IQuickLinkClientCommunicationsManager client)
        {
            client.Disconnect();
            ((DorsaVoCommunicationsManager)client).StopListening();
        }

        /// <summary>
        /// Starts a hub on a free loopback port and logs the studio's client on to it, listening
        /// (waiting with the caller's waitFor); the data folder goes when the test ends.
        /// </summary>
        internal static void LoggedOn(ITestOutputHelper output, Func<Func<bool>, bool> waitFor, Action<HubServer, IQuickLinkClientCommunicationsManager> test)
        {
            ProgramStartUp.Start();
            string dataDirectory = NewDataDirectory();
            try
            {
                using (var hub = new HubServer(dataDirectory, line => { if (output != null) { output.WriteLine(line); } }))
                {
                    hub.Start(0);
                    var client = Client();
                    Listen(client, waitFor);
                    Connect(client, hub);
                    try
                    {
                        test(hub, client);
                    }
                    finally
                    {
                        Disconnect(client);
                    }
                }
            }
            finally
            {
                Directory.Delete(dataDirectory, true);
            }
        }

        /// <summary>
        /// The client is one for the whole test run, and each test stops its listener when it ends; it
        /// is started again as the client's worker starts it.
        /// </summary>
        internal static void Listen(IQuickLinkClientCommunicationsManager client, Func<Func<bool>, bool> waitFor)
        {
            IDorsaVoListener listener = Listener(client);
            if (listener.CancelListening)
            {
                Assert.True(waitFor(() => listener.ListenerEndPoint.Port == 0));
                new Thread(listener.StartListening) { IsBackground = true }.Start();
            }

            Assert.True(waitFor(() => listener.ListenerEndPoint.Port > 0 && !listener.CancelListening));
        }

        internal static IDorsaVoListener Listener(IQuickLinkClientCommunicationsManager client)
        {
            return (IDorsaVoListener)typeof(DorsaVoCommunicationsManager).GetProperty("Listener", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(client);
        }
    }
}
