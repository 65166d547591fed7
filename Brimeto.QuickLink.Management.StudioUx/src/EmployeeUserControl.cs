using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Security.Principal;
using System.Windows.Forms;
using DevExpress.Data.Filtering;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using DevExpress.XtraTab;
using DevExpress.XtraTab.ViewInfo;
using DevExpress.XtraTreeList;
using DevExpress.Xpo;
using DevExpress.Xpo.DB;
using DevExpress.Xpo.Helpers;
using DorsaVo.Common.Data;
using DorsaVo.Common.Interface;
using DorsaVo.Common.Interface.Ux;
using DorsaVo.Common.Services;
using DorsaVo.Common.Ux;
using Brimeto.QuickLink.Client;
using Brimeto.QuickLink.Client.Ux;
using Brimeto.QuickLink.Core;
using Brimeto.QuickLink.Core.Ux;
using Brimeto.QuickLink.DatabaseAccess;
using Brimeto.QuickLink.Messages.Management;

namespace Brimeto.QuickLink.Management.StudioUx {
	/// <summary>
	///     The EmployeeUserControl is the StudioUxFeature used to edit/view Employees within the management studio
	/// </summary>
	[StudioUxFeature("Employee", "EmployeeText", "Image.Common.People", "RibbonPageTools", "RibbonPageGroupTools", 312)]
	public class EmployeeUserControl : XtraUserControl, IUserControl, IStudioUserControl {
		#region Variables
		/// <summary>
		///     The format of the checkbox name when there are spaces in the role name
		/// </summary>
		private const string CheckEditNameFormat = "{0}_{1}_CheckEdit";
		/// <summary>
		///     The request identifier used to retrieve the taken seats from the service
		/// </summary>
		private const int GetTakenSeatsRequestId = 114;
		/// <summary>
		///     The request identifier used to send the employees to the service
		/// </summary>
		private const int SetEmployeesRequestId = 121;
		/// <summary>
		///     The current client communications manager to the service
		/// </summary>
		private readonly IQuickLinkClientCommunicationsManager clientCommunications;
		/// <summary>
		///     The current user logged in
		/// </summary>
		private readonly ICurrentUser currentUser;
		/// <summary>
		///     The manager used to update the detail user control screen
		/// </summary>
		private readonly UxLayoutDisplayManager<ColumnInformationManager<DataPropertyInfo, XpoDataPropertyUxAttribute>, DataPropertyInfo, XpoDataPropertyUxAttribute> layoutDisplayManager;
		/// <summary>
		///     The localization to use within the screen.
		/// </summary>
		private readonly ILocalization localization;
		/// <summary>
		///     The product list of the current list of products which use QuickLink
		/// </summary>
		private readonly QuickLinkProductList productList;
		/// <summary>
		///     The Validation provider associated with the screen
		/// </summary>
		private readonly QpDXValidationProvider validationProvider;
		/// <summary>
		///     The converter used to convert the Product enum to a string value.
		/// </summary>
		private readonly ProductValueConverter converter = new ProductValueConverter();
		/// <summary>
		///     The list of employees displayed within the data tree
		/// </summary>
		private readonly IList dataTreeList = new List<UxEmployee>();
		/// <summary>
		///     The DataLayer used by the screen to display employees
		/// </summary>
		private SimpleDataLayer detailDataLayer;
		/// <summary>
		///     Indicates whether the current employee selection has changed.
		/// </summary>
		private bool detailsAreDirty;
		/// <summary>
		///     The UnitOfWork used by the screen to display employees
		/// </summary>
		private UnitOfWork detailUnitOfWork;
		/// <summary>
		///     Indicates whether the user chose not to save pending changes when closing
		/// </summary>
		private bool discardChangesOnClose;
		/// <summary>
		///     The list of employees to display
		/// </summary>
		private DataSet employeeDataSet;
		/// <summary>
		///     The in memory data store used by the screen to display employees
		/// </summary>
		private InMemoryDataStore inMemoryDataStore;
		/// <summary>
		///     The dataset containing taken seat information
		/// </summary>
		private DataSet takenSeatsDataset;
		/// <summary>
		///     The two panel user control used to display the datatree of employees, and withi na tab panel the employee informaiton
		/// </summary>
		private TwoPanelSelectorUserControlBase<UxEmployee> twoPanelSelectorUserControl;
		/// <summary>
		///     The list of user roles currently assigned to the employee
		/// </summary>
		private DataSet userRoleDataSet;
		#endregion

		/// <summary>
		///     Instantiates a new instance of the Employee User Control screen for the Management Studio
		/// </summary>
		/// <param name="localization">A localization object to localize all texts on the screen</param>
		/// <param name="clientCommunications">A QuickLink client used to communicate with the service</param>
		/// <param name="currentUser">The user that the system is logged in as</param>
		public EmployeeUserControl(ILocalization localization, IQuickLinkClientCommunicationsManager clientCommunications, ICurrentUser currentUser) {
			InitializeComponent();
			baseLayoutControl.AllowCustomizationMenu = false;
			this.localization = localization;
			layoutDisplayManager = CreationFactory.Factory.Get<UxLayoutDisplayManager<ColumnInformationManager<DataPropertyInfo, XpoDataPropertyUxAttribute>, DataPropertyInfo, XpoDataPropertyUxAttribute>>();
			this.clientCommunications = clientCommunications;
			this.currentUser = currentUser;
			validationProvider = new QpDXValidationProvider {ValidationMode = ValidationMode.Manual};
			productList = clientCommunications.GetProductListWhichUseQuickLink();
		}

		/// <summary>
		///     The feature attribute that created this user control
		/// </summary>
		public IStudioUxFeature Feature { get; set; }

		/// <summary>
		///     The parent of the user control
		/// </summary>
		Control IStudioUserControl.Parent {
			get { return base.Parent; }
			set { base.Parent = value; }
		}

		/// <summary>
		///     Method used to add an employee to the in memory unit of work, so that it can be displayed within the detail area.
		/// </summary>
		/// <param name="employeeRow">The row from the dataset containing all the employee information</param>
		/// <returns>The employee object that contains all the same information as the employeeRow that was provided.</returns>
		public UxEmployee AddEmployeeToInMemoryUnitOfWork(DataRow employeeRow) {
			var loadedEmployee = new UxEmployee(detailUnitOfWork);
			loadedEmployee.CopyFrom(employeeRow);
			loadedEmployee.UniqueID = (Guid)employeeRow[QuickLinkDatabaseConstants.EmployeeTableUniqueID];
			loadedEmployee.Save();
			detailUnitOfWork.CommitChanges();
			return loadedEmployee;
		}

