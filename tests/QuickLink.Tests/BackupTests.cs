using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Alerter;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using DorsaVo.Common.Interface;
using DorsaVo.Common.Services;
using DorsaVo.Common.Tools;
using Brimeto.QuickLink.Client;
using Brimeto.QuickLink.Core;
using Brimeto.QuickLink.Core.Ux;
using Brimeto.QuickLink.HubStandIn;
using Brimeto.QuickLink.Management.StudioUx;
using Brimeto.QuickLink.Messages.BackupAndRestore;
using Xunit;
using Xunit.Abstractions;

namespace QuickLink.Tests
{
    /// <summary>
    /// The Tools page's Backup/Restore group against the hub stand-in: the pages are made as
    /// the navigation makes them and driven through their buttons.
    /// </summary>
    [Collection("CreationFactory")]
    public class BackupTests
    {
        private readonly ITestOutputHelper output;

        public BackupTests(ITestOutputHelper output)
        {
            this.output = output;
        }

        [Fact]
        public void BackupJobIsChangedSavedRunAndDeleted()
        {
            WithStudioOnHub((hub, client, mainForm, dataDirectory) =>
            {
                string source = Path.Combine(dataDirectory, "Drawings");
                Directory.CreateDirectory(source);
                File.WriteAllText(Path.Combine(source, "plan.txt"), "plan");
                // A backup job of the product the add dialog backs up is registered with the hub (151/102); the pages give it a tab.
                var registered = new BackupInformationPayload { BackupName = "Drawings", Product = Product.DataLink, Source = source, DestinationPath = Path.Combine(dataDirectory, "Old"), ScheduledTime = "23:30" };
                string response;
                Assert.True(client.SendMessage(new QuickLinkMessage<BackupInformationPayload>(registered, 102, 151, MustRespondType.Yes, new MessageVector(MessageVectorEnum.Local)), out response));

                // Setup Backup Database lists it (151/101) and shows it in its details.
                var setupPage = OpenPage<SetupBackupDatabasePage>(mainForm);
                ShowTab(setupPage, Product.DataLink);
                var details = Descendant<SetupBackupDatabaseUserControl>(setupPage);
                var jobList = Field<ListBoxControl>(setupPage, "listBox");
                Assert.Equal("Drawings", ((BackupItem)jobList.SelectedItem).BackupName);
                Assert.Equal(source, details.Source);
                BarButtonItem save = Field<BarButtonItem>(setupPage, "saveBarButton");
                Assert.False(save.Enabled);

                // Destination, time and e-mail changed: Save turns on, and saves (151/102).
                string destination = Path.Combine(dataDirectory, "Copies");
                Field<ButtonEdit>(details, "destinationtextEdit").Text = destination;
                Field<TextEdit>(details, "emailBackupStatusTextEdit").Text = "office@example.com";
                Field<TimeEdit>(details, "runEveryDayAtTextEdit").Time = DateTime.Today.AddHours(2).AddMinutes(15);
                Assert.True(save.Enabled);
                save.PerformClick();
                Assert.False(save.Enabled);
                BackupItem job = hub.Backups().Single();
                Assert.Equal(destination, job.DestinationPath);
                Assert.Equal("office@example.com", job.EmailBackupInfo);
                Assert.Equal(DateTimeHelper.GetUtcTimeNowFromLocalTime(DateTime.Today.AddHours(2).AddMinutes(15)).TimeOfDay, job.Time.TimeOfDay);

                // The hub runs the job; the backup log page shows the run with its result (151/104).
                hub.RunBackup(job, "Schedule", true);
                var logPage = OpenPage<RestoreDatabasePage>(mainForm);
                ShowTab(logPage, Product.DataLink);
                var logs = Descendant<RestoreDatabaseLogUserControl>(logPage);
                IBackupLog log = ((IList<object>)logs.GridDataSource).Cast<IBackupLog>().Single();
                Assert.True(log.Succeeded);
                Assert.True(File.Exists(Path.Combine(log.ActualDestination, "Drawings", "plan.txt")));

                // Back on Setup Backup Database, the job is deleted after a Yes (151/108): the hub drops it and its log.
                setupPage = OpenPage<SetupBackupDatabasePage>(mainForm);
                ShowTab(setupPage, Product.DataLink);
                jobList = Field<ListBoxControl>(setupPage, "listBox");
                AnswerWhenShown(form => form.GetType().Name == "MessageBoxForm", form => form.DialogResult = DialogResult.Yes);
                Field<BarButtonItem>(setupPage, "deleteBarButton").PerformClick();
                Assert.Empty(hub.Backups());
                Assert.Equal(0, jobList.ItemCount);
            });
        }

