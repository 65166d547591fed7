/*
 * Tech support panel that runs a unique-identity check through the persistence layer and can
 * repair what it finds. Callers can also add their own layout groups to the panel. One button
 * click runs the check, with the checkbox deciding whether fixes are applied. The result is then
 * reported by a message box or by a grid of suspect items.
 */
namespace DorsaVo.Common.Ux
{
    using DevExpress.XtraLayout;
    using DorsaVo.Common.Interface;
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using DorsaVo.Common.Services;

    public partial class TechSupportProcesses : DevExpress.XtraEditors.XtraUserControl
    {
        #region Constructors (1) 

        public TechSupportProcesses()
        {
            this.InitializeComponent();
        }

        #endregion Constructors 
        #region Methods (2) 

        // Public Methods (1) 

        public void AddGroup(LayoutControlGroup layoutGroup)
        {
            // Groups are inserted on top of the empty space item, so they stack above the filler
            // that takes the remaining height.
            this.rootLayoutGroup.AddGroup(layoutGroup, this.processesEmptySpace, DevExpress.XtraLayout.Utils.InsertType.Top);
        }

        // Private Methods (1) 

        private void checkUniqueKeysButton_Click(object sender, EventArgs e)
        {
            List<NonUniqueIdItem> uniqueIdItems = new List<NonUniqueIdItem>();

            // The list starts empty and only its count is read afterwards, so any reported items
            // come from this call.
            DataAccess.Singleton.PersistenceLayer().CheckAndFixUniqueIds(uniqueIdItems, this.fixUniqueKeysCheckBox.Checked);

            if (this.fixUniqueKeysCheckBox.Checked)
            {
                // The checkbox is cleared after a fixing run, so the next click only checks unless
                // the user opts in again.
                this.fixUniqueKeysCheckBox.Checked = false;
                QpMessageBox.ShowInformation(this, "Identiteten er blitt korrigert. Du må restarte systemet for at identitetene skal tre i kraft.");
            }
            else
            {
                if (uniqueIdItems.Count > 0)
                {
                    using (GenericGridForm form = new GenericGridForm())
                    {
                        form.Text = "Found possible invalid UniqueIdentities";
                        form.Initialize(uniqueIdItems);
                        DialogResult result = form.ShowDialog(this);
                    }
                }
                else
                {
                    QpMessageBox.ShowInformation(this, "Ingen feile funnet.");
                }
            }
        }

        #endregion Methods 
    }
}
