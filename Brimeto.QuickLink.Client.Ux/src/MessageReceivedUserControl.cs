using System;
using System.Windows.Forms;
using Brimeto.QuickLink.Core.Ux;
using DorsaVo.Common.Interface;
using Brimeto.QuickLink.Core;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraRichEdit;
using System.Data;
using Brimeto.QuickLink.Messages.Management;

namespace Brimeto.QuickLink.Client.Ux
{
    /// <summary>
    /// A user control that displays a list of received messages.
	/// </summary>
	[StudioUxFeature("MessageReceived", "MessageReceivedText", "Image.Common.InBox", "RibbonPageView", "RibbonPageGroupMessages", 298)]
    public partial class MessageReceivedUserControl : StudioUxUserControlBase, IUserControl
    {
        private readonly IQuickLinkClientCommunicationsManager communicationsManager;

        /// <summary>
        /// Initializes a new instance of the <see cref="MessageReceivedUserControl"/> class.
		/// Communications manager used to connect to middleware.
        /// </summary>
        public MessageReceivedUserControl(IQuickLinkClientCommunicationsManager communicationsManager)
        {
            InitializeComponent();
            this.communicationsManager = communicationsManager;
        }

        /// <summary>
        /// Method that is called before this user control can be seen by the user.
        /// This method MUST call the Initialize method of its parent and MAY call 
        /// any viewable methods to initialize the user control.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            RefreshMessages();
            // The viewer font is two points above the system default, e.g. 8.25 becomes 10.25.
            messageText.Appearance.Text.Font = new System.Drawing.Font(System.Drawing.SystemFonts.DefaultFont.Name, System.Drawing.SystemFonts.DefaultFont.Size + 2);
        }

        /// <summary>
        /// Retrieves a new list of messages from the message store and binds it to the grid
        /// </summary>
        private void RefreshMessages()
        {
            if (messageGrid.DataSource != null)
            {
                // Only a DataSet source is disposed before rebinding; any other source is simply
                // replaced by the new set.
                if (messageGrid.DataSource is DataSet)
                {
                    DataSet dataSet = messageGrid.DataSource as DataSet;
                    dataSet.Dispose();
                    dataSet = null;
                    // Unbind the disposed set so the grid holds no reference to it.
                    messageGrid.DataSource = null;
                }
            }
            messageGrid.DataSource = communicationsManager.MessageStore.GetDataSet();
            // DataMember picks the received-message table out of the new set, so it has to follow
            // the DataSource assignment.
            messageGrid.DataMember = ReceivedMessage.TableName;
            messageView.BestFitColumns();
            // Rebinding can move focus, so the viewer is refreshed for whichever row is now
            // focused.
            SetText();
        }

        /// <summary>
        /// Updates this instance when the message store is changed in a separate thread the trigger this state.
        /// </summary>
        [EventSubscriber("QuickLink.MessageStoreChange", IsBackground = true)]
        public bool MessageStoreChange(object sender, string eventTopic, EventBrokerArgs e)
        {
            RefreshMessages();
            return true;
        }

        private void SetText()
        {
            SetText(messageView.FocusedRowHandle);
        }

        private void SetText(int rowHandle)
        {
            DataRow record = messageView.GetDataRow(rowHandle);
            // An invalid handle or an empty grid gives no row, so the viewer keeps showing the
            // previous message's text.
            if (record != null)
            {
                // Convert.ToString turns a DBNull text value into an empty string.
                messageText.Text = Convert.ToString(record[ReceivedMessage.TextPropertyName]);
            }
        }

        private void messageView_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            SetText(e.FocusedRowHandle);
        }

    }
}
