// Stands in for the QuickLink Hub program: starts the hub on 127.0.0.1 and reads commands from its console.
using System;
using System.IO;
using System.Linq;
using System.Threading;
using DorsaVo.Common.Interface;
using DorsaVo.Common.Services;
using Brimeto.QuickLink.Core;
using Brimeto.QuickLink.Messages.BackupAndRestore;
using Brimeto.QuickLink.Messages.Management;

namespace Brimeto.QuickLink.HubStandIn
{
    public static class Program
    {
        private const string Usage =
@"Commands:
  broadcast <text>     show a text in every studio (254/105)
  offline | online     tell the studios the hub goes offline or is back (254/108)
  ping                 ping every studio; each answers (254/118)
  close [<text>]       make every studio close (254/106)
  runbackup <name|id>  run a backup job now
  backups              list the backup jobs
  connections          list the studios logged on
  quit                 stop the hub";

        /// <summary>
        /// QuickLinkHub.exe [--port N] [--data DIR] [--web-port W]: N defaults to 31958, the studio's
        /// default Logon port; DIR, where HubData.xml is read and HubState.json kept, to the hub's
        /// folder; W, the port of the customer interop web site stand-in, to 31959, the studio's
        /// default site (0: no web site).
        /// </summary>
        public static int Main(string[] args)
        {
            int port = HubServer.DefaultPort;
            int webPort = HubWebSite.DefaultPort;
            string dataDirectory = AppDomain.CurrentDomain.BaseDirectory;
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                if (args[i] == "--port")
                {
                    port = int.Parse(args[i + 1]);
                }
                else if (args[i] == "--web-port")
                {
                    webPort = int.Parse(args[i + 1]);
                }
                else if (args[i] == "--data")
                {
                    dataDirectory = Path.GetFullPath(args[i + 1]);
                }
            }

            CreationFactory.Factory.CompositionRootAssemblies.Add(typeof(QuickLinkFactory).Assembly);

            using (var hub = new HubServer(dataDirectory, Console.WriteLine))
            using (var webSite = new HubWebSite(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, HubWebSite.FolderName), Console.WriteLine))
            {
                try
                {
                    hub.Start(port);
                }
                catch (Exception exception)
                {
                    Console.Error.WriteLine("The hub could not start: {0}", exception.Message);
                    return 1;
                }

                // The hub serves without its web site, which only the studio's Help resources use.
                if (webPort > 0)
                {
                    try
                    {
                        webSite.Start(webPort);
                    }
                    catch (Exception exception)
                    {
                        Console.Error.WriteLine("The customer interop web site could not start on port {0}: {1}", webPort, exception.Message);
                    }
                }

                Console.WriteLine("Type help for the commands.");
                string line;
                while ((line = Console.In.ReadLine()) != null)
                {
                    if (!Execute(hub, line.Trim()))
                    {
                        return 0;
                    }
                }

                // Started in the background, stdin is closed: keep serving until the process is
                // stopped (all the hub keeps is saved at each change).
                Thread.Sleep(Timeout.Infinite);
            }

            return 0;
        }

        /// <summary>
        /// False for quit.
        /// </summary>
        private static bool Execute(HubServer hub, string line)
        {
            int space = line.IndexOf(' ');
            string command = (space < 0 ? line : line.Substring(0, space)).ToLowerInvariant();
            string argument = space < 0 ? string.Empty : line.Substring(space + 1).Trim();
            switch (command)
            {
                case "":
                    break;
                case "broadcast":
                    Console.WriteLine("Broadcast sent to {0} studio(s).", hub.Broadcast(argument, null, BroadcastMessageTo.All));
                    break;
                case "offline":
                    Console.WriteLine("Hub event Offline sent to {0} studio(s).", hub.SendHubEvent(HubEvent.Offline, argument));
                    break;
                case "online":
                    Console.WriteLine("Hub event Started sent to {0} studio(s).", hub.SendHubEvent(HubEvent.Started, argument));
                    break;
                case "ping":
                    var answers = hub.Ping();
                    answers.ForEach(Console.WriteLine);
                    Console.WriteLine("{0} studio(s) pinged.", answers.Count);
                    break;
                case "close":
                    Console.WriteLine("Forced close sent to {0} studio(s).", hub.CloseStudios(argument, ForceCloseType.All, null, Product.None));
                    break;
                case "runbackup":
                    BackupItem job = hub.FindBackup(argument);
                    if (job == null)
                    {
                        Console.WriteLine("No backup job \"{0}\".", argument);
                    }
                    else
                    {
                        hub.RunBackup(job, "Hub console", false);
                    }

                    break;
                case "backups":
                    foreach (BackupItem item in hub.Backups())
                    {
                        Console.WriteLine("{0} \"{1}\" {2} at {3:HH:mm}: {4} -> {5}", item.ID, item.BackupName, item.Product, item.Time, item.Source, item.BackupToDefault || string.IsNullOrWhiteSpace(item.DestinationPath) ? hub.DefaultBackupPath : item.DestinationPath);
                    }

                    break;
                case "connections":
                    foreach (HubConnection connection in hub.Connections())
                    {
                        Console.WriteLine("{0}, since {1:HH:mm:ss}", connection, connection.Connected);
                    }

                    break;
                case "quit":
                case "exit":
                    return false;
                default:
                    Console.WriteLine(Usage);
                    break;
            }

            return true;
        }
    }
}
