using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using DevExpress.XtraEditors;
using DevExpress.XtraWizard;
using DorsaVo.Common.Interface;
using DorsaVo.Common.Interface.Security;
using DorsaVo.Common.Security;
using DorsaVo.Common.Services;
using DorsaVo.Common.Tools;
using Brimeto.QuickLink.Client;
using Brimeto.QuickLink.Core;
using Brimeto.QuickLink.Core.Ux;
using Brimeto.QuickLink.DatabaseAccess;
using Brimeto.QuickLink.HubStandIn;
using Brimeto.QuickLink.Management.StudioUx;
using Brimeto.QuickLink.ManagementStudio.Core;
using Brimeto.QuickLink.Messages.Licensing;
using Brimeto.QuickLink.Messages.Management;
using Xunit;

namespace QuickLink.Tests
{
    /// <summary>
    /// The Licensing page's jobs against a hub stand-in that holds no licence and refuses
    /// every licence request. The studio's client is connected to the stand-in, the feature controls
    /// are built as the navigation builds them, and the dialogs they open are answered as a user
    /// would; the refusals are read from the message boxes the code shows.
    /// </summary>
    [Collection("CreationFactory")]
    public class LicensingTests : IClassFixture<LicensingTests.Hub>
    {
        /// <summary>
        /// Prefix of the refusal boxes the tests expect; each test appends the refused action, as
        /// in NoLicence + "reloading a licence.".
        /// </summary>
        private const string NoLicence = "This QuickLink Hub holds no licence, so it refuses ";
        private readonly Hub hub;

        /// <summary>
        /// xunit builds a new instance of the class for each test but only one fixture for the
        /// class, so this sign-in puts the administrator role back before every test, undoing the
        /// power-user sign-ins of the role tests.
        /// </summary>
        public LicensingTests(Hub hub)
        {
            this.hub = hub;
            hub.SignIn("QuickLink Administrator");
        }

        [Fact]
        public void LicenceViewerShowsTheHubHasNoLicenceAndTheRefusedReloadAndResync()
        {
            // Dialogs is created before anything opens a dialog: its Windows Forms timers tick
            // inside the message loop a modal dialog runs, so they answer boxes while ShowDialog
            // blocks this thread.
            using (var dialogs = new Dialogs())
            {
                var view = (ViewLicenseUserControl)OpenFeature(typeof(ViewLicenseUserControl), "LicenseViewer");

                // The hub sends an empty licence (150/124): the tree shows the unregistered defaults
                // of this computer and the XML tab stays empty.
                var rows = Nodes(Find<DevExpress.XtraTreeList.TreeList>(view, "licenseTree").Nodes).ToList();
                // The tree is flattened depth first into (column 0, column 1) pairs, so these
                // checks ignore each row's depth and position.
                Assert.Contains(rows, row => row.Value == UniLicenseType.Temporary.ToString());
                Assert.Contains(rows, row => row.Value == CustomerNumber.Unregistered.ToString());
                Assert.Equal(string.Empty, Find<MemoEdit>(view, "xmlMemo").Text);

                // The click's box is read and closed with Yes during the click, so Boxes.Last() is
                // the text this click produced.
                Find<SimpleButton>(view, "reloadLicenseButton").PerformClick();
                Assert.Equal(NoLicence + "reloading a licence.", dialogs.Boxes.Last());
                Find<SimpleButton>(view, "resyncButton").PerformClick();
                Assert.Equal(NoLicence + "a licence resync.", dialogs.Boxes.Last());
                // True only if each code appears in some log line, in any order and however often.
                Assert.True(hub.Received("150/124", "150/125", "150/103"));
            }
        }

        [Fact]
        public void LicenceManagerOpensTheQuickStartWizardWhoseSeatChangesTheHubRefuses()
        {
            using (var dialogs = new Dialogs())
            {
                // Set inside the answer, which runs while the wizard is modal, and read once
                // OpenFeature has returned.
                string pageAfterNext = null;
                dialogs.Answer<QuickStartWizardForm>(form =>
                {
                    WizardControl wizard = Find<WizardControl>(form, "changeSeatWizard");
                    NextPastHubName(wizard);
                    // No change is offered (150/101 refused), so every page up to the seat counts is
                    // passed and the counts page keeps the wizard.
                    wizard.PerformNext();
                    // Read before Finish, so it names the page that Next reached.
                    pageAfterNext = wizard.SelectedPage.Name;
                    wizard.PerformFinish();
                    form.Close();
                });

                // A hub with no licence is in the trial state, whose licence manager is the Quick
                // Start Wizard.
                var manager = (ManageLicenseUserControl)OpenFeature(typeof(ManageLicenseUserControl), "LicenseManagerABMC");

                // The manager's state is read after the wizard closed, from the control
                // OpenFeature returned.
                Assert.Equal(LicenseState.CompleteTrial, manager.LicenseState);
                Assert.Equal("selectSeatChangeCountsWizardPage", pageAfterNext);
                Assert.Contains(NoLicence + "activation codes and licence changes.", dialogs.Boxes);
                Assert.Equal("No changes to the license have been entered.", dialogs.Boxes.Last());
            }
        }