        [Fact]
        public void DeletingBackupLogsBeforeADateKeepsTheNewerLogs()
        {
            WithStudioOnHub((hub, client, mainForm, dataDirectory) =>
            {
                // Backup logs page: the job's three runs are listed (151/104), newest first.
                var logPage = OpenPage<RestoreDatabasePage>(mainForm);
                ShowTab(logPage, Product.AutoBidMechanical);
                var logs = Descendant<RestoreDatabaseLogUserControl>(logPage);
                Assert.Equal(3, ((IList<object>)logs.GridDataSource).Count);
                // In the detailed view (the full log items).
                Field<BarCheckItem>(logPage, "displayModeButton").PerformClick();
                Assert.IsType<BackupLogItem>(((IList<object>)logs.GridDataSource).First());

                // Delete old logs, before the date picked in the Before-date dialog (151/108).
                AnswerWhenShown(form => form is GetBeforeDate, form =>
                {
                    ((GetBeforeDate)form).dateEditBeforeDate.DateTime = DateTime.Today.AddDays(-3);
                    form.DialogResult = DialogResult.OK;
                });
                BarSubItem deleteMenu = Field<BarSubItem>(logPage, "deletemenu");
                deleteMenu.ItemLinks[2].Item.PerformClick();

                // The two older runs are gone; the job and its newest run are kept and still listed; the alert tells how many went.
                Assert.Equal(DateTime.Today.AddDays(-1), hub.BackupLogs().Single().TimeInitiated.Date);
                Assert.Equal("Drawings", ((BackupItem)Field<ListBoxControl>(logPage, "listBox").SelectedItem).BackupName);
                Assert.Equal(DateTime.Today.AddDays(-1), ((IList<object>)logs.GridDataSource).Cast<IBackupLog>().Single().TimeInitiated.Date);
                Assert.Contains(Application.OpenForms.Cast<Form>(), form => form.TopMost && form.Controls.OfType<Label>().Any(label => Regex.IsMatch(label.Text, @"\D2$")));
            }, dataDirectory => SeedJobWithThreeRuns(dataDirectory, false));
        }

        [Fact]
        public void CancellingTheBeforeDateDialogOnTheRestoreLogsSendsNoDelete()
        {
            WithStudioOnHub((hub, client, mainForm, dataDirectory) =>
            {
                // Restore logs page: the job's three restores are listed.
                var logPage = OpenPage<RestoreLogPage>(mainForm);
                ShowTab(logPage, Product.AutoBidMechanical);
                Assert.Equal(3, ((IList<object>)Descendant<RestoreDatabaseLogUserControl>(logPage).GridDataSource).Count);

                // Delete old logs, and cancel the Before-date dialog: no request is sent, so no alert tells of one.
                AnswerWhenShown(form => form is GetBeforeDate, form => form.DialogResult = DialogResult.Cancel);
                Field<BarSubItem>(logPage, "deletemenu").ItemLinks[2].Item.PerformClick();
                Assert.DoesNotContain(Application.OpenForms.Cast<Form>(), form => form.TopMost && form.Controls.OfType<Label>().Any());
            }, dataDirectory => SeedJobWithThreeRuns(dataDirectory, true));
        }

