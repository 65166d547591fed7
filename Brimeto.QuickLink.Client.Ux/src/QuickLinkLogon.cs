/*
 * A DevExpress user control for entering a hub's IPv4 address and port, checking them, connecting
 * through the client communications manager and saving a working endpoint to the local
 * configuration under "Logon". The constructor fills both fields from that configuration. The
 * IPEndPoint getter builds an endpoint only when CanConnect passes. ConnectToHub uses that getter,
 * connects, saves the endpoint on success and raises a "Logon" event with the result. Static
 * helpers repeat the configuration read, validation and connect without an instance, resolving
 * their services through CreationFactory, and request datasets from the hub as request/response
 * messages.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.XtraEditors.Controls;

using DorsaVo.Common.Interface;
using DorsaVo.Common.Tools;
using DorsaVo.Common.Services;


using System.Net;

using Brimeto.QuickLink.Core;
using Brimeto.QuickLink.Messages.Management;

namespace Brimeto.QuickLink.Client
    {
    public class QuickLinkLogon : DevExpress.XtraEditors.XtraUserControl {
        #region Declarations

        /// <summary>
        /// Communications manager used to connect to the hub
        /// </summary>
        private readonly IQuickLinkClientCommunicationsManager clientCommunications;
        /// <summary>
        /// Only used to save the endpoint after a successful ConnectToHub.
        /// </summary>
        private readonly IConfigurationStore configurationStore;
        private readonly ILocalization localization;
        private readonly ILogger logger;
        private readonly IProductInformation productInformation;

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraLayout.LayoutControl TestQuickLinkClientFormConvertedLayout;
        private DevExpress.XtraEditors.SpinEdit ipPortSpin;
        private DevExpress.XtraEditors.TextEdit ipAddressText;
        private DevExpress.XtraLayout.LayoutControlGroup rootLayoutGroup;
        private DevExpress.XtraLayout.LayoutControlGroup addressPortLayoutGroup;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem8;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem9;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem;

        #endregion
        #region Constructor

        /// <summary>
        /// Client logon
        /// </summary>
        public QuickLinkLogon(ILogger logger, ILocalization localization, IConfigurationStore configurationStore, IProductInformation productInformation,
                                IQuickLinkClientCommunicationsManager clientCommunications) {
            InitializeComponent();
            this.logger = logger;
            this.localization = localization;
            this.configurationStore = configurationStore;
            this.clientCommunications = clientCommunications;
            this.productInformation = productInformation;

            // The spinner's limits are set before the configured port is loaded into it below.
            this.ipPortSpin.Properties.MaxValue = (decimal)IPSocketHelper.MaxPort;
            this.ipPortSpin.Properties.MinValue = (decimal)IPSocketHelper.MinPort;

            // The address arrives as empty text when the stored value is not a valid IPv4 address.
            // The port arrives as 31958 when the key is missing and as 0 when the stored value is
            // invalid.
            this.ipAddressText.Text = GetConfigurationIpAddress(configurationStore);
            this.ipPortSpin.Value = (decimal)GetConfigurationIpPort(configurationStore);

            if (CanConnect()) {
                ConfigurationIPEndPoint = IPSocketHelper.ParseIPEndPoint(string.Format("{0}:{1}", this.ipAddressText.Text, (int)this.ipPortSpin.Value));
            }

            // Replaces the designer caption "Address and Port" with localized text.
            this.addressPortLayoutGroup.Text = localization.GetFormatedString("ControlSetupwithParameter", this.GetType());
        }
        #endregion
        #region ConfigurationIPEndPoint

        /// <summary>
        /// Holds the endpoint read from configuration when the control was built. Later edits and
        /// successful connects do not change it.
        /// </summary>
        public IPEndPoint ConfigurationIPEndPoint { get; private set; }


        #endregion
        #region IPEndPoint

        /// <summary>
        /// IPEndPoint as represented by IP:Port in the dialog 
        /// </summary>
        public IPEndPoint IPEndPoint {
      // Validates the fields again on every read. When they are invalid it returns null and logs
      // the reason at DeveloperTrace level instead of throwing.
      get {
        string info;

        if (CanConnect(out info)) {
          return new IPEndPoint(IPSocketHelper.IPAddressParse(this.ipAddressText.Text), this.ipPort);
        }
        logger.Log(string.Format("Cannot create an end point. {0}", info),
            LoggerLevel.DeveloperTrace);
        return null;
      }
      // Writes both fields without validation. The value is dereferenced directly, so it must not
      // be null. The port goes through the spinner's Text rather than its Value.
      set {
        this.ipAddressText.Text = value.Address.ToString();
        this.ipPortSpin.Text = value.Port.ToString();
      }
    }
        #endregion
        #region ipPort
        /// <summary>
        /// The spinner holds whole numbers (IsFloatValue is false), so the conversion from decimal
        /// yields the entered port.
        /// </summary>
        private int ipPort { get { return Convert.ToInt32(this.ipPortSpin.Value); } }
        #endregion
        #region CanConnect

        /// <summary>
        /// Check if the ip address and port are valid
        /// </summary>
        /// <returns></returns>
        public bool CanConnect() {
      string info;

      return CanConnect(out info);
    }

        /// <summary>
        /// Check if the ip address and port are valid while returning the connection string responsible for the error
        /// </summary>
        /// <param name="errorString"></param>
        /// <returns></returns>
        public bool CanConnect(out string errorString) {
      errorString = string.Empty;

      if (!IPSocketHelper.IsValidIP4Address(this.ipAddressText.Text)) {
        errorString = string.Format(
            localization.Get<string>("TheAddressIsNotAValidIP4Address", this.GetType()),
            this.ipAddressText.Text);

        return false;
      }

      if (!IPSocketHelper.IsValidIP4Port(this.ipPort)) {
        errorString = string.Format(
            localization.Get<string>("ThePortIsNotWithinTheRange", this.GetType()),
            this.ipPort, IPSocketHelper.MinPort, IPSocketHelper.MaxPort);

        return false;
      }

      return true;
    }
        #endregion
        #region ConnectToHub

        /// <summary>
        /// Connect to hub with error feedback. Will upate the configuration with the supplied IP address and port.
        /// </summary>
        /// <param name="errorString"></param>
        /// <returns></returns>
        public bool ConnectToHub(out string errorString) {
      // errorString is empty only after a successful connect. After a validation failure or a
      // failed connect it holds a localized message.
      errorString = string.Empty;

      IPEndPoint endPoint = IPEndPoint;

      // Invalid fields return false here, with errorString holding the validation message.
      if (endPoint == null) {
        CanConnect(out errorString);
        return false;
      }

      if (CanConnect(out errorString)) {
        // A successful connect saves the endpoint for later configuration logons. A failed connect
        // replaces errorString with the localized "NoHub" text.
        bool success = clientCommunications.Connect(endPoint);

        if (success) {
          SaveConectionInformation(endPoint);
        } else {
          errorString = localization.GetFormatedString("NoHub", this.GetType());
        }

        // Raised for every connect attempt that passed validation, successful or not, with the
        // success flag as its argument. It is not raised when validation fails.
        EventBroker.Fire(this, "Logon", new EventBrokerArgs(success));

        return success;
      }

      return false;
    }
        #endregion
        #region Configuration

        /// <summary>
        /// Read the IP address from the configuration, empty if it is not valid
        /// </summary>
        /// <param name="store"></param>
        /// <returns></returns>
        public static string GetConfigurationIpAddress(IConfigurationStore store) {
      // Reads the Local store, section "Logon", key "IpAddress", defaulting to empty text. Invalid
      // values are also turned into empty text, so callers see empty rather than a malformed
      // address.
      string ip = store.Read(ConfigurationStoreType.Local, "Logon", "IpAddress", string.Empty);

      if (!IPSocketHelper.IsValidIP4Address(ip)) {
        return string.Empty;
      }

      return ip;
    }

        /// <summary>
        /// Read the port from the configuration, 0 if it is not valid
        /// </summary>
        /// <param name="store"></param>
        /// <returns></returns>
        public static int GetConfigurationIpPort(IConfigurationStore store) {
      // Defaults to 31958 when the key is absent and returns 0 for a stored port outside the valid
      // range.
      int port = store.Read(ConfigurationStoreType.Local, "Logon", "IpPort", 31958);

      if (!IPSocketHelper.IsValidIP4Port(port)) {
        return 0;
      }

      return port;
        }

        /// <summary>
        /// Get a dataset of employee information.
        /// </summary>
        /// <returns></returns>
        public static DataSet GetEmployeeDataSet() {
      // Returns null unless the shared state reports "Connected" and the send succeeds. The
      // request carries an empty payload, is forwarded to the hub and requires a response, which
      // is parsed as a DataSetPayload.
      DataSet data = null;

      QuickLinkMessage<EmptyPayload> loadEmployeeObject = 
            new QuickLinkMessage<EmptyPayload>(
                    new EmptyPayload(),
                    ManagementMessageIds.GetEmployeesDatasetID,
                    (int)MessageReceiver.ForwardToHub,
                    MustRespondType.Respond,
                    new MessageVector(MessageVectorEnum.ClientRequest));

      string receivedString;

      IQuickLinkClientCommunicationsManager communicationsManager = CreationFactory.Factory.GetInterfacedInstance<IQuickLinkClientCommunicationsManager>();

      IState state = CreationFactory.Factory.GetInterfacedInstance<IState>();

      if (state.GetState<bool>("Connected")) {
        if (communicationsManager.SendMessage(loadEmployeeObject, out receivedString)) {
          QuickLinkMessage<DataSetPayload> receivedMessage = new QuickLinkMessage<DataSetPayload>(receivedString);

          data = receivedMessage.Payload.GetDataSet();
        }
      }

      return data;
    }

        /// <summary>
        /// Control can acommodate larger layouts
        /// </summary>
        /// <param name="proposedSize"></param>
        /// <returns></returns>
        public override Size GetPreferredSize(Size proposedSize) {
      // Grows the height to at least the current height plus 35. For example, with Height 90 and a
      // smaller base preferred height, the result is (0, 125), which also sets the width to 0.
      Size size = base.GetPreferredSize(proposedSize);

      const int addPadding = 35;

      if (size.Height < this.Height + addPadding) {
        size = new Size(0, this.Height + addPadding);
      }

      return size;
      }

        /// <summary>
        /// Get a dataset of user roles.
        /// </summary>
        /// <returns></returns>
        public static DataSet GetUserRolesDataSet() {
      // Builds the same kind of request as GetEmployeeDataSet, but sends it without checking the
      // "Connected" state. It returns null only when the send fails.
      DataSet data = null;

      QuickLinkMessage<EmptyPayload> loadEmployeeObject = 
            new QuickLinkMessage<EmptyPayload>(
                    new EmptyPayload(),
                    ManagementMessageIds.GetUserRolesDatasetID,
                    (int)MessageReceiver.ForwardToHub,
                    MustRespondType.Respond,
                    new MessageVector(MessageVectorEnum.ClientRequest));

      string receivedString;

      IQuickLinkClientCommunicationsManager communicationsManager = CreationFactory.Factory.GetInterfacedInstance<IQuickLinkClientCommunicationsManager>();

      if (communicationsManager.SendMessage(loadEmployeeObject, out receivedString)) {
        QuickLinkMessage<DataSetPayload> receivedMessage = new QuickLinkMessage<DataSetPayload>(receivedString);

        data = receivedMessage.Payload.GetDataSet();
      }

      return data;
    }
        #endregion
        #region Static Functions

        #region CanLogonFromConfiguration - Checks if the configuration has a valid ip address and port

        /// <summary>
        /// Checks if the configuration has a valid ip address and port
        /// </summary>
        /// <returns></returns>
        public static bool CanLogonFromConfiguration() {
      // The Get helpers already return empty text or 0 for bad stored values, so validating again
      // turns those cases into false.
      IConfigurationStore store = CreationFactory.Factory.GetInterfacedInstance<IConfigurationStore>();

      string ip = GetConfigurationIpAddress(store);
      int port = GetConfigurationIpPort(store);

      if (IPSocketHelper.IsValidIP4Address(ip)) {
        return IPSocketHelper.IsValidIP4Port(port);
      }

      return false;
    }
        #endregion
        #region LogonFromConfiguration

        /// <summary>
        /// Connect to the hub using the ip address and port from the configuration
        /// </summary>
        /// <returns></returns>
        public static bool LogonFromConfiguration() {
      // Connects from stored values without saving anything or raising the "Logon" event. It
      // returns false when either stored value is invalid or the connect fails.
      bool connected = false;

      IConfigurationStore store = CreationFactory.Factory.GetInterfacedInstance<IConfigurationStore>();

      string ip = GetConfigurationIpAddress(store);
      int port = GetConfigurationIpPort(store);

      IQuickLinkClientCommunicationsManager clientCommunications = CreationFactory.Factory.GetInterfacedInstance<IQuickLinkClientCommunicationsManager>();

      if (IPSocketHelper.IsValidIP4Address(ip)) {
        if (IPSocketHelper.IsValidIP4Port(port)) {
          IPEndPoint endpoint = IPSocketHelper.ParseIPEndPoint(ip, port);

          connected = clientCommunications.Connect(endpoint);
        }
      }

      return connected;
    }
        #endregion
        #region SaveConectionInformation

        /// <summary>
        /// Save the IP address and port
        /// </summary>
        /// <param name="endPoint"></param>
        private void SaveConectionInformation(IPEndPoint endPoint) {
      // Uses the injected store, so the values land where GetConfigurationIpAddress and
      // GetConfigurationIpPort read them.
      SaveConectionInformation(configurationStore, endPoint);
    }

        /// <summary>
        /// Save the IP address and port
        /// </summary>
        /// <param name="store"></param>
        /// <param name="endPoint"></param>
        private static void SaveConectionInformation(IConfigurationStore store, IPEndPoint endPoint) {
      // The address is stored as dotted text and the port as an int, under the same section and
      // keys the readers use.
      store.Write(ConfigurationStoreType.Local, "Logon", "IpAddress", endPoint.Address.ToString());
      bool Success = store.Write(ConfigurationStoreType.Local, "Logon", "IpPort", endPoint.Port);
    }

        /// <summary>
        /// Validate and save the IP address and port. If they are not valid nothing is saved
        /// </summary>
        /// <param name="store"></param>
        /// <param name="ipAddress"></param>
        /// <param name="ipPort"></param>
        public static void UpdateConfigurationIpAddressAndPort(IConfigurationStore store, string ipAddress, int ipPort) {
      // Both values must be valid, or nothing is written and the caller is not told.
      if (IPSocketHelper.IsValidIP4Address(ipAddress)) {
        if (IPSocketHelper.IsValidIP4Port(ipPort)) {
          SaveConectionInformation(store, new IPEndPoint(IPSocketHelper.IPAddressParse(ipAddress), ipPort));
        }
      }
    }
        #endregion

    #endregion

    #region Designer region

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing) {
      // components is disposed only when disposing and only when it was set.
      if (disposing && (components != null)) {
        components.Dispose();
      }

      base.Dispose(disposing);
    }

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent() {
      this.TestQuickLinkClientFormConvertedLayout = new DevExpress.XtraLayout.LayoutControl();
      this.ipPortSpin = new DevExpress.XtraEditors.SpinEdit();
      this.ipAddressText = new DevExpress.XtraEditors.TextEdit();
      this.rootLayoutGroup = new DevExpress.XtraLayout.LayoutControlGroup();
      this.addressPortLayoutGroup = new DevExpress.XtraLayout.LayoutControlGroup();
      this.layoutControlItem8 = new DevExpress.XtraLayout.LayoutControlItem();
      this.layoutControlItem9 = new DevExpress.XtraLayout.LayoutControlItem();
      this.emptySpaceItem = new DevExpress.XtraLayout.EmptySpaceItem();
      ((System.ComponentModel.ISupportInitialize)(this.TestQuickLinkClientFormConvertedLayout)).BeginInit();
      this.TestQuickLinkClientFormConvertedLayout.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.ipPortSpin.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.ipAddressText.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.rootLayoutGroup)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.addressPortLayoutGroup)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem)).BeginInit();
      this.SuspendLayout();
      // 
      // TestQuickLinkClientFormConvertedLayout
      // 
      this.TestQuickLinkClientFormConvertedLayout.AllowCustomizationMenu = false;
      this.TestQuickLinkClientFormConvertedLayout.Controls.Add(this.ipPortSpin);
      this.TestQuickLinkClientFormConvertedLayout.Controls.Add(this.ipAddressText);
      this.TestQuickLinkClientFormConvertedLayout.Dock = System.Windows.Forms.DockStyle.Fill;
      this.TestQuickLinkClientFormConvertedLayout.Location = new System.Drawing.Point(0, 0);
      this.TestQuickLinkClientFormConvertedLayout.Name = "TestQuickLinkClientFormConvertedLayout";
      this.TestQuickLinkClientFormConvertedLayout.Root = this.rootLayoutGroup;
      this.TestQuickLinkClientFormConvertedLayout.Size = new System.Drawing.Size(495, 90);
      this.TestQuickLinkClientFormConvertedLayout.TabIndex = 5;
      // 
      // ipPortSpin
      // 
      this.ipPortSpin.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
      this.ipPortSpin.Location = new System.Drawing.Point(303, 44);
      this.ipPortSpin.Name = "ipPortSpin";
      this.ipPortSpin.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
      this.ipPortSpin.Properties.IsFloatValue = false;
      this.ipPortSpin.Properties.Mask.EditMask = "N00";
      this.ipPortSpin.Size = new System.Drawing.Size(151, 20);
      this.ipPortSpin.StyleController = this.TestQuickLinkClientFormConvertedLayout;
      this.ipPortSpin.TabIndex = 9;
      // 
      // ipAddressText
      // 
      this.ipAddressText.EditValue = "127.0.0.1";
      this.ipAddressText.Location = new System.Drawing.Point(68, 44);
      this.ipAddressText.Name = "ipAddressText";
      this.ipAddressText.Size = new System.Drawing.Size(187, 20);
      this.ipAddressText.StyleController = this.TestQuickLinkClientFormConvertedLayout;
      this.ipAddressText.TabIndex = 8;
      // 
      // rootLayoutGroup
      // 
      this.rootLayoutGroup.CustomizationFormText = "Root";
      this.rootLayoutGroup.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
      this.rootLayoutGroup.GroupBordersVisible = false;
      this.rootLayoutGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.addressPortLayoutGroup});
      this.rootLayoutGroup.Location = new System.Drawing.Point(0, 0);
      this.rootLayoutGroup.Name = "rootLayoutGroup";
      this.rootLayoutGroup.OptionsItemText.TextToControlDistance = 5;
      this.rootLayoutGroup.Size = new System.Drawing.Size(495, 90);
      this.rootLayoutGroup.Text = "rootLayoutGroup";
      this.rootLayoutGroup.TextVisible = false;
      // 
      // addressPortLayoutGroup
      // 
      this.addressPortLayoutGroup.CustomizationFormText = "IP:Port";
      this.addressPortLayoutGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem8,
            this.layoutControlItem9,
            this.emptySpaceItem});
      this.addressPortLayoutGroup.Location = new System.Drawing.Point(0, 0);
      this.addressPortLayoutGroup.Name = "addressPortLayoutGroup";
      this.addressPortLayoutGroup.OptionsItemText.TextToControlDistance = 5;
      this.addressPortLayoutGroup.Size = new System.Drawing.Size(475, 70);
      this.addressPortLayoutGroup.Text = "Address and Port";
      // 
      // layoutControlItem8
      // 
      this.layoutControlItem8.AppearanceItemCaption.Options.UseTextOptions = true;
      this.layoutControlItem8.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
      this.layoutControlItem8.Control = this.ipAddressText;
      this.layoutControlItem8.CustomizationFormText = "Ip Address";
      this.layoutControlItem8.Location = new System.Drawing.Point(0, 0);
      this.layoutControlItem8.Name = "layoutControlItem8";
      this.layoutControlItem8.Size = new System.Drawing.Size(235, 26);
      this.layoutControlItem8.Text = "Ip Address";
      this.layoutControlItem8.TextSize = new System.Drawing.Size(39, 13);
      this.layoutControlItem8.TextToControlDistance = 5;
      // 
      // layoutControlItem9
      // 
      this.layoutControlItem9.AppearanceItemCaption.Options.UseTextOptions = true;
      this.layoutControlItem9.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
      this.layoutControlItem9.Control = this.ipPortSpin;
      this.layoutControlItem9.CustomizationFormText = "Port";
      this.layoutControlItem9.Location = new System.Drawing.Point(235, 0);
      this.layoutControlItem9.Name = "layoutControlItem9";
      this.layoutControlItem9.Size = new System.Drawing.Size(199, 26);
      this.layoutControlItem9.Text = "Port";
      this.layoutControlItem9.TextSize = new System.Drawing.Size(39, 13);
      this.layoutControlItem9.TextToControlDistance = 5;
      // 
      // emptySpaceItem
      // 
      this.emptySpaceItem.AllowHotTrack = false;
      this.emptySpaceItem.CustomizationFormText = "emptySpaceItem";
      this.emptySpaceItem.Location = new System.Drawing.Point(434, 0);
      this.emptySpaceItem.Name = "emptySpaceItem";
      this.emptySpaceItem.Size = new System.Drawing.Size(17, 26);
      this.emptySpaceItem.Text = "emptySpaceItem";
      this.emptySpaceItem.TextSize = new System.Drawing.Size(0, 0);
      // 
      // QuickLinkLogon
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.TestQuickLinkClientFormConvertedLayout);
      this.Name = "QuickLinkLogon";
      this.Size = new System.Drawing.Size(495, 90);
      ((System.ComponentModel.ISupportInitialize)(this.TestQuickLinkClientFormConvertedLayout)).EndInit();
      this.TestQuickLinkClientFormConvertedLayout.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.ipPortSpin.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.ipAddressText.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.rootLayoutGroup)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.addressPortLayoutGroup)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem)).EndInit();
      this.ResumeLayout(false);

    }
        #endregion Designer region
    }
}
