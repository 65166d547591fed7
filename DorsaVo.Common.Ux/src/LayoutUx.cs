/*
 * Builds a toolbar combo editor that lists saved layouts, with save and delete buttons, and
 * announces the chosen layout by firing LayoutSetCurrent through EventBroker. Initialize must run
 * first: it stores the owner form and creates the bar item and repository combo that every other
 * method reads. The list is rebuilt from the subdirectories of the layout store's base path, one
 * entry per layout folder, and leaves out the last-session folder. Picking an item, saving and
 * initializing each fire LayoutSetCurrent with a layout name. Deleting removes the layout's folder
 * from disk and refills the list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DorsaVo.Common.Interface;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Controls;
using System.Windows.Forms;
using DorsaVo.Common.Tools;
using System.IO;
using DorsaVo.Common.Services;
using DorsaVo.Common.Interface.Ux;
using DevExpress.XtraEditors.DXErrorProvider;

namespace DorsaVo.Common.Ux
{
    internal class LayoutUx
    {
        private IButtonImages buttonImages;
        private BarEditItem layoutManagerBarItem;
        private RepositoryItemComboBox layoutManagerComboBox;
        private LayoutStore layoutStore;
        private ILocalization localization;
        private ILogger logger;
        private Form owner;
        private ISuperTip superTip;

        [Inject()]
        public LayoutUx(LayoutStore layoutStore, ILocalization localization, ISuperTip superTip, IButtonImages buttonImages,
                        ILogger logger)
        {
            this.logger = logger;
            this.layoutStore = layoutStore;
            this.buttonImages = buttonImages;
            this.superTip = superTip;
            this.localization = localization;
        }


        internal void Initialize(Form owner, BarItemLinkCollection parent, int width)
        {
            // Both editor fields are checked here before they are created just below, which ties
            // each instance to one Initialize call.
            GuardAgainst.ValueIsNotNull(layoutManagerBarItem, "layoutManagerBarItem");
            GuardAgainst.ValueIsNotNull(layoutManagerComboBox, "layoutManagerComboBox");

            this.owner = owner;
            // The initial layout is announced before any UI exists, so listeners have a current
            // layout even if the user never touches the combo.
            EventBroker.Fire(this, "LayoutSetCurrent", new EventBrokerArgs(layoutStore.InitialLayoutName));

            layoutManagerBarItem = new BarEditItem();
            layoutManagerComboBox = new RepositoryItemComboBox();
            // BeginInit/EndInit batch the repository item's setup. EndInit sits in finally so that
            // a failure while building still closes the init block.
            layoutManagerComboBox.BeginInit();
            try
            {
                layoutManagerBarItem.Caption = localization.Get<string>("DashboardButtonAlternatives", GetType());
                layoutManagerBarItem.Edit = layoutManagerComboBox;
                layoutManagerBarItem.Name = "layoutManagerBarItem";
                layoutManagerBarItem.Width = width;
                parent.Add(layoutManagerBarItem);

                layoutManagerComboBox.AutoHeight = false;
                // Button order matters: index 0 opens the list, 1 saves and 2 deletes. This
                // matches the switch in LayoutManagerComboBox_ButtonPressed.
                layoutManagerComboBox.Buttons.AddRange(new EditorButton[] {
                        new EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo),
                        new EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, buttonImages.GetImage("LayoutSave", ButtonImageSize.x32), superTip.GetButtonSuperTip("LayoutSave", localization.Get<string>("DashboardButtonLayoutSaveText", GetType()), localization.Get<string>("DashboardButtonLayoutSaveDescription", GetType()), SuperTipCommonFooter.None)),
                        new EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, buttonImages.GetImage("Delete", ButtonImageSize.x32), superTip.GetButtonSuperTip("Delete", localization.Get<string>("DashboardButtonLayoutDeleteText", GetType()), localization.Get<string>("DashboardButtonLayoutDeleteDescription", GetType()), SuperTipCommonFooter.None))
                });
                layoutManagerComboBox.Name = "layoutManagerComboBox";
                // With the text editor hidden, names can only be picked from the list, not typed.
                // New names come only from the save dialog.
                layoutManagerComboBox.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
                layoutManagerComboBox.UseParentBackground = true;
                layoutManagerComboBox.ButtonPressed += new ButtonPressedEventHandler(LayoutManagerComboBox_ButtonPressed);
                layoutManagerComboBox.EditValueChanged += new EventHandler(LayoutManagerComboBox_EditValueChanged);
                // An empty goto name leaves no layout selected at start.
                FillLayoutCombo(string.Empty);
            }
            finally
            {
                layoutManagerComboBox.EndInit();
            }
        }

        /// <summary>
        /// Works on the value in the active editor. An empty name or a protected layout is refused
        /// with an error, and only a Yes answer leads to deletion.
        /// </summary>
        private void DeleteCurrentLayout()
        {
            string currentLayoutName = LayoutManagerComboBoxSelectedItem();
            if (string.IsNullOrEmpty(currentLayoutName))
            {
                QpMessageBox.ShowError(this.owner, string.Format(localization.Get<string>("LayoutDeleteLayoutMessage", GetType()), currentLayoutName), localization.Get<string>("LayoutDeleteLayoutMessageHeader", GetType()));
                return;
            }
            if (layoutStore.LayoutsThatCannotBeAltered.Contains(currentLayoutName))
            {
                QpMessageBox.ShowError(this.owner, string.Format(localization.Get<string>("LayoutDeleteLayoutDenied", GetType()), currentLayoutName), localization.Get<string>("LayoutDeleteLayoutDeniedHeader", GetType()));
                return;
            }
            if (QpMessageBox.AskQuestionYesNo(this.owner, string.Format(localization.Get<string>("LayoutDeleteLayoutQuestion", GetType()), currentLayoutName), localization.Get<string>("LayoutDeleteLayoutQuestionHeader", GetType())) == DialogResult.Yes)
            {
                string layoutBasePath = layoutStore.GetLayoutBasePath(currentLayoutName);
                try
                {
                    // Deletes the folder and everything in it. An IOException, such as a file
                    // still in use, is swallowed, and the Exists check below turns that case into
                    // a log entry and a warning.
                    Directory.Delete(layoutBasePath, true);
                }
                catch (IOException)
                {
                }
                if (Directory.Exists(layoutBasePath))
                {
                    logger.Log(string.Format("Unable to delete directory: '{0}' because it contains files or is used in use by another process. Manually change wwork area to anykind of view / or project and manully delete directory located above", layoutBasePath), LoggerLevel.INFORMATIONAL_NOTICE);
                    QpMessageBox.ShowWarning(this.owner, string.Format(localization.Get<string>("LayoutDeleteLayoutDeleted", GetType()), currentLayoutName), localization.Get<string>("LayoutDeleteLayoutDeletedHeader", GetType()));
                }
                // The list is refilled with no selection whether or not the folder went away.
                FillLayoutCombo(string.Empty);
            }
        }

        /// <summary>
        /// After refilling, gotoLayoutName becomes the selected value; string.Empty clears the
        /// selection. BeginUpdate/EndUpdate stop the editor from redrawing for each added item.
        /// </summary>
        private void FillLayoutCombo(string gotoLayoutName)
        {
            layoutManagerComboBox.BeginUpdate();
            try
            {
                layoutManagerComboBox.Items.Clear();
                DirectoryInfo di = new DirectoryInfo(layoutStore.GetLayoutBasePath(string.Empty));
                DirectoryInfo[] directoryList = di.GetDirectories();

                var directories = from DirectoryInfo directory in directoryList
                                  select directory;

                foreach (DirectoryInfo fi in directories)
                {
                    // The last-session folder holds the automatic save made on close, so it is
                    // kept out of the user's list.
                    if (fi.Name == layoutStore.LastSessionName)
                        continue;
                    layoutManagerComboBox.Items.Add(fi.Name);
                }
                layoutManagerBarItem.EditValue = gotoLayoutName;
            }
            finally
            {
                layoutManagerComboBox.EndUpdate();
            }
        }

        private void LayoutManagerComboBox_ButtonPressed(object sender, ButtonPressedEventArgs e)
        {
            // Indexes follow the AddRange order in Initialize. Index 0 is the drop-down arrow,
            // which the editor handles itself; any index past 2 throws.
            switch (e.Button.Index)
            {
                case 1:
                    SaveLayout();
                    break;
                case 2:
                    DeleteCurrentLayout();
                    break;
                case 0:
                    break;
                default:
                    throw new InvalidProgramException("How did we let this happen, not expecting this button");
            }
        }

        private void LayoutManagerComboBox_EditValueChanged(object sender, EventArgs e)
        {
            string newLayoutName = LayoutManagerComboBoxSelectedItem();
            EventBroker.Fire(this, "LayoutSetCurrent", new EventBrokerArgs(newLayoutName));
        }

        /// <summary>
        /// Reads the bar manager's active in-place editor rather than the bar item, so it sees what
        /// the user just picked. A null value becomes string.Empty.
        /// </summary>
        private string LayoutManagerComboBoxSelectedItem()
        {
            string currentLayoutName = string.Empty;
            if (layoutManagerBarItem.Manager.ActiveEditor.EditValue != null)
                currentLayoutName = layoutManagerBarItem.Manager.ActiveEditor.EditValue.ToString();
            return currentLayoutName;
        }

        private void SaveLayout()
        {
            string newLayoutName = LayoutManagerComboBoxSelectedItem();
            // A protected name is not offered as the default, so the dialog starts empty instead
            // of proposing a name the rule would refuse.
            if (layoutStore.LayoutsThatCannotBeAltered.Contains(newLayoutName))
                newLayoutName = string.Empty;

            // The rule rejects blank names, characters not allowed in paths and names of protected
            // layouts.
            SaveLayoutValidationRule inputValidation = new SaveLayoutValidationRule();
            inputValidation.Localization = localization;
            inputValidation.LayoutsThatCannotBeAltered = layoutStore.LayoutsThatCannotBeAltered;

            if (InputBox.ShowDialog(new InputBoxArgs(owner, localization.Get<string>("layoutInputBoxLayoutNamePromt", GetType()),
                                                                localization.Get<string>("layoutInputBoxLayoutNameHeader", GetType()),
                                                                localization.Get<string>("layoutInputBoxLayoutMessage", GetType()),
                                                                inputValidation,
                                                                25),
                                     InputBoxStringType.Normal, ref newLayoutName) == DialogResult.OK)
            {
                // Reusing an existing name needs a Yes; any other answer returns with nothing
                // changed.
                if (layoutStore.LayoutExists(newLayoutName))
                    if (QpMessageBox.AskQuestionYesNo(this.owner, string.Format(localization.Get<string>("layoutInputBoxLayoutNameExists", GetType()), newLayoutName), localization.Get<string>("layoutInputBoxLayoutNameExistsHeader", GetType())) != DialogResult.Yes)
                        return;
                // Nothing is written to disk here. The method fires LayoutSetCurrent with the new
                // name and refills the list with that name selected.
                EventBroker.Fire(this, "LayoutSetCurrent", new EventBrokerArgs(newLayoutName));
                FillLayoutCombo(newLayoutName);
            }
        }
    }
}