        [Fact]
        public void RefusedActivationLeavesTheWizardOnItsPageWithTheHubsMessage()
        {
            using (var dialogs = new Dialogs())
            {
                // Filled inside the answer, because the wizard's ShowDialog does not return until
                // form.Close.
                var pages = new List<string>();
                var boxes = new List<string>();
                dialogs.Answer<QuickStartWizardForm>(form =>
                {
                    WizardControl wizard = Find<WizardControl>(form, "changeSeatWizard");
                    // The trial state skips the activation page; the test shows it where that
                    // check would.
                    Find<EnterActivationCodeUserControl>(form, "EnterActivationCodeUserControl").ForcePageDisplay = true;
                    NextPastHubName(wizard);

                    // With any code entered, Next goes to the hub; both recorded page names show
                    // that each refusal leaves the wizard on the activation page.
                    Find<TextEdit>(form, "activationCodeText").Text = "QL-0000-0000";
                    wizard.PerformNext();
                    pages.Add(wizard.SelectedPage.Name);
                    boxes.Add(dialogs.Boxes.Last());

                    // A borrowed seat is asked for with the lender's user name and password (150/108).
                    Click(Find<CheckEdit>(form, "userNameCheckEdit"));
                    Find<TextEdit>(form, "userNameTextEdit").Text = "joe";
                    wizard.PerformNext();
                    pages.Add(wizard.SelectedPage.Name);
                    boxes.Add(dialogs.Boxes.Last());
                    form.Close();
                });

                QuickStartWizardForm.LaunchQuickStartWizard(null);

                // Two entries, one after each Next, each paired with the box shown at that step.
                Assert.Equal(new[] { "enterActivationCodeWizardPage", "enterActivationCodeWizardPage" }, pages);
                Assert.Equal(new[] { NoLicence + "activation codes and licence changes.", NoLicence + "borrowing a lent seat." }, boxes);
                Assert.True(hub.Received("150/101", "150/108"));
            }
        }

        /// <summary>
        /// Each case's code and refusal differ by whether an activation code is given; both are
        /// followed by the same last box.
        /// </summary>
        [Theory]
        [InlineData("QL-0000-0000", "150/105", "a new licence.")]
        [InlineData("", "150/104", "a licence change.")]
        public void FinishSendsTheChangesAndShowsTheRefusal(string activationCode, string request, string refused)
        {
            using (var dialogs = new Dialogs())
            {
                var helper = CreationFactory.Factory.Get<ManageLicenseHelper>();

                // The wizard's Finish hands ProcessChanges the counts entered on the page.
                Assert.False(helper.ProcessChanges(TwoSeatsToAdd(), activationCode));

                // The request is sent although ProcessChanges returns false, so false follows the
                // hub's refusal here, not a check before sending.
                Assert.True(hub.Received(request));
                Assert.Contains(NoLicence + refused, dialogs.Boxes);
                Assert.Equal("LicenseDialog.MessageBox.RestartForLicenseMessage", dialogs.Boxes.Last());
            }
        }

        [Fact]
        public void FinishStopsAtTheRoleCheckWithoutAskingTheHub()
        {
            using (var dialogs = new Dialogs())
            {
                hub.SignIn("QuickLink Power User");
                // The log length is taken first, so Skip(sent) looks only at lines written during
                // the call; no " 150/" line there means the role check stopped before any
                // licensing request.
                int sent = hub.Log.Count;

                Assert.False(CreationFactory.Factory.Get<ManageLicenseHelper>().ProcessChanges(TwoSeatsToAdd(), string.Empty));

                // Single: the permission box is the only dialog shown.
                Assert.Equal("You are not authorized to modify product licenses. Please contact a Hub Administrator.", dialogs.Boxes.Single());
                Assert.DoesNotContain(hub.Log.Skip(sent), line => line.Contains(" 150/"));
            }
        }

