/*
 * Collects a tech support request (product, contact details, message, optional screenshot and a
 * license flag), checks it, saves the contact details to the per-user configuration store and
 * sends it to the support service. The constructor only builds the designer controls and keeps the
 * four dependencies. Initialize must run before Send is used, because it fills the product combo,
 * loads the saved contact details and sets the validation rules. sendButton_Click then validates,
 * builds the payload, saves the contact details through StoreRequestInformation and sends the
 * request. It then shows the service's reply or an error box. LoadRequestInformation and
 * StoreRequestInformation share the category and key constants, so what one writes the other reads
 * back.
 */
using DevExpress.XtraEditors;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Brimeto.QuickLink.Core.Ux;
using Brimeto.QuickLink.Messages.Management;
using System.Drawing.Imaging;
using Brimeto.QuickLink.Core;
using DorsaVo.Common.Tools;

namespace Brimeto.QuickLink.Client.Ux
{
   /// <summary>
   /// Tech support request panel. It remembers the user's contact details in the user configuration
   /// store and sends the request to the support service.
   /// </summary>
   [StudioUxFeatureAttribute("TechSupportRequest",
                                                      "TechSupportRequestText",
                                                      "Image.Common.TechSupport",
                                                      "RibbonPageMessages",
                                                      "RibbonPageGroupMessages",
                                                      100,
                                                      TechSupportFeature = true)]
   public class TechSupportRequestUserControl : StudioUxUserControlBase, DorsaVo.Common.Interface.IUserControl
   {
      /// <summary>
      /// Changing these category or key strings makes previously saved contact details unreachable,
      /// so the fields start empty again.
      /// </summary>
      const string TechSupportConfigCategory = "TechSupportRequest";
      /// <summary>
      /// Each key is read once in LoadRequestInformation and written once in
      /// StoreRequestInformation, always under TechSupportConfigCategory in the user store.
      /// </summary>
      const string ConfigContactName = "ContactName";
      const string ConfigContactPhoneNumber = "PhoneNumber";
      const string ConfigContactEmailAddress = "ContactEmail";

      /// <summary>
      /// Used only to send the request; its SendMessage result decides which reply path
      /// sendButton_Click takes.
      /// </summary>
      private IQuickLinkClientCommunicationsManager quickLinkClient;
      /// <summary>
      /// Its Product value both fills the combo and decides whether the combo can be changed.
      /// </summary>
      private DorsaVo.Common.Interface.IProductInformation productInformation;
      /// <summary>
      /// Read when the panel initializes and written on every send that passes validation.
      /// </summary>
      private DorsaVo.Common.Interface.IConfigurationStore configurationStore;
      /// <summary>
      /// Used here only for the text of the email-or-phone error.
      /// </summary>
      private DorsaVo.Common.Interface.ILocalization localization;

      /// <summary>
      /// Created in code rather than by the designer, and attached to the message editor in
      /// Initialize.
      /// </summary>
      private DevExpress.XtraSpellChecker.SpellChecker spellChecker;

      /// <summary>
      /// Dependencies are only stored here. The product list, saved contact details and validation
      /// rules are set up in Initialize.
      /// </summary>
      public TechSupportRequestUserControl(IQuickLinkClientCommunicationsManager quickLinkClient, 
                                                         DorsaVo.Common.Interface.IProductInformation productInformation,
                                                         DorsaVo.Common.Interface.ILocalization localization,
                                                         DorsaVo.Common.Interface.IConfigurationStore configurationStore)
      {
         // Creates every designer control and wires sendButton's Click handler. The fields below
         // are only assigned after this call.
         InitializeComponent();

         spellChecker = new DevExpress.XtraSpellChecker.SpellChecker();            

         this.productInformation = productInformation;
         this.quickLinkClient = quickLinkClient;
         this.configurationStore = configurationStore;
         this.localization = localization;     
      }

      #region IUserControl

      /// <summary>
      /// Calling this again reloads the saved contact details over whatever the user typed.
      /// </summary>
      public override void Initialize()
      {
         base.Initialize();

         DorsaVo.Common.Ux.XtraEditorsHelper.FillProductComboBox(productComboBox, productInformation.Product);

         // The product can be changed only when running as BrimetoCommon. Otherwise it stays
         // fixed to the current product.
         productComboBox.Enabled = productInformation.Product == DorsaVo.Common.Interface.Product.BrimetoCommon;

         // Runs after the combo is filled and before the rules are set, so the text fields hold
         // the saved values by the time validation is attached.
         LoadRequestInformation();

         // Spell checking covers only the message text.
         DorsaVo.Common.Ux.SpellCheckerHelper.Initialize(this, spellChecker, new Control[] { messageMemoEdit});

            // Name and message must not be empty. E-mail and phone get format rules that let them
            // be empty, and the check in sendButton_Click adds the either-or requirement.
            dxValidationProvider.SetValidationRule(nameTextEdit, DorsaVo.Common.Ux.StandardValidationRules.GetRule(DorsaVo.Common.Ux.StandardValidationType.NotEmpty));
            dxValidationProvider.SetValidationRule(messageMemoEdit, DorsaVo.Common.Ux.StandardValidationRules.GetRule(DorsaVo.Common.Ux.StandardValidationType.NotEmpty));
            dxValidationProvider.SetValidationRule(emailAddressTextEdit, DorsaVo.Common.Ux.StandardValidationRules.GetRule(DorsaVo.Common.Ux.StandardValidationType.EmailAddressOptional));
            dxValidationProvider.SetValidationRule(phoneNumberTextEdit, DorsaVo.Common.Ux.StandardValidationRules.GetRule(DorsaVo.Common.Ux.StandardValidationType.PhoneNumberOptional));

            // Shows the local time zone id next to the contact fields.
            timeZoneLabel.Text = String.Format(Resources.Get(GetType(), "TimeZoneLabelFormat"), DateTimeHelper.GetLocalTimeZoneId());
      }

