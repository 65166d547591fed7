using System;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using Brimeto.QuickLink.Client.Ux;
using Brimeto.QuickLink.HubStandIn;
using DorsaVo.Common.Interface;
using DorsaVo.Common.Services;
using DevExpress.Xpo;
using DevExpress.Xpo.DB;
using DevExpress.XtraEditors;
using DorsaVo.Common.Ux;
using Xunit;
using Xunit.Abstractions;

namespace QuickLink.Tests
{
    /// <summary>
    /// The start as Program.Main joins it, up to its sign-in dialog: QuickLinkLogonForm,
    /// which ShowLogonForm gets from the creation factory and shows, under the test display.
    /// </summary>
    [Collection("CreationFactory")]
    public class StartUpTests
    {
        /// <summary>
        /// Receives the hub's log lines in the second test.
        /// </summary>
        private readonly ITestOutputHelper output;

        public StartUpTests(ITestOutputHelper output)
        {
            this.output = output;
        }

        /// <summary>
        /// Searches the whole control tree under form, not just its direct children, and fails the
        /// test unless exactly one visible control of that name exists and it is a T.
        /// </summary>
        private static T Field<T>(Control form, string name) where T : Control
        {
            Control[] found = form.Controls.Find(name, true);
            Assert.Single(found);
            Assert.True(found[0].Visible, name + " is not shown");
            return Assert.IsAssignableFrom<T>(found[0]);
        }

        [Fact]
        public void SignInFormShowsHubAddressPortUserAndPasswordFields()
        {
            ProgramStartUp.Start();
            // As Program.Main opens it.
            var session = new UnitOfWork(new SimpleDataLayer(new InMemoryDataStore(AutoCreateOption.DatabaseAndSchema)));

            // Written by the tick handler and read only after ShowLogonForm returns; the defaults
            // differ from every expected value, so a step that never ran fails its assert.
            IPAddress address = null;
            int port = 0;
            string user = null, password = null;
            char passwordChar = '\0';
            Exception failure = null;

            // The person at the dialog: types in its fields, reads them back, then cancels.
            int waits = 0;
            // A WinForms timer ticks on the UI thread, so it runs inside the dialog's modal loop.
            var person = new Timer { Interval = 100 };
            person.Tick += delegate
            {
                QuickLinkLogonForm form = Application.OpenForms.OfType<QuickLinkLogonForm>().FirstOrDefault();
                // A hidden form is waited on for up to 100 ticks (about 10 s at 100 ms); on the
                // 100th the handler goes on anyway, and Field's visibility assert then reports the
                // failure.
                if (form == null || (!form.Visible && ++waits < 100))
                {
                    return;
                }

                // Stopped before acting, so that no tick runs a second time while the fields are
                // being set.
                person.Stop();
                try
                {
                    Field<TextEdit>(form, "ipAddressText").Text = "127.0.0.1";
                    Field<SpinEdit>(form, "ipPortSpin").Text = "31958";
                    Field<TextEdit>(form, "userNameTextEdit").Text = "ann";
                    TextEdit passwordEdit = Field<TextEdit>(form, "userPasswordTextEdit");
                    passwordEdit.Text = "secret";
                    passwordChar = passwordEdit.Properties.PasswordChar;

                    form.GetValues(out address, out port);
                    LoginUserControl login = Field<LoginUserControl>(form, "loginUserControl");
                    user = login.GetUserName();
                    password = login.GetUserUnencryptedPassword();
                }
                catch (Exception e)
                {
                    failure = e;
                }

                // Closing after either success or failure ends the modal loop, so ShowLogonForm
                // returns false as asserted.
                form.Close();
            };
            person.Start();

            // What Logon shows after its logon from the configuration: here none was made.
            Assert.False(QuickLinkLogonForm.ShowLogonForm(false, session));
            person.Dispose();

            Assert.Null(failure);
            Assert.Equal(IPAddress.Loopback, address);
            Assert.Equal(31958, port);
            Assert.Equal("ann", user);
            Assert.Equal("secret", password);
            // A non-zero PasswordChar means the password field masks what is typed.
            Assert.NotEqual('\0', passwordChar);
        }