        [Fact]
        public void RefreshProductsDeletesTheCachedProductsAndTheyAreAskedForAgain()
        {
            using (new Dialogs())
            {
                var client = CreationFactory.Factory.GetInterfacedInstance<IQuickLinkClientCommunicationsManager>();
                Assert.NotNull(client.GetProductListWhichUseQuickLink());
                // Fetching the product list leaves its cache file behind.
                Assert.True(File.Exists(client.ProductsWhichUseQuickLinkFileName));
                // In the product's folder under the common application data.
                Assert.StartsWith(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + Path.DirectorySeparatorChar, client.ProductsWhichUseQuickLinkFileName);

                // Refresh removes the cache file; the next fetch must then ask the hub (254/119)
                // and writes the file again.
                RefreshLicensedProductsUxButton.RefreshProducts(null);

                Assert.False(File.Exists(client.ProductsWhichUseQuickLinkFileName));
                // Counted after the refresh, so the 254/119 line found below comes from the fetch,
                // not from the first one.
                int sent = hub.Log.Count;
                Assert.NotEmpty(client.GetProductListWhichUseQuickLink());
                Assert.Contains(hub.Log.Skip(sent), line => line.Contains(" 254/119 "));
                Assert.True(File.Exists(client.ProductsWhichUseQuickLinkFileName));
            }
        }

        [Fact]
        public void LendingAndReturningASeatAreRefused()
        {
            using (var dialogs = new Dialogs())
            {
                // The hub licenses no product (150/123), so the Lend Seats page has no product tab.
                var page = (ManageLentSeatsUserControl)OpenFeature(typeof(ManageLentSeatsUserControl), "LicenseManageLendSeats");
                // The tab control is looked up by name anywhere under the page.
                var tabs = Find<DevExpress.XtraTab.XtraTabControl>(page, "LentSeatsTabControl");
                Assert.Empty(tabs.TabPages);

                // Behind that check: a product's tab, as the page builds it, captioned from its resource.
                Handler(page, "AddProductTab").Invoke(page, new object[] { Product.ABMC });
                // Exactly one tab, captioned with the product's display name after the fixed text.
                Assert.Equal("Lend Seats Product Tab " + Product.ABMC.DisplayName(), tabs.TabPages.Single().Text);
                // Built directly, since the page made no tab to hold one, with the factory's
                // licensing manager.
                var seats = new LentSeatsUserControl { LicensedProduct = Product.ABMC, ClientLicensingManager = CreationFactory.Factory.Get<ClientLicensingManager>() };
                seats.LoadLentSeats();
                // The lend form is filled and its ActionButton pressed; the refusal box that
                // follows is read by the box timer.
                dialogs.Answer<LendSeatForm>(form =>
                {
                    Find<TextEdit>(form, "UsernameTextEdit").Text = "joe";
                    Find<ComboBoxEdit>(form, "AccessTypeComboBoxEdit").Text = AccessTypeHelper.DisplayName(AccessType.Enterprise);
                    Find<SimpleButton>(form, "ActionButton").PerformClick();
                });
                // The private click handler is called by reflection with a null sender.
                Handler(seats, "AddNewLentSeatButton_Click").Invoke(seats, new object[] { null, EventArgs.Empty });
                Assert.Equal(NoLicence + "lending a seat.", dialogs.Boxes.Last());
                // The password form never opens, because the lend was refused.
                Assert.DoesNotContain(typeof(ShowPasswordForm), dialogs.Forms);

                // The return is confirmed (Yes) and sent (150/109).
                Handler(seats, "ReturnLentSeat").Invoke(seats, new object[] { 7, "joe", AccessType.Enterprise, DateTime.Today });
                // The confirmation box and the refusal are both read; the refusal comes last.
                Assert.Equal(NoLicence + "returning a lent or borrowed seat.", dialogs.Boxes.Last());
                // Both the lend and the return reached the hub, in any order.
                Assert.True(hub.Received("150/106", "150/109"));
            }
        }

        [Fact]
        public void CheckForReturnedLentSeatsFindsNoneAtAHubWithoutALicence()
        {
            using (var dialogs = new Dialogs())
            {
                // A null argument, as for the other buttons' static launch methods here.
                CheckForReturnedLentSeatsUxButton.CheckForReturnedLentSeats(null);

                // Single: no other box was shown on the way.
                Assert.Equal("No Lent Licenses To Return", dialogs.Boxes.Single());
                Assert.True(hub.Received("150/133"));
            }
        }