		/// <summary>
		///     This method is called after the focused node has changed within the data tree.
		///     (This method will call the <code>LoadTwoPanelControlWithCurrentEmployee</code> method to load the data onto
		///     the currently selected employee)
		/// </summary>
		/// <param name="sender">The control which originated the event</param>
		/// <param name="e">The event arguments for the node event that occurred</param>
		public void AfterTreeNodeFocusChangedEvent(object sender, NodeEventArgs e) {
			LoadTwoPanelControlWithCurrentEmployee();
		}

		/// <summary>
		///     This method is used to prepare for changing the focused node within the DataTree.
		///     (The focus change is only allowed when the current employee could be stored and all fields are valid)
		/// </summary>
		/// <param name="sender">The sender of the event.</param>
		/// <param name="e">The arguments of the event.</param>
		public void BeforeTreeNodeFocusChangedEvent(object sender, BeforeFocusNodeEventArgs e) {
			e.CanFocus = UpdateCurrentSelectedEmployeeInDataSet() && Validate();
		}

		/// <summary>
		///     Method used to determine whether the control can be closed
		/// </summary>
		/// <returns>True is control can close; otherwise False</returns>
		public bool CanClose() {
			bool result = true;
			discardChangesOnClose = false;
			if (detailsAreDirty || twoPanelSelectorUserControl.DetailsAreDirty) {
				result = Validate();
				if (!result) {
					QpMessageBox.ShowWarning(this, StringConstants.Error_ValidationErrors);
				}
				else {
					result = ValidateCurrentEmployee(GetCurrentSelectedEmployee());
					if (result) {
						if (QpMessageBox.AskQuestionYesNo(this, localization.Get<string>(StringConstants.SaveChangesQuestion, GetType())) == DialogResult.Yes) {
							result = UpdateCurrentSelectedEmployeeInDataSet();
						}
						else {
							discardChangesOnClose = true;
						}
					}
				}
			}
			return result;
		}

		/// <summary>
		///     The method used to save any changes, and handle clean-up of the unit of work and data layer
		/// </summary>
		public void Finalization() {
			if (!discardChangesOnClose && UpdateCurrentSelectedEmployeeInDataSet()) {
				SendEmployeeDatasetToServer();
			}
			if (detailDataLayer != null) {
				detailDataLayer.Dispose();
			}
			if (detailUnitOfWork != null) {
				detailUnitOfWork.Dispose();
			}
			twoPanelSelectorUserControl.Finalization();
		}

		/// <summary>
		///     Returns the user control's additional data if there is any - not implemented
		/// </summary>
		/// <typeparam name="T">The type of data the data structure contains</typeparam>
		/// <returns>Always returns the default value</returns>
		public T GetData<T>() {
			return default(T);
		}

		/// <summary>
		///     Gets the image for the feature
		/// </summary>
		/// <param name="size">The size of image to retrieve</param>
		/// <returns></returns>
		public Image GetImage(ButtonImageSize size) {
			return Feature.GetImage(size);
		}

		/// <summary>
		///     Method used to initialize the controls on the screen.
		/// </summary>
		public void Initialize() {
			InitializeTwoPanelController();
			InitializeDataLayer();
			tabLayoutControlItem.Move(twoPanelSelectorUserControl.DetailLayoutItem, InsertType.Bottom);
			InitializeData();
			twoPanelSelectorUserControl.UsePredefinedRightClickMenu = true;
			twoPanelSelectorUserControl.Initialize();
			FormSkinningTools.ForceSkinReset();
			if (!currentUser.HasLoginOverride && !currentUser.IsInRole(QuickLinkDatabaseConstants.ManagementStudioUserGroup)) {
				twoPanelSelectorUserControl.Enabled = false;
				productsTabPage.Enabled = false;
				saveButton.Enabled = false;
			}
		}

		/// <summary>
		///     Method used to catch when the enabled status is changed of a checkbox.
		/// </summary>
		/// <param name="sender">The originator of the event (hopefully a CheckEdit)</param>
		/// <param name="e">The event arguments (not used)</param>
		public void UserRolesCheckEdit_CheckedChanged(object sender, EventArgs e) {
			if (sender is CheckEdit) {
				detailsAreDirty = true;
				string[] parts = (sender as CheckEdit).Name.Split('_');
				if (parts.Length > 1) {
					var productName = parts[0];
					var userRoleName = parts[1];
					UxEmployee currentEmployee = GetCurrentSelectedEmployee();
					if (currentEmployee != null) {
						var role = currentEmployee.UserRoles.Where(u => u.Role == userRoleName && u.Product.ToString() == productName).FirstOrDefault();
						if (role == null) {
							if ((sender as CheckEdit).Checked) {
								role = new XPCollection<UserRole>(detailUnitOfWork).Where(u => u.Product.ToString() == productName && u.Role == userRoleName).FirstOrDefault();
								if (role != null) {
									currentEmployee.UserRoles.Add(role);
								}
							}
						}
						else {
							if (!(sender as CheckEdit).Checked) {
								currentEmployee.UserRoles.Remove(role);
							}
						}
					}
				}
			}
		}

		/// <summary>
		///     The method called to validate that all fields contain valid entries
		/// </summary>
		/// <returns>True if all fields are valid, otherwise returns False</returns>
		public virtual bool Validate() {
			var result = twoPanelSelectorUserControl.Validate();
			if (result) {
				Control editControl = XtraLayoutHelper.GetControlByFieldName(QuickLinkDatabaseConstants.EmployeeTableLoginName, twoPanelSelectorUserControl.DataLayoutControl);
				if (editControl != null) {
					XtraEditorsHelper.PostControlChanges(XtraEditorsHelper.ResolveActiveControl(twoPanelSelectorUserControl.DataLayoutControl));
					ValidationRuleBase rule = validationProvider.GetValidationRule(editControl);
					bool newSession = false;
					Session session = null;
					if (detailUnitOfWork == null || (detailUnitOfWork is DataAccessUnitOfWork && (detailUnitOfWork as DataAccessUnitOfWork).IsDisposed())) {
						session = DataAccess.Singleton.PersistenceLayer().UnitOfWork();
						newSession = true;
					}
					else {
						session = detailUnitOfWork;
					}
					try {
						(rule as UniqueFieldValidationRule<UxEmployee>).Session = session;
						result = validationProvider.Validate();
					}
					finally {
						if (newSession) {
							session.Dispose();
						}
					}
				}
			}
			return result;
		}
		#region Event Handlers
		/// <summary>
		///     Event handler used to handle the <code>Add</code> button click to create a new employee.
		/// </summary>
		/// <param name="sender">The originator of the event</param>
		/// <param name="e">The eventargs of the click event</param>
		private void addButton_Click(object sender, EventArgs e) {
			AddNewEmployee();
		}

