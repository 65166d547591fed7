// Stands in for the missing dialog of the Lock and Unlock Licensing commands: the product, database and reason of a LicenseLockPayload.
namespace Brimeto.QuickLink.Management.StudioUx
{
    using System;
    using System.Windows.Forms;
    using DevExpress.XtraEditors;
    using DorsaVo.Common.Interface;
    using DorsaVo.Common.Ux;
    using Brimeto.QuickLink.Client;
    using Brimeto.QuickLink.Core;
    using Brimeto.QuickLink.Messages.Management;

    /// <summary>
    /// Asks which product's licensing to lock or unlock, on which database and why. Force unlock
    /// is offered only when LockType is Unlock. OK is enabled once a product is chosen.
    /// </summary>
    public class LockLicensingUx : QpXtraForm
    {
        /// <summary>
        /// The LockType setter reads this to fetch the caption, so it must be assigned before
        /// LockType is first set.
        /// </summary>
        private readonly ILocalization localization;
        private LicenseLock lockType;

        private System.ComponentModel.IContainer components;
        private LabelControl productLabel;
        private ComboBoxEdit productComboBoxEdit;
        private LabelControl databaseLabel;
        private TextEdit databaseTextEdit;
        private LabelControl lockReasonLabel;
        private MemoEdit lockReasonMemoEdit;
        private CheckEdit forceUnlockCheckEdit;
        private SimpleButton okButton;
        private SimpleButton cancelButton;

        public LockLicensingUx(IQuickLinkClientCommunicationsManager clientCommunications, ILocalization localization)
        {
            // This comes first because the item list, LockType and UpdateOkButton all touch
            // controls that it creates.
            InitializeComponent();

            this.localization = localization;

            // When the manager returns null, the list stays empty and OK stays disabled, so the
            // dialog can only be cancelled.
            QuickLinkProductList products = clientCommunications.GetProductListWhichUseQuickLink();
            if (products != null)
            {
                foreach (QuickLinkProduct product in products)
                {
                    // ComboBoxEdit shows each item by its ToString, so the list shows
                    // ProductItem.FullName while SelectedProduct reads the wrapped Product.
                    productComboBoxEdit.Properties.Items.Add(new ProductItem(product.Product));
                }
            }

            // Going through the property rather than the field sets the caption and hides force
            // unlock from the start.
            LockType = LicenseLock.Lock;
            // No item is selected yet, so OK starts disabled.
            UpdateOkButton();
        }

        /// <summary>
        /// Lock or Unlock; sets the caption and whether force unlock is offered.
        /// </summary>
        public LicenseLock LockType
        {
            get { return lockType; }
            set
            {
                lockType = value;
                // Any value other than Lock counts as an unlock.
                bool unlock = value != LicenseLock.Lock;
                Text = localization.Get<string>(unlock ? "UnlockLicensing" : "LockLicensing", GetType());
                forceUnlockCheckEdit.Visible = unlock;
                // Clearing the box here means ForceUnlock reads false after switching back to
                // Lock, even if it was ticked while LockType was Unlock.
                if (!unlock)
                {
                    forceUnlockCheckEdit.Checked = false;
                }
            }
        }

        public Product SelectedProduct
        {
            get
            {
                ProductItem item = productComboBoxEdit.SelectedItem as ProductItem;
                // Product.None means no product was chosen.
                return item == null ? Product.None : item.Product;
            }
        }

        public string Database
        {
            // The text is returned as typed, untrimmed and possibly empty.
            get { return databaseTextEdit.Text; }
        }

        public string LockReason
        {
            get { return lockReasonMemoEdit.Text; }
        }

        public bool ForceUnlock
        {
            get { return forceUnlockCheckEdit.Checked; }
        }

        private void UpdateOkButton()
        {
            // Only a product is required: OK is enabled even when the database and reason are
            // empty.
            okButton.Enabled = productComboBoxEdit.SelectedItem is ProductItem;
        }

        private void productComboBoxEdit_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateOkButton();
        }

        /// <summary>
        /// A product of the list, shown by its full name.
        /// </summary>
        private sealed class ProductItem
        {
            public ProductItem(Product product)
            {
                Product = product;
            }