        [Fact]
        public void LockingAndUnlockingLicensingAreRefusedAndNeedAnAdministrator()
        {
            using (var dialogs = new Dialogs())
            {
                // One answer serves both calls below: it picks the first product and presses OK.
                dialogs.Answer<LockLicensingUx>(form =>
                {
                    Find<ComboBoxEdit>(form, "productComboBoxEdit").SelectedIndex = 0;
                    Find<SimpleButton>(form, "okButton").PerformClick();
                });

                LockLicensingUxButton.LockLicensing(LicenseLock.Lock);
                LockLicensingUxButton.LockLicensing(LicenseLock.Unlock);

                string refusal = NoLicence + "locking or unlocking licensing.";
                // Each call gives two boxes in this order, the hub's refusal then
                // "LockUnLockFailed": four boxes for two calls.
                Assert.Equal(new[] { refusal, "LockUnLockFailed", refusal, "LockUnLockFailed" }, dialogs.Boxes);
                // One 254/127 line for each call, so both calls reached the hub.
                Assert.Equal(2, hub.Log.Count(line => line.Contains(" 254/127 ")));

                hub.SignIn("QuickLink Power User");
                LockLicensingUxButton.LockLicensing(LicenseLock.Lock);
                // As a power user the lock stops at the permission box.
                Assert.Equal("YouHaveNoPermissionToLock", dialogs.Boxes.Last());
                // Still two: the third call opened no lock form before stopping.
                Assert.Equal(2, dialogs.Forms.Count);
            }
        }

