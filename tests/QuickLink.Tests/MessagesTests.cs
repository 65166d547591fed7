using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Windows.Forms;
using DorsaVo.Common.Interface;
using DorsaVo.Common.Services;
using DorsaVo.Common.Ux;
using DorsaVo.Common.Tools;
using Brimeto.QuickLink.Client;
using Brimeto.QuickLink.Client.Ux;
using Brimeto.QuickLink.Core;
using Brimeto.QuickLink.Core.Ux;
using Brimeto.QuickLink.HubStandIn;
using Brimeto.QuickLink.Management.StudioUx;
using Xunit;
using Xunit.Abstractions;

namespace QuickLink.Tests
{
    /// <summary>
    /// The Messages page (tech support request, test messages), Messages Received and the
    /// tech support page, each opened as the studio's navigation opens a feature, its client logged
    /// on to the hub stand-in.
    /// </summary>
    [Collection("CreationFactory")]
    public class MessagesTests
    {
        private readonly ITestOutputHelper output;

        public MessagesTests(ITestOutputHelper output)
        {
            this.output = output;
        }

        [Fact]
        public void TechSupportRequestReachesTheHubWithItsScreenshotAndTheAnswerIsListedInMessagesReceived()
        {
            // The request takes its product version from the entry assembly (the studio's exe), which
            // xunit's AppDomain lacks: the job runs in a domain of its own that has one.
            ProgramDomain.Run(TechSupportRequestJob);
        }

        [Fact]
        public void CrashReportOfTheExceptionDialogReachesTheHub()
        {
            // The report takes its product version from the entry assembly, as the tech support request does.
            ProgramDomain.Run(CrashReportJob);
        }

        /// <summary>
        /// Static, with no test output, because it runs through ProgramDomain; HubSession(null)
        /// keeps the hub's lines only in Reported.
        /// </summary>
        private static void CrashReportJob()
        {
            // What the exception dialog's Continue sends (QuickLinkExceptionHandlerUx.SendException).
            using (var session = new HubSession(null))
            {
                // By the asserts below, the last string becomes the report's Message and the one
                // passed as log lines becomes its TechnicalDetails.
                Brimeto.QuickLink.Core.ExceptionHandler.ExceptionHandlerHelper.SendException(new InvalidOperationException("The grid lost its rows."), null,
                    "log lines", "details", "ann@example.com", "Ann Tester", string.Empty, "It happened on the start page.");

                // The report may be stored after SendException returns, so the test waits until
                // the state file exists and holds exactly one bug report.
                session.WaitFor(() => File.Exists(session.Hub.StatePath) && HubState.Load(session.Hub.StatePath).BugReports.Count == 1);
                StoredBugReport report = HubState.Load(session.Hub.StatePath).BugReports.Single();
                Assert.Equal("It happened on the start page.", report.Message);
                Assert.Equal("log lines", report.TechnicalDetails);
            }
        }

        private static void TechSupportRequestJob()
        {
            using (var session = new HubSession(null))
            using (var workspace = new Workspace())
            {
                var request = (TechSupportRequestUserControl)workspace.Open(typeof(TechSupportRequestUserControl), "TechSupportRequest");
                Field<Control>(request, "nameTextEdit").Text = "Ann Tester";
                Field<Control>(request, "emailAddressTextEdit").Text = "ann@example.com";
                Field<Control>(request, "phoneNumberTextEdit").Text = string.Empty;
                Field<Control>(request, "messageMemoEdit").Text = "The hub status shows no seats.";
                // A 40 by 30 bitmap is used so the screenshot the hub saves can later be checked
                // by its size alone.
                Field<DevExpress.XtraEditors.PictureEdit>(request, "screenshotPictureEdit").Image = new Bitmap(40, 30);

                Field<DevExpress.XtraEditors.SimpleButton>(request, "sendButton").PerformClick();

                // This is read right after the click with no wait, so the test relies on the
                // request having been stored by the time the click returns.
                StoredTechSupportRequest stored = HubState.Load(session.Hub.StatePath).TechSupportRequests.Single();
                Assert.Equal("Ann Tester", stored.ContactName);
                Assert.Equal("ann@example.com", stored.ContactEMail);
                Assert.Equal("The hub status shows no seats.", stored.Message);
                // ScreenShotFile is a path relative to the session's data directory.
                Assert.Equal(new Size(40, 30), Image.FromFile(Path.Combine(session.DataDirectory, stored.ScreenShotFile)).Size);

                // The hub's answer goes to the local message store (an alert), which Messages Received lists.
                string answer = string.Format("as number {0}.", stored.Number);
                // The answer comes back in its own time; WaitFor pumps messages while it waits,
                // and the text is matched by its "as number N." ending.
                session.WaitFor(() => session.Client.MessageStore.Any(message => message.Text.EndsWith(answer)));
                var received = (MessageReceivedUserControl)workspace.Open(typeof(MessageReceivedUserControl), "MessageReceived");
                // The grid is bound to a DataSet, and its ExpectedResponse table holds the listed
                // messages.
                var rows = ((DataSet)Field<DevExpress.XtraGrid.GridControl>(received, "messageGrid").DataSource).Tables["ExpectedResponse"].Rows.Cast<DataRow>();
                Assert.Contains(rows, row => Convert.ToString(row["Text"]).EndsWith(answer));
            }
        }

