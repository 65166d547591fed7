using System;
using DevExpress.XtraLayout;


namespace DorsaVo.Common.Ux 
{
    public class ExceptionDataUserDefinedUserControl : DevExpress.XtraEditors.XtraUserControl
    {
        private System.ComponentModel.IContainer components = null;
        LayoutControl layoutControl;
        LayoutControlGroup layoutControlRootGroup;
        DevExpress.XtraEditors.CheckEdit doCallUser;
        DevExpress.XtraEditors.LabelControl customerNumber;
        DevExpress.XtraEditors.TextEdit personToCall;
        LayoutControlItem personToCallLayoutItem;        
        LayoutControlItem customerNumberLayoutItem;
        LayoutControlItem callLayoutItem;
        DevExpress.XtraEditors.MemoEdit logMessagesMemo;
        LayoutControlGroup logMessagesLayoutGroup;
        LayoutControlItem logMessagesLayoutItem;

        DevExpress.XtraEditors.TextEdit phoneNumber;
        LayoutControlItem phoneNumberLayoutItem;
        DevExpress.XtraEditors.TextEdit personToCallCompanyName;
        LayoutControlItem companyNameLayoutItem;

        public ExceptionDataUserDefinedUserControl()
        {
            InitializeComponent();
        }
        
        public bool DoCallUser
        {
            get { return doCallUser.Checked; }
            set { doCallUser.Checked = value; }
        }

        public string PersonToCallCaption
        {
            get { return personToCallLayoutItem.Text; }
        }

        public string PersonToCall
        {
            get { return personToCall.Text; }
            set { personToCall.Text = value; }
        }

        public string CompanyNameCaption
        {
            get { return companyNameLayoutItem.Text; }
        }

        public string PersonToCallCompanyName
        {
            get { return personToCallCompanyName.Text; }
            set { personToCallCompanyName.Text = value; }
        }

        public string PhoneNumberCaption
        {
            get { return phoneNumberLayoutItem.Text; }
        }

        
        public string PhoneNumber
        {
            get { return this.phoneNumber.Text; }
            set { this.phoneNumber.Text = value; }
        }

        public string CustomerNumberCaption
        {
            get { return customerNumberLayoutItem.Text; }
        }

        public string CustomerNumber
        {
            get { return customerNumber.Text; }
            set { customerNumber.Text = value; }
        }

        public string LogMessagesCaption
        {
            get { return logMessagesLayoutGroup.Text; }
        }

        public string LogMessageText
        {
            get { return logMessagesMemo.Text; }
            set { logMessagesMemo.Text = value; }
        }

