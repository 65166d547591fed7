namespace Brimeto.QuickLink.Management.StudioUx
{
    partial class TestMessageUserControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            this.rootLayoutGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutGroupX = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutGroupY = new DevExpress.XtraLayout.LayoutControlGroup();
            this.testMessagesLayoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.invalidMessageTemplateCombo = new DevExpress.XtraEditors.ComboBoxEdit();
            this.invalidMessageMemo = new DevExpress.XtraEditors.MemoEdit();
            this.echoQuickLinkCentralCheck = new DevExpress.XtraEditors.CheckEdit();
            this.echoWebCheck = new DevExpress.XtraEditors.CheckEdit();
            this.iterationsEdit = new DevExpress.XtraEditors.SpinEdit();
            this.randomTextCheck = new DevExpress.XtraEditors.CheckEdit();
            this.textWithAutoIncCheck = new DevExpress.XtraEditors.CheckEdit();
            this.echoHubCheck = new DevExpress.XtraEditors.CheckEdit();
            this.exactTextCheck = new DevExpress.XtraEditors.CheckEdit();
            this.messageEdit = new DevExpress.XtraEditors.TextEdit();
            this.serverResponseMemo = new DevExpress.XtraEditors.MemoEdit();
            this.sendButton = new DevExpress.XtraEditors.SimpleButton();
            this.stopIterationsButton = new DevExpress.XtraEditors.SimpleButton();
            this.layoutGroupZ = new DevExpress.XtraLayout.LayoutControlGroup();
            this.tabbedGroup = new DevExpress.XtraLayout.TabbedControlGroup();
            this.echoLayoutGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.optionsLayoutGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.echoIterationsLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.iterationsLabel = new DevExpress.XtraLayout.SimpleLabelItem();
            this.textToEchoLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.stopIterationslayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.dataTypeLayoutGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.echoExactTextLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.textWithAutoIncLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.echoRandomTextLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.getEchoFromLayoutGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.echoHubLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.echoWebLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.echoQuickLinkCentralLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.invalidMessageLayoutGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.invalidMessageMemoLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.invalidMessageTemplateLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.serverResponseMemoLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.sendButtonlayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            ((System.ComponentModel.ISupportInitialize)(this.rootLayoutGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutGroupX)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutGroupY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.testMessagesLayoutControl)).BeginInit();
            this.testMessagesLayoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.invalidMessageTemplateCombo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.invalidMessageMemo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.echoQuickLinkCentralCheck.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.echoWebCheck.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.iterationsEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.randomTextCheck.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textWithAutoIncCheck.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.echoHubCheck.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.exactTextCheck.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.messageEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.serverResponseMemo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutGroupZ)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabbedGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.echoLayoutGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.optionsLayoutGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.echoIterationsLayoutItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.iterationsLabel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textToEchoLayoutItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.stopIterationslayoutItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataTypeLayoutGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.echoExactTextLayoutItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textWithAutoIncLayoutItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.echoRandomTextLayoutItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.getEchoFromLayoutGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.echoHubLayoutItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.echoWebLayoutItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.echoQuickLinkCentralLayoutItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.invalidMessageLayoutGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.invalidMessageMemoLayoutItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.invalidMessageTemplateLayoutItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.serverResponseMemoLayoutItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sendButtonlayoutItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            this.SuspendLayout();
            // 
            // rootLayoutGroup
            // 
            this.rootLayoutGroup.CustomizationFormText = "rootLayoutGroup";
            this.rootLayoutGroup.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.rootLayoutGroup.GroupBordersVisible = false;
            this.rootLayoutGroup.Location = new System.Drawing.Point(0, 0);
            this.rootLayoutGroup.Name = "rootLayoutGroup";
            this.rootLayoutGroup.OptionsItemText.TextToControlDistance = 5;
            this.rootLayoutGroup.Size = new System.Drawing.Size(565, 514);
            this.rootLayoutGroup.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.rootLayoutGroup.Text = "rootLayoutGroup";
            this.rootLayoutGroup.TextVisible = false;
            // 
            // layoutGroupX
            // 
            this.layoutGroupX.CustomizationFormText = "layoutGroupX";
            this.layoutGroupX.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutGroupX.GroupBordersVisible = false;
            this.layoutGroupX.Location = new System.Drawing.Point(0, 0);
            this.layoutGroupX.Name = "Root";
            this.layoutGroupX.OptionsItemText.TextToControlDistance = 5;
            this.layoutGroupX.Size = new System.Drawing.Size(565, 514);
            this.layoutGroupX.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutGroupX.Text = "Root";
            this.layoutGroupX.TextVisible = false;
            // 
            // layoutGroupY
            // 
            this.layoutGroupY.CustomizationFormText = "layoutGroupY";
            this.layoutGroupY.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutGroupY.GroupBordersVisible = false;
            this.layoutGroupY.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutGroupX});
            this.layoutGroupY.Location = new System.Drawing.Point(0, 0);
            this.layoutGroupY.Name = "layoutGroupY";
            this.layoutGroupY.OptionsItemText.TextToControlDistance = 5;
            this.layoutGroupY.Size = new System.Drawing.Size(565, 514);
            this.layoutGroupY.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutGroupY.Text = "layoutGroupY";
            this.layoutGroupY.TextVisible = false;
            // 
            // testMessagesLayoutControl
            // 
            this.testMessagesLayoutControl.AllowCustomizationMenu = false;
            this.testMessagesLayoutControl.Controls.Add(this.invalidMessageTemplateCombo);
            this.testMessagesLayoutControl.Controls.Add(this.invalidMessageMemo);
            this.testMessagesLayoutControl.Controls.Add(this.echoQuickLinkCentralCheck);
            this.testMessagesLayoutControl.Controls.Add(this.echoWebCheck);
            this.testMessagesLayoutControl.Controls.Add(this.iterationsEdit);
            this.testMessagesLayoutControl.Controls.Add(this.randomTextCheck);
            this.testMessagesLayoutControl.Controls.Add(this.textWithAutoIncCheck);
            this.testMessagesLayoutControl.Controls.Add(this.echoHubCheck);
            this.testMessagesLayoutControl.Controls.Add(this.exactTextCheck);
            this.testMessagesLayoutControl.Controls.Add(this.messageEdit);
            this.testMessagesLayoutControl.Controls.Add(this.serverResponseMemo);
            this.testMessagesLayoutControl.Controls.Add(this.sendButton);
            this.testMessagesLayoutControl.Controls.Add(this.stopIterationsButton);
            this.testMessagesLayoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.testMessagesLayoutControl.Location = new System.Drawing.Point(0, 0);
            this.testMessagesLayoutControl.Name = "testMessagesLayoutControl";
            this.testMessagesLayoutControl.Root = this.layoutGroupZ;
            this.testMessagesLayoutControl.Size = new System.Drawing.Size(618, 461);
            this.testMessagesLayoutControl.TabIndex = 4;
            // 
            // invalidMessageTemplateCombo
            // 
            this.invalidMessageTemplateCombo.Location = new System.Drawing.Point(120, 39);
            this.invalidMessageTemplateCombo.Name = "invalidMessageTemplateCombo";
            this.invalidMessageTemplateCombo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.invalidMessageTemplateCombo.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.invalidMessageTemplateCombo.Properties.SelectedValueChanged += new System.EventHandler(this.invalidMessageTemplateCombo_Properties_SelectedValueChanged);
            this.invalidMessageTemplateCombo.Size = new System.Drawing.Size(236, 20);
            this.invalidMessageTemplateCombo.StyleController = this.testMessagesLayoutControl;
            this.invalidMessageTemplateCombo.TabIndex = 16;
            // 
            // invalidMessageMemo
            // 
            this.invalidMessageMemo.Location = new System.Drawing.Point(17, 63);
            this.invalidMessageMemo.Name = "invalidMessageMemo";
            this.invalidMessageMemo.Size = new System.Drawing.Size(584, 163);
            this.invalidMessageMemo.StyleController = this.testMessagesLayoutControl;
            this.invalidMessageMemo.TabIndex = 15;
            // 
            // echoQuickLinkCentralCheck
            // 
            this.echoQuickLinkCentralCheck.Location = new System.Drawing.Point(389, 106);
            this.echoQuickLinkCentralCheck.Name = "echoQuickLinkCentralCheck";
            this.echoQuickLinkCentralCheck.Properties.Caption = "Echo from Quick-Link Central";
            this.echoQuickLinkCentralCheck.Properties.CheckStyle = unchecked((DevExpress.XtraEditors.Controls.CheckStyles)(-1));
            this.echoQuickLinkCentralCheck.Properties.RadioGroupIndex = 2;
            this.echoQuickLinkCentralCheck.Size = new System.Drawing.Size(200, 19);
            this.echoQuickLinkCentralCheck.StyleController = this.testMessagesLayoutControl;
            this.echoQuickLinkCentralCheck.TabIndex = 13;
            this.echoQuickLinkCentralCheck.TabStop = false;
            // 
            // echoWebCheck
            // 
            this.echoWebCheck.Location = new System.Drawing.Point(389, 87);
            this.echoWebCheck.Name = "echoWebCheck";
            this.echoWebCheck.Properties.Caption = "Echo from Quick-Link Web";
            this.echoWebCheck.Properties.CheckStyle = unchecked((DevExpress.XtraEditors.Controls.CheckStyles)(-1));
            this.echoWebCheck.Properties.RadioGroupIndex = 2;
            this.echoWebCheck.Size = new System.Drawing.Size(200, 19);
            this.echoWebCheck.StyleController = this.testMessagesLayoutControl;
            this.echoWebCheck.TabIndex = 11;
            this.echoWebCheck.TabStop = false;
            // 
            // iterationsEdit
            // 
            this.iterationsEdit.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.iterationsEdit.Location = new System.Drawing.Point(132, 170);
            this.iterationsEdit.Name = "iterationsEdit";
            this.iterationsEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.iterationsEdit.Properties.IsFloatValue = false;
            this.iterationsEdit.Properties.Mask.EditMask = "N00";
            this.iterationsEdit.Properties.MaxValue = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.iterationsEdit.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.iterationsEdit.Size = new System.Drawing.Size(51, 20);
            this.iterationsEdit.StyleController = this.testMessagesLayoutControl;
            this.iterationsEdit.TabIndex = 7;
            // 
            // randomTextCheck
            // 
            this.randomTextCheck.Location = new System.Drawing.Point(29, 106);
            this.randomTextCheck.Name = "randomTextCheck";
            this.randomTextCheck.Properties.Caption = "Random Text (Between {0} and {1} characters)";
            this.randomTextCheck.Properties.CheckStyle = unchecked((DevExpress.XtraEditors.Controls.CheckStyles)(-1));
            this.randomTextCheck.Properties.RadioGroupIndex = 1;
            this.randomTextCheck.Size = new System.Drawing.Size(332, 19);
            this.randomTextCheck.StyleController = this.testMessagesLayoutControl;
            this.randomTextCheck.TabIndex = 6;
            this.randomTextCheck.TabStop = false;
            this.randomTextCheck.EditValueChanged += new System.EventHandler(this.TypeOfDataValueChanged);
            // 
            // textWithAutoIncCheck
            // 
            this.textWithAutoIncCheck.Location = new System.Drawing.Point(29, 87);
            this.textWithAutoIncCheck.Name = "textWithAutoIncCheck";
            this.textWithAutoIncCheck.Properties.Caption = "Text With Auto-Increment (Add {0} to end of text to echo)";
            this.textWithAutoIncCheck.Properties.CheckStyle = unchecked((DevExpress.XtraEditors.Controls.CheckStyles)(-1));
            this.textWithAutoIncCheck.Properties.RadioGroupIndex = 1;
            this.textWithAutoIncCheck.Size = new System.Drawing.Size(332, 19);
            this.textWithAutoIncCheck.StyleController = this.testMessagesLayoutControl;
            this.textWithAutoIncCheck.TabIndex = 5;
            this.textWithAutoIncCheck.TabStop = false;
            this.textWithAutoIncCheck.EditValueChanged += new System.EventHandler(this.TypeOfDataValueChanged);
            // 
            // echoHubCheck
            // 
            this.echoHubCheck.EditValue = true;
            this.echoHubCheck.Location = new System.Drawing.Point(389, 68);
            this.echoHubCheck.Name = "echoHubCheck";
            this.echoHubCheck.Properties.Caption = "Echo from Quick-Link Hub";
            this.echoHubCheck.Properties.CheckStyle = unchecked((DevExpress.XtraEditors.Controls.CheckStyles)(-1));
            this.echoHubCheck.Properties.RadioGroupIndex = 2;
            this.echoHubCheck.Size = new System.Drawing.Size(200, 19);
            this.echoHubCheck.StyleController = this.testMessagesLayoutControl;
            this.echoHubCheck.TabIndex = 10;
            // 
            // exactTextCheck
            // 
            this.exactTextCheck.EditValue = true;
            this.exactTextCheck.Location = new System.Drawing.Point(29, 68);
            this.exactTextCheck.Name = "exactTextCheck";
            this.exactTextCheck.Properties.Caption = "Exact Text";
            this.exactTextCheck.Properties.CheckStyle = unchecked((DevExpress.XtraEditors.Controls.CheckStyles)(-1));
            this.exactTextCheck.Properties.RadioGroupIndex = 1;
            this.exactTextCheck.Size = new System.Drawing.Size(332, 19);
            this.exactTextCheck.StyleController = this.testMessagesLayoutControl;
            this.exactTextCheck.TabIndex = 4;
            this.exactTextCheck.EditValueChanged += new System.EventHandler(this.TypeOfDataValueChanged);
            // 
            // messageEdit
            // 
            this.messageEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.messageEdit.EditValue = "Text 1 2 3 4 5 Text";
            this.messageEdit.Location = new System.Drawing.Point(132, 194);
            this.messageEdit.Name = "messageEdit";
            this.messageEdit.Size = new System.Drawing.Size(457, 20);
            this.messageEdit.StyleController = this.testMessagesLayoutControl;
            this.messageEdit.TabIndex = 2;
            // 
            // serverResponseMemo
            // 
            this.serverResponseMemo.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.serverResponseMemo.Location = new System.Drawing.Point(12, 261);
            this.serverResponseMemo.Name = "serverResponseMemo";
            this.serverResponseMemo.Size = new System.Drawing.Size(594, 170);
            this.serverResponseMemo.StyleController = this.testMessagesLayoutControl;
            this.serverResponseMemo.TabIndex = 1;
            // 
            // sendButton
            // 
            this.sendButton.Location = new System.Drawing.Point(12, 235);
            this.sendButton.Name = "sendButton";
            this.sendButton.Size = new System.Drawing.Size(130, 22);
            this.sendButton.StyleController = this.testMessagesLayoutControl;
            this.sendButton.TabIndex = 12;
            this.sendButton.Text = "Send";
            this.sendButton.Click += new System.EventHandler(this.sendButton_Click);
            // 
            // stopIterationsButton
            // 
            this.stopIterationsButton.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.stopIterationsButton.Location = new System.Drawing.Point(187, 170);
            this.stopIterationsButton.Name = "stopIterationsButton";
            this.stopIterationsButton.Size = new System.Drawing.Size(20, 20);
            this.stopIterationsButton.StyleController = this.testMessagesLayoutControl;
            this.stopIterationsButton.TabIndex = 17;
            this.stopIterationsButton.Click += new System.EventHandler(this.stopIterationsButton_Click);
            // 
            // layoutGroupZ
            // 
            this.layoutGroupZ.CustomizationFormText = "layoutGroupY";
            this.layoutGroupZ.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutGroupZ.GroupBordersVisible = false;
            this.layoutGroupZ.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.tabbedGroup,
            this.serverResponseMemoLayoutItem,
            this.sendButtonlayoutItem,
            this.emptySpaceItem1});
            this.layoutGroupZ.Location = new System.Drawing.Point(0, 0);
            this.layoutGroupZ.Name = "layoutGroupZ";
            this.layoutGroupZ.OptionsItemText.TextToControlDistance = 5;
            this.layoutGroupZ.Size = new System.Drawing.Size(618, 461);
            this.layoutGroupZ.Text = "layoutGroupZ";
            this.layoutGroupZ.TextVisible = false;
            // 
            // tabbedGroup
            // 
            this.tabbedGroup.CustomizationFormText = "tabbedGroup";
            this.tabbedGroup.Location = new System.Drawing.Point(0, 0);
            this.tabbedGroup.Name = "tabbedGroup";
            this.tabbedGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 2);
            this.tabbedGroup.SelectedTabPage = this.echoLayoutGroup;
            this.tabbedGroup.SelectedTabPageIndex = 0;
            this.tabbedGroup.Size = new System.Drawing.Size(598, 223);
            this.tabbedGroup.TabPages.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.echoLayoutGroup,
            this.invalidMessageLayoutGroup});
            this.tabbedGroup.Text = "tabbedGroup";
            // 
            // echoLayoutGroup
            // 
            this.echoLayoutGroup.CustomizationFormText = "Echo";
            this.echoLayoutGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.optionsLayoutGroup,
            this.dataTypeLayoutGroup,
            this.getEchoFromLayoutGroup});
            this.echoLayoutGroup.Location = new System.Drawing.Point(0, 0);
            this.echoLayoutGroup.Name = "echoLayoutGroup";
            this.echoLayoutGroup.Size = new System.Drawing.Size(588, 191);
            this.echoLayoutGroup.Text = "Echo";
            // 
            // optionsLayoutGroup
            // 
            this.optionsLayoutGroup.CustomizationFormText = "Options";
            this.optionsLayoutGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.echoIterationsLayoutItem,
            this.iterationsLabel,
            this.textToEchoLayoutItem,
            this.stopIterationslayoutItem});
            this.optionsLayoutGroup.Location = new System.Drawing.Point(0, 100);
            this.optionsLayoutGroup.Name = "optionsLayoutGroup";
            this.optionsLayoutGroup.OptionsItemText.TextToControlDistance = 5;
            this.optionsLayoutGroup.Size = new System.Drawing.Size(588, 91);
            this.optionsLayoutGroup.Text = "Options";
            // 
            // echoIterationsLayoutItem
            // 
            this.echoIterationsLayoutItem.AppearanceItemCaption.Options.UseTextOptions = true;
            this.echoIterationsLayoutItem.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.echoIterationsLayoutItem.Control = this.iterationsEdit;
            this.echoIterationsLayoutItem.CustomizationFormText = "Iterations:";
            this.echoIterationsLayoutItem.Location = new System.Drawing.Point(0, 0);
            this.echoIterationsLayoutItem.Name = "echoRepeatLayoutItem";
            this.echoIterationsLayoutItem.Size = new System.Drawing.Size(158, 24);
            this.echoIterationsLayoutItem.Text = "Iterations:";
            this.echoIterationsLayoutItem.TextLocation = DevExpress.Utils.Locations.Default;
            this.echoIterationsLayoutItem.TextSize = new System.Drawing.Size(98, 13);
            this.echoIterationsLayoutItem.TextToControlDistance = 5;
            // 
            // iterationsLabel
            // 
            this.iterationsLabel.AllowHotTrack = false;
            this.iterationsLabel.CustomizationFormText = "iterationsLabel";
            this.iterationsLabel.Location = new System.Drawing.Point(182, 0);
            this.iterationsLabel.Name = "iterationsLabel";
            this.iterationsLabel.Padding = new DevExpress.XtraLayout.Utils.Padding(5, 2, 2, 2);
            this.iterationsLabel.Size = new System.Drawing.Size(382, 24);
            this.iterationsLabel.Text = "repeat";
            this.iterationsLabel.TextSize = new System.Drawing.Size(98, 13);
            // 
            // textToEchoLayoutItem
            // 
            this.textToEchoLayoutItem.AppearanceItemCaption.Options.UseTextOptions = true;
            this.textToEchoLayoutItem.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.textToEchoLayoutItem.Control = this.messageEdit;
            this.textToEchoLayoutItem.CustomizationFormText = "Text To Echo:";
            this.textToEchoLayoutItem.Location = new System.Drawing.Point(0, 24);
            this.textToEchoLayoutItem.Name = "textToEchoLayoutItem";
            this.textToEchoLayoutItem.Size = new System.Drawing.Size(564, 24);
            this.textToEchoLayoutItem.Text = "Text To Echo:";
            this.textToEchoLayoutItem.TextLocation = DevExpress.Utils.Locations.Default;
            this.textToEchoLayoutItem.TextSize = new System.Drawing.Size(98, 13);
            this.textToEchoLayoutItem.TextToControlDistance = 5;
            // 
            // stopIterationslayoutItem
            // 
            this.stopIterationslayoutItem.Control = this.stopIterationsButton;
            this.stopIterationslayoutItem.CustomizationFormText = "stopIterationslayoutItem";
            this.stopIterationslayoutItem.Location = new System.Drawing.Point(158, 0);
            this.stopIterationslayoutItem.MaxSize = new System.Drawing.Size(24, 24);
            this.stopIterationslayoutItem.MinSize = new System.Drawing.Size(24, 24);
            this.stopIterationslayoutItem.Name = "stopIterationslayoutItem";
            this.stopIterationslayoutItem.Size = new System.Drawing.Size(24, 24);
            this.stopIterationslayoutItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.stopIterationslayoutItem.Text = "stopIterationslayoutItem";
            this.stopIterationslayoutItem.TextSize = new System.Drawing.Size(0, 0);
            this.stopIterationslayoutItem.TextToControlDistance = 0;
            this.stopIterationslayoutItem.TextVisible = false;
            // 
            // dataTypeLayoutGroup
            // 
            this.dataTypeLayoutGroup.CustomizationFormText = "Data Type";
            this.dataTypeLayoutGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.echoExactTextLayoutItem,
            this.textWithAutoIncLayoutItem,
            this.echoRandomTextLayoutItem});
            this.dataTypeLayoutGroup.Location = new System.Drawing.Point(0, 0);
            this.dataTypeLayoutGroup.Name = "dataGroup";
            this.dataTypeLayoutGroup.OptionsItemText.TextToControlDistance = 5;
            this.dataTypeLayoutGroup.Size = new System.Drawing.Size(360, 100);
            this.dataTypeLayoutGroup.Text = "Data Type";
            // 
            // echoExactTextLayoutItem
            // 
            this.echoExactTextLayoutItem.Control = this.exactTextCheck;
            this.echoExactTextLayoutItem.CustomizationFormText = "Exact Text";
            this.echoExactTextLayoutItem.Location = new System.Drawing.Point(0, 0);
            this.echoExactTextLayoutItem.Name = "exactTextLayoutItem";
            this.echoExactTextLayoutItem.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 0, 0);
            this.echoExactTextLayoutItem.Size = new System.Drawing.Size(336, 19);
            this.echoExactTextLayoutItem.Text = "Exact Text";
            this.echoExactTextLayoutItem.TextSize = new System.Drawing.Size(0, 0);
            this.echoExactTextLayoutItem.TextToControlDistance = 0;
            this.echoExactTextLayoutItem.TextVisible = false;
            // 
            // textWithAutoIncLayoutItem
            // 
            this.textWithAutoIncLayoutItem.Control = this.textWithAutoIncCheck;
            this.textWithAutoIncLayoutItem.CustomizationFormText = "Text With Auto-Increment";
            this.textWithAutoIncLayoutItem.Location = new System.Drawing.Point(0, 19);
            this.textWithAutoIncLayoutItem.Name = "textWithAutoIncLayoutItem";
            this.textWithAutoIncLayoutItem.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 0, 0);
            this.textWithAutoIncLayoutItem.Size = new System.Drawing.Size(336, 19);
            this.textWithAutoIncLayoutItem.Text = "Text With Auto-Increment";
            this.textWithAutoIncLayoutItem.TextSize = new System.Drawing.Size(0, 0);
            this.textWithAutoIncLayoutItem.TextToControlDistance = 0;
            this.textWithAutoIncLayoutItem.TextVisible = false;
            // 
            // echoRandomTextLayoutItem
            // 
            this.echoRandomTextLayoutItem.Control = this.randomTextCheck;
            this.echoRandomTextLayoutItem.CustomizationFormText = "Random Text";
            this.echoRandomTextLayoutItem.Location = new System.Drawing.Point(0, 38);
            this.echoRandomTextLayoutItem.Name = "randomTextLayoutItem";
            this.echoRandomTextLayoutItem.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 0, 0);
            this.echoRandomTextLayoutItem.Size = new System.Drawing.Size(336, 19);
            this.echoRandomTextLayoutItem.Text = "Random Text";
            this.echoRandomTextLayoutItem.TextSize = new System.Drawing.Size(0, 0);
            this.echoRandomTextLayoutItem.TextToControlDistance = 0;
            this.echoRandomTextLayoutItem.TextVisible = false;
            // 
            // getEchoFromLayoutGroup
            // 
            this.getEchoFromLayoutGroup.CustomizationFormText = "Get Echo From...";
            this.getEchoFromLayoutGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.echoHubLayoutItem,
            this.echoWebLayoutItem,
            this.echoQuickLinkCentralLayoutItem});
            this.getEchoFromLayoutGroup.Location = new System.Drawing.Point(360, 0);
            this.getEchoFromLayoutGroup.Name = "echoType";
            this.getEchoFromLayoutGroup.OptionsItemText.TextToControlDistance = 5;
            this.getEchoFromLayoutGroup.Size = new System.Drawing.Size(228, 100);
            this.getEchoFromLayoutGroup.Text = "Get Echo From...";
            // 
            // echoHubLayoutItem
            // 
            this.echoHubLayoutItem.Control = this.echoHubCheck;
            this.echoHubLayoutItem.CustomizationFormText = "echoFromHubLayoutItem";
            this.echoHubLayoutItem.Location = new System.Drawing.Point(0, 0);
            this.echoHubLayoutItem.Name = "echoFromHubLayoutItem";
            this.echoHubLayoutItem.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 0, 0);
            this.echoHubLayoutItem.Size = new System.Drawing.Size(204, 19);
            this.echoHubLayoutItem.Text = "echoFromHubLayoutItem";
            this.echoHubLayoutItem.TextSize = new System.Drawing.Size(0, 0);
            this.echoHubLayoutItem.TextToControlDistance = 0;
            this.echoHubLayoutItem.TextVisible = false;
            // 
            // echoWebLayoutItem
            // 
            this.echoWebLayoutItem.Control = this.echoWebCheck;
            this.echoWebLayoutItem.CustomizationFormText = "echoFromWebLayoutItem";
            this.echoWebLayoutItem.Location = new System.Drawing.Point(0, 19);
            this.echoWebLayoutItem.Name = "echoFromWebLayoutItem";
            this.echoWebLayoutItem.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 0, 0);
            this.echoWebLayoutItem.Size = new System.Drawing.Size(204, 19);
            this.echoWebLayoutItem.Text = "echoFromWebLayoutItem";
            this.echoWebLayoutItem.TextSize = new System.Drawing.Size(0, 0);
            this.echoWebLayoutItem.TextToControlDistance = 0;
            this.echoWebLayoutItem.TextVisible = false;
            // 
            // echoQuickLinkCentralLayoutItem
            // 
            this.echoQuickLinkCentralLayoutItem.Control = this.echoQuickLinkCentralCheck;
            this.echoQuickLinkCentralLayoutItem.CustomizationFormText = "echoFromQuickLinkCentralLayoutItem";
            this.echoQuickLinkCentralLayoutItem.Location = new System.Drawing.Point(0, 38);
            this.echoQuickLinkCentralLayoutItem.Name = "echoFromQuickLinkCentralLayoutItem";
            this.echoQuickLinkCentralLayoutItem.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 0, 0);
            this.echoQuickLinkCentralLayoutItem.Size = new System.Drawing.Size(204, 19);
            this.echoQuickLinkCentralLayoutItem.Text = "echoFromQuickLinkCentralLayoutItem";
            this.echoQuickLinkCentralLayoutItem.TextSize = new System.Drawing.Size(0, 0);
            this.echoQuickLinkCentralLayoutItem.TextToControlDistance = 0;
            this.echoQuickLinkCentralLayoutItem.TextVisible = false;
            // 
            // invalidMessageLayoutGroup
            // 
            this.invalidMessageLayoutGroup.CustomizationFormText = "Invalid Message";
            this.invalidMessageLayoutGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.invalidMessageMemoLayoutItem,
            this.emptySpaceItem2,
            this.invalidMessageTemplateLayoutItem});
            this.invalidMessageLayoutGroup.Location = new System.Drawing.Point(0, 0);
            this.invalidMessageLayoutGroup.Name = "invalidMessage";
            this.invalidMessageLayoutGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 2);
            this.invalidMessageLayoutGroup.Size = new System.Drawing.Size(588, 191);
            this.invalidMessageLayoutGroup.Text = "Invalid Message";
            // 
            // invalidMessageMemoLayoutItem
            // 
            this.invalidMessageMemoLayoutItem.Control = this.invalidMessageMemo;
            this.invalidMessageMemoLayoutItem.CustomizationFormText = "invalidMessageMemoLayoutItem";
            this.invalidMessageMemoLayoutItem.Location = new System.Drawing.Point(0, 24);
            this.invalidMessageMemoLayoutItem.Name = "invalidMessageMemoLayoutItem";
            this.invalidMessageMemoLayoutItem.Size = new System.Drawing.Size(588, 167);
            this.invalidMessageMemoLayoutItem.Text = "invalidMessageMemoLayoutItem";
            this.invalidMessageMemoLayoutItem.TextSize = new System.Drawing.Size(0, 0);
            this.invalidMessageMemoLayoutItem.TextToControlDistance = 0;
            this.invalidMessageMemoLayoutItem.TextVisible = false;
            // 
            // emptySpaceItem2
            // 
            this.emptySpaceItem2.AllowHotTrack = false;
            this.emptySpaceItem2.CustomizationFormText = "emptySpaceItem2";
            this.emptySpaceItem2.Location = new System.Drawing.Point(343, 0);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Size = new System.Drawing.Size(245, 24);
            this.emptySpaceItem2.Text = "emptySpaceItem2";
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // invalidMessageTemplateLayoutItem
            // 
            this.invalidMessageTemplateLayoutItem.AppearanceItemCaption.Options.UseTextOptions = true;
            this.invalidMessageTemplateLayoutItem.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.invalidMessageTemplateLayoutItem.Control = this.invalidMessageTemplateCombo;
            this.invalidMessageTemplateLayoutItem.CustomizationFormText = "Template:";
            this.invalidMessageTemplateLayoutItem.Location = new System.Drawing.Point(0, 0);
            this.invalidMessageTemplateLayoutItem.Name = "invalidMessageTemplateLayoutItem";
            this.invalidMessageTemplateLayoutItem.Size = new System.Drawing.Size(343, 24);
            this.invalidMessageTemplateLayoutItem.Text = "Template:";
            this.invalidMessageTemplateLayoutItem.TextSize = new System.Drawing.Size(98, 13);
            this.invalidMessageTemplateLayoutItem.TextToControlDistance = 5;
            // 
            // serverResponseMemoLayoutItem
            // 
            this.serverResponseMemoLayoutItem.Control = this.serverResponseMemo;
            this.serverResponseMemoLayoutItem.CustomizationFormText = "serverResponseMemoLayoutItem";
            this.serverResponseMemoLayoutItem.Location = new System.Drawing.Point(0, 249);
            this.serverResponseMemoLayoutItem.Name = "serverResponseMemoLayoutItem";
            this.serverResponseMemoLayoutItem.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 20);
            this.serverResponseMemoLayoutItem.Size = new System.Drawing.Size(598, 192);
            this.serverResponseMemoLayoutItem.Text = "serverResponseMemoLayoutItem";
            this.serverResponseMemoLayoutItem.TextSize = new System.Drawing.Size(0, 0);
            this.serverResponseMemoLayoutItem.TextToControlDistance = 0;
            this.serverResponseMemoLayoutItem.TextVisible = false;
            // 
            // sendButtonlayoutItem
            // 
            this.sendButtonlayoutItem.Control = this.sendButton;
            this.sendButtonlayoutItem.CustomizationFormText = "sendButtonLayoutItem";
            this.sendButtonlayoutItem.Location = new System.Drawing.Point(0, 223);
            this.sendButtonlayoutItem.Name = "sendButtonLayoutItem";
            this.sendButtonlayoutItem.Size = new System.Drawing.Size(134, 26);
            this.sendButtonlayoutItem.Text = "sendButtonLayoutItem";
            this.sendButtonlayoutItem.TextSize = new System.Drawing.Size(0, 0);
            this.sendButtonlayoutItem.TextToControlDistance = 0;
            this.sendButtonlayoutItem.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.CustomizationFormText = "emptySpaceItem1";
            this.emptySpaceItem1.Location = new System.Drawing.Point(134, 223);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(464, 26);
            this.emptySpaceItem1.Text = "emptySpaceItem1";
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // TestMessageUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.Controls.Add(this.testMessagesLayoutControl);
            this.Name = "TestMessageUserControl";
            this.Size = new System.Drawing.Size(618, 461);
            ((System.ComponentModel.ISupportInitialize)(this.rootLayoutGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutGroupX)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutGroupY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.testMessagesLayoutControl)).EndInit();
            this.testMessagesLayoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.invalidMessageTemplateCombo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.invalidMessageMemo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.echoQuickLinkCentralCheck.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.echoWebCheck.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.iterationsEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.randomTextCheck.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textWithAutoIncCheck.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.echoHubCheck.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.exactTextCheck.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.messageEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.serverResponseMemo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutGroupZ)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabbedGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.echoLayoutGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.optionsLayoutGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.echoIterationsLayoutItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.iterationsLabel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textToEchoLayoutItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.stopIterationslayoutItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataTypeLayoutGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.echoExactTextLayoutItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textWithAutoIncLayoutItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.echoRandomTextLayoutItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.getEchoFromLayoutGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.echoHubLayoutItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.echoWebLayoutItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.echoQuickLinkCentralLayoutItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.invalidMessageLayoutGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.invalidMessageMemoLayoutItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.invalidMessageTemplateLayoutItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.serverResponseMemoLayoutItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sendButtonlayoutItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraLayout.LayoutControlGroup rootLayoutGroup;
        private DevExpress.XtraLayout.LayoutControlGroup layoutGroupX;
        private DevExpress.XtraLayout.LayoutControlGroup layoutGroupY;
        private DevExpress.XtraLayout.LayoutControl testMessagesLayoutControl;
        private DevExpress.XtraLayout.LayoutControlGroup layoutGroupZ;
        private DevExpress.XtraEditors.CheckEdit echoWebCheck;
        private DevExpress.XtraEditors.SpinEdit iterationsEdit;
        private DevExpress.XtraEditors.CheckEdit randomTextCheck;
        private DevExpress.XtraEditors.CheckEdit textWithAutoIncCheck;
        private DevExpress.XtraEditors.CheckEdit echoHubCheck;
        private DevExpress.XtraEditors.CheckEdit exactTextCheck;
        private DevExpress.XtraEditors.TextEdit messageEdit;
        private DevExpress.XtraEditors.MemoEdit serverResponseMemo;
        private DevExpress.XtraEditors.SimpleButton sendButton;
        private DevExpress.XtraLayout.LayoutControlItem serverResponseMemoLayoutItem;
        private DevExpress.XtraLayout.LayoutControlItem sendButtonlayoutItem;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraLayout.LayoutControlGroup dataTypeLayoutGroup;
        private DevExpress.XtraLayout.LayoutControlItem echoExactTextLayoutItem;
        private DevExpress.XtraLayout.LayoutControlItem textWithAutoIncLayoutItem;
        private DevExpress.XtraLayout.LayoutControlItem echoRandomTextLayoutItem;
        private DevExpress.XtraLayout.LayoutControlGroup getEchoFromLayoutGroup;
        private DevExpress.XtraLayout.LayoutControlItem echoHubLayoutItem;
        private DevExpress.XtraLayout.LayoutControlItem echoWebLayoutItem;
        private DevExpress.XtraLayout.LayoutControlItem echoQuickLinkCentralLayoutItem;
        private DevExpress.XtraLayout.LayoutControlGroup optionsLayoutGroup;
        private DevExpress.XtraLayout.LayoutControlItem echoIterationsLayoutItem;
        private DevExpress.XtraLayout.SimpleLabelItem iterationsLabel;
        private DevExpress.XtraLayout.LayoutControlItem textToEchoLayoutItem;
        private DevExpress.XtraEditors.CheckEdit echoQuickLinkCentralCheck;
        private DevExpress.XtraLayout.TabbedControlGroup tabbedGroup;
        private DevExpress.XtraLayout.LayoutControlGroup echoLayoutGroup;
        private DevExpress.XtraLayout.LayoutControlGroup invalidMessageLayoutGroup;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
        private DevExpress.XtraEditors.MemoEdit invalidMessageMemo;
        private DevExpress.XtraLayout.LayoutControlItem invalidMessageMemoLayoutItem;
        private DevExpress.XtraEditors.SimpleButton stopIterationsButton;
        private DevExpress.XtraEditors.ComboBoxEdit invalidMessageTemplateCombo;
        private DevExpress.XtraLayout.LayoutControlItem invalidMessageTemplateLayoutItem;
        private DevExpress.XtraLayout.LayoutControlItem stopIterationslayoutItem;
    }
}
