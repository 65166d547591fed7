/*
 * Edits a database alias in a modal dialog that wraps a connection control. The constructor
 * creates an empty alias and routes the control's wait callbacks to a cursor stack. When the
 * dialog closes with OK, FormClosing checks the control's data. If the data is invalid, it beeps
 * and keeps the dialog open; otherwise it reads the data back into the alias through the
 * AliasInstance setter. The layout is loaded on Load and saved on every close that is not
 * cancelled, both under one fixed name.
 */
using DevExpress.XtraEditors;
using DorsaVo.Common.Interface;
using DorsaVo.Common.Services;
using System;
using System.Windows.Forms;

namespace DorsaVo.Common.Ux
{
    public partial class DatabaseConnectionForm : QpXtraForm
    {
        #region Construction
        [Inject]
        public DatabaseConnectionForm(ILocalization localization)
        {
            this.localization = localization;
            InitializeComponent();

            aliasInstance = new DatabaseAliasInstance();
            aliasInstance.Clear();

            cursorStack = new CursorStack(this);

            databaseConnectionUserControl.Initialize(DatabaseConnectionPurpose.Editing);
            databaseConnectionHeaderUserControl.Initialize();

            // This registration is undone in FormClosed, so the control stops calling back into a
            // closed form.
            databaseConnectionUserControl.SetWaitNotification(DoWaitNotification);
        }
        #endregion

        #region Public Properties
        internal DatabaseAliasInstance AliasInstance
        {
            set
            {
                // The form keeps its own instance and fills it through CopyFrom, then refreshes
                // the control from it; the getter returns that same form-owned instance.
                aliasInstance.CopyFrom(value);
                databaseConnectionUserControl.SetForAliasInstance(aliasInstance);
            }
            get
            {
                return aliasInstance;
            }
        }

        public bool UseAliasName
        {
            set { databaseConnectionUserControl.ShowAliasName = value; }
            get { return databaseConnectionUserControl.ShowAliasName; }
        }

        #endregion

        #region Event Handlers



        private void DatabaseConnectionForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            databaseConnectionUserControl.RemoveWaitNotification(DoWaitNotification);
            databaseConnectionUserControl.Finalization();
        }

        //we need to be able to scroll
        private void DatabaseConnectionForm_Shown(object sender, EventArgs e)
        {
            // Adding one pixel and then removing it leaves the width unchanged but still raises
            // two resizes, which makes the layout recalculate once the form is visible.
            Width = Width + 1;
            Width = Width - 1;
        }


        void DoWaitNotification(object sender, bool waiting, string message)
        {
            // Each waiting call pushes a cursor and each non-waiting call pops one, so calls must
            // arrive in matched pairs or the cursor is left changed.
            if (waiting)
            {
                cursorStack.PushWait();
                databaseConnectionUserControl.ShowWait(true);
            }
            else
            {
                databaseConnectionUserControl.ShowWait(false);
                cursorStack.Pop();
            }
        }

        #endregion

        # region UX Layout


     
        // save the layout 
        void SaveFormLayout()
        {
            // The service is obtained per call and released in finally, even if saving throws.
            var layoutService = CreationFactory.Factory.Get<UxLayoutManager>();
            try
            {
                layoutService.SaveLayout(formLayoutName, this);
            }
            finally
            {
                CreationFactory.Factory.Release(layoutService);
            }
        }

        // on form closed - save
        void SQLDatabaseLoginForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only an OK close is validated; Cancel or the close box go straight to the layout
            // save below.
            if (DialogResult == DialogResult.OK)
            {
                // check validity of data
                if (!databaseConnectionUserControl.IsDataValid())
                {
                    System.Media.SystemSounds.Exclamation.Play();
                    // Setting Cancel keeps the dialog open and also skips the layout save.
                    e.Cancel = true;                    
                }
                else
                {
                   
                        // A fresh instance is filled by the control and assigned through
                        // AliasInstance, which copies it into the form's own instance and
                        // re-applies it to the control.
                        var instanceData = new DatabaseAliasInstance();
                        bool success = databaseConnectionUserControl.GetInstanceData(instanceData);
                        AliasInstance = instanceData;
                    
                }

            }
            // save on successful close
            if (!e.Cancel)
            {
                SaveFormLayout();
            }
        }

        // on form load - load the last layout
        void SQLDatabaseLoginForm_Load(object sender, EventArgs e)
        {
            var layoutService = CreationFactory.Factory.Get<UxLayoutManager>();
            try
            {
                layoutService.LoadLayout(formLayoutName, this);
                // Layout and skin are applied on Load, before the form first appears.
                layoutService.SetLastSessionSkin(this);
            }
            finally
            {
                CreationFactory.Factory.Release(layoutService);
            }
        }

        #endregion



        public DatabaseServerEnumerationItem GetDatabaseTypeFromUI()
        {
         return databaseConnectionUserControl.GetDatabaseTypeFromUI();
        }

        public void SetAllowedDatabases(params DatabaseServerEnumeration[] databases)
        {
            databaseConnectionUserControl.SetAllowedDatabases(databases);
        }

        #region Privates

        /// <summary>
        /// Key shared by LoadLayout and SaveLayout; changing it makes previously saved layouts
        /// unreachable.
        /// </summary>
        private const string formLayoutName = "Database Configuration Form";
        private DatabaseAliasInstance aliasInstance;
        private CursorStack cursorStack;
        private ILocalization localization;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

    }
}
