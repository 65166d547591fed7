using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DorsaVo.Common.Interface;
using DorsaVo.Common.Interface.Ux;
using DorsaVo.Common.Services;
using DorsaVo.Common.Ux;
using Brimeto.QuickLink.Client.Ux;
using Brimeto.QuickLink.Core.Ux;
using Brimeto.QuickLink.HubStandIn;
using Brimeto.QuickLink.Management.StudioUx;
using Xunit;
using Xunit.Abstractions;

namespace QuickLink.Tests
{
    /// <summary>
    /// The Help page (help file, F1, about box, resources), each feature opened or
    /// launched as the studio's navigation does.
    /// </summary>
    [Collection("CreationFactory")]
    public class HelpTests
    {
        private const string CustomerInteropWebSiteKey = "Common.ProductInformationCore.CustomerInteropWebSite";
        private const ConfigurationStoreType DebugTestingStoreType = ConfigurationStoreType.CrossApplication | ConfigurationStoreType.User;

        private readonly ITestOutputHelper output;

        public HelpTests(ITestOutputHelper output)
        {
            this.output = output;
        }

        [Fact]
        public void HelpOpensTheProgramsHelpFileAndF1TheShownFeaturesTopic()
        {
            ProgramStartUp.Start();
            IHelp help = CreationFactory.Factory.GetInterfacedInstance<IHelp>();
            Assert.True(File.Exists(help.HelpFileName));
            string page = new Uri(help.HelpFileName).AbsoluteUri;
            var log = new LogRecorder();
            EventBroker.Register(log);
            try
            {
                // Open Help File: the feature's launch method, as the main form's LaunchFeature calls it.
                IStudioUxFeature openHelpFile = MessagesTests.Workspace.Feature(typeof(HelpUxButton), "OpenHelpFile");
                openHelpFile.FeatureType.GetMethod(openHelpFile.LaunchMethod).Invoke(null, new[] { openHelpFile.Data });

                // F1 on Messages Received: the main form asks for the shown feature's topic.
                IStudioUxFeature shown = MessagesTests.Workspace.Feature(typeof(MessageReceivedUserControl), "MessageReceived");
                help.ShowHelpByTopicID(null, shown.HelpContextID);
            }
            finally
            {
                EventBroker.Unregister(log);
            }

            // The shell opens the page (here it has no opener, and the code's own error path logs
            // the address it could not open).
            string[] opened = log.Messages.Where(message => message.StartsWith("Could not open the help file ")).Select(message => message.Substring("Could not open the help file ".Length)).ToArray();
            Assert.Equal(new[] { page, page + "#298" }, opened);
            Assert.Contains("id=\"298\"", File.ReadAllText(help.HelpFileName));
        }

        [Fact]
        public void AboutBoxShowsTheProgramsFullVersion()
        {
            ProgramStartUp.Start();
            using (var workspace = new MessagesTests.Workspace())
            {
                var about = (GenericStudioUserControl)workspace.Open(typeof(GenericStudioUserControl), "AboutBox");
                var box = MessagesTests.Field<HelpAboutUserControl>(about, "userControl");
                Assert.Same(about, box.Parent);
                string version = CreationFactory.Factory.GetInterfacedInstance<IProductInformation>().ProductVersionFull;
                Assert.Equal("Version " + version, MessagesTests.Field<Control>(box, "fullVersionLabel").Text);
            }
        }

        [Fact]
        public void ResourcesFetchTheirScriptFromTheCustomerWebSiteAndShowTheErrorWhenItIsDown()
        {
            ProgramStartUp.Start();
            var reported = new List<string>();
            IConfigurationStore store = CreationFactory.Factory.GetInterfacedInstance<IConfigurationStore>();
            using (var site = new HubWebSite(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, HubWebSite.FolderName), line => { lock (reported) { reported.Add(line); } output.WriteLine(line); }))
            using (var workspace = new MessagesTests.Workspace())
            using (var boxes = new MessagesTests.MessageBoxWatcher())
            {
                site.Start(0);
                // The setting that points the studio's customer interop web site at the stand-in.
                store.Write(DebugTestingStoreType, "DebugTesting", "DebugTestingStore", CustomerInteropWebSiteKey, "127.0.0.1:" + site.Port);
                try
                {
                    var resources = (GenericStudioUserControl)workspace.Open(typeof(GenericStudioUserControl), "ResourcesAbout");
                    var list = MessagesTests.Field<HelpResourceListUserControl>(resources, "userControl");
                    List<HelpResourceUserControl> entries = Descendants(list).OfType<HelpResourceUserControl>().ToList();
                    Assert.Equal(4, entries.Count);
                    var goToWebSite = MessagesTests.Field<DevExpress.XtraEditors.SimpleButton>(entries[0], "resourceButton");

                    // Go to web site: the script is fetched, then its page handed to the shell (which
                    // has no opener here: Execute returns false and its message is shown, nothing throws).
                    Exception launch = Record.Exception(() => goToWebSite.PerformClick());
                    Assert.Null(launch);
                    lock (reported)
                    {
                        Assert.Contains(reported, line => line.EndsWith("GET /companywebsite.xml: 200"));
                    }

                    // With the web site down the code's own message is shown.
                    site.Dispose();
                    boxes.Texts.Clear();
                    goToWebSite.PerformClick();
                    Assert.Contains("Problem finding/launching latest interop file for CompanyWebSite.", boxes.Texts);
                }
                finally
                {
                    store.DeleteValue(DebugTestingStoreType, "DebugTesting", "DebugTestingStore", CustomerInteropWebSiteKey);
                }
            }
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

        /// <summary>
        /// Notes the messages the program logs through its event broker.
        /// </summary>
        public class LogRecorder
        {
            private readonly List<string> messages = new List<string>();

            public List<string> Messages
            {
                get
                {
                    lock (messages)
                    {
                        return new List<string>(messages);
                    }
                }
            }

            [EventSubscriber(EventTopicNames.LogMessage)]
            public bool Record(object sender, string eventTopic, EventBrokerArgs e)
            {
                var info = e.Data as LogMessageInfo;
                if (info != null)
                {
                    lock (messages)
                    {
                        messages.Add(info.Message);
                    }
                }

                return true;
            }
        }
    }
}