		/// <summary>
		///     Method called to add a new employee
		/// </summary>
		/// <returns>True is the new employee was added successfully</returns>
		private bool AddNewEmployee() {
			bool addEmployee = false;
			if (Validate()) {
				DataRow employeeRow = employeeDataSet.Tables[QuickLinkDatabaseConstants.EmployeeTableName].NewRow();
				employeeRow[QuickLinkDatabaseConstants.EmployeeTableUniqueID] = Guid.NewGuid();
				string newEmpName = GetUniqueLoginName(StringConstants.New);
				employeeRow[QuickLinkDatabaseConstants.EmployeeTableFirstName] = newEmpName;
				employeeRow[QuickLinkDatabaseConstants.EmployeeTableLastName] = newEmpName;
				employeeRow[QuickLinkDatabaseConstants.EmployeeTableLoginName] = newEmpName;
				employeeRow[QuickLinkDatabaseConstants.EmployeeTableEncryptedPassword] = EmployeeBase.GetEncryptedPassword(newEmpName);
				employeeDataSet.Tables[QuickLinkDatabaseConstants.EmployeeTableName].Rows.Add(employeeRow);
				employeeDataSet.Tables[QuickLinkDatabaseConstants.EmployeeTableName].AcceptChanges();
				(twoPanelSelectorUserControl.ListDataSource as IList<UxEmployee>).Add(AddEmployeeToInMemoryUnitOfWork(employeeRow));
				SaveAndReloadData();
				SelectEmployee(newEmpName);
				addEmployee = true;
			}
			else {
				QpMessageBox.ShowWarning(this, StringConstants.Error_ValidationErrors);
			}
			return addEmployee;
		}

		/// <summary>
		///     Method to add each of the user roles to the management studio in memory data layer
		/// </summary>
		private void AddUserRolesToInMemoryDataLayer() {
			if (userRoleDataSet != null && userRoleDataSet.Tables.Contains(QuickLinkDatabaseConstants.UserRoleTableName)) {
				foreach (DataRow userRoleRow in userRoleDataSet.Tables[QuickLinkDatabaseConstants.UserRoleTableName].Rows) {
					new UserRole(detailUnitOfWork) {
						Role = Convert.ToString(userRoleRow[QuickLinkDatabaseConstants.UserRoleTableRoleName]),
						Product = (Product)converter.ConvertFromStorageType(userRoleRow[QuickLinkDatabaseConstants.UserRoleTableRoleProduct])
					}.Save();
					detailUnitOfWork.CommitChanges();
				}
			}
		}

		/// <summary>
		///     Method to add all the user roles to a specific product tab on the detail employee control
		/// </summary>
		/// <param name="newTab">The new tab that is being added to the control</param>
		/// <param name="product">The product whose role list is being added</param>
		private void AddUserRolesToTab(XtraTabPage newTab, Product product) {
			var newLayout = new LayoutControl();
			newLayout.AllowCustomizationMenu = false;
			newTab.Controls.Add(newLayout);
			newLayout.Dock = DockStyle.Fill;
			string filter = string.Format("{0} = '{1}'", QuickLinkDatabaseConstants.UserRoleTableRoleProduct, converter.ConvertToStorageType(product));
			DataRow[] rows = userRoleDataSet.Tables[QuickLinkDatabaseConstants.UserRoleTableName].Select(filter);
			foreach (DataRow row in rows) {
				string role = row.Field<string>(QuickLinkDatabaseConstants.UserRoleTableRoleName);
				if (role != StringConstants.LoginOverride || ProductCanBorrowLicense(product)) {
					var newCheckbox = new CheckEdit();
					newCheckbox.Text = GetCaptionForUserRoleCheckBox(role, product);
					newCheckbox.Size = newCheckbox.CalcBestSize();
					newCheckbox.Left = newTab.Left + 10;
					newCheckbox.Name = string.Format(CheckEditNameFormat, product, role);
					newCheckbox.CheckedChanged += UserRolesCheckEdit_CheckedChanged;
					LayoutControlItem newLayoutItem = newLayout.AddItem(newCheckbox.Text, newCheckbox);
				}
			}
		}

		/// <summary>
		///     Method to clear all the checkboxes when we are switching between employees (to be sure that there are no left
		///     overs from a previous employee).
		/// </summary>
		private void ClearAllCheckboxes() {
			if (productsTabPage.SelectedTabPage != null) {
				if (productsTabPage.SelectedTabPage.Controls.Count > 0) {
					var layout = (LayoutControl)productsTabPage.SelectedTabPage.Controls[0];
					foreach (Control control in layout.Controls.Cast<Control>()) {
						if (control is CheckEdit) {
							var editControl = control as CheckEdit;
							editControl.CheckedChanged -= UserRolesCheckEdit_CheckedChanged;
							editControl.Checked = false;
							editControl.Enabled = true;
							editControl.CheckedChanged += UserRolesCheckEdit_CheckedChanged;
						}
					}
				}
			}
		}

		/// <summary>
		///     Method to create product tabs on the detail employee screen
		/// </summary>
		private void CreateProductTabPages() {
			productsTabPage.BeginUpdate();
			try {
				productsTabPage.TabPages.Clear();
				XtraTabPage newTab = productsTabPage.TabPages.Add(localization.Get<string>(StringConstants.Global, GetType()));
				newTab.Name = Product.Global.ToString();
				AddUserRolesToTab(newTab, Product.Global);
				if (takenSeatsDataset != null && takenSeatsDataset.Tables.Contains(QuickLinkDatabaseConstants.CountsTableName)) {
					foreach (DataRow row in takenSeatsDataset.Tables[QuickLinkDatabaseConstants.CountsTableName].Rows) {
						if (productsTabPage.TabPages.Where(t => t.Name == Convert.ToString(row[QuickLinkDatabaseConstants.CountsTableProduct])).FirstOrDefault() == null) {
							var converter = new ProductValueConverter();
							newTab = productsTabPage.TabPages.Add(Convert.ToString(row[QuickLinkDatabaseConstants.CountsTableProductName]));
							newTab.Name = Convert.ToString(row[QuickLinkDatabaseConstants.CountsTableProduct]);
							var product = (Product)converter.ConvertFromStorageType(row[QuickLinkDatabaseConstants.CountsTableProduct]);
							AddUserRolesToTab(newTab, product);
						}
					}
				}
			}
			finally {
				productsTabPage.EndUpdate();
			}
		}

