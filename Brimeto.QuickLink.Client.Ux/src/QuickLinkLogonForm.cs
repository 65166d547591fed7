/*
 * Runs a modal sign-in dialog that checks the hub connection and, optionally, the user's login
 * against employee data. The static Logon and ShowLogonForm methods build the form through the
 * factory, choose whether the user login panel is shown, and return true only when the dialog
 * closes with OK. The constructor adds the hub logon control under the instructions group, loads
 * the employee and role datasets, and sets the hub status label. The OK click connects to the hub
 * first, then verifies credentials if the login panel is visible, and fills the current user and
 * roles. The show/hide button switches the instructions area and resizes the form, and Load and
 * FormClosing restore and save the layout under one key.
 */
namespace Brimeto.QuickLink.Client.Ux
{
    using DevExpress.Data.Filtering;
    using DevExpress.XtraBars;
    using Brimeto.QuickLink.Core;
    using DevExpress.XtraEditors;
    using DevExpress.XtraLayout;
    using DevExpress.XtraLayout.Utils;
    using DorsaVo.Common.Interface;
    using DorsaVo.Common.Services;
    using DorsaVo.Common.Ux;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Drawing;
    using System.Linq;
    using System.Linq.Expressions;
    using System.Net;
    using System.Windows.Forms;
    using Brimeto.QuickLink.DatabaseAccess;

    public partial class QuickLinkLogonForm : QpXtraForm
    {
        /// <summary>
        /// Key for the saved layout. Load and FormClosing both use it, so changing it loses
        /// previously saved layouts.
        /// </summary>
        private const string uxLayoutFormText = "QuickLinkLoginForm";
        private readonly IConfigurationStore configurationStore;
        /// <summary>
        /// Hub logon control, created once by AddQuickLinkLogin. FormClosed releases it to the
        /// factory and Dispose disposes it.
        /// </summary>
        private Brimeto.QuickLink.Client.QuickLinkLogon quickLinkLogon;
        private readonly IProductInformation productInformation;
        private readonly ILocalization localization;
        private readonly IState state;
        /// <summary>
        /// Icon set through IconToUse and applied in Shown. The form owns it and disposes it in
        /// Dispose.
        /// </summary>
        private Icon iconToUse;
        /// <summary>
        /// Layout item that hosts the hub logon control. It is built in code rather than in the
        /// designer and is hidden or shown together with the instructions group.
        /// </summary>
        private DevExpress.XtraLayout.LayoutControlItem quickLinkLogonControlItem;
        /// <summary>
        /// Loaded lazily by InitializeDatasets; stays null if loading returns null, which makes
        /// VerifyLoginCredentials fail.
        /// </summary>
        private DataSet employeeDataSet;
        private DataSet userRolesDataSet;
        /// <summary>
        /// True once the hub connection in okButton_Click succeeds. ShowLogonForm presets it from
        /// the caller's value, and Shown uses it to choose the starting hub-info state.
        /// </summary>
        protected bool IsLoggedOnToHub;
        /// <summary>
        /// Set by ShowLogonForm from the caller. Role lookups use it, and Dispose disposes it, so
        /// the form takes ownership of the unit of work it is given.
        /// </summary>
        protected DevExpress.Xpo.UnitOfWork unitOfWork;
        /// <summary>
        /// Form height with the instructions area hidden, computed in Shown from the layout item
        /// heights.
        /// </summary>
        private int formCollapsedHeight;

