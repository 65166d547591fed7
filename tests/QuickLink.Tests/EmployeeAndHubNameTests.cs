using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DorsaVo.Common.Data;
using DorsaVo.Common.Interface;
using DorsaVo.Common.Services;
using DorsaVo.Common.Tools;
using DorsaVo.Common.Ux;
using Brimeto.Exe.QuickLink.ManagementStudio;
using Brimeto.QuickLink.Client;
using Brimeto.QuickLink.Core;
using Brimeto.QuickLink.Core.Ux;
using Brimeto.QuickLink.DatabaseAccess;
using Brimeto.QuickLink.HubStandIn;
using Brimeto.QuickLink.Management.StudioUx;
using Xunit;
using Xunit.Abstractions;
using Timer = System.Windows.Forms.Timer;

namespace QuickLink.Tests
{
    /// <summary>
    /// The employee screen (EmployeeUserControl) and the hub's name
    /// (SetQuickLinkServerNameUxButton), driven behind the sign-in against the hub stand-in.
    /// </summary>
    [Collection("CreationFactory")]
    public class EmployeeAndHubNameTests
    {
        private readonly ITestOutputHelper output;

        public EmployeeAndHubNameTests(ITestOutputHelper output)
        {
            this.output = output;
        }

        [Fact]
        public void EmployeesAreEditedOnTheScreenAndSavedToTheHub()
        {
            LoggedOn((hub, client) =>
            {
                using (var dialogs = new Dialogs(DialogResult.Yes))
                using (EmployeeUserControl screen = OpenEmployeeScreen())
                {
                    // Add (New1, saved at once), name it, give it a password and a role, save.
                    Click(screen, "addButton");
                    Assert.Equal("New1", Details(screen).GetFocusedNodeCaption());
                    Type(screen, QuickLinkDatabaseConstants.EmployeeTableFirstName, "Jane");
                    Type(screen, QuickLinkDatabaseConstants.EmployeeTableLastName, "Smith");
                    Type(screen, QuickLinkDatabaseConstants.EmployeeTableLoginName, "jsmith");
                    Type(screen, "Password", "secret1");

                    // The role's check box shows whole on its tab, the tabs below the employee's details; tick it there.
                    var roleBox = (CheckEdit)Find(screen, "Global_QuickLink Administrator_CheckEdit");
                    Assert.True(Find(screen, "productsTabPage").Top >= Details(screen).DataLayoutControl.Bottom);
                    Assert.True(roleBox.Height > 0 && ShownWhole(roleBox), roleBox.Bounds + " in " + roleBox.Parent.ClientSize);
                    roleBox.Checked = true;
                    Click(screen, "saveButton");

                    // The hub keeps the employee as the sign-in reads it (254/120), with the password
                    // QuickLinkLogonForm checks and the role.
                    DataRow saved = HubEmployees().Select("LoginName = 'jsmith'").Single();
                    Assert.Equal("Jane", saved[QuickLinkDatabaseConstants.EmployeeTableFirstName]);
                    Assert.True(saved[QuickLinkDatabaseConstants.EmployeeTableEncryptedPassword].Equals(EmployeeBase.GetEncryptedPassword("secret1")));
                    Assert.True((bool)saved[Employee.GetDataSetColumnNameForRole(Product.Global.ToString(), "QuickLink Administrator")]);

                    // Delete the employee (asked, answered Yes): the hub drops it and keeps the administrator.
                    Click(screen, "deleteButton");
                    Assert.Single(dialogs.Texts);
                    Assert.Equal(new[] { "admin" }, HubEmployees().Rows.Cast<DataRow>().Select(r => r[QuickLinkDatabaseConstants.EmployeeTableLoginName]));
                }
            });
        }

        [Fact]
        public void ALoginNameAnotherEmployeeHasIsRefused()
        {
            LoggedOn((hub, client) =>
            {
                using (var dialogs = new Dialogs(DialogResult.OK))
                using (EmployeeUserControl screen = OpenEmployeeScreen())
                {
                    Click(screen, "addButton");
                    Control loginName = Type(screen, QuickLinkDatabaseConstants.EmployeeTableLoginName, "admin");
                    Click(screen, "saveButton");

                    // The unique-login rule marks the field and the screen warns instead of saving.
                    Assert.Contains(loginName, Field<QpDXValidationProvider>(screen, "validationProvider").GetInvalidControls());
                    Assert.Equal(new[] { "Please correct the fields marked as invalid." }, dialogs.Texts);
                    Assert.Single(HubEmployees().Select("LoginName = 'admin'"));
                    Assert.Single(HubEmployees().Select("LoginName = 'New1'"));
                }
            });
        }