            public Product Product { get; private set; }

            public override string ToString()
            {
                return DorsaVoProductHelper.FullName(Product);
            }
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
        /// DisableTextEditor stops typing in the product box, so a selection can only be one of the
        /// ProductItem entries added in the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            this.productLabel = new DevExpress.XtraEditors.LabelControl();
            this.productComboBoxEdit = new DevExpress.XtraEditors.ComboBoxEdit();
            this.databaseLabel = new DevExpress.XtraEditors.LabelControl();
            this.databaseTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.lockReasonLabel = new DevExpress.XtraEditors.LabelControl();
            this.lockReasonMemoEdit = new DevExpress.XtraEditors.MemoEdit();
            this.forceUnlockCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.okButton = new DevExpress.XtraEditors.SimpleButton();
            this.cancelButton = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // productLabel
            // 
            this.productLabel.Location = new System.Drawing.Point(12, 15);
            this.productLabel.Name = "productLabel";
            this.productLabel.Size = new System.Drawing.Size(80, 13);
            this.productLabel.TabIndex = 0;
            this.productLabel.Text = "Product:";
            // 
            // productComboBoxEdit
            // 
            this.productComboBoxEdit.Location = new System.Drawing.Point(98, 12);
            this.productComboBoxEdit.Name = "productComboBoxEdit";
            this.productComboBoxEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.productComboBoxEdit.Size = new System.Drawing.Size(260, 20);
            this.productComboBoxEdit.TabIndex = 1;
            this.productComboBoxEdit.SelectedIndexChanged += new System.EventHandler(this.productComboBoxEdit_SelectedIndexChanged);
            // 
            // databaseLabel
            // 
            this.databaseLabel.Location = new System.Drawing.Point(12, 41);
            this.databaseLabel.Name = "databaseLabel";
            this.databaseLabel.Size = new System.Drawing.Size(80, 13);
            this.databaseLabel.TabIndex = 2;
            this.databaseLabel.Text = "Database:";
            // 
            // databaseTextEdit
            // 
            this.databaseTextEdit.Location = new System.Drawing.Point(98, 38);
            this.databaseTextEdit.Name = "databaseTextEdit";
            this.databaseTextEdit.Size = new System.Drawing.Size(260, 20);
            this.databaseTextEdit.TabIndex = 3;
            // 
            // lockReasonLabel
            // 
            this.lockReasonLabel.Location = new System.Drawing.Point(12, 67);
            this.lockReasonLabel.Name = "lockReasonLabel";
            this.lockReasonLabel.Size = new System.Drawing.Size(80, 13);
            this.lockReasonLabel.TabIndex = 4;
            this.lockReasonLabel.Text = "Reason:";
            // 
            // lockReasonMemoEdit
            // 
            this.lockReasonMemoEdit.Location = new System.Drawing.Point(98, 64);
            this.lockReasonMemoEdit.Name = "lockReasonMemoEdit";
            this.lockReasonMemoEdit.Size = new System.Drawing.Size(260, 60);
            this.lockReasonMemoEdit.TabIndex = 5;
            // 
            // forceUnlockCheckEdit
            // 
            this.forceUnlockCheckEdit.Location = new System.Drawing.Point(96, 130);
            this.forceUnlockCheckEdit.Name = "forceUnlockCheckEdit";
            this.forceUnlockCheckEdit.Properties.Caption = "Force unlock";
            this.forceUnlockCheckEdit.Size = new System.Drawing.Size(260, 19);
            this.forceUnlockCheckEdit.TabIndex = 6;
            // 
            // okButton
            // 
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(202, 160);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 7;
            this.okButton.Text = "OK";
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(283, 160);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 8;
            this.cancelButton.Text = "Cancel";
            // 
            // LockLicensingUx
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(370, 195);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.forceUnlockCheckEdit);
            this.Controls.Add(this.lockReasonMemoEdit);
            this.Controls.Add(this.lockReasonLabel);
            this.Controls.Add(this.databaseTextEdit);
            this.Controls.Add(this.databaseLabel);
            this.Controls.Add(this.productComboBoxEdit);
            this.Controls.Add(this.productLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LockLicensingUx";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }
    }
}