        [Fact]
        public void LicenceHandedBehindTheCheckFillsTheTreeAndTheLendSeatsTab()
        {
            // Seats and a lent seat handed to the program's classes as objects, no licence file.
            var licence = new UniLicense();
            // Three master enterprise seats of the product; one of them is lent below.
            licence.Seats.Add(new SeatInformation { Product = Product.ABMC, AccessType = AccessType.Enterprise, Type = SeatType.Master, Count = 3 });
            licence.LentSeats.Add(new LentSeat { Product = Product.ABMC, AccessType = AccessType.Enterprise, LentTrackID = 7, Username = "joe", ExpiresUTC = DateTime.Today.AddDays(30) });
            var manager = CreationFactory.Factory.Get<ClientLicensingManager>();
            // Put into the manager's private field, so the code below reads this object and not a
            // licence from the hub.
            typeof(ClientLicensingManager).GetField("uniLicense", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(manager, licence);

            // Two tree nodes carry the product's display name; Nodes skips the tree's root.
            var products = Nodes(licence.ToTree()).Where(node => node.LicenseOption == Product.ABMC.DisplayName()).ToList();
            Assert.Equal(2, products.Count);

            var seats = new LentSeatsUserControl { LicensedProduct = Product.ABMC, ClientLicensingManager = manager };
            seats.LoadLentSeats();
            // One of three seats lent, so the add button stays enabled.
            Assert.True(Find<SimpleButton>(seats, "AddNewLentSeatButton").Enabled);
            // The one lent seat shows as a single row, under the user name "joe".
            Assert.Equal("joe", All(seats).OfType<LendSeatUserControl>().Single().UserName);

            // All three seats lent: none is left to lend.
            licence.LentSeats.Add(new LentSeat { Product = Product.ABMC, AccessType = AccessType.Enterprise, LentTrackID = 8, Username = "ann" });
            // Three of three seats lent now (IDs 7, 8 and 9), so none is left to lend.
            licence.LentSeats.Add(new LentSeat { Product = Product.ABMC, AccessType = AccessType.Enterprise, LentTrackID = 9, Username = "bob" });
            Assert.False(manager.LicenseHasAvailableSeatsToLoan(Product.ABMC, AccessType.Enterprise));
        }

        /// <summary>
        /// One product change: add 2 master enterprise seats of the product, with AvailableDelta 5.
        /// </summary>
        private static ProductAvailableChanges TwoSeatsToAdd()
        {
            var changes = new ProductAvailableChanges { Product = Product.ABMC };
            changes.Add(new LicenseChangeItem { Product = Product.ABMC, SeatChangeType = SeatChangeType.Add, SeatType = SeatType.Master, AccessType = AccessType.Enterprise, AvailableDelta = 5, DeltaValue = 2, Element = new XElement("Add.Master") });
            return changes;
        }

        /// <summary>
        /// As the navigation opens a feature: the control from the factory, its feature from the
        /// class's attribute, Initialize, then into the workspace.
        /// </summary>
        private static IStudioUserControl OpenFeature(Type type, string internalName)
        {
            // Single throws when the class carries no feature, or several, with this internal
            // name.
            StudioUxFeatureAttribute attribute = type.GetCustomAttributes(typeof(StudioUxFeatureAttribute), false).Cast<StudioUxFeatureAttribute>().Single(a => a.InternalName == internalName);
            // The attribute's feature gets its type and assembly before its values are copied into
            // a factory-made feature by Assign.
            attribute.Feature.FeatureType = type;
            attribute.Feature.Assembly = type.Assembly;
            StudioUxFeature feature = CreationFactory.Factory.Get<StudioUxFeature>();
            feature.Assign(attribute.Feature);
            var control = (IStudioUserControl)CreationFactory.Factory.Get(type);
            control.Feature = feature;
            // Initialize runs once the feature is set, and before the control is parented.
            control.Initialize();
            control.Parent = new Form();
            return control;
        }

        /// <summary>
        /// The hub-name page appears only on some runs; when it does, it is filled with "Plant" and
        /// passed, so the wizard is one page further either way.
        /// </summary>
        private static void NextPastHubName(WizardControl wizard)
        {
            wizard.PerformNext();
            if (wizard.SelectedPage.Name == "setHubNameWizardPage")
            {
                Find<TextEdit>(wizard, "setHubNameEdit").Text = "Plant";
                wizard.PerformNext();
            }
        }

        /// <summary>
        /// Pre-order walk of the licence tree, leaving the root's own value out.
        /// </summary>
        private static IEnumerable<ViewLicenseInfo> Nodes(TreeNode<ViewLicenseInfo> node)
        {
            foreach (TreeNode<ViewLicenseInfo> child in node.Children)
            {
                yield return child.Value;
                foreach (ViewLicenseInfo value in Nodes(child))
                {
                    yield return value;
                }
            }
        }

        /// <summary>
        /// Pre-order walk of the tree list; each node becomes a pair of its column 0 and column 1
        /// display texts.
        /// </summary>
        private static IEnumerable<ViewLicenseInfo> Nodes(DevExpress.XtraTreeList.Nodes.TreeListNodes nodes)
        {
            foreach (DevExpress.XtraTreeList.Nodes.TreeListNode node in nodes)
            {
                yield return new ViewLicenseInfo(node.GetDisplayText(0), node.GetDisplayText(1));
                foreach (ViewLicenseInfo value in Nodes(node.Nodes))
                {
                    yield return value;
                }
            }
        }

        /// <summary>
        /// First throws when nothing matches; when names repeat, the first in pre-order wins.
        /// </summary>
        private static T Find<T>(Control parent, string name) where T : Control
        {
            return All(parent).OfType<T>().First(control => control.Name == name);
        }

        private static IEnumerable<Control> All(Control parent)
        {
            foreach (Control child in parent.Controls)
            {
                yield return child;
                foreach (Control grandChild in All(child))
                {
                    yield return grandChild;
                }
            }
        }

        private static MethodInfo Handler(object control, string name)
        {
            // Looks for non-public instance methods only; for a public or missing name it returns
            // null.
            return control.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic);
        }

        /// <summary>
        /// A user's click on a check edit's box.
        /// </summary>
        private static void Click(CheckEdit checkEdit)
        {
            // Single: the check edit must hold exactly one CheckBox; OnClick is protected, so it
            // is invoked by reflection.
            Control box = checkEdit.Controls.OfType<CheckBox>().Single();
            typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(box, new object[] { EventArgs.Empty });
        }

        /// <summary>
        /// The hub stand-in with the studio's client connected to it, for the whole class.
        /// </summary>
        public sealed class Hub : IDisposable
        {
            private readonly string dataDirectory;
            private readonly HubServer server;
            private readonly IQuickLinkClientCommunicationsManager client;
            private readonly List<string> log = new List<string>();

            public Hub()
            {
                // The program's start-up runs before the factory is used for the client.
                ProgramStartUp.Start();
                // The hub's data folder, deleted in Dispose.
                dataDirectory = StudioOnHub.NewDataDirectory("QuickLinkLicensingTest");
                // The callback may run on the server's threads, so the list is locked on each
                // write.
                server = new HubServer(dataDirectory, line => { lock (log) { log.Add(line); } });
                server.Start(0);
                client = StudioOnHub.Client();
                StudioOnHub.Connect(client, server);
                // From here refusals are shown to the user, as in the program.
                client.SuppressUnexpectedResponseMessage = false;
            }