        [Fact]
        public void LeavingTheScreenAndAnsweringNoToSavingSendsNothing()
        {
            LoggedOn((hub, client) =>
            {
                using (var dialogs = new Dialogs(DialogResult.No))
                using (EmployeeUserControl screen = OpenEmployeeScreen())
                {
                    Click(screen, "addButton");
                    Type(screen, QuickLinkDatabaseConstants.EmployeeTableFirstName, "Jane");

                    // As the main form closes a screen (CloseFeature): asked, answered No, then finalized.
                    Assert.True(screen.CanClose());
                    screen.Finalization();
                    Assert.Single(dialogs.Texts);
                    Assert.NotEqual("Jane", HubEmployees().Select("LoginName = 'New1'").Single()[QuickLinkDatabaseConstants.EmployeeTableFirstName]);
                }
            });
        }

        [Fact]
        public void ASaveThatDoesNotReachTheHubSaysSoAndKeepsTheEdits()
        {
            LoggedOn((hub, client) =>
            {
                using (var dialogs = new Dialogs(DialogResult.OK))
                using (EmployeeUserControl screen = OpenEmployeeScreen())
                {
                    Control firstName = Type(screen, QuickLinkDatabaseConstants.EmployeeTableFirstName, "Jane");

                    // As after a failed connect, the client sends nothing.
                    var state = CreationFactory.Factory.GetInterfacedInstance<IState>();
                    state.SetState("State.Quicklink.Connect", false);
                    try
                    {
                        Click(screen, "saveButton");
                    }
                    finally
                    {
                        state.SetState("State.Quicklink.Connect", true);
                    }

                    Assert.Equal(new[] { "Employee Changes Not Saved" }, dialogs.Texts);
                    Assert.Equal("Jane", firstName.Text);
                }
            });
        }

        [Fact]
        public void TheHubIsRenamedAndTheStatusBarShowsTheNameReadBack()
        {
            LoggedOn((hub, client) =>
            {
                var studio = CreationFactory.Factory.Get<QuickLinkManagementStudioForm>();
                try
                {
                    // Typed into the input box: it refuses the space, the dash and all past 50 characters.
                    string typed = "Site 7-B" + new string('x', 50);
                    string expected = "Site7B" + new string('x', 44);
                    using (var dialogs = new Dialogs(DialogResult.OK, typed))
                    {
                        SetQuickLinkServerNameUxButton.SetQuickLinkServerName((object)null);
                        Assert.Equal(new[] { expected, "Hub Name Set Success" }, dialogs.Texts);
                    }

                    // Sent (254/116) and read back (254/117) from the hub, into state and the status bar.
                    bool isUserDefined;
                    Assert.Equal(expected, client.GetHubName(out isUserDefined));
                    Assert.True(isUserDefined);
                    Assert.Equal(expected, CreationFactory.Factory.GetInterfacedInstance<IState>().GetState<string>(QuickLinkStateNames.QuickLinkHubName));
                    var statusBar = Field<DevExpress.XtraBars.BarStaticItem>(studio, "ServerInfoText");
                    Assert.True(WaitFor(() => statusBar.Caption == "QuickLink server name: " + expected), statusBar.Caption);
                }
                finally
                {
                    CreationFactory.Factory.Release(studio);
                    studio.Dispose();
                }
            });
        }

        /// <summary>
        /// The screen as the navigation opens it (QuickLinkManagementStudioForm.OpenFeature), shown in
        /// a form standing for the workspace.
        /// </summary>
        private static EmployeeUserControl OpenEmployeeScreen()
        {
            var screen = (EmployeeUserControl)CreationFactory.Factory.Get(typeof(EmployeeUserControl));
            StudioUxFeatureAttribute attribute = typeof(EmployeeUserControl).GetCustomAttributes(typeof(StudioUxFeatureAttribute), false).Cast<StudioUxFeatureAttribute>().Single();
            attribute.Feature.FeatureType = typeof(EmployeeUserControl);
            var feature = CreationFactory.Factory.Get<StudioUxFeature>();
            feature.Assign(attribute.Feature);
            screen.Feature = feature;
            screen.Initialize();
            var workspace = new Form { Width = 900, Height = 700 };
            screen.Dock = DockStyle.Fill;
            ((IStudioUserControl)screen).Parent = workspace;
            screen.Disposed += (sender, e) => workspace.Dispose();
            workspace.Show();
            Pump();
            return screen;
        }

        private static TwoPanelSelectorUserControlBase<UxEmployee> Details(EmployeeUserControl screen)
        {
            return Field<TwoPanelSelectorUserControlBase<UxEmployee>>(screen, "twoPanelSelectorUserControl");
        }

        /// <summary>
        /// Types into the detail field as a user would: into the editor's box, then on to the next field.
        /// </summary>
        private static Control Type(EmployeeUserControl screen, string fieldName, string text)
        {
            var editor = (TextEdit)XtraLayoutHelper.GetControlByFieldName(fieldName, Details(screen).DataLayoutControl);
            editor.Focus();
            editor.TextBox.Text = text;
            Details(screen).dataTree.Focus();
            Pump();
            return editor;
        }