        /// <summary>
        /// The hub's store (HubState.json) before it starts: one job, run (or restored) 10, 5 and 1
        /// days ago, each copy still on disk.
        /// </summary>
        private static void SeedJobWithThreeRuns(string dataDirectory, bool isRestore)
        {
            Product product = Product.AutoBidMechanical;
            var state = new HubState { EmployeeDataSetXml = File.ReadAllText(Path.Combine(dataDirectory, HubServer.DataFileName)) };
            state.Backups.Add(new BackupItem { ID = 1, BackupName = "Drawings", Product = product, Source = dataDirectory, UniqueBackupId = "1a2b3c4d", ErrorMessage = string.Empty });
            foreach (int daysAgo in new[] { 10, 5, 1 })
            {
                string copy = Directory.CreateDirectory(Path.Combine(dataDirectory, "Copy" + daysAgo)).FullName;
                var log = new BackupLogItem { LogID = daysAgo, BackupID = 1, BackupName = "Drawings", ActualDestination = copy, TimeInitiated = DateTime.Today.AddDays(-daysAgo), TimeCompleted = DateTime.Today.AddDays(-daysAgo), ErrorMessage = string.Empty, IsRestore = isRestore };
                state.BackupLogs.Add(new StoredBackupLog { Log = log, Product = product });
            }

            state.Save(Path.Combine(dataDirectory, HubState.FileName));
        }

        private void WithStudioOnHub(Action<HubServer, IQuickLinkClientCommunicationsManager, Form, string> test, Action<string> seed = null)
        {
            ProgramStartUp.Start();
            string dataDirectory = StudioOnHub.NewDataDirectory();
            var factory = CreationFactory.Factory;
            if (seed != null)
            {
                seed(dataDirectory);
            }

            using (var hub = new HubServer(dataDirectory, line => output.WriteLine(line)))
            using (var mainForm = new Form { Width = 1100, Height = 750 })
            using (var alertControl = new AlertControl())
            {
                hub.Start(0);
                var client = StudioOnHub.Client();
                // As the main form does on load: alerts go to its alert control.
                factory.GetInterfacedInstance<INotification>().Initialize(mainForm, alertControl);
                mainForm.Show();
                try
                {
                    StudioOnHub.Connect(client, hub);
                    test(hub, client, mainForm, dataDirectory);
                }
                finally
                {
                    StudioOnHub.Disconnect(client);
                }
            }

            Directory.Delete(dataDirectory, true);
        }

        /// <summary>
        /// As the main form opens a feature: made by the factory, initialized, then put in the workspace.
        /// </summary>
        private static T OpenPage<T>(Form mainForm) where T : StudioUxUserControlBase
        {
            foreach (Control old in mainForm.Controls.OfType<StudioUxUserControlBase>().ToList())
            {
                old.Dispose();
            }

            var page = (T)CreationFactory.Factory.Get(typeof(T));
            page.Initialize();
            ((IStudioUserControl)page).Parent = mainForm;
            Application.DoEvents();
            return page;
        }

        /// <summary>
        /// As a click on the product's tab.
        /// </summary>
        private static void ShowTab(BackupDatabaseProductsPage page, Product product)
        {
            var tabs = Field<XtraTabControl>(page, "productTabControl");
            tabs.SelectedTabPage = tabs.TabPages.Cast<XtraTabPage>().Single(tab => (Product)tab.Tag == product);
            Application.DoEvents();
        }

        /// <summary>
        /// Answers the next modal window that matches, from inside its message loop.
        /// </summary>
        private static void AnswerWhenShown(Func<Form, bool> match, Action<Form> answer)
        {
            var timer = new Timer { Interval = 50 };
            timer.Tick += delegate
            {
                Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && match(f));
                if (form != null)
                {
                    timer.Dispose();
                    answer(form);
                }
            };
            timer.Start();
        }

        private static T Descendant<T>(Control parent) where T : Control
        {
            foreach (Control child in parent.Controls)
            {
                T found = child as T ?? Descendant<T>(child);
                if (found != null)
                {
                    return found;
                }
            }

            return null;
        }

        private static T Field<T>(object owner, string name)
        {
            for (Type type = owner.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly);
                if (field != null)
                {
                    return (T)field.GetValue(owner);
                }
            }

            throw new MissingFieldException(owner.GetType().Name, name);
        }
    }
}