		/// <summary>
		///     Event handler used to handle the <code>Delete</code> button click to create a delete employee.
		/// </summary>
		/// <param name="sender">The originator of the event</param>
		/// <param name="e">The eventargs of the click event</param>
		private void deleteButton_Click(object sender, EventArgs e) {
			bool success = DeleteSelectedEmployee();
		}

		/// <summary>
		///     Method to delete currently selected employee.
		/// </summary>
		/// <returns>True if emplyee is deleted, otherwise returns False</returns>
		private bool DeleteSelectedEmployee() {
			bool result = false;
			DataRow employeeRow = GetDataRowFromCurrentSelection();
			UxEmployee uxEmployee = GetCurrentSelectedEmployee();
			if ((employeeRow != null) && (uxEmployee != null)) {
				if (currentUser.UniqueID != uxEmployee.UniqueID) {
					if (QpMessageBox.AskQuestionYesNo(this, string.Format(localization.Get<string>(StringConstants.AreYouSureYouWantToDeleteEmployee, GetType()), uxEmployee.FullName())) == DialogResult.Yes) {
						employeeRow[QuickLinkDatabaseConstants.EmployeeTableIsDeleted] = true;
						SaveAndReloadData();
						var success = (twoPanelSelectorUserControl.ListDataSource as IList<UxEmployee>).Remove(uxEmployee);
						twoPanelSelectorUserControl.RefreshList();
						result = true;
					}
				}
				else {
					QpMessageBox.ShowError(this, localization.Get<string>(StringConstants.Error_CantDeleteYourself, GetType()), localization.Get<string>(StringConstants.Error_CantDeleteYourselfTitle, GetType()));
				}
				uxEmployee = GetCurrentSelectedEmployee();
				if (uxEmployee == null) {
					SelectEmployee(currentUser.LoginName);
					LoadTwoPanelControlWithCurrentEmployee();
				}
			}
			return result;
		}

		/// <summary>
		///     Method to resolve the caption for the user role checkbox.
		/// </summary>
		/// <param name="userRoleString">The role to display</param>
		/// <param name="product">The product whose role belongs to</param>
		/// <returns>The caption in unlocalized user friendly format</returns>
		private string GetCaptionForUserRoleCheckBox(string userRoleString, Product product) {
			string result;
			string localizedString = localization.Get<string>(userRoleString, GetType());
			if (!string.IsNullOrEmpty(localizedString)) {
				result = localization.ResolveNamedFormatParameters(localizedString, product);
			}
			else {
				result = userRoleString;
			}
			return result;
		}

		/// <summary>
		///     Method call to get the currently selected employee
		/// </summary>
		/// <returns>The currently selected employee object</returns>
		private UxEmployee GetCurrentSelectedEmployee() {
			return dataTreeList.Cast<UxEmployee>().AsQueryable().Where(e => e.UniqueID == twoPanelSelectorUserControl.GetSelectedItemUniqueID(QuickLinkDatabaseConstants.EmployeeTableUniqueID)).FirstOrDefault();
		}

		/// <summary>
		///     Method to gets the data row associated with the current employee from the database
		/// </summary>
		/// <returns>The datarow object associated with the currently selected tree selection.</returns>
		private DataRow GetDataRowFromCurrentSelection() {
			DataRow result =
				employeeDataSet.Tables[QuickLinkDatabaseConstants.EmployeeTableName].Rows.Find(twoPanelSelectorUserControl.GetSelectedItemUniqueID(QuickLinkDatabaseConstants.EmployeeTableUniqueID));
			return result;
		}

		/// <summary>
		///     Gets a unique login name, based on the basename that is supplied. The default format is to take the basename and
		///     then
		///     add a number (ex: New2) onto the end until it's unique.
		/// </summary>
		/// <param name="baseName">The basename to use for the unique name generation</param>
		/// <returns>Returns a login name that is unique for the system (based on the parameters)</returns>
		private string GetUniqueLoginName(string baseName) {
			int count = 1;
			string result = string.Format("{0}{1}", baseName, count);
			DataRow[] duplicateRows =
				employeeDataSet.Tables[QuickLinkDatabaseConstants.EmployeeTableName].Select(string.Format("{0} = '{1}'",
					QuickLinkDatabaseConstants.EmployeeTableLoginName,
					result));
			while (duplicateRows.Length > 0) {
				result = string.Format("{0}{1}", baseName, ++count);
				duplicateRows =
					employeeDataSet.Tables[QuickLinkDatabaseConstants.EmployeeTableName].Select(string.Format("{0} = '{1}'", QuickLinkDatabaseConstants.EmployeeTableLoginName, result));
			}
			return result;
		}

		/// <summary>
		///     Method to initialize the data, typically just after opening.
		/// </summary>
		private void InitializeData() {
			InitializeDataSets();
			AddUserRolesToInMemoryDataLayer();
			CreateProductTabPages();
			dataTreeList.Clear();
			using (var uxUserRoles = new XPCollection<UserRole>(detailUnitOfWork)) {
				if (employeeDataSet != null && employeeDataSet.Tables.Contains(QuickLinkDatabaseConstants.EmployeeTableName)) {
					foreach (DataRow loginNameRow in employeeDataSet.Tables[QuickLinkDatabaseConstants.EmployeeTableName].Rows) {
						UxEmployee loadedEmployee = AddEmployeeToInMemoryUnitOfWork(loginNameRow);
						foreach (UserRole role in uxUserRoles) {
							string roleName = Employee.GetDataSetColumnNameForRole(role);
							if (employeeDataSet.Tables[QuickLinkDatabaseConstants.EmployeeTableName].Columns.Contains(roleName) && Convert.ToBoolean(loginNameRow[roleName])) {
								loadedEmployee.UserRoles.Add(role);
							}
						}
						dataTreeList.Add(loadedEmployee);
					}
				}
			}
			twoPanelSelectorUserControl.ListDataSource = dataTreeList;
			twoPanelSelectorUserControl.KeyFieldName = QuickLinkDatabaseConstants.EmployeeTableUniqueID;
			twoPanelSelectorUserControl.ParentFieldName = StringConstants.Empty;
			twoPanelSelectorUserControl.dataTree.RefreshDataSource();
		}