      #endregion

      /// <summary>
      /// The handler waits for SendMessage to return. Every early return leaves the store untouched
      /// and sends nothing.
      /// </summary>
      private void sendButton_Click(object sender, EventArgs e)
      {
         // Nothing is stored or sent when a rule fails. The system sound is the only extra
         // feedback here.
         if (!dxValidationProvider.Validate())
         {
            System.Media.SystemSounds.Hand.Play();
            return;
         }

         // At least one way to reach the user is required. The error is attached to the phone
         // field only, and unlike the failed-validation path above, this path returns without a
         // sound.
         if (String.IsNullOrEmpty(emailAddressTextEdit.Text) && String.IsNullOrEmpty(phoneNumberTextEdit.Text))
         {
            dxValidationProvider.SetControlError(phoneNumberTextEdit, localization.Get<string>("Validation_EmailAndPhone", GetType()), DevExpress.XtraEditors.DXErrorProvider.ErrorType.Critical);
            return;
         }

         // All text fields are copied exactly as typed, without trimming.
         var request = new RequestTechSupportPayload();
         // This cast relies on the combo holding ProductItem entries, as filled in Initialize.
         request.Product = ((DorsaVo.Common.Interface.ProductItem) productComboBox.SelectedItem).Product;
         request.ContactEMail = emailAddressTextEdit.Text;
         request.ContactName = nameTextEdit.Text;
         request.ContactPhone = phoneNumberTextEdit.Text;
         request.Message = messageMemoEdit.Text;

         // The screenshot is optional. When present, it is attached as PNG.
         if (screenshotPictureEdit.Image != null)
            request.SetScreenShot(screenshotPictureEdit.Image,
                                            ImageFormat.Png);
         
         // Sent as checked, with no effect on validation.
         request.IsLicenseIssue = isLicenseIssueCheckBox.Checked;

         // Contact details are stored before sending, so they are kept even when the send fails.
         // The contact-information alert is also shown before the service's reply.
         StoreRequestInformation(request); // save user's name/contactinfo etc

         // The request requires a response, and the reply string is read from SendMessage below.
         var techSupport = new QuickLinkMessage<RequestTechSupportPayload>(request, RequestType.RequestTechSupport, ServerType.Bms, DorsaVo.Common.Interface.MustRespondType.Required, new MessageVector(MessageVectorEnum.ToQuickLink));         

         // Filled by SendMessage and read on both branches below.
         string xmlResponse;

         // A true result means the string is parsed as a tech support reply, and false means it is
         // parsed as a generic error.
         if (quickLinkClient.SendMessage(techSupport, out xmlResponse))
         {
            // Parses the reply string into a typed message whose Payload.Response text is shown to
            // the user.
            var response = new QuickLinkMessage<ResponseTechSupportPayload>(xmlResponse);
            
            // The body is the service's own text, and the title comes from this control's
            // resources.
            MessageStore.ShowMessageAlert(new DorsaVo.Common.Services.ShowMessageEventArgs(response.Payload.Response, Resources.Get(GetType(), "MessageAlert_Title"), DorsaVo.Common.Interface.MessageType.Information) { ImageName = "Image.Status.Information" });
         }
         else
         {
            // On failure the same out string is read as a generic error message. It is not treated
            // as a tech support response.
            IMessage error = new QuickLinkMessage<GenericPayload>(xmlResponse);
            // Shows the parsed error in a message box instead of an alert.
            UnexpectedResponseAlertHelper.ShowMessageBox(error);
         }
      }

      /// <summary>
      /// Each field falls back to an empty string when nothing is stored yet, for example on first
      /// use.
      /// </summary>
      private void LoadRequestInformation()
      {
         nameTextEdit.Text = configurationStore.Read<string>(DorsaVo.Common.Interface.ConfigurationStoreType.User, TechSupportConfigCategory, ConfigContactName, String.Empty);
         // Fields with no stored value stay empty; after this the user must still enter a name
         // before sending.
         phoneNumberTextEdit.Text = configurationStore.Read<string>(DorsaVo.Common.Interface.ConfigurationStoreType.User, TechSupportConfigCategory, ConfigContactPhoneNumber, String.Empty);
         emailAddressTextEdit.Text = configurationStore.Read<string>(DorsaVo.Common.Interface.ConfigurationStoreType.User, TechSupportConfigCategory, ConfigContactEmailAddress, String.Empty);
      }