        [Fact]
        public void TechSupportRequestIsRefusedWithoutAWayToReachTheSenderOrWithABadAddress()
        {
            // This runs in xunit's own domain because the request is refused before anything is
            // sent.
            using (var session = new HubSession(output))
            using (var workspace = new Workspace())
            {
                var request = (TechSupportRequestUserControl)workspace.Open(typeof(TechSupportRequestUserControl), "TechSupportRequest");
                var provider = Field<QpDXValidationProvider>(request, "dxValidationProvider");
                var email = Field<Control>(request, "emailAddressTextEdit");
                var phone = Field<Control>(request, "phoneNumberTextEdit");
                Field<Control>(request, "nameTextEdit").Text = "Ann Tester";
                Field<Control>(request, "messageMemoEdit").Text = "Please call me.";
                var send = Field<DevExpress.XtraEditors.SimpleButton>(request, "sendButton");

                // Neither e-mail nor phone: the form's own rule puts its message on the phone field.
                email.Text = string.Empty;
                phone.Text = string.Empty;
                send.PerformClick();
                // The error text is compared exactly with the localized Validation_EmailAndPhone
                // string of the control.
                Assert.Equal(CreationFactory.Factory.GetInterfacedInstance<ILocalization>().Get<string>("Validation_EmailAndPhone", typeof(TechSupportRequestUserControl)), provider.GetError(phone));

                // An address that is no e-mail address: the validation provider refuses it.
                email.Text = "ann at example";
                send.PerformClick();
                Assert.NotEqual(string.Empty, provider.GetError(email));
                Assert.Contains(email, provider.GetInvalidControls());

                // The state file may not exist at all when nothing was stored, so its existence is
                // checked before it is loaded.
                Assert.False(File.Exists(session.Hub.StatePath) && HubState.Load(session.Hub.StatePath).TechSupportRequests.Any());
            }
        }

        [Fact]
        public void TestMessagesEchoEveryIterationAndShowTheHubsErrorForInvalidText()
        {
            using (var session = new HubSession(output))
            using (var workspace = new Workspace())
            using (var boxes = new MessageBoxWatcher())
            {
                var test = (TestMessageUserControl)workspace.Open(typeof(TestMessageUserControl), "TestMessages");
                var responses = Field<Control>(test, "serverResponseMemo");
                Field<Control>(test, "messageEdit").Text = "Echo this";
                // Three iterations should give three lines in the response memo and three echo
                // lines in the hub's report.
                Field<DevExpress.XtraEditors.SpinEdit>(test, "iterationsEdit").Value = 3;
                Field<DevExpress.XtraEditors.SimpleButton>(test, "sendButton").PerformClick();

                // RemoveEmptyEntries drops the blank entry left by a trailing newline.
                string[] lines = responses.Text.Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
                Assert.Equal(3, lines.Length);
                string success = CreationFactory.Factory.GetInterfacedInstance<ILocalization>().Get<string>("EchoResponseSuccess", typeof(TestMessageUserControl));
                // The localized success text is a format string, so only the part before its first
                // '{' is compared. The text must contain a '{', or IndexOf gives -1 and Substring
                // throws.
                Assert.All(lines, line => Assert.StartsWith(success.Substring(0, success.IndexOf('{')), line));
                // Reported is a locked copy, so counting it is unaffected by lines the hub adds at
                // the same time.
                Assert.Equal(3, session.Reported.Count(line => line.Contains(" 254/101 ") && line.EndsWith(": echoed")));

                // Invalid text: the hub answers with its error, which the page shows.
                Field<DevExpress.XtraLayout.TabbedControlGroup>(test, "tabbedGroup").SelectedTabPageIndex = 1;
                var templates = Field<DevExpress.XtraEditors.ComboBoxEdit>(test, "invalidMessageTemplateCombo");
                // Selecting the template by its shown text fills the invalid-message memo, as the
                // next assert checks.
                templates.SelectedItem = templates.Properties.Items.Cast<object>().Single(item => item.ToString() == "No XML schema");
                Assert.Equal("Dummy string", Field<Control>(test, "invalidMessageMemo").Text);
                Field<DevExpress.XtraEditors.SimpleButton>(test, "sendButton").PerformClick();

                const string hubError = "The QuickLink Hub could not read the message it received.";
                // The hub's error is shown both in a message box, caught by the watcher, and as
                // the last text of the response memo.
                Assert.Contains(hubError, boxes.Texts);
                Assert.EndsWith(hubError, responses.Text.TrimEnd());
            }
        }