            /// <summary>
            /// The hub's lines, one for each message it answered (written before it answers).
            /// </summary>
            public List<string> Log
            {
                // A copy, taken under the lock, that callers can enumerate while the hub goes on
                // writing.
                get { lock (log) { return log.ToList(); } }
            }

            /// <summary>
            /// Whether each of the given requests reached the hub.
            /// </summary>
            public bool Received(params string[] requests)
            {
                List<string> lines = Log;
                // The code is matched between spaces, so asking for "150/10" does not match a line
                // holding " 150/101 ".
                return requests.All(request => lines.Any(line => line.Contains(" " + request + " ")));
            }

            /// <summary>
            /// The current user, as the sign-in sets it, with one role on every product.
            /// </summary>
            public void SignIn(string role)
            {
                // The one current user is changed in place: login "admin", roles cleared, then a
                // single role on every product.
                ICurrentUser user = CreationFactory.Factory.GetInterfacedInstance<ICurrentUser>();
                user.LoginName = "admin";
                user.UserRoles.Clear();
                user.UserRoles.Add(new UserRole(new DevExpress.Xpo.Session()) { Product = Product.All, Role = role });
            }

            public void Dispose()
            {
                // The client is disconnected before the server stops, and the folder is removed
                // last, recursively.
                StudioOnHub.Disconnect(client);
                server.Dispose();
                Directory.Delete(dataDirectory, true);
            }
        }

        /// <summary>
        /// Answers the modal dialogs the code opens on the test's thread: message boxes are read
        /// and answered Yes, and each other dialog is handed to the answer given for its type.
        /// </summary>
        private sealed class Dialogs : IDisposable
        {
            /// <summary>
            /// Both timers poll every 50 ms.
            /// </summary>
            private readonly Timer boxTimer = new Timer { Interval = 50 };
            private readonly Timer formTimer = new Timer { Interval = 50 };
            /// <summary>
            /// Keyed by the exact form type; a later Answer for the same type replaces the earlier
            /// one.
            /// </summary>
            private readonly Dictionary<Type, Action<Form>> answers = new Dictionary<Type, Action<Form>>();
            /// <summary>
            /// A form stays in the open forms on later ticks while it is being answered, so each
            /// one is recorded and handled only once.
            /// </summary>
            private readonly HashSet<Form> seen = new HashSet<Form>();

            public Dialogs()
            {
                // Two timers: a box opened while a dialog is being answered is read by the other.
                boxTimer.Tick += delegate
                {
                    // The box text is read by reflection from the form's private field; a missing
                    // field would throw here.
                    foreach (Form box in OpenForms().Where(IsMessageBox))
                    {
                        Boxes.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(box));
                        // Setting DialogResult on a modal form ends its ShowDialog; every box is
                        // answered Yes, so confirmations go ahead.
                        box.DialogResult = DialogResult.Yes;
                    }
                };
                formTimer.Tick += delegate
                {
                    // Only modal forms are handled, which leaves out the never-shown parent Forms
                    // that OpenFeature creates.
                    foreach (Form form in OpenForms().Where(form => form.Modal && !IsMessageBox(form) && seen.Add(form)))
                    {
                        Forms.Add(form.GetType());
                        Action<Form> answer;
                        if (answers.TryGetValue(form.GetType(), out answer))
                        {
                            answer(form);
                        }
                        else
                        {
                            // A dialog with no answer registered is closed, but its type is still
                            // recorded in Forms.
                            form.Close();
                        }
                    }
                };
                boxTimer.Start();
                formTimer.Start();
            }

            /// <summary>
            /// Texts in the order the boxes were read.
            /// </summary>
            public List<string> Boxes { get; } = new List<string>();

            public List<Type> Forms { get; } = new List<Type>();

            public void Answer<T>(Action<Form> answer) where T : Form
            {
                answers[typeof(T)] = answer;
            }

            public void Dispose()
            {
                // Once the timers are disposed, no later dialog is answered.
                boxTimer.Dispose();
                formTimer.Dispose();
            }

            private static List<Form> OpenForms()
            {
                // Copied first, because answering a form can open or close forms while the loop
                // runs.
                return Application.OpenForms.Cast<Form>().ToList();
            }

            private static bool IsMessageBox(Form form)
            {
                // Message boxes are recognised by the name of their form type only.
                return form.GetType().Name == "MessageBoxForm";
            }
        }
    }
}