      /// <summary>
      /// All three values are written even when empty, so clearing a field also clears what was
      /// saved.
      /// </summary>
      private void StoreRequestInformation(RequestTechSupportPayload request)
      {
         // These writes run before any network call, so a failed send still updates the stored
         // values.
         configurationStore.Write<string>(DorsaVo.Common.Interface.ConfigurationStoreType.User, TechSupportConfigCategory, ConfigContactName, request.ContactName);
         configurationStore.Write<string>(DorsaVo.Common.Interface.ConfigurationStoreType.User, TechSupportConfigCategory, ConfigContactPhoneNumber, request.ContactPhone);
         configurationStore.Write<string>(DorsaVo.Common.Interface.ConfigurationStoreType.User, TechSupportConfigCategory, ConfigContactEmailAddress, request.ContactEMail);

         // {0} is reused as the line break. For example, name "Ann" and phone "555" give "Your
         // contact information:", "Name: Ann", "Product: ...", "Phone: 555" and "E-Mail: " on
         // separate lines.
         var contactInformation = String.Format("Your contact information:{0}Name: {1}{0}Product: {2}{0}Phone: {3}{0}E-Mail: {4}",
                                                Environment.NewLine,
                                                request.ContactName,
                                                DorsaVo.Common.Interface.DorsaVoProductHelper.DisplayName(request.Product),
                                                request.ContactPhone,
                                                request.ContactEMail);

         // Unlike the reply alert, this title is a fixed string and not taken from resources.
         MessageStore.ShowMessageAlert(new DorsaVo.Common.Services.ShowMessageEventArgs(contactInformation, "Contact Information", DorsaVo.Common.Interface.MessageType.Information) { ImageName = "Image.Status.Information" });
      }

      #region Component Designer generated code

      /// <summary>
      /// Disposed in Dispose only when disposing is true and the container is set.
      /// </summary>
      private System.ComponentModel.IContainer components = null;

