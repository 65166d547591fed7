/*
 * Shows a small modal dialog that asks the user for one value: a string, an integer between a
 * minimum and a maximum, or an entry from a list. A caller picks one of the InitializeInput
 * overloads, which applies the optional skin and then passes the arguments to the embedded
 * InputBoxUserControl. Value reads the result back from that control. OK closes the dialog only
 * when the control reports no errors, and the control's Finalization runs whenever the form
 * closes.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Media;
using System.Windows.Forms;

using DevExpress.LookAndFeel;

namespace DorsaVo.Common.Ux
{
    public class InputBoxForm : QpXtraForm
    {
        private DevExpress.XtraEditors.SimpleButton cancelButton;
        private IContainer components = null;
        private DevExpress.XtraLayout.EmptySpaceItem footerEmptySpace;
        private InputBoxUserControl inputBoxUserControl;
        private DevExpress.XtraLayout.LayoutControl layoutControl;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraEditors.SimpleButton okButton;
        private DevExpress.XtraLayout.LayoutControlGroup rootLayoutGroup;

        public InputBoxForm()
        {
            InitializeComponent();
        }

        public object Value
        {
            // Reads straight from the user control, so it returns whatever the control holds, even
            // after Cancel.
            get { return inputBoxUserControl.Value; }
        }

        public void InitializeInput(InputBoxArgs args, InputBoxStringType stringType, ref string value)
        {
            InitializeForm(args.SkinName);
            inputBoxUserControl.Initialize(args, stringType, ref value);
        }

        private void InitializeForm(string skinName)
        {
            // A null or empty skin name leaves the form on the default look and feel.
            if (!string.IsNullOrEmpty(skinName))
            {
                LookAndFeel.UseDefaultLookAndFeel = false;
                LookAndFeel.Style = LookAndFeelStyle.Skin;
                LookAndFeel.SkinName = skinName;
            }
        }

        public void InitializeInput(InputBoxArgs args, int minValue, int maxValue, ref int value)
        {
            InitializeForm(args.SkinName);
            inputBoxUserControl.Initialize(args, minValue, maxValue, ref value);
        }

        internal void InitializeInput(InputBoxArgs args, IList items, bool allowEdit, ref object value)
        {
            InitializeForm(args.SkinName);
            inputBoxUserControl.Initialize(args, items, allowEdit, ref value);
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            // Setting DialogResult here closes the modal form.
            DialogResult = DialogResult.Cancel;
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            // Enter also routes here because okButton is the AcceptButton. On errors no
            // DialogResult is set, so the form stays open.
            if (inputBoxUserControl.ContainsErrors())
            {
                SystemSounds.Exclamation.Play();
            }
            else
            {
                DialogResult = DialogResult.OK;
            }
        }

        private void InputBoxForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Runs on every close, whether through OK, Cancel or the title bar.
            inputBoxUserControl.Finalization();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The input control fills the top 76 pixels. The footer's empty space pushes OK and Cancel
        /// to the right.
        /// </summary>
        private void InitializeComponent()
        {
            layoutControl = new DevExpress.XtraLayout.LayoutControl();
            okButton = new DevExpress.XtraEditors.SimpleButton();
            cancelButton = new DevExpress.XtraEditors.SimpleButton();
            inputBoxUserControl = new InputBoxUserControl();
            rootLayoutGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            footerEmptySpace = new DevExpress.XtraLayout.EmptySpaceItem();
            layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            ((ISupportInitialize)(layoutControl)).BeginInit();
            layoutControl.SuspendLayout();
            ((ISupportInitialize)(rootLayoutGroup)).BeginInit();
            ((ISupportInitialize)(layoutControlItem1)).BeginInit();
            ((ISupportInitialize)(layoutControlItem2)).BeginInit();
            ((ISupportInitialize)(footerEmptySpace)).BeginInit();
            ((ISupportInitialize)(layoutControlItem3)).BeginInit();
            SuspendLayout();
            // 
            // layoutControl
            // 
            layoutControl.AllowCustomizationMenu = false;
            layoutControl.Appearance.DisabledLayoutGroupCaption.ForeColor = System.Drawing.SystemColors.GrayText;
            layoutControl.Appearance.DisabledLayoutGroupCaption.Options.UseForeColor = true;
            layoutControl.Appearance.DisabledLayoutItem.ForeColor = System.Drawing.SystemColors.GrayText;
            layoutControl.Appearance.DisabledLayoutItem.Options.UseForeColor = true;
            layoutControl.Controls.Add(okButton);
            layoutControl.Controls.Add(cancelButton);
            layoutControl.Controls.Add(inputBoxUserControl);
            layoutControl.Dock = DockStyle.Fill;
            layoutControl.Location = new System.Drawing.Point(0, 0);
            layoutControl.Name = "layoutControl";
            layoutControl.Root = rootLayoutGroup;
            layoutControl.Size = new System.Drawing.Size(407, 113);
            layoutControl.TabIndex = 0;
            layoutControl.Text = "layoutControl1";
            // 
            // okButton
            // 
            okButton.Location = new System.Drawing.Point(180, 83);
            okButton.Name = "okButton";
            okButton.Size = new System.Drawing.Size(104, 22);
            okButton.StyleController = layoutControl;
            okButton.TabIndex = 6;
            okButton.Text = "Ok";
            okButton.Click += new EventHandler(okButton_Click);
            // 
            // cancelButton
            // 
            cancelButton.DialogResult = DialogResult.Cancel;
            cancelButton.Location = new System.Drawing.Point(294, 83);
            cancelButton.Name = "cancelButton";
            cancelButton.Size = new System.Drawing.Size(106, 22);
            cancelButton.StyleController = layoutControl;
            cancelButton.TabIndex = 5;
            cancelButton.Text = "Cancel";
            cancelButton.Click += new EventHandler(cancelButton_Click);
            // 
            // inputBoxUserControl
            // 
            inputBoxUserControl.Location = new System.Drawing.Point(7, 7);
            inputBoxUserControl.Name = "inputBoxUserControl";
            inputBoxUserControl.Size = new System.Drawing.Size(393, 66);
            inputBoxUserControl.TabIndex = 4;
            // 
            // rootLayoutGroup
            // 
            rootLayoutGroup.CustomizationFormText = "rootLayoutGroup";
            rootLayoutGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            layoutControlItem1,
            layoutControlItem2,
            footerEmptySpace,
            layoutControlItem3});
            rootLayoutGroup.Location = new System.Drawing.Point(0, 0);
            rootLayoutGroup.Name = "rootLayoutGroup";
            rootLayoutGroup.Size = new System.Drawing.Size(407, 113);
            rootLayoutGroup.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            rootLayoutGroup.Text = "rootLayoutGroup";
            rootLayoutGroup.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            layoutControlItem1.Control = inputBoxUserControl;
            layoutControlItem1.CustomizationFormText = "layoutControlItem1";
            layoutControlItem1.Location = new System.Drawing.Point(0, 0);
            layoutControlItem1.Name = "layoutControlItem1";
            layoutControlItem1.Size = new System.Drawing.Size(403, 76);
            layoutControlItem1.Text = "layoutControlItem1";
            layoutControlItem1.TextLocation = DevExpress.Utils.Locations.Top;
            layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem1.TextToControlDistance = 0;
            layoutControlItem1.TextVisible = false;
            // 
            // layoutControlItem2
            // 
            layoutControlItem2.Control = cancelButton;
            layoutControlItem2.CustomizationFormText = "layoutControlCancel";
            layoutControlItem2.Location = new System.Drawing.Point(287, 76);
            layoutControlItem2.Name = "layoutControlCancel";
            layoutControlItem2.Size = new System.Drawing.Size(116, 32);
            layoutControlItem2.Text = "layoutControlCancel";
            layoutControlItem2.TextLocation = DevExpress.Utils.Locations.Top;
            layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem2.TextToControlDistance = 0;
            layoutControlItem2.TextVisible = false;
            // 
            // footerEmptySpace
            // 
            footerEmptySpace.CustomizationFormText = "footerEmptySpace1";
            footerEmptySpace.Location = new System.Drawing.Point(0, 76);
            footerEmptySpace.Name = "footerEmptySpace1";
            footerEmptySpace.Size = new System.Drawing.Size(173, 32);
            footerEmptySpace.Text = "footerEmptySpace1";
            footerEmptySpace.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem3
            // 
            layoutControlItem3.Control = okButton;
            layoutControlItem3.CustomizationFormText = "layoutControlOk";
            layoutControlItem3.Location = new System.Drawing.Point(173, 76);
            layoutControlItem3.Name = "layoutControlOk";
            layoutControlItem3.Size = new System.Drawing.Size(114, 32);
            layoutControlItem3.Text = "layoutControlOk";
            layoutControlItem3.TextLocation = DevExpress.Utils.Locations.Top;
            layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
            layoutControlItem3.TextToControlDistance = 0;
            layoutControlItem3.TextVisible = false;
            // 
            // InputBoxForm
            // 
            AcceptButton = okButton;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            AutoValidate = AutoValidate.EnableAllowFocusChange;
            CancelButton = cancelButton;
            ClientSize = new System.Drawing.Size(407, 113);
            Controls.Add(layoutControl);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "InputBoxForm";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Value";
            FormClosed += new FormClosedEventHandler(InputBoxForm_FormClosed);
            ((ISupportInitialize)(layoutControl)).EndInit();
            layoutControl.ResumeLayout(false);
            ((ISupportInitialize)(rootLayoutGroup)).EndInit();
            ((ISupportInitialize)(layoutControlItem1)).EndInit();
            ((ISupportInitialize)(layoutControlItem2)).EndInit();
            ((ISupportInitialize)(footerEmptySpace)).EndInit();
            ((ISupportInitialize)(layoutControlItem3)).EndInit();
            ResumeLayout(false);
        }
    }
}