		/// <summary>
		///     Method to initialize the data layer for XPO usage.
		/// </summary>
		private void InitializeDataLayer() {
			if (detailUnitOfWork != null) {
				detailUnitOfWork.Dispose();
				detailUnitOfWork = null;
			}
			if (detailDataLayer != null) {
				detailDataLayer.Dispose();
				detailDataLayer = null;
			}
			if (inMemoryDataStore != null) {
				inMemoryDataStore = null;
			}
			inMemoryDataStore = new InMemoryDataStore(AutoCreateOption.DatabaseAndSchema);
			detailDataLayer = new SimpleDataLayer(inMemoryDataStore);
			detailUnitOfWork = new UnitOfWork(detailDataLayer);
		}

		/// <summary>
		///     Method to initialize the data needed from the service, including the employees and the user roles.
		/// </summary>
		private void InitializeDataSets() {
			employeeDataSet = QuickLinkLogon.GetEmployeeDataSet();
			userRoleDataSet = QuickLinkLogon.GetUserRolesDataSet();
			// Retrieve details regarding number of taken seats for screen funcitonality
			var takenSeatsMessage = new QuickLinkMessage<EmptyPayload>(new EmptyPayload(), GetTakenSeatsRequestId, 254, MustRespondType.Yes, new MessageVector(MessageVectorEnum.ClientToService));
			string response;
			if (clientCommunications.SendMessage(takenSeatsMessage, out response)) {
				var messageFromReader = new QuickLinkMessage<DataSetPayload>(response);
				takenSeatsDataset = messageFromReader.Payload.GetDataSet();
			}
		}

		/// <summary>
		///     Method to initialize the two panel controller
		/// </summary>
		private void InitializeTwoPanelController() {
			twoPanelSelectorUserControl = new TwoPanelSelectorUserControlBase<UxEmployee>();
			baseLayoutControl.Controls.Add(twoPanelSelectorUserControl);
			layoutControlItem1.Control = twoPanelSelectorUserControl;
			layoutControlItem1.TextVisible = false;
			twoPanelSelectorUserControl.AutoWidthTreeColumns = true;
			twoPanelSelectorUserControl.DetailDataSource = null;
			twoPanelSelectorUserControl.DetailDxValidationProvider = null;
			twoPanelSelectorUserControl.DetailsEnabled = true;
			twoPanelSelectorUserControl.FilterClassType = null;
			twoPanelSelectorUserControl.KeyFieldName = QuickLinkDatabaseConstants.EmployeeTableUniqueID;
			twoPanelSelectorUserControl.ListDataSource = null;
			twoPanelSelectorUserControl.ListDisplayMember = "";
			twoPanelSelectorUserControl.ListMainColumnCaption = StringConstants.MainColumnName;
			twoPanelSelectorUserControl.ListMainColumnFieldName = StringConstants.MainColumnName;
			twoPanelSelectorUserControl.ListSecondaryColumnCaption = String.Empty;
			twoPanelSelectorUserControl.ListSecondaryColumnFieldName = String.Empty;
			twoPanelSelectorUserControl.ListSecondaryColumnHeaderAlignment = HorzAlignment.Default;
			twoPanelSelectorUserControl.Name = "twoPanelSelectorUserControl";
			twoPanelSelectorUserControl.OnAddNewItem = null;
			twoPanelSelectorUserControl.OnDeleteSelectedItem = null;
			twoPanelSelectorUserControl.ParentFieldName = String.Empty;
			twoPanelSelectorUserControl.Dock = DockStyle.Fill;
			twoPanelSelectorUserControl.StoreFilterGroup = null;
			twoPanelSelectorUserControl.StoreFilterName = null;
			twoPanelSelectorUserControl.UseDataTreeSorting = true;
			twoPanelSelectorUserControl.UseFiltering = true;
			twoPanelSelectorUserControl.UseOrganizationSorting = false;
			twoPanelSelectorUserControl.AddDataTreeAfterFocusNode(AfterTreeNodeFocusChangedEvent);
			twoPanelSelectorUserControl.AddDataTreeBeforeFocusNode(BeforeTreeNodeFocusChangedEvent);
			twoPanelSelectorUserControl.OnAddNewItem = AddNewEmployee;
			twoPanelSelectorUserControl.OnDeleteSelectedItem = DeleteSelectedEmployee;
			twoPanelSelectorUserControl.FilterClassType = typeof (UxEmployee);
			twoPanelSelectorUserControl.StoreFilterGroup = "Filter_UxEmployee";
			twoPanelSelectorUserControl.StoreFilterName = "Employee_Filter";
		}

		/// <summary>
		///     Method to load the control when we have just changed selected employee
		/// </summary>
		private void LoadTwoPanelControlWithCurrentEmployee() {
			var pagedEmployees = new XPCollection<UxEmployee>(detailUnitOfWork, new BinaryOperator(QuickLinkDatabaseConstants.EmployeeTableUniqueID, twoPanelSelectorUserControl.GetSelectedItemUniqueID(QuickLinkDatabaseConstants.EmployeeTableUniqueID)));
			pagedEmployees.DisplayableProperties = UxEmployee.DisplayableProperties;
			pagedEmployees.Load();
			twoPanelSelectorUserControl.DetailDataSource = pagedEmployees;
			layoutDisplayManager.InitializeLayout(typeof (UxEmployee), twoPanelSelectorUserControl.DataLayoutControl, validationProvider);
			twoPanelSelectorUserControl.InitializeDetails();
			validationProvider.RemoveAllValidationRules();
			if (pagedEmployees.Count > 0) {
				UpdateUserRoleTabs(pagedEmployees[0]);
				Control editControl = XtraLayoutHelper.GetControlByFieldName(QuickLinkDatabaseConstants.EmployeeTableLoginName, twoPanelSelectorUserControl.DataLayoutControl);
				if (editControl != null) {
					validationProvider.SetValidationRule(editControl, new UniqueFieldValidationRule<UxEmployee>(detailUnitOfWork, QuickLinkDatabaseConstants.EmployeeTableLoginName, "TextEmployeeTableLoginNameCaption", "ErrorEmployeeTableLoginNameUnique",
					                                                                                           pagedEmployees[0]));
				}
				editControl = XtraLayoutHelper.GetControlByFieldName(QuickLinkDatabaseConstants.EmployeeTableFirstName, twoPanelSelectorUserControl.DataLayoutControl);
				if (editControl != null) {
					validationProvider.SetValidationRule(editControl, StandardValidationRules.GetRule(StandardValidationType.NotNullOrEmpty));
				}
				editControl = XtraLayoutHelper.GetControlByFieldName(QuickLinkDatabaseConstants.EmployeeTableLastName, twoPanelSelectorUserControl.DataLayoutControl);
				if (editControl != null) {
					validationProvider.SetValidationRule(editControl, StandardValidationRules.GetRule(StandardValidationType.NotNullOrEmpty));
				}
			}
		}