        public QuickLinkLogonForm(IConfigurationStore configurationStore, IProductInformation productInformation, ILocalization localization, IState state)
        {
            // Designer controls must exist before the localized texts and the added layout item
            // can be set.
            this.InitializeComponent();

            this.configurationStore = configurationStore;
            this.productInformation = productInformation;
            this.localization = localization;
            this.state = state;

            this.Text = this.localization.GetFormatedString("QuickLinkLoginForm.uxLayoutFormText", base.GetType());
            this.instructionText.Text = localization.GetFormatedString("QuickLinkLoginForm.SpecifyDatabaseCredentialsForDifferentUserText", base.GetType());
            int adminPassword;

            // Must run before ShowHubStatus, which calls CanConnect on the control created here.
            this.AddQuickLinkLogin();
            try
            {
                // Records in the user configuration that the login form carries hub info. Any
                // failure is logged and the form still opens.
                bool success = this.configurationStore.Write<bool>(ConfigurationStoreType.User, "QuickLink", "LoginHasHubInfo", true);
            }
            catch (Exception e)
            {
                EventBroker.LogException("Error in QuickLinkLogonForm - ", e, LoggerLevel.LogWithError);
            }

            // The out value is not used later in this class.
            this.loginUserControl.HideDatabaseAliasList(out adminPassword);
            // Cleared before Initialize, overriding the true value the designer set.
            this.loginUserControl.ShouldCreateDefaultDatabaseConnection = false;
            this.loginUserControl.Initialize();

            this.InitializeDatasets();
            this.ShowHubStatus();
        }

        /// <summary>
        /// When the HideHubInformation state flag is set, the status line is hidden and the
        /// connection is not checked. Otherwise the label is made visible and filled from
        /// localization only when CanConnect returns true; if it returns false, visibility and text
        /// stay as they were.
        /// </summary>
        void ShowHubStatus()
        {
            if (this.state.GetState<bool>("HideHubInformation"))
            {
                this.hubStatusLayoutItem.Visibility = LayoutVisibility.Never;
                return;
            }

            if (this.quickLinkLogon.CanConnect())
            {
                this.hubStatusLayoutItem.Visibility = LayoutVisibility.Always;

                ILocalization localizationService = DorsaVo.Common.Services.CreationFactory.Factory.GetInterfacedInstance<ILocalization>();
                this.hubStatusLabel.Text = localizationService.Get<string>("QuickLinkLoginForm.HubStatusNotConnectedText", typeof(Brimeto.QuickLink.Client.QuickLinkLogon));
            }
        }

        /// <summary>
        /// Write-only; the icon is applied in Shown and disposed with the form.
        /// </summary>
        public Icon IconToUse
        {
            set
            {
                this.iconToUse = value;
            }
        }

        /// <summary>
        /// Same as Logon(null, null): no splash to hide, and a null unit of work, so only the hub
        /// part is shown.
        /// </summary>
        public static bool Logon()
        {
            return Logon(null, null);
        }

        public static bool Logon(SplashBase splash, DevExpress.Xpo.UnitOfWork unitOfWork)
        {
            bool success = false;
            // The result of the configuration logon is passed to ShowLogonForm, and the returned
            // value replaces success.
            bool logonSucceeded = Brimeto.QuickLink.Client.QuickLinkLogon.LogonFromConfiguration();
            if (logonSucceeded)
            {
                success = true;
            }

            // The splash is hidden while the modal dialog is up so it does not cover it, and the
            // finally block shows it again even if the dialog throws.
            if (splash != null)
            {
                splash.Hide();
            }

            try
            {
                success = ShowLogonForm(logonSucceeded, unitOfWork);
            }
            finally
            {
                if (splash != null)
                {
                    splash.Show();
                }
            }

            return success;
        }

        /// <summary>
        /// With no hub logon control, returns the loopback address and port 0.
        /// </summary>
        public void GetValues(out IPAddress address, out int port)
        {
            if (this.quickLinkLogon != null)
            {
                address = this.quickLinkLogon.IPEndPoint.Address;
                port = this.quickLinkLogon.IPEndPoint.Port;
            }
            else
            {
                address = IPAddress.Loopback;
                port = 0;
            }
        }

        /// <summary>
        /// Does nothing when no hub logon control exists.
        /// </summary>
        public void SetValues(IPAddress address, int port)
        {
            if (this.quickLinkLogon != null)
            {
                this.quickLinkLogon.IPEndPoint = new IPEndPoint(address, port);
            }
        }