        [Fact]
        public void TechSupportPageShowsTheLocalDiagnostics()
        {
            ProgramStartUp.Start();
            using (var workspace = new Workspace())
            {
                // Sets a known state value so the State Value(s) tab has an entry to look for.
                CreationFactory.Factory.GetInterfacedInstance<IState>().SetState("TechSupportPageTest", "shown");
                var page = (TechSupportPage)workspace.Open(typeof(TechSupportPage), "TechSupportPage");
                // Tabs are keyed by their title, each mapped to its one control. Single fails if a
                // tab holds more or fewer than one control, and ToDictionary throws on a repeated
                // title.
                var tabs = Field<DevExpress.XtraTab.XtraTabControl>(page, "techSupportTabControl").TabPages.Cast<DevExpress.XtraTab.XtraTabPage>().ToDictionary(tab => tab.Text, tab => tab.Controls.Cast<Control>().Single());
                Assert.Equal(
                    new[] { "Miscellaneous Information", "Logged Message(s)", "State Value(s)", "Loaded Assembly(ies)", "Configuration Store Entries", "Product Information", "User Information" },
                    tabs.Keys);

                Assert.All(((TechSupportGridUserControl)tabs["Logged Message(s)"]).DataSource.Cast<object>(), entry => Assert.IsType<LoggingEntry>(entry));
                Assert.Contains(((TechSupportGridUserControl)tabs["State Value(s)"]).DataSource.Cast<StateItem>(), item => item.Name == "TechSupportPageTest" && Equals(item.Value, "shown"));
                Assert.Contains(((TechSupportGridUserControl)tabs["Loaded Assembly(ies)"]).DataSource.Cast<AssemblyInfoItem>(), item => item.Name == "Brimeto.QuickLink.Management.StudioUx");
                // Same checks that the inspector shows the factory's own instance, not a copy.
                Assert.Same(CreationFactory.Factory.GetInterfacedInstance<IProductInformation>(), ((TechSupportObjectInspectorUserControl)tabs["Product Information"]).InspectorObject);
            }
        }

        /// <summary>
        /// Walks up the base types because GetField with NonPublic does not return private fields
        /// declared on a base class. An unknown name ends in MissingFieldException, and a field of
        /// another type fails at the cast.
        /// </summary>
        internal static T Field<T>(object owner, string name)
        {
            for (Type type = owner.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (field != null)
                {
                    return (T)field.GetValue(owner);
                }
            }

            throw new MissingFieldException(owner.GetType().Name, name);
        }

        /// <summary>
        /// The studio's client (as QuickLinkManagementStudioFactory binds it) logged on to a hub
        /// stand-in of its own, in a data folder of its own.
        /// </summary>
        internal sealed class HubSession : IDisposable
        {
            /// <summary>
            /// The hub's callback may run on other threads, so the list is locked, and Reported
            /// hands out a copy.
            /// </summary>
            private readonly List<string> reported = new List<string>();

            public HubSession(ITestOutputHelper output)
            {
                // The program is started first so StudioOnHub.Client takes the client from a
                // started factory.
                ProgramStartUp.Start();
                DataDirectory = StudioOnHub.NewDataDirectory();
                Hub = new HubServer(DataDirectory, line =>
                {
                    lock (reported)
                    {
                        reported.Add(line);
                    }

                    if (output != null)
                    {
                        output.WriteLine(line);
                    }
                });
                Hub.Start(0);
                Client = StudioOnHub.Client();
                // The listener is made on a worker thread. Probe turns the NullReferenceException
                // thrown before it exists into false.
                WaitFor(() => Client.ListenerEndPoint != null);
                StudioOnHub.Connect(Client, Hub);
            }

            public HubServer Hub { get; private set; }

            public IQuickLinkClientCommunicationsManager Client { get; private set; }