        private static void Click(Control parent, string name)
        {
            ((SimpleButton)Find(parent, name)).PerformClick();
            Pump();
        }

        private static Control Find(Control parent, string name)
        {
            foreach (Control child in parent.Controls)
            {
                Control found = child.Name == name ? child : Find(child, name);
                if (found != null)
                {
                    return found;
                }
            }

            return null;
        }

        /// <summary>True when the control and all its parents are visible, each inside its parent's client area.</summary>
        private static bool ShownWhole(Control control)
        {
            for (; control.Parent != null; control = control.Parent)
            {
                if (!control.Visible || !control.Parent.ClientRectangle.Contains(control.Bounds))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>The hub's employees, as the sign-in reads them (QuickLinkLogon, 254/120).</summary>
        private static DataTable HubEmployees()
        {
            return QuickLinkLogon.GetEmployeeDataSet().Tables[QuickLinkDatabaseConstants.EmployeeTableName];
        }

        private static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }

        private static void Pump()
        {
            for (int i = 0; i < 10; i++)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        private static bool WaitFor(Func<bool> condition)
        {
            for (int wait = 0; wait < 100 && !condition(); wait++)
            {
                Pump();
            }

            return condition();
        }

        /// <summary>
        /// Starts a hub on a free loopback port, logs the studio's client on to it and signs in as its
        /// administrator, as the sign-in dialog sets the current user.
        /// </summary>
        private void LoggedOn(Action<HubServer, IQuickLinkClientCommunicationsManager> test)
        {
            StudioOnHub.LoggedOn(output, WaitFor, (hub, client) =>
            {
                SignIn("admin");
                test(hub, client);
            });
        }

        /// <summary>
        /// The current user takes the names and roles of the employee's row, as
        /// QuickLinkLogonForm.SetCurrentUserFromDataRow gives them.
        /// </summary>
        private static void SignIn(string loginName)
        {
            DataRow row = QuickLinkLogon.GetEmployeeDataSet().Tables[QuickLinkDatabaseConstants.EmployeeTableName].Select("LoginName = '" + loginName + "'").Single();
            ICurrentUser user = CreationFactory.Factory.GetInterfacedInstance<ICurrentUser>();
            user.LoginName = loginName;
            user.FirstName = Convert.ToString(row[QuickLinkDatabaseConstants.EmployeeTableFirstName]);
            user.LastName = Convert.ToString(row[QuickLinkDatabaseConstants.EmployeeTableLastName]);
            user.UniqueID = (Guid)row[QuickLinkDatabaseConstants.EmployeeTableUniqueID];
            user.UserRoles.Clear();
            var session = new DevExpress.Xpo.Session();
            foreach (DataRow roleRow in QuickLinkLogon.GetUserRolesDataSet().Tables[QuickLinkDatabaseConstants.UserRoleTableName].Rows)
            {
                var product = (Product)new ProductValueConverter().ConvertFromStorageType(roleRow[QuickLinkDatabaseConstants.UserRoleTableRoleProduct]);
                string role = Convert.ToString(roleRow[QuickLinkDatabaseConstants.UserRoleTableRoleName]);
                string column = Employee.GetDataSetColumnNameForRole(product.ToString(), role);
                if (row.Table.Columns.Contains(column) && Convert.ToBoolean(row[column]))
                {
                    user.UserRoles.Add(new UserRole(session) { Product = product, Role = role });
                }
            }
        }

        /// <summary>
        /// Answers the modal dialogs the screens open, as a user would, and keeps what they said: a
        /// message box's text (answered with the given button), or what was typed into an input box
        /// (typed key by key, then Ok).
        /// </summary>
        private sealed class Dialogs : IDisposable
        {
            private const int WM_CHAR = 0x102;
            private readonly Timer timer = new Timer { Interval = 100 };
            private readonly HashSet<Form> answered = new HashSet<Form>();

            public Dialogs(DialogResult answer, string typed = null)
            {
                Texts = new List<string>();
                timer.Tick += (sender, e) =>
                {
                    foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f.Modal && answered.Add(f)).ToList())
                    {
                        var input = Find(dialog, "input_box") as TextEdit;
                        if (input != null)
                        {
                            MethodInfo wndProc = typeof(Control).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic);
                            foreach (char key in typed)
                            {
                                wndProc.Invoke(input.TextBox, new object[] { Message.Create(input.TextBox.Handle, WM_CHAR, (IntPtr)key, IntPtr.Zero) });
                            }

                            Texts.Add(input.Text);
                            ((SimpleButton)Find(dialog, "okButton")).PerformClick();
                        }
                        else
                        {
                            Texts.Add((string)dialog.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialog));
                            dialog.DialogResult = answer;
                        }
                    }
                };
                timer.Start();
            }

            public List<string> Texts { get; private set; }

            public void Dispose()
            {
                timer.Dispose();
            }
        }
    }
}