        /// <summary>
        /// The form is disposed at the end of the using block, which also disposes the unit of work
        /// passed in. A null unit of work hides the login panel, so OK then needs only the hub
        /// connection; otherwise IsLoggedOnToHub is preset from hideHubInformation.
        /// </summary>
        public static bool ShowLogonForm(bool hideHubInformation, DevExpress.Xpo.UnitOfWork unitOfWork)
        {
            using (QuickLinkLogonForm loginForm = CreationFactory.Factory.Get<QuickLinkLogonForm>())
            {
                // Makes the login items visible first, so HideUserLoginInformation can then hide
                // them for the null unit-of-work case.
                ShowLoginCredentials(loginForm);

                if (unitOfWork == null)
                {
                    loginForm.HideUserLoginInformation();
                }
                else
                {
                    loginForm.IsLoggedOnToHub = hideHubInformation;
                }

                loginForm.unitOfWork = unitOfWork;

                // OK comes only from okButton_Click; the cancel button, Esc and a failed hub
                // connection give Cancel.
                DialogResult dr = loginForm.ShowDialog();
                return (dr == DialogResult.OK);
            }
        }

        /// <summary>
        /// okButton_Click checks the login item's visibility, so hiding it here skips credential
        /// checking.
        /// </summary>
        private void HideUserLoginInformation()
        {
            this.loginUserControlLayoutControlItem.Visibility = LayoutVisibility.Never;
            this.ShowHideButtonEmptySpaceItem.Visibility = LayoutVisibility.Never;
            this.showHubInfoLayoutControlItem.Visibility = LayoutVisibility.Never;
        }

        private static void ShowLoginCredentials(QuickLinkLogonForm form)
        {
            form.loginUserControlLayoutControlItem.Visibility = LayoutVisibility.Always;
            form.ShowHideButtonEmptySpaceItem.Visibility = LayoutVisibility.Always;
            form.showHubInfoLayoutControlItem.Visibility = LayoutVisibility.Always;
        }

        /// <summary>
        /// Guarded by the null check so the control and its layout item are added at most once.
        /// </summary>
        private void AddQuickLinkLogin()
        {
            if (this.quickLinkLogon == null)
            {
                this.quickLinkLogon = CreationFactory.Factory.Get<Brimeto.QuickLink.Client.QuickLinkLogon>();
                if (this.quickLinkLogonControlItem == null)
                {
                    this.quickLinkLogonControlItem = new DevExpress.XtraLayout.LayoutControlItem(this.rootLayoutGroup);
                }

                this.quickLinkLogonControlItem.TextVisible = false;
                this.quickLinkLogonControlItem.Control = this.quickLinkLogon;
                this.quickLinkLogonControlItem.SizeConstraintsType = SizeConstraintsType.Custom;
                // Minimum size comes from the control's preferred size; for example, a preferred
                // height of 60 gives MinSize height 60 and MaxSize (0, 60), which fixes the height
                // while width 0 leaves width unconstrained.
                this.quickLinkLogonControlItem.MinSize = this.quickLinkLogon.GetPreferredSize(Size.Empty);
                this.quickLinkLogonControlItem.MaxSize = new Size(0, this.quickLinkLogonControlItem.MinSize.Height);

                this.rootLayoutGroup.AddItem(this.quickLinkLogonControlItem);
                // Places the new item below the instructions group. The Move result is not
                // checked.
                bool moveSucceeded = this.quickLinkLogonControlItem.Move(this.instructionsLayoutGroup, InsertType.Bottom);
            }
        }