      /// <summary> 
      /// Clean up any resources being used.
      /// </summary>
      /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
      protected override void Dispose(bool disposing)
      {
         // When disposing is false, only the base class cleanup runs.
         if (disposing && (components != null))
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      private DevExpress.XtraLayout.LayoutControl techSupportLayoutControl;
      private DevExpress.XtraLayout.LayoutControlGroup techSupportRootGroup;
      private DevExpress.XtraEditors.TextEdit nameTextEdit;
      /// <summary>
      /// Its editor is set to DisableTextEditor, so the user can only pick from the items
      /// Initialize adds.
      /// </summary>
      private DevExpress.XtraEditors.ComboBoxEdit productComboBox;
      private DevExpress.XtraLayout.LayoutControlItem nameLayoutItem;
      private DevExpress.XtraLayout.LayoutControlItem productLayoutItem;
      private DevExpress.XtraEditors.TextEdit phoneNumberTextEdit;
      private DevExpress.XtraEditors.TextEdit emailAddressTextEdit;
      private DevExpress.XtraLayout.LayoutControlItem emailAddressLayoutItem;
      private DevExpress.XtraLayout.LayoutControlItem phoneNumberLayoutItem;
      /// <summary>
      /// Shares its position and size with screenshotPictureEdit, which works because each sits on
      /// its own tab.
      /// </summary>
      private DevExpress.XtraEditors.MemoEdit messageMemoEdit;
      /// <summary>
      /// Its Image is attached as PNG only when it is not null.
      /// </summary>
      private DevExpress.XtraEditors.PictureEdit screenshotPictureEdit;
      /// <summary>
      /// Holds the Message, Screenshot and Other Information tabs, with Message selected first. The
      /// Other Information tab has no items.
      /// </summary>
      private DevExpress.XtraLayout.TabbedControlGroup tabbedControlGroup;
      private DevExpress.XtraLayout.LayoutControlGroup messageLayoutGroup;
      private DevExpress.XtraLayout.LayoutControlItem messageLayoutItem;
      private DevExpress.XtraLayout.LayoutControlGroup screenshotLayoutGroup;
      private DevExpress.XtraLayout.LayoutControlItem screenshotLayoutItem;
      private DevExpress.XtraLayout.LayoutControlGroup otherInformationLayoutGroup;
      private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
      private DevExpress.XtraEditors.SimpleButton sendButton;
      private DevExpress.XtraLayout.LayoutControlItem sendButtonLayoutItem;
      private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem3;
      /// <summary>
      /// Its checked state becomes IsLicenseIssue in the payload.
      /// </summary>
      private DevExpress.XtraEditors.CheckEdit isLicenseIssueCheckBox;
      private DevExpress.XtraLayout.LayoutControlItem isLicenseIssueLayoutItem;
      private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        /// <summary>
        /// Set to Auto validation mode in InitializeComponent. sendButton_Click also calls Validate
        /// and SetControlError on it directly.
        /// </summary>
        private DorsaVo.Common.Ux.QpDXValidationProvider dxValidationProvider;
        /// <summary>
        /// Its designer text "Time Zone" is replaced in Initialize with the formatted local time
        /// zone id.
        /// </summary>
        private DevExpress.XtraLayout.SimpleLabelItem timeZoneLabel;

      /// <summary> 
      /// Required method for Designer support - do not modify 
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
          this.techSupportLayoutControl = new DevExpress.XtraLayout.LayoutControl();
          this.sendButton = new DevExpress.XtraEditors.SimpleButton();
          this.screenshotPictureEdit = new DevExpress.XtraEditors.PictureEdit();
          this.messageMemoEdit = new DevExpress.XtraEditors.MemoEdit();
          this.phoneNumberTextEdit = new DevExpress.XtraEditors.TextEdit();
          this.isLicenseIssueCheckBox = new DevExpress.XtraEditors.CheckEdit();
          this.emailAddressTextEdit = new DevExpress.XtraEditors.TextEdit();
          this.nameTextEdit = new DevExpress.XtraEditors.TextEdit();
          this.productComboBox = new DevExpress.XtraEditors.ComboBoxEdit();
          this.techSupportRootGroup = new DevExpress.XtraLayout.LayoutControlGroup();
          this.nameLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
          this.productLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
          this.emailAddressLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
          this.phoneNumberLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
          this.tabbedControlGroup = new DevExpress.XtraLayout.TabbedControlGroup();
          this.messageLayoutGroup = new DevExpress.XtraLayout.LayoutControlGroup();
          this.messageLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
          this.screenshotLayoutGroup = new DevExpress.XtraLayout.LayoutControlGroup();
          this.screenshotLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
          this.otherInformationLayoutGroup = new DevExpress.XtraLayout.LayoutControlGroup();
          this.sendButtonLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
          this.emptySpaceItem3 = new DevExpress.XtraLayout.EmptySpaceItem();
          this.isLicenseIssueLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
          this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
          this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
          this.timeZoneLabel = new DevExpress.XtraLayout.SimpleLabelItem();
          this.dxValidationProvider = new DorsaVo.Common.Ux.QpDXValidationProvider();
          ((System.ComponentModel.ISupportInitialize)(this.techSupportLayoutControl)).BeginInit();
          this.techSupportLayoutControl.SuspendLayout();
          ((System.ComponentModel.ISupportInitialize)(this.screenshotPictureEdit.Properties)).BeginInit();
          ((System.ComponentModel.ISupportInitialize)(this.messageMemoEdit.Properties)).BeginInit();
          ((System.ComponentModel.ISupportInitialize)(this.phoneNumberTextEdit.Properties)).BeginInit();
          ((System.ComponentModel.ISupportInitialize)(this.isLicenseIssueCheckBox.Properties)).BeginInit();
          ((System.ComponentModel.ISupportInitialize)(this.emailAddressTextEdit.Properties)).BeginInit();
          ((System.ComponentModel.ISupportInitialize)(this.nameTextEdit.Properties)).BeginInit();
          ((System.ComponentModel.ISupportInitialize)(this.productComboBox.Properties)).BeginInit();
          ((System.ComponentModel.ISupportInitialize)(this.techSupportRootGroup)).BeginInit();
          ((System.ComponentModel.ISupportInitialize)(this.nameLayoutItem)).BeginInit();
          ((System.ComponentModel.ISupportInitialize)(this.productLayoutItem)).BeginInit();
          ((System.ComponentModel.ISupportInitialize)(this.emailAddressLayoutItem)).BeginInit();
          ((System.ComponentModel.ISupportInitialize)(this.phoneNumberLayoutItem)).BeginInit();
          ((System.ComponentModel.ISupportInitialize)(this.tabbedControlGroup)).BeginInit();
          ((System.ComponentModel.ISupportInitialize)(this.messageLayoutGroup)).BeginInit();
          ((System.ComponentModel.ISupportInitialize)(this.messageLayoutItem)).BeginInit();
          ((System.ComponentModel.ISupportInitialize)(this.screenshotLayoutGroup)).BeginInit();
          ((System.ComponentModel.ISupportInitialize)(this.screenshotLayoutItem)).BeginInit();
          ((System.ComponentModel.ISupportInitialize)(this.otherInformationLayoutGroup)).BeginInit();
          ((System.ComponentModel.ISupportInitialize)(this.sendButtonLayoutItem)).BeginInit();
          ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).BeginInit();
          ((System.ComponentModel.ISupportInitialize)(this.isLicenseIssueLayoutItem)).BeginInit();
          ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
          ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
          ((System.ComponentModel.ISupportInitialize)(this.timeZoneLabel)).BeginInit();
          ((System.ComponentModel.ISupportInitialize)(this.dxValidationProvider)).BeginInit();
          this.SuspendLayout();
          // 
          // techSupportLayoutControl
          // 
          this.techSupportLayoutControl.AllowCustomizationMenu = false;
          this.techSupportLayoutControl.Controls.Add(this.sendButton);
          this.techSupportLayoutControl.Controls.Add(this.screenshotPictureEdit);
          this.techSupportLayoutControl.Controls.Add(this.messageMemoEdit);
          this.techSupportLayoutControl.Controls.Add(this.phoneNumberTextEdit);
          this.techSupportLayoutControl.Controls.Add(this.isLicenseIssueCheckBox);
          this.techSupportLayoutControl.Controls.Add(this.emailAddressTextEdit);
          this.techSupportLayoutControl.Controls.Add(this.nameTextEdit);
          this.techSupportLayoutControl.Controls.Add(this.productComboBox);
          this.techSupportLayoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
          this.techSupportLayoutControl.Location = new System.Drawing.Point(0, 0);
          this.techSupportLayoutControl.Name = "techSupportLayoutControl";
          this.techSupportLayoutControl.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(2230, 307, 250, 350);
          this.techSupportLayoutControl.Root = this.techSupportRootGroup;
          this.techSupportLayoutControl.Size = new System.Drawing.Size(758, 546);
          this.techSupportLayoutControl.TabIndex = 0;
          this.techSupportLayoutControl.Text = "techSupportLayoutControl";
          // 
          // sendButton
          // 
          this.sendButton.Location = new System.Drawing.Point(12, 426);
          this.sendButton.Name = "button";
          this.sendButton.Size = new System.Drawing.Size(100, 22);
          this.sendButton.StyleController = this.techSupportLayoutControl;
          this.sendButton.TabIndex = 10;
          this.sendButton.Text = "Send";
          this.sendButton.Click += new System.EventHandler(this.sendButton_Click);
          // 
          // screenshotPictureEdit
          // 
          this.screenshotPictureEdit.Location = new System.Drawing.Point(24, 163);
          this.screenshotPictureEdit.Name = "screenshotPictureEdit";
          this.screenshotPictureEdit.Size = new System.Drawing.Size(710, 247);
          this.screenshotPictureEdit.StyleController = this.techSupportLayoutControl;
          this.screenshotPictureEdit.TabIndex = 9;
          // 
          // messageMemoEdit
          // 
          this.messageMemoEdit.Location = new System.Drawing.Point(24, 163);
          this.messageMemoEdit.Name = "messageMemoEdit";
          this.messageMemoEdit.Size = new System.Drawing.Size(710, 247);
          this.messageMemoEdit.StyleController = this.techSupportLayoutControl;
          this.messageMemoEdit.TabIndex = 8;
          // 
          // phoneNumberTextEdit
          // 
          this.phoneNumberTextEdit.Location = new System.Drawing.Point(86, 60);
          this.phoneNumberTextEdit.Name = "phoneNumberTextEdit";
          this.phoneNumberTextEdit.Size = new System.Drawing.Size(354, 20);
          this.phoneNumberTextEdit.StyleController = this.techSupportLayoutControl;
          this.phoneNumberTextEdit.TabIndex = 7;
          // 
          // isLicenseIssueCheckBox
          // 
          this.isLicenseIssueCheckBox.Location = new System.Drawing.Point(12, 108);
          this.isLicenseIssueCheckBox.Name = "isLicenseIssueCheckBox";
          this.isLicenseIssueCheckBox.Properties.Caption = "This request is about billing, invoicing or other questions about licenses.";
          this.isLicenseIssueCheckBox.Size = new System.Drawing.Size(428, 19);
          this.isLicenseIssueCheckBox.StyleController = this.techSupportLayoutControl;
          this.isLicenseIssueCheckBox.TabIndex = 11;
          // 
          // emailAddressTextEdit
          // 
          this.emailAddressTextEdit.Location = new System.Drawing.Point(86, 84);
          this.emailAddressTextEdit.Name = "emailAddressTextEdit";
          this.emailAddressTextEdit.Size = new System.Drawing.Size(354, 20);
          this.emailAddressTextEdit.StyleController = this.techSupportLayoutControl;
          this.emailAddressTextEdit.TabIndex = 6;
          // 
          // nameTextEdit
          // 
          this.nameTextEdit.Location = new System.Drawing.Point(86, 36);
          this.nameTextEdit.Name = "nameTextEdit";
          this.nameTextEdit.Size = new System.Drawing.Size(354, 20);
          this.nameTextEdit.StyleController = this.techSupportLayoutControl;
          this.nameTextEdit.TabIndex = 5;
          // 
          // productComboBox
          // 
          this.productComboBox.Location = new System.Drawing.Point(86, 12);
          this.productComboBox.Name = "productComboBox";
          this.productComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
          this.productComboBox.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
          this.productComboBox.Size = new System.Drawing.Size(354, 20);
          this.productComboBox.StyleController = this.techSupportLayoutControl;
          this.productComboBox.TabIndex = 4;
          // 
          // techSupportRootGroup
          // 
          this.techSupportRootGroup.CustomizationFormText = "techSupportRootGroup";
          this.techSupportRootGroup.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
          this.techSupportRootGroup.GroupBordersVisible = false;
          this.techSupportRootGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.nameLayoutItem,
            this.productLayoutItem,
            this.emailAddressLayoutItem,
            this.phoneNumberLayoutItem,
            this.tabbedControlGroup,
            this.sendButtonLayoutItem,
            this.emptySpaceItem3,
            this.isLicenseIssueLayoutItem,
            this.emptySpaceItem1,
            this.emptySpaceItem2,
            this.timeZoneLabel});
          this.techSupportRootGroup.Location = new System.Drawing.Point(0, 0);
          this.techSupportRootGroup.Name = "techSupportRootGroup";
          this.techSupportRootGroup.Size = new System.Drawing.Size(758, 546);
          this.techSupportRootGroup.Text = "techSupportRootGroup";
          this.techSupportRootGroup.TextVisible = false;
          // 
          // nameLayoutItem
          // 
          this.nameLayoutItem.AppearanceItemCaption.Options.UseTextOptions = true;
          this.nameLayoutItem.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
          this.nameLayoutItem.Control = this.nameTextEdit;
          this.nameLayoutItem.CustomizationFormText = "Name";
          this.nameLayoutItem.Location = new System.Drawing.Point(0, 24);
          this.nameLayoutItem.Name = "nameLayoutItem";
          this.nameLayoutItem.Size = new System.Drawing.Size(432, 24);
          this.nameLayoutItem.Text = "Name";
          this.nameLayoutItem.TextSize = new System.Drawing.Size(70, 13);
          // 
          // productLayoutItem
          // 
          this.productLayoutItem.AppearanceItemCaption.Options.UseTextOptions = true;
          this.productLayoutItem.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
          this.productLayoutItem.Control = this.productComboBox;
          this.productLayoutItem.CustomizationFormText = "Product";
          this.productLayoutItem.Location = new System.Drawing.Point(0, 0);
          this.productLayoutItem.Name = "productLayoutItem";
          this.productLayoutItem.Size = new System.Drawing.Size(432, 24);
          this.productLayoutItem.Text = "Product";
          this.productLayoutItem.TextSize = new System.Drawing.Size(70, 13);
          // 
          // emailAddressLayoutItem
          // 
          this.emailAddressLayoutItem.AppearanceItemCaption.Options.UseTextOptions = true;
          this.emailAddressLayoutItem.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
          this.emailAddressLayoutItem.Control = this.emailAddressTextEdit;
          this.emailAddressLayoutItem.CustomizationFormText = "E-Mail";
          this.emailAddressLayoutItem.Location = new System.Drawing.Point(0, 72);
          this.emailAddressLayoutItem.Name = "emailAddressLayoutItem";
          this.emailAddressLayoutItem.Size = new System.Drawing.Size(432, 24);
          this.emailAddressLayoutItem.Text = "E-Mail";
          this.emailAddressLayoutItem.TextSize = new System.Drawing.Size(70, 13);
          // 
          // phoneNumberLayoutItem
          // 
          this.phoneNumberLayoutItem.AppearanceItemCaption.Options.UseTextOptions = true;
          this.phoneNumberLayoutItem.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
          this.phoneNumberLayoutItem.Control = this.phoneNumberTextEdit;
          this.phoneNumberLayoutItem.CustomizationFormText = "Phone";
          this.phoneNumberLayoutItem.Location = new System.Drawing.Point(0, 48);
          this.phoneNumberLayoutItem.Name = "phoneNumberLayoutItem";
          this.phoneNumberLayoutItem.Size = new System.Drawing.Size(432, 24);
          this.phoneNumberLayoutItem.Text = "Phone";
          this.phoneNumberLayoutItem.TextSize = new System.Drawing.Size(70, 13);
          // 
          // tabbedControlGroup
          // 
          this.tabbedControlGroup.CustomizationFormText = "tabbedControlGroup";
          this.tabbedControlGroup.Location = new System.Drawing.Point(0, 119);
          this.tabbedControlGroup.Name = "tabbedControlGroup";
          this.tabbedControlGroup.SelectedTabPage = this.messageLayoutGroup;
          this.tabbedControlGroup.SelectedTabPageIndex = 0;
          this.tabbedControlGroup.Size = new System.Drawing.Size(738, 295);
          this.tabbedControlGroup.TabPages.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.messageLayoutGroup,
            this.screenshotLayoutGroup,
            this.otherInformationLayoutGroup});
          this.tabbedControlGroup.Text = "tabbedControlGroup";
          // 
          // messageLayoutGroup
          // 
          this.messageLayoutGroup.CustomizationFormText = "Message";
          this.messageLayoutGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.messageLayoutItem});
          this.messageLayoutGroup.Location = new System.Drawing.Point(0, 0);
          this.messageLayoutGroup.Name = "messageLayoutGroup";
          this.messageLayoutGroup.Size = new System.Drawing.Size(714, 251);
          this.messageLayoutGroup.Text = "Message";
          // 
          // messageLayoutItem
          // 
          this.messageLayoutItem.Control = this.messageMemoEdit;
          this.messageLayoutItem.CustomizationFormText = "messageLayoutItem";
          this.messageLayoutItem.Location = new System.Drawing.Point(0, 0);
          this.messageLayoutItem.Name = "messageLayoutItem";
          this.messageLayoutItem.Size = new System.Drawing.Size(714, 251);
          this.messageLayoutItem.Text = "messageLayoutItem";
          this.messageLayoutItem.TextSize = new System.Drawing.Size(0, 0);
          this.messageLayoutItem.TextToControlDistance = 0;
          this.messageLayoutItem.TextVisible = false;
          // 
          // screenshotLayoutGroup
          // 
          this.screenshotLayoutGroup.CustomizationFormText = "Screenshot";
          this.screenshotLayoutGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.screenshotLayoutItem});
          this.screenshotLayoutGroup.Location = new System.Drawing.Point(0, 0);
          this.screenshotLayoutGroup.Name = "screenshotLayoutGroup";
          this.screenshotLayoutGroup.Size = new System.Drawing.Size(714, 251);
          this.screenshotLayoutGroup.Text = "Screenshot";
          // 
          // screenshotLayoutItem
          // 
          this.screenshotLayoutItem.Control = this.screenshotPictureEdit;
          this.screenshotLayoutItem.CustomizationFormText = "screenshotLayoutItem";
          this.screenshotLayoutItem.Location = new System.Drawing.Point(0, 0);
          this.screenshotLayoutItem.Name = "screenshotLayoutItem";
          this.screenshotLayoutItem.Size = new System.Drawing.Size(714, 251);
          this.screenshotLayoutItem.Text = "screenshotLayoutItem";
          this.screenshotLayoutItem.TextSize = new System.Drawing.Size(0, 0);
          this.screenshotLayoutItem.TextToControlDistance = 0;
          this.screenshotLayoutItem.TextVisible = false;
          // 
          // otherInformationLayoutGroup
          // 
          this.otherInformationLayoutGroup.CustomizationFormText = "Other Information";
          this.otherInformationLayoutGroup.Location = new System.Drawing.Point(0, 0);
          this.otherInformationLayoutGroup.Name = "otherInformationLayoutGroup";
          this.otherInformationLayoutGroup.Size = new System.Drawing.Size(714, 251);
          this.otherInformationLayoutGroup.Text = "Other Information";
          // 
          // sendButtonLayoutItem
          // 
          this.sendButtonLayoutItem.Control = this.sendButton;
          this.sendButtonLayoutItem.CustomizationFormText = "sendButtonLayoutItem";
          this.sendButtonLayoutItem.Location = new System.Drawing.Point(0, 414);
          this.sendButtonLayoutItem.Name = "sendButtonLayoutItem";
          this.sendButtonLayoutItem.Size = new System.Drawing.Size(104, 26);
          this.sendButtonLayoutItem.Text = "sendButtonLayoutItem";
          this.sendButtonLayoutItem.TextSize = new System.Drawing.Size(0, 0);
          this.sendButtonLayoutItem.TextToControlDistance = 0;
          this.sendButtonLayoutItem.TextVisible = false;
          // 
          // emptySpaceItem3
          // 
          this.emptySpaceItem3.AllowHotTrack = false;
          this.emptySpaceItem3.CustomizationFormText = "emptySpaceItem3";
          this.emptySpaceItem3.Location = new System.Drawing.Point(104, 414);
          this.emptySpaceItem3.Name = "emptySpaceItem3";
          this.emptySpaceItem3.Size = new System.Drawing.Size(634, 26);
          this.emptySpaceItem3.Text = "emptySpaceItem3";
          this.emptySpaceItem3.TextSize = new System.Drawing.Size(0, 0);
          // 
          // isLicenseIssueLayoutItem
          // 
          this.isLicenseIssueLayoutItem.Control = this.isLicenseIssueCheckBox;
          this.isLicenseIssueLayoutItem.CustomizationFormText = "isLicenseIssueLayoutItem";
          this.isLicenseIssueLayoutItem.Location = new System.Drawing.Point(0, 96);
          this.isLicenseIssueLayoutItem.Name = "isLicenseIssueLayoutItem";
          this.isLicenseIssueLayoutItem.Size = new System.Drawing.Size(432, 23);
          this.isLicenseIssueLayoutItem.Text = "isLicenseIssueLayoutItem";
          this.isLicenseIssueLayoutItem.TextSize = new System.Drawing.Size(0, 0);
          this.isLicenseIssueLayoutItem.TextToControlDistance = 0;
          this.isLicenseIssueLayoutItem.TextVisible = false;
          // 
          // emptySpaceItem1
          // 
          this.emptySpaceItem1.AllowHotTrack = false;
          this.emptySpaceItem1.CustomizationFormText = "emptySpaceItem1";
          this.emptySpaceItem1.Location = new System.Drawing.Point(0, 440);
          this.emptySpaceItem1.Name = "emptySpaceItem1";
          this.emptySpaceItem1.Size = new System.Drawing.Size(738, 86);
          this.emptySpaceItem1.Text = "emptySpaceItem1";
          this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
          // 
          // emptySpaceItem2
          // 
          this.emptySpaceItem2.AllowHotTrack = false;
          this.emptySpaceItem2.CustomizationFormText = "emptySpaceItem2";
          this.emptySpaceItem2.Location = new System.Drawing.Point(432, 0);
          this.emptySpaceItem2.Name = "emptySpaceItem2";
          this.emptySpaceItem2.Size = new System.Drawing.Size(306, 102);
          this.emptySpaceItem2.Text = "emptySpaceItem2";
          this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
          // 
          // timeZoneLabel
          // 
          this.timeZoneLabel.AllowHotTrack = false;
          this.timeZoneLabel.AppearanceItemCaption.Options.UseTextOptions = true;
          this.timeZoneLabel.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
          this.timeZoneLabel.CustomizationFormText = "Time Zone";
          this.timeZoneLabel.Location = new System.Drawing.Point(432, 102);
          this.timeZoneLabel.Name = "timeZoneLabel";
          this.timeZoneLabel.Size = new System.Drawing.Size(306, 17);
          this.timeZoneLabel.Text = "Time Zone";
          this.timeZoneLabel.TextSize = new System.Drawing.Size(70, 13);
          // 
          // dxValidationProvider
          // 
          this.dxValidationProvider.ValidationMode = DevExpress.XtraEditors.DXErrorProvider.ValidationMode.Auto;
          // 
          // TechSupportRequestUserControl
          // 
          this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
          this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
          this.Controls.Add(this.techSupportLayoutControl);
          this.Name = "TechSupportRequestUserControl";
          this.Size = new System.Drawing.Size(758, 546);
          ((System.ComponentModel.ISupportInitialize)(this.techSupportLayoutControl)).EndInit();
          this.techSupportLayoutControl.ResumeLayout(false);
          ((System.ComponentModel.ISupportInitialize)(this.screenshotPictureEdit.Properties)).EndInit();
          ((System.ComponentModel.ISupportInitialize)(this.messageMemoEdit.Properties)).EndInit();
          ((System.ComponentModel.ISupportInitialize)(this.phoneNumberTextEdit.Properties)).EndInit();
          ((System.ComponentModel.ISupportInitialize)(this.isLicenseIssueCheckBox.Properties)).EndInit();
          ((System.ComponentModel.ISupportInitialize)(this.emailAddressTextEdit.Properties)).EndInit();
          ((System.ComponentModel.ISupportInitialize)(this.nameTextEdit.Properties)).EndInit();
          ((System.ComponentModel.ISupportInitialize)(this.productComboBox.Properties)).EndInit();
          ((System.ComponentModel.ISupportInitialize)(this.techSupportRootGroup)).EndInit();
          ((System.ComponentModel.ISupportInitialize)(this.nameLayoutItem)).EndInit();
          ((System.ComponentModel.ISupportInitialize)(this.productLayoutItem)).EndInit();
          ((System.ComponentModel.ISupportInitialize)(this.emailAddressLayoutItem)).EndInit();
          ((System.ComponentModel.ISupportInitialize)(this.phoneNumberLayoutItem)).EndInit();
          ((System.ComponentModel.ISupportInitialize)(this.tabbedControlGroup)).EndInit();
          ((System.ComponentModel.ISupportInitialize)(this.messageLayoutGroup)).EndInit();
          ((System.ComponentModel.ISupportInitialize)(this.messageLayoutItem)).EndInit();
          ((System.ComponentModel.ISupportInitialize)(this.screenshotLayoutGroup)).EndInit();
          ((System.ComponentModel.ISupportInitialize)(this.screenshotLayoutItem)).EndInit();
          ((System.ComponentModel.ISupportInitialize)(this.otherInformationLayoutGroup)).EndInit();
          ((System.ComponentModel.ISupportInitialize)(this.sendButtonLayoutItem)).EndInit();
          ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).EndInit();
          ((System.ComponentModel.ISupportInitialize)(this.isLicenseIssueLayoutItem)).EndInit();
          ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
          ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
          ((System.ComponentModel.ISupportInitialize)(this.timeZoneLabel)).EndInit();
          ((System.ComponentModel.ISupportInitialize)(this.dxValidationProvider)).EndInit();
          this.ResumeLayout(false);

      }

      #endregion
   }
}