            public string DataDirectory { get; private set; }

            public List<string> Reported
            {
                get
                {
                    lock (reported)
                    {
                        return new List<string>(reported);
                    }
                }
            }

            /// <summary>
            /// Up to 100 rounds of DoEvents and a 100 ms sleep, about ten seconds, then an assert,
            /// so a timeout fails the test. DoEvents lets work queued to this thread's message loop
            /// run while waiting.
            /// </summary>
            public void WaitFor(Func<bool> condition)
            {
                for (int wait = 0; wait < 100 && !Probe(condition); wait++)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(100);
                }

                Assert.True(Probe(condition));
            }

            /// <summary>
            /// The client disconnects before the hub is disposed. An IOException from deleting the
            /// folder is ignored, so cleanup does not fail the test.
            /// </summary>
            public void Dispose()
            {
                StudioOnHub.Disconnect(Client);
                Hub.Dispose();
                try
                {
                    Directory.Delete(DataDirectory, true);
                }
                catch (IOException)
                {
                }
            }

            /// <summary>
            /// Treats the errors of reading state that is still being built, or changed on another
            /// thread, as "not yet".
            /// </summary>
            private static bool Probe(Func<bool> condition)
            {
                try
                {
                    return condition();
                }
                catch (NullReferenceException)
                {
                    return false;
                }
                catch (InvalidOperationException)
                {
                    // A collection changed while it was read on another thread.
                    return false;
                }
            }
        }

        /// <summary>
        /// Runs a test body in an AppDomain of its own whose entry assembly (Assembly.GetEntryAssembly,
        /// the studio's exe in the program) is a stand-in exe with an empty Main, run there first; the
        /// body starts the program's factory in that domain as ProgramStartUp does.
        /// </summary>
        internal static class ProgramDomain
        {
            private static string WriteEntryStandIn()
            {
                string name = "QuickLinkStudioEntry";
                string directory = Path.Combine(Path.GetTempPath(), name + Guid.NewGuid().ToString("N"));
                Directory.CreateDirectory(directory);
                // The builder is created with Save access only, so the assembly is written to disk
                // but not run in this domain.
                var assembly = AppDomain.CurrentDomain.DefineDynamicAssembly(new AssemblyName(name) { Version = new Version(1, 0, 0, 0) }, System.Reflection.Emit.AssemblyBuilderAccess.Save, directory);
                var type = assembly.DefineDynamicModule(name, name + ".exe").DefineType("Program", TypeAttributes.Public | TypeAttributes.Abstract | TypeAttributes.Sealed);
                var main = type.DefineMethod("Main", MethodAttributes.Public | MethodAttributes.Static, typeof(void), Type.EmptyTypes);
                main.GetILGenerator().Emit(System.Reflection.Emit.OpCodes.Ret);
                type.CreateType();
                assembly.SetEntryPoint(main);
                assembly.Save(name + ".exe");
                return Path.Combine(directory, name + ".exe");
            }

            public static void Run(CrossAppDomainDelegate body)
            {
                // The same base directory and configuration file let the new domain load the
                // test's assemblies and settings.
                var setup = new AppDomainSetup
                {
                    ApplicationBase = AppDomain.CurrentDomain.BaseDirectory,
                    ConfigurationFile = AppDomain.CurrentDomain.SetupInformation.ConfigurationFile
                };
                // The domain is not unloaded: its WinForms threads end with the test process.
                AppDomain domain = AppDomain.CreateDomain("QuickLink studio", null, setup);
                string entry = WriteEntryStandIn();
                try
                {
                    // Executing the exe makes it the new domain's entry assembly. Its Main returns
                    // at once, and the temp folder is deleted afterwards.
                    domain.ExecuteAssembly(entry);
                }
                finally
                {
                    Directory.Delete(Path.GetDirectoryName(entry), true);
                }

                // DoCallBack runs the body inside the new domain. The jobs passed in are static
                // methods, which lets the delegate cross the domain boundary.
                domain.DoCallBack(body);
            }
        }

        /// <summary>
        /// The main form and its workspace: a feature is opened as UxNavigation gathers it (its
        /// StudioUxFeatureAttribute assigned to a StudioUxFeature) and QuickLinkManagementStudioForm
        /// opens it (Get of the feature type, Feature, Initialize, then the workspace as parent).
        /// </summary>
        internal sealed class Workspace : IDisposable
        {
            /// <summary>
            /// The three private fields of Notification that Initialize sets. They are saved at
            /// construction and written back in Dispose.
            /// </summary>
            private static readonly FieldInfo[] NotificationFields = new[] { "ownerForm", "alertControl", "isInitialized" }.Select(name => typeof(Notification).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic)).ToArray();
            private readonly Form form;
            private readonly List<IStudioUserControl> opened = new List<IStudioUserControl>();
            private readonly INotification notification;
            private readonly object[] notificationState;