		/// <summary>
		///     Method to determine whether the product has access to borrowed seats
		/// </summary>
		/// <param name="product">The product in question</param>
		/// <returns>True if the product can borrow a seat from Global; False if not, or not licensed</returns>
		private bool ProductCanBorrowLicense(Product product) {
			QuickLinkProduct result = productList.Where(p => p.Product == product).FirstOrDefault();
			if (result != null) {
				return result.BorrowedSeatsAllowed;
			}
			return false;
		}

		/// <summary>
		///     The event handler that handles thechange of TabPages for the products tab
		/// </summary>
		/// <param name="sender">The TabControl that sent the event (hopefully)</param>
		/// <param name="e">The eventargs for the event</param>
		private void productsTabPage_SelectedPageChanged(object sender, TabPageChangedEventArgs e) {
			UxEmployee currentEmployee = GetCurrentSelectedEmployee();
			UpdateUserRoleTabs(currentEmployee);
		}

		/// <summary>
		///     Method to save the data, and do a full save and reload from the database
		/// </summary>
		private void SaveAndReloadData() {
			if (UpdateCurrentSelectedEmployeeInDataSet() && SendEmployeeDatasetToServer()) {
				detailsAreDirty = false;
				InitializeDataLayer();
				InitializeData();
				LoadTwoPanelControlWithCurrentEmployee();
			}
		}

		/// <summary>
		///     Event handler for the <code>Save</code> button, indicating that the current selection should be saved. This method
		///     calls
		///     <code>SaveAndReloadData</code>.
		/// </summary>
		/// <param name="sender">The object which initiated the event</param>
		/// <param name="e">The base eventargs of the event</param>
		private void saveButton_Click(object sender, EventArgs e) {
			if (Validate()) {
				SaveAndReloadData();
			}
			else {
				QpMessageBox.ShowWarning(this, StringConstants.Error_ValidationErrors);
			}
		}

		/// <summary>
		///     Method to select an employee within the treelist by finding the row based upon login name, and passing in the guid
		///     to
		///     actually select the tree row.
		/// </summary>
		/// <param name="loginName">The login name of the employee to find and select</param>
		private void SelectEmployee(string loginName) {
			var dataEmployee = dataTreeList.Cast<UxEmployee>().AsQueryable().Where(e => e.LoginName == loginName).FirstOrDefault();
			if (dataEmployee != null) {
				twoPanelSelectorUserControl.SelectNodeFromUniqueID(dataEmployee.UniqueID);
			}
		}

		/// <summary>
		///     Method to send the new employee dataset back to the service
		/// </summary>
		/// <returns>True if the service took the employees; otherwise False, after telling the user.</returns>
		private bool SendEmployeeDatasetToServer() {
			var updateEmployeesMessage = new QuickLinkMessage<DataSetPayload>(new DataSetPayload(), SetEmployeesRequestId, 254, MustRespondType.Yes, new MessageVector(MessageVectorEnum.ClientToService));
			updateEmployeesMessage.Payload.SetDataSet(employeeDataSet);
			string response;
			bool success = clientCommunications.SendMessage(updateEmployeesMessage, out response) && new QuickLinkMessage<SuccessfulPayload>(response).Payload.Success;
			if (!success) {
				QpMessageBox.ShowWarning(this, localization.Get<string>(StringConstants.Error_EmployeesNotSaved, GetType()));
			}
			return success;
		}

		/// <summary>
		///     Method to allow for the error text to be set on the login name field
		/// </summary>
		/// <param name="errorText">The error text to display</param>
		private void SetLoginNameErrorText(string errorText) {
			LayoutControlItem loginNameLci = twoPanelSelectorUserControl.GetLayoutControlItem(QuickLinkDatabaseConstants.EmployeeTableLoginName);
			if (loginNameLci != null) {
				if (loginNameLci.Control is TextEdit) {
					(loginNameLci.Control as TextEdit).ErrorText = errorText;
				}
			}
		}

		/// <summary>
		///     Method to update the currently selecvted employee in the datset (before saving the dataset to the server.
		/// </summary>
		/// <returns>True if the update was successful; otherwise False.</returns>
		private bool UpdateCurrentSelectedEmployeeInDataSet() {
			bool result = true;
			if (detailsAreDirty || twoPanelSelectorUserControl.DetailsAreDirty) {
				DataRow employeeRow = GetDataRowFromCurrentSelection();
				UxEmployee uxEmployee = GetCurrentSelectedEmployee();
				result = ValidateCurrentEmployee(uxEmployee);
				if ((employeeRow != null) && (uxEmployee != null)) {
					if (result) {
						employeeRow[QuickLinkDatabaseConstants.EmployeeTableFirstName] = uxEmployee.FirstName;
						employeeRow[QuickLinkDatabaseConstants.EmployeeTableLastName] = uxEmployee.LastName;
						employeeRow[QuickLinkDatabaseConstants.EmployeeTableLoginName] = uxEmployee.LoginName;
						employeeRow[QuickLinkDatabaseConstants.EmployeeTableEncryptedPassword] = uxEmployee.EncryptedPassword;
						using (var userRoles = new XPCollection<UserRole>(detailUnitOfWork)) {
							foreach (UserRole role in userRoles) {
								employeeRow[Employee.GetDataSetColumnNameForRole(role)] = uxEmployee.IsInRole(role.Product, role.Role);
							}
						}
						employeeDataSet.Tables[QuickLinkDatabaseConstants.EmployeeTableName].AcceptChanges();
					}
				}
			}
			return result;
		}