        private void callCheckEdit_CheckStateChanged(object sender, EventArgs e)
        {
            personToCall.Enabled = doCallUser.Checked;
            personToCallCompanyName.Enabled = doCallUser.Checked;
            phoneNumber.Enabled = doCallUser.Checked;
        }


        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.layoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.personToCallCompanyName = new DevExpress.XtraEditors.TextEdit();
            this.phoneNumber = new DevExpress.XtraEditors.TextEdit();
            this.logMessagesMemo = new DevExpress.XtraEditors.MemoEdit();
            this.personToCall = new DevExpress.XtraEditors.TextEdit();
            this.customerNumber = new DevExpress.XtraEditors.LabelControl();
            this.doCallUser = new DevExpress.XtraEditors.CheckEdit();
            this.layoutControlRootGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.personToCallLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.logMessagesLayoutGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.logMessagesLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.phoneNumberLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.customerNumberLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.callLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.companyNameLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).BeginInit();
            this.layoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.personToCallCompanyName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.phoneNumber.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.logMessagesMemo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.personToCall.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.doCallUser.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlRootGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.personToCallLayoutItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.logMessagesLayoutGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.logMessagesLayoutItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.phoneNumberLayoutItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.customerNumberLayoutItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.callLayoutItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.companyNameLayoutItem)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControl
            // 
            this.layoutControl.AllowCustomizationMenu = false;
            this.layoutControl.Controls.Add(this.personToCallCompanyName);
            this.layoutControl.Controls.Add(this.phoneNumber);
            this.layoutControl.Controls.Add(this.logMessagesMemo);
            this.layoutControl.Controls.Add(this.personToCall);
            this.layoutControl.Controls.Add(this.customerNumber);
            this.layoutControl.Controls.Add(this.doCallUser);
            this.layoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl.Location = new System.Drawing.Point(0, 0);
            this.layoutControl.Name = "layoutControl";
            this.layoutControl.Root = this.layoutControlRootGroup;
            this.layoutControl.Size = new System.Drawing.Size(311, 313);
            this.layoutControl.TabIndex = 0;
            this.layoutControl.Text = "layoutControl1";
            // 
            // personToCallCompanyName
            // 
            this.personToCallCompanyName.Enabled = false;
            this.personToCallCompanyName.Location = new System.Drawing.Point(96, 49);
            this.personToCallCompanyName.Name = "personToCallCompanyName";
            this.personToCallCompanyName.Size = new System.Drawing.Size(213, 20);
            this.personToCallCompanyName.StyleController = this.layoutControl;
            this.personToCallCompanyName.TabIndex = 9;
            // 
            // phoneNumber
            // 
            this.phoneNumber.Enabled = false;
            this.phoneNumber.Location = new System.Drawing.Point(96, 73);
            this.phoneNumber.Name = "phoneNumber";
            this.phoneNumber.Size = new System.Drawing.Size(213, 20);
            this.phoneNumber.StyleController = this.layoutControl;
            this.phoneNumber.TabIndex = 8;
            // 
            // logMessagesMemo
            // 
            this.logMessagesMemo.EditValue = "";
            this.logMessagesMemo.Location = new System.Drawing.Point(14, 146);
            this.logMessagesMemo.Name = "logMessagesMemo";
            this.logMessagesMemo.Properties.ReadOnly = true;
            this.logMessagesMemo.Properties.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.logMessagesMemo.Properties.WordWrap = false;
            this.logMessagesMemo.Size = new System.Drawing.Size(283, 153);
            this.logMessagesMemo.StyleController = this.layoutControl;
            this.logMessagesMemo.TabIndex = 7;
            // 
            // personToCall
            // 
            this.personToCall.Enabled = false;
            this.personToCall.Location = new System.Drawing.Point(96, 25);
            this.personToCall.Name = "personToCall";
            this.personToCall.Size = new System.Drawing.Size(213, 20);
            this.personToCall.StyleController = this.layoutControl;
            this.personToCall.TabIndex = 4;
            // 
            // customerNumber
            // 
            this.customerNumber.Location = new System.Drawing.Point(96, 97);
            this.customerNumber.Name = "customerNumber";
            this.customerNumber.Size = new System.Drawing.Size(213, 13);
            this.customerNumber.StyleController = this.layoutControl;
            this.customerNumber.TabIndex = 5;
            // 
            // doCallUser
            // 
            this.doCallUser.Location = new System.Drawing.Point(96, 2);
            this.doCallUser.Name = "doCallUser";
            this.doCallUser.Properties.Caption = "Call person";
            this.doCallUser.Size = new System.Drawing.Size(213, 19);
            this.doCallUser.StyleController = this.layoutControl;
            this.doCallUser.TabIndex = 6;
            this.doCallUser.CheckStateChanged += new System.EventHandler(this.callCheckEdit_CheckStateChanged);
            // 
            // layoutControlRootGroup
            // 
            this.layoutControlRootGroup.AppearanceItemCaption.Options.UseTextOptions = true;
            this.layoutControlRootGroup.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.layoutControlRootGroup.CustomizationFormText = "layoutControlGroup1";
            this.layoutControlRootGroup.GroupBordersVisible = false;
            this.layoutControlRootGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.personToCallLayoutItem,
            this.logMessagesLayoutGroup,
            this.phoneNumberLayoutItem,
            this.customerNumberLayoutItem,
            this.callLayoutItem,
            this.companyNameLayoutItem});
            this.layoutControlRootGroup.Location = new System.Drawing.Point(0, 0);
            this.layoutControlRootGroup.Name = "Root";
            this.layoutControlRootGroup.Size = new System.Drawing.Size(311, 313);
            this.layoutControlRootGroup.Spacing = new DevExpress.XtraLayout.Utils.Padding(0,0,0,0);
            this.layoutControlRootGroup.Text = "Root";
            this.layoutControlRootGroup.TextVisible = false;
            // 
            // personToCallLayoutItem
            // 
            this.personToCallLayoutItem.Control = this.personToCall;
            this.personToCallLayoutItem.CustomizationFormText = "Person messages is to go to";
            this.personToCallLayoutItem.Location = new System.Drawing.Point(0, 23);
            this.personToCallLayoutItem.Name = "personToCallLayoutItem";
            this.personToCallLayoutItem.Size = new System.Drawing.Size(311, 24);
            this.personToCallLayoutItem.Text = "Person messages is to go to";
            this.personToCallLayoutItem.TextSize = new System.Drawing.Size(90, 13);
            // 
            // logMessagesLayoutGroup
            // 
            this.logMessagesLayoutGroup.CustomizationFormText = "Log Messages";
            this.logMessagesLayoutGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.logMessagesLayoutItem});
            this.logMessagesLayoutGroup.Location = new System.Drawing.Point(0, 112);
            this.logMessagesLayoutGroup.Name = "logMessagesLayoutGroup";
            this.logMessagesLayoutGroup.Size = new System.Drawing.Size(311, 201);
            this.logMessagesLayoutGroup.Text = "Log Messages";
            // 
            // logMessagesLayoutItem
            // 
            this.logMessagesLayoutItem.Control = this.logMessagesMemo;
            this.logMessagesLayoutItem.CustomizationFormText = "Log messages";
            this.logMessagesLayoutItem.Location = new System.Drawing.Point(0, 0);
            this.logMessagesLayoutItem.Name = "logMessagesLayoutItem";
            this.logMessagesLayoutItem.Size = new System.Drawing.Size(287, 157);
            this.logMessagesLayoutItem.Text = "Log messages";
            this.logMessagesLayoutItem.TextSize = new System.Drawing.Size(0, 0);
            this.logMessagesLayoutItem.TextToControlDistance = 0;
            this.logMessagesLayoutItem.TextVisible = false;
            // 
            // phoneNumberLayoutItem
            // 
            this.phoneNumberLayoutItem.Control = this.phoneNumber;
            this.phoneNumberLayoutItem.CustomizationFormText = "Person's phone";
            this.phoneNumberLayoutItem.Location = new System.Drawing.Point(0, 71);
            this.phoneNumberLayoutItem.Name = "phoneNumberLayoutItem";
            this.phoneNumberLayoutItem.Size = new System.Drawing.Size(311, 24);
            this.phoneNumberLayoutItem.Text = "Person's phone";
            this.phoneNumberLayoutItem.TextSize = new System.Drawing.Size(90, 13);
            // 
            // customerNumberLayoutItem
            // 
            this.customerNumberLayoutItem.Control = this.customerNumber;
            this.customerNumberLayoutItem.CustomizationFormText = "Customer number";
            this.customerNumberLayoutItem.Location = new System.Drawing.Point(0, 95);
            this.customerNumberLayoutItem.Name = "customerNumberLayoutItem";
            this.customerNumberLayoutItem.Size = new System.Drawing.Size(311, 17);
            this.customerNumberLayoutItem.Text = "Customer number";
            this.customerNumberLayoutItem.TextSize = new System.Drawing.Size(90, 13);
            // 
            // callLayoutItem
            // 
            this.callLayoutItem.Control = this.doCallUser;
            this.callLayoutItem.CustomizationFormText = "Do we contact the person";
            this.callLayoutItem.Location = new System.Drawing.Point(0, 0);
            this.callLayoutItem.Name = "callLayoutItem";
            this.callLayoutItem.Size = new System.Drawing.Size(311, 23);
            this.callLayoutItem.Text = "Do we contact the person";
            this.callLayoutItem.TextSize = new System.Drawing.Size(90, 13);
            // 
            // companyNameLayoutItem
            // 
            this.companyNameLayoutItem.Control = this.personToCallCompanyName;
            this.companyNameLayoutItem.CustomizationFormText = "companyNameLayoutItem";
            this.companyNameLayoutItem.Location = new System.Drawing.Point(0, 47);
            this.companyNameLayoutItem.Name = "companyNameLayoutItem";
            this.companyNameLayoutItem.Size = new System.Drawing.Size(311, 24);
            this.companyNameLayoutItem.Text = "Company name";
            this.companyNameLayoutItem.TextSize = new System.Drawing.Size(90, 13);
            // 
            // ExceptionDataUserDefinedUserControl
            // 
            this.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.layoutControl);
            this.Name = "ExceptionDataUserDefinedUserControl";
            this.Size = new System.Drawing.Size(311, 313);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).EndInit();
            this.layoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.personToCallCompanyName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.phoneNumber.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.logMessagesMemo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.personToCall.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.doCallUser.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlRootGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.personToCallLayoutItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.logMessagesLayoutGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.logMessagesLayoutItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.phoneNumberLayoutItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.customerNumberLayoutItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.callLayoutItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.companyNameLayoutItem)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