        private void LoadIcon()
        {
            if (this.iconToUse != null)
            {
                this.Icon = this.iconToUse;
            }
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            try
            {
                // Verify connect to the specified hub.
                string hubStatusMessage;
                // When CanConnect fails, ConnectToHub is not called and IsLoggedOnToHub keeps its
                // earlier value, such as the one ShowLogonForm preset.
                if (this.quickLinkLogon.CanConnect(out hubStatusMessage))
                {
                    this.IsLoggedOnToHub = this.quickLinkLogon.ConnectToHub(out hubStatusMessage);
                }

                // An error is shown if either step produced a message or the hub is not connected.
                // A generic localized text is used when no message was given.
                if (!string.IsNullOrEmpty(hubStatusMessage) || !this.IsLoggedOnToHub)
                {
                    if (string.IsNullOrEmpty(hubStatusMessage))
                    {
                        hubStatusMessage = this.localization.GetFormatedString("QuickLinkLoginForm.HubConnectionFailed", base.GetType());
                    }

                    QpMessageBox.ShowError(this, hubStatusMessage, localization.Get<string>("Message.CommunicationsPausedMessageBoxTitle", base.GetType()));
                }

                // Without a hub connection the dialog closes as Cancel before any credential
                // check.
                if (this.IsLoggedOnToHub == false)
                {
                    this.DialogResult = DialogResult.Cancel;
                    this.Close();
                    return;
                }

                // If verification fails, DialogResult is not set to OK and the form stays open so
                // the user can retry.
                if (this.loginUserControlLayoutControlItem.Visibility == LayoutVisibility.Always)
                {
                    if (this.VerifyLoginCredentials())
                    {
                        this.DialogResult = DialogResult.OK;
                    }
                }
                else
                {
                    this.DialogResult = DialogResult.OK;
                }

                if (this.DialogResult == DialogResult.OK)
                {
                    this.Close();
                }
            }
            finally
            {
                // Runs on every path, including the early return after a failed hub connection.
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Returns false without a message when the login control data is invalid or no employee
        /// dataset is loaded. Otherwise it saves the login data, takes the first employee whose
        /// login name matches ignoring case, and compares the stored encrypted password with the
        /// encrypted entered password. A missing employee table also gives false without a message.
        /// </summary>
        private bool VerifyLoginCredentials()
        {
            bool result = false;
            // Retries loading the datasets if an earlier attempt returned null.
            this.InitializeDatasets();
            if ((this.loginUserControl.DataIsValid()) && (this.employeeDataSet != null))
            {
                this.loginUserControl.SaveLoginData();
                DataTable employees = this.employeeDataSet.Tables[QuickLinkDatabaseConstants.EmployeeTableName];
                if (employees != null)
                {
                    DataRow employeeRow = employees.Rows.Cast<DataRow>().AsQueryable().Where(row => row[QuickLinkDatabaseConstants.EmployeeTableLoginName].ToString().ToUpper() == this.loginUserControl.UserLoginData.LoginName.ToUpper()).FirstOrDefault();
                    result = ((employeeRow != null) && (employeeRow[QuickLinkDatabaseConstants.EmployeeTableEncryptedPassword].Equals(DorsaVo.Common.Data.EmployeeBase.GetEncryptedPassword(this.loginUserControl.UserLoginData.Password))));
                    if (result == true)
                    {
                        this.SetCurrentUserFromDataRow(employeeRow);
                    }
                    else
                    {
                        QpMessageBox.ShowError(this, this.localization.Get<string>("QuickLinkLoginForm.IncorrectLoginPasswordCombinationText", base.GetType()));
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Loads each dataset only while it is still null. Roles are requested only once employees
        /// have loaded, so repeated calls cost nothing after success.
        /// </summary>
        private void InitializeDatasets()
        {
            if (this.employeeDataSet == null)
            {
                this.employeeDataSet = Brimeto.QuickLink.Client.QuickLinkLogon.GetEmployeeDataSet();
            }

            if ((this.employeeDataSet != null) && (this.userRolesDataSet == null))
            {
                this.userRolesDataSet = Brimeto.QuickLink.Client.QuickLinkLogon.GetUserRolesDataSet();
            }
        }

        /// <summary>
        /// Copies name, login and ids from the matched row into the current user. Convert.ToInt16
        /// throws for ids outside -32768 to 32767, and the Guid cast throws if the cell is DBNull.
        /// </summary>
        private void SetCurrentUserFromDataRow(DataRow employeeRow)
        {
            ICurrentUser currentUser = CreationFactory.Factory.GetInterfacedInstance<ICurrentUser>();
            currentUser.FirstName = Convert.ToString(employeeRow[QuickLinkDatabaseConstants.EmployeeTableFirstName]);
            currentUser.LastName = Convert.ToString(employeeRow[QuickLinkDatabaseConstants.EmployeeTableLastName]);
            currentUser.LoginName = Convert.ToString(employeeRow[QuickLinkDatabaseConstants.EmployeeTableLoginName]);
            currentUser.UserID = Convert.ToInt16(employeeRow[QuickLinkDatabaseConstants.EmployeeTableID]);
            currentUser.UniqueID = (Guid)employeeRow[QuickLinkDatabaseConstants.EmployeeTableUniqueID];

            // Get roles data
            foreach (DataRow userRoleRow in this.userRolesDataSet.Tables[QuickLinkDatabaseConstants.UserRoleTableName].Rows)
            {
                ProductValueConverter productValueConverter = new ProductValueConverter();
                Product product = (Product)productValueConverter.ConvertFromStorageType((object)userRoleRow[QuickLinkDatabaseConstants.UserRoleTableRoleProduct]);
                string roleName = Convert.ToString(userRoleRow[QuickLinkDatabaseConstants.UserRoleTableRoleName]);
                string roleColumnName = Employee.GetDataSetColumnNameForRole(product.ToString(), roleName);
                if (employeeRow.Table.Columns.Contains(roleColumnName))
                {
                    bool userHasRole = Convert.ToBoolean(employeeRow[roleColumnName]);
                    // Looks up an existing role with the same product and name in the unit of
                    // work. It is only reached when the login panel is visible, which
                    // ShowLogonForm allows only when a unit of work was supplied.
                    var resultList = unitOfWork.FindObject<UserRole>(new GroupOperator(new BinaryOperator("Product", productValueConverter.ConvertToStorageType(product)), new BinaryOperator("Role", roleName)));

                    UserRole role = resultList;
                    // A new role object is created only when the user has the role and none
                    // exists; a missing role the user lacks is ignored.
                    if (role == null && userHasRole)
                    {
                        role = new Brimeto.QuickLink.DatabaseAccess.UserRole(this.unitOfWork);
                        role.Product = product;
                        role.Role = roleName;
                    }

                    if (role != null)
                    {
                        if (userHasRole)
                        {
                            currentUser.UserRoles.Add(role);
                        }
                        else if (role != null)
                        {
                            bool removed = currentUser.UserRoles.Remove(role);
                        }
                    }
                }
            }
        }

        private void QuickLinkLogonForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Returns the hub logon control to the factory when the form closes.
            bool released = CreationFactory.Factory.Release(this.quickLinkLogon);
        }

        private void QuickLinkLogonForm_Shown(object sender, EventArgs e)
        {
            this.LoadIcon();
            // Uses the layout heights after the form is shown. With the designer sizes this is 84
            // + 34 + 34 + 70 = 222, which the form's 250 minimum height raises to 250.
            this.formCollapsedHeight = this.loginUserControlLayoutControlItem.Height + this.ShowHideButtonEmptySpaceItem.Height + this.ShowHideButtonEmptySpaceItem.Height + 70;
            // When not connected, the instructions group is hidden first, so the call below goes
            // through the show branch.
            if (IsLoggedOnToHub == false)
            {
                instructionsLayoutGroup.Visibility = LayoutVisibility.Never;
            }

            this.ShowHideHubInformation(this.IsLoggedOnToHub);
        }

        private void ShowHideHubInfoButton_Click(object sender, EventArgs e)
        {
            // The tag holds the current state: "Hide" means the info is collapsed, so the click
            // expands it; any other tag collapses it. The designer starts it as "Hide".
            if (this.ShowHideHubInfoButton.Tag.Equals("Hide"))
            {
                this.ShowHideHubInformation(false);
            }
            else
            {
                this.ShowHideHubInformation(true);
            }
        }

        /// <summary>
        /// The first branch collapses only a visible group. The second depends only on the group
        /// being hidden, so it also runs when hideInfo is true and the group is already hidden.
        /// When hideInfo is false and the group is visible, nothing changes.
        /// </summary>
        private void ShowHideHubInformation(bool hideInfo)
        {
            if (hideInfo && this.instructionsLayoutGroup.Visibility != LayoutVisibility.Never)
            {
                this.ShowHideHubInformation("Hide", this.localization.Get<Image>("QuickLinkLoginForm.HubInfoUp_small_formStyle.png", base.GetType()), LayoutVisibility.Never, this.formCollapsedHeight);
            }
            else if (this.instructionsLayoutGroup.Visibility == LayoutVisibility.Never)
            {
                // Expanded height adds the spacer (18 by design), the instructions group (250 by
                // design) and the hub logon item to the collapsed height, so with 222 collapsed it
                // is 490 plus the hub item's height, capped at the form's 700 maximum.
                this.ShowHideHubInformation("Show", this.localization.Get<Image>("QuickLinkLoginForm.HubInfoDown_small_formStyle.png", base.GetType()), LayoutVisibility.Always, (this.formCollapsedHeight + this.emptySpace.Height + this.instructionsLayoutGroup.Height) + this.quickLinkLogonControlItem.Height);
            }
        }

        private void ShowHideHubInformation(string tagName, Image arrowImage, LayoutVisibility visibility, int height)
        {
            // Batches the visibility changes into one layout pass; the finally block ends the
            // update even if a change throws.
            this.layoutControl.BeginUpdate();
            try
            {
                this.ShowHideHubInfoButton.Tag = tagName;
                this.ShowHideHubInfoButton.Image = arrowImage;

                this.instructionsLayoutGroup.Visibility = visibility;
                this.emptySpace.Visibility = visibility;
                if (this.quickLinkLogonControlItem != null)
                {
                    this.quickLinkLogonControlItem.Visibility = visibility;
                }
            }
            finally
            {
                this.layoutControl.EndUpdate();
            }

            // Set after the layout update so the form resizes to the new content. WinForms clamps
            // it to the form's 250 to 700 height range.
            this.Height = height;
        }

        private void QuickLinkLogonForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The manager is returned to the factory in the finally block and then disposed by the
            // using block.
            using (DorsaVo.Common.Ux.UxLayoutManager manager = CreationFactory.Factory.Get<DorsaVo.Common.Ux.UxLayoutManager>())
            {
                try
                {
                    manager.SaveLayout(uxLayoutFormText, new object[] { this });
                }
                finally
                {
                    CreationFactory.Factory.Release(manager);
                }
            }
        }

        private void QuickLinkLogonForm_Load(object sender, EventArgs e)
        {
            using (DorsaVo.Common.Ux.UxLayoutManager manager = CreationFactory.Factory.Get<DorsaVo.Common.Ux.UxLayoutManager>())
            {
                try
                {
                    manager.LoadLayout(uxLayoutFormText, new object[] { this });
                    // Applies the skin from the last session after the saved layout is restored.
                    manager.SetLastSessionSkin(this);
                }
                finally
                {
                    bool released = CreationFactory.Factory.Release(manager);
                }
            }
        }

        /// <summary>
        /// Disposes the owned resources and sets each field to null so a second call does nothing
        /// with them. This includes the icon given through IconToUse and the caller's unit of work.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }

                if (this.quickLinkLogon != null)
                {
                    this.quickLinkLogon.Dispose();
                    this.quickLinkLogon = null;
                }

                if (this.iconToUse != null)
                {
                    this.iconToUse.Dispose();
                    this.iconToUse = null;
                }

                if (this.quickLinkLogonControlItem != null)
                {
                    this.quickLinkLogonControlItem.Dispose();
                    this.quickLinkLogonControlItem = null;
                }

                if (this.employeeDataSet != null)
                {
                    this.employeeDataSet.Dispose();
                    this.employeeDataSet = null;
                }

                if (this.userRolesDataSet != null)
                {
                    this.userRolesDataSet.Dispose();
                    this.userRolesDataSet = null;
                }

                if (this.unitOfWork != null)
                {
                    this.unitOfWork.Dispose();
                    this.unitOfWork = null;
                }
            }

            base.Dispose(disposing);
        }
    }
}