        [Fact]
        public void SignInRefusesAWrongPasswordAndSetsTheCurrentUserForTheRightOne()
        {
            ProgramStartUp.Start();
            string dataDirectory = StudioOnHub.NewDataDirectory();
            var client = StudioOnHub.Client();
            ICurrentUser currentUser = CreationFactory.Factory.GetInterfacedInstance<ICurrentUser>();
            // Cleared so that a login name left over from another test cannot satisfy the final
            // assert.
            currentUser.LoginName = null;
            bool stillOpenAfterWrongPassword = false;
            string loginAfterWrongPassword = "unset";
            Exception failure = null;
            try
            {
                using (var hub = new HubServer(dataDirectory, output.WriteLine))
                using (var boxes = new MessagesTests.MessageBoxWatcher())
                {
                    // Port 0 takes a free port; hub.Port gives the real one for the port field.
                    hub.Start(0);
                    // Polls up to 100 times, pumping messages and sleeping 20 ms each time (about
                    // 2 s), then returns the condition's last result.
                    StudioOnHub.Listen(client, condition => { for (int i = 0; i < 100 && !condition(); i++) { Application.DoEvents(); System.Threading.Thread.Sleep(20); } return condition(); });

                    // The person at the dialog: a wrong password first, then the right one.
                    var person = new Timer { Interval = 100 };
                    person.Tick += delegate
                    {
                        QuickLinkLogonForm form = Application.OpenForms.OfType<QuickLinkLogonForm>().FirstOrDefault();
                        // Unlike the first test, this handler keeps waiting for as long as the
                        // form is absent or hidden.
                        if (form == null || !form.Visible)
                        {
                            return;
                        }

                        person.Stop();
                        try
                        {
                            Field<TextEdit>(form, "ipAddressText").Text = "127.0.0.1";
                            Field<SpinEdit>(form, "ipPortSpin").Text = hub.Port.ToString();
                            Field<TextEdit>(form, "userNameTextEdit").Text = "admin";
                            Field<TextEdit>(form, "userPasswordTextEdit").Text = "wrong";
                            Field<SimpleButton>(form, "okButton").PerformClick();
                            // A refused password must leave the form open with exactly one message
                            // box shown.
                            stillOpenAfterWrongPassword = form.Visible && boxes.Texts.Count == 1;
                            loginAfterWrongPassword = currentUser.LoginName;

                            // The second click should close the dialog with success, so the try
                            // path does not close the form itself.
                            Field<TextEdit>(form, "userPasswordTextEdit").Text = "admin";
                            Field<SimpleButton>(form, "okButton").PerformClick();
                        }
                        catch (Exception e)
                        {
                            failure = e;
                            // Closing on failure lets ShowLogonForm return, so the failure is
                            // asserted rather than the test hanging.
                            form.Close();
                        }
                    };
                    person.Start();

                    bool signedIn = QuickLinkLogonForm.ShowLogonForm(false, new UnitOfWork(new SimpleDataLayer(new InMemoryDataStore(AutoCreateOption.DatabaseAndSchema))));
                    person.Dispose();

                    Assert.Null(failure);
                    Assert.True(stillOpenAfterWrongPassword);
                    Assert.Null(loginAfterWrongPassword);
                    Assert.True(signedIn);
                    Assert.Equal("admin", currentUser.LoginName);
                    // Still one box: the right password added none.
                    Assert.Single(boxes.Texts);
                }
            }
            finally
            {
                // Stops the client's listener even when an assert failed, then removes the data
                // folder and everything in it.
                StudioOnHub.Disconnect(client);
                System.IO.Directory.Delete(dataDirectory, true);
            }
        }
    }
}