            public Workspace()
            {
                // The form is shown so the controls opened onto it get handles and lay out as in
                // the studio.
                form = new Form { Width = 1000, Height = 760, StartPosition = FormStartPosition.Manual, Location = new Point(0, 0) };
                form.Show();

                // As the main form does: the notification's modal messages are owned by it (what it
                // held before is given back at the end, so no later test finds this form disposed).
                notification = CreationFactory.Factory.GetInterfacedInstance<INotification>();
                // Saved before Initialize overwrites these fields with this form and a new alert
                // control.
                notificationState = NotificationFields.Select(field => field.GetValue(notification)).ToArray();
                notification.Initialize(form, new DevExpress.XtraBars.Alerter.AlertControl());
            }

            public Form Form
            {
                get { return form; }
            }

            public static IStudioUxFeature Feature(Type type, string internalName)
            {
                // Single requires exactly one feature attribute on the type with that internal
                // name.
                StudioUxFeatureAttribute attribute = type.GetCustomAttributes(typeof(StudioUxFeatureAttribute), false).Cast<StudioUxFeatureAttribute>().Single(a => a.InternalName == internalName);
                attribute.Feature.Assembly = type.Assembly;
                attribute.Feature.FeatureType = type;
                StudioUxFeature feature = CreationFactory.Factory.Get<StudioUxFeature>();
                // The attribute's Feature gets its Assembly and FeatureType first, then is copied
                // into a StudioUxFeature made by the factory.
                feature.Assign(attribute.Feature);
                return feature;
            }

            public IStudioUserControl Open(Type type, string internalName)
            {
                foreach (IStudioUserControl previous in opened)
                {
                    // Earlier controls are detached so only the new one fills the form. They stay
                    // in the list so Dispose still finalizes them.
                    previous.Parent = null;
                }

                IStudioUxFeature feature = Feature(type, internalName);
                var control = (IStudioUserControl)CreationFactory.Factory.Get(feature.FeatureType);
                // Feature must be set before Initialize, in the order the main form uses.
                control.Feature = feature;
                control.Initialize();
                opened.Add(control);
                ((Control)control).Dock = DockStyle.Fill;
                control.Parent = form;
                // Pumps the messages the new control queued, such as load and layout, before the
                // test reads it.
                Application.DoEvents();
                return control;
            }

            public void Dispose()
            {
                foreach (IStudioUserControl control in opened)
                {
                    // Each opened control, detached or not, gets Finalization and is then released
                    // to the factory.
                    control.Finalization();
                    CreationFactory.Factory.Release(control);
                }

                for (int i = 0; i < NotificationFields.Length; i++)
                {
                    // The notification gets back its previous owner form and alert control before
                    // this form is closed and disposed.
                    NotificationFields[i].SetValue(notification, notificationState[i]);
                }

                form.Close();
                form.Dispose();
            }
        }

        /// <summary>
        /// Notes and closes each message box the code shows (Mono's MessageBoxForm keeps its text in
        /// msgbox_text), so a modal box does not stop the test.
        /// </summary>
        internal sealed class MessageBoxWatcher : IDisposable
        {
            /// <summary>
            /// A WinForms timer ticks on the UI thread, and a modal box's own message loop keeps it
            /// ticking while the box is open.
            /// </summary>
            private readonly Timer timer = new Timer { Interval = 100 };
            /// <summary>
            /// A form is recorded once, even if it is still listed among the open forms on a later
            /// tick.
            /// </summary>
            private readonly HashSet<Form> seen = new HashSet<Form>();

            public MessageBoxWatcher()
            {
                Texts = new List<string>();
                timer.Tick += delegate
                {
                    // OpenForms is copied first because closing a form changes the collection.
                    foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                    {
                        // Only forms with a msgbox_text field are treated as message boxes, so the
                        // workspace form is left open.
                        FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                        if (text != null && seen.Add(form))
                        {
                            Texts.Add((string)text.GetValue(form));
                            form.Close();
                        }
                    }
                };
                timer.Start();
            }

            /// <summary>
            /// Tests clear this list between clicks to look only at boxes shown after that point.
            /// </summary>
            public List<string> Texts { get; private set; }

            public void Dispose()
            {
                timer.Stop();
                timer.Dispose();
            }
        }
    }
}