		/// <summary>
		///     Method to update which checkboxes are checked, based upon the new employee (for enabling the right ones)
		/// </summary>
		/// <param name="employee">The employee who we are updating the user roles for</param>
		private void UpdateUserRoleTabs(UxEmployee employee) {
			if (employee != null) {
				ClearAllCheckboxes();
				foreach (UserRole role in employee.UserRoles) {
					string tabName = role.Product.ToString();
					string checkboxName = string.Format(CheckEditNameFormat, role.Product, role.Role);
					XtraTabPage tabPage = productsTabPage.TabPages.Where(p => p.Name == tabName).FirstOrDefault();
					if (tabPage != null && productsTabPage.SelectedTabPage == tabPage) {
						var layout = (LayoutControl)tabPage.Controls[0];
						Control control = layout.Controls.Cast<Control>().AsQueryable().Where(c => c.Name == checkboxName).FirstOrDefault();
						if (control != null && control is CheckEdit) {
							var editControl = control as CheckEdit;
							editControl.Checked = true;
							if (role.Product == Product.Global && role.Role == QuickLinkDatabaseConstants.ManagementStudioUserGroup && employee.UniqueID == currentUser.UniqueID) {
								editControl.Enabled = false;
							}
						}
					}
				}
			}
		}

		/// <summary>
		///     Method to validate that the current employee name isn't a duplicate login name.
		/// </summary>
		/// <param name="selectedEmp">The emplyee object selected in the screen</param>
		/// <returns>True is the name is unique; otherwise warns the user that is is not a unique name.</returns>
		private bool ValidateCurrentEmployee(UxEmployee selectedEmp) {
			bool result = false;
			if (selectedEmp != null) {
				string filter = string.Format("{0} <> '{1}' AND {2} = '{3}'", QuickLinkDatabaseConstants.EmployeeTableUniqueID, selectedEmp.UniqueID, QuickLinkDatabaseConstants.EmployeeTableLoginName, (selectedEmp.LoginName ?? string.Empty).Replace("'", "''"));
				DataRow[] rows = employeeDataSet.Tables[QuickLinkDatabaseConstants.EmployeeTableName].Select(filter);
				if (rows.Count() == 0) {
					result = true;
					SetLoginNameErrorText(String.Empty);
				}
				else {
					SetLoginNameErrorText(localization.Get<string>(StringConstants.Error_ValidationUniqueLogin, GetType()));
				}
			}
			return result;
		}
		#region Dispose
		/// <summary>
		///     Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">True to clear managed resources</param>
		protected override void Dispose(bool disposing) {
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
				if (detailDataLayer != null) {
					detailDataLayer.Dispose();
					detailDataLayer = null;
				}
				if (detailUnitOfWork != null) {
					detailUnitOfWork.Dispose();
					detailUnitOfWork = null;
				}
				if (employeeDataSet != null) {
					employeeDataSet.Dispose();
					employeeDataSet = null;
				}
				if (takenSeatsDataset != null) {
					takenSeatsDataset.Dispose();
					takenSeatsDataset = null;
				}
				if (userRoleDataSet != null) {
					userRoleDataSet.Dispose();
					userRoleDataSet = null;
				}
				if (validationProvider != null) {
					validationProvider.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#endregion
		#region Designer Generated Code
		private System.ComponentModel.IContainer components;
		private DevExpress.XtraLayout.LayoutControl baseLayoutControl;
		private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
		private DevExpress.XtraEditors.SimpleButton saveButton;
		private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
		private DevExpress.XtraTab.XtraTabControl productsTabPage;
		private DevExpress.XtraTab.XtraTabPage xtraTabPage1;
		private DevExpress.XtraTab.XtraTabPage xtraTabPage2;
		private DevExpress.XtraLayout.LayoutControlItem tabLayoutControlItem;
		private DevExpress.XtraEditors.SimpleButton deleteButton;
		private DevExpress.XtraEditors.SimpleButton addButton;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;

		/// <summary>
		///     Method used by .NET Framework to Initialize (and register) all controls
		/// </summary>
		private void InitializeComponent() {
			this.baseLayoutControl = new DevExpress.XtraLayout.LayoutControl();
			this.deleteButton = new DevExpress.XtraEditors.SimpleButton();
			this.addButton = new DevExpress.XtraEditors.SimpleButton();
			this.productsTabPage = new DevExpress.XtraTab.XtraTabControl();
			this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
			this.xtraTabPage2 = new DevExpress.XtraTab.XtraTabPage();
			this.saveButton = new DevExpress.XtraEditors.SimpleButton();
			this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
			this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
			this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
			this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
			this.tabLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
			((System.ComponentModel.ISupportInitialize)(this.baseLayoutControl)).BeginInit();
			this.baseLayoutControl.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.productsTabPage)).BeginInit();
			this.productsTabPage.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tabLayoutControlItem)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
			this.SuspendLayout();
			// 
			// baseLayoutControl
			// 
			this.baseLayoutControl.Controls.Add(this.deleteButton);
			this.baseLayoutControl.Controls.Add(this.addButton);
			this.baseLayoutControl.Controls.Add(this.productsTabPage);
			this.baseLayoutControl.Controls.Add(this.saveButton);
			this.baseLayoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.baseLayoutControl.Location = new System.Drawing.Point(0, 0);
			this.baseLayoutControl.Name = "baseLayoutControl";
			this.baseLayoutControl.Root = this.layoutControlGroup1;
			this.baseLayoutControl.Size = new System.Drawing.Size(712, 405);
			this.baseLayoutControl.TabIndex = 0;
			this.baseLayoutControl.Text = "layoutControl1";
			// 
			// deleteButton
			// 
			this.deleteButton.Location = new System.Drawing.Point(467, 371);
			this.deleteButton.MinimumSize = new System.Drawing.Size(75, 0);
			this.deleteButton.Name = "deleteButton";
			this.deleteButton.Size = new System.Drawing.Size(75, 22);
			this.deleteButton.StyleController = this.baseLayoutControl;
			this.deleteButton.TabIndex = 8;
			this.deleteButton.Text = "DELETE";
			this.deleteButton.Click += new System.EventHandler(this.deleteButton_Click);
			// 
			// addButton
			// 
			this.addButton.Location = new System.Drawing.Point(546, 371);
			this.addButton.MinimumSize = new System.Drawing.Size(75, 0);
			this.addButton.Name = "addButton";
			this.addButton.Size = new System.Drawing.Size(75, 22);
			this.addButton.StyleController = this.baseLayoutControl;
			this.addButton.TabIndex = 7;
			this.addButton.Text = "ADD";
			this.addButton.Click += new System.EventHandler(this.addButton_Click);
			// 
			// productsTabPage
			// 
			this.productsTabPage.Location = new System.Drawing.Point(12, 324);
			this.productsTabPage.Name = "productsTabPage";
			this.productsTabPage.SelectedTabPage = this.xtraTabPage1;
			this.productsTabPage.Size = new System.Drawing.Size(688, 43);
			this.productsTabPage.TabIndex = 6;
			this.productsTabPage.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage1,
            this.xtraTabPage2});
			this.productsTabPage.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.productsTabPage_SelectedPageChanged);
			// 
			// xtraTabPage1
			// 
			this.xtraTabPage1.Name = "xtraTabPage1";
			this.xtraTabPage1.Size = new System.Drawing.Size(682, 17);
			this.xtraTabPage1.Text = "xtraTabPage1";
			// 
			// xtraTabPage2
			// 
			this.xtraTabPage2.Name = "xtraTabPage2";
			this.xtraTabPage2.Size = new System.Drawing.Size(682, 17);
			this.xtraTabPage2.Text = "xtraTabPage2";
			// 
			// saveButton
			// 
			this.saveButton.Location = new System.Drawing.Point(625, 371);
			this.saveButton.MinimumSize = new System.Drawing.Size(75, 0);
			this.saveButton.Name = "saveButton";
			this.saveButton.Size = new System.Drawing.Size(75, 22);
			this.saveButton.StyleController = this.baseLayoutControl;
			this.saveButton.TabIndex = 5;
			this.saveButton.Text = ">>SAVE";
			this.saveButton.Click += new System.EventHandler(this.saveButton_Click);
			// 
			// layoutControlGroup1
			// 
			this.layoutControlGroup1.CustomizationFormText = "Root";
			this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
			this.layoutControlGroup1.GroupBordersVisible = false;
			this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1,
            this.emptySpaceItem1,
            this.layoutControlItem2,
            this.tabLayoutControlItem,
            this.layoutControlItem3,
            this.layoutControlItem4});
			this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
			this.layoutControlGroup1.Name = "Root";
			this.layoutControlGroup1.Size = new System.Drawing.Size(712, 405);
			this.layoutControlGroup1.Text = "Root";
			this.layoutControlGroup1.TextVisible = false;
			// 
			// layoutControlItem1
			// 
			this.layoutControlItem1.CustomizationFormText = "Tree Control";
			this.layoutControlItem1.Location = new System.Drawing.Point(0, 0);
			this.layoutControlItem1.Name = "Tree Control";
			this.layoutControlItem1.Size = new System.Drawing.Size(692, 312);
			this.layoutControlItem1.Text = "Tree Control";
			this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem1.TextToControlDistance = 0;
			this.layoutControlItem1.TextVisible = false;
			// 
			// emptySpaceItem1
			// 
			this.emptySpaceItem1.AllowHotTrack = false;
			this.emptySpaceItem1.CustomizationFormText = "emptySpaceItem1";
			this.emptySpaceItem1.Location = new System.Drawing.Point(0, 359);
			this.emptySpaceItem1.Name = "emptySpaceItem1";
			this.emptySpaceItem1.Size = new System.Drawing.Size(455, 26);
			this.emptySpaceItem1.Text = "emptySpaceItem1";
			this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
			// 
			// layoutControlItem2
			// 
			this.layoutControlItem2.Control = this.saveButton;
			this.layoutControlItem2.CustomizationFormText = "layoutControlItem2";
			this.layoutControlItem2.Location = new System.Drawing.Point(613, 359);
			this.layoutControlItem2.Name = "layoutControlItem2";
			this.layoutControlItem2.Size = new System.Drawing.Size(79, 26);
			this.layoutControlItem2.Text = "layoutControlItem2";
			this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem2.TextToControlDistance = 0;
			this.layoutControlItem2.TextVisible = false;
			// 
			// tabLayoutControlItem
			// 
			this.tabLayoutControlItem.Control = this.productsTabPage;
			this.tabLayoutControlItem.CustomizationFormText = "tabLayoutControlItem";
			this.tabLayoutControlItem.Location = new System.Drawing.Point(0, 312);
			this.tabLayoutControlItem.Name = "tabLayoutControlItem";
			this.tabLayoutControlItem.Size = new System.Drawing.Size(692, 47);
			this.tabLayoutControlItem.Text = "tabLayoutControlItem";
			this.tabLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
			this.tabLayoutControlItem.TextToControlDistance = 0;
			this.tabLayoutControlItem.TextVisible = false;
			// 
			// layoutControlItem3
			// 
			this.layoutControlItem3.Control = this.addButton;
			this.layoutControlItem3.CustomizationFormText = "layoutControlItem3";
			this.layoutControlItem3.Location = new System.Drawing.Point(534, 359);
			this.layoutControlItem3.Name = "layoutControlItem3";
			this.layoutControlItem3.Size = new System.Drawing.Size(79, 26);
			this.layoutControlItem3.Text = "layoutControlItem3";
			this.layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem3.TextToControlDistance = 0;
			this.layoutControlItem3.TextVisible = false;
			// 
			// layoutControlItem4
			// 
			this.layoutControlItem4.Control = this.deleteButton;
			this.layoutControlItem4.CustomizationFormText = "layoutControlItem4";
			this.layoutControlItem4.Location = new System.Drawing.Point(455, 359);
			this.layoutControlItem4.Name = "layoutControlItem4";
			this.layoutControlItem4.Size = new System.Drawing.Size(79, 26);
			this.layoutControlItem4.Text = "layoutControlItem4";
			this.layoutControlItem4.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItem4.TextToControlDistance = 0;
			this.layoutControlItem4.TextVisible = false;
			// 
			// EmployeeUserControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.baseLayoutControl);
			this.Name = "EmployeeUserControl";
			this.Size = new System.Drawing.Size(712, 405);
			((System.ComponentModel.ISupportInitialize)(this.baseLayoutControl)).EndInit();
			this.baseLayoutControl.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.productsTabPage)).EndInit();
			this.productsTabPage.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tabLayoutControlItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
		#endregion
	}
}
