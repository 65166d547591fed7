/*
 * Sends test traffic through the QuickLink client communications manager and writes each outcome
 * to the server response memo. A Send click is routed by the selected tab. The echo tab runs
 * SendEcho, which repeats up to the iteration count and builds each message through GetEchoMessage
 * and GetText from whichever radio options are checked. The other tab sends the invalid message
 * memo text unchanged. The field originalMessageText is set at the start of SendEcho and cleared
 * at its end, so GetText depends on it only during a send. The stop button sets a flag, which the
 * loop sees after Application.DoEvents lets the click be processed.
 */
using System;
using System.Text;
using DorsaVo.Common.Interface;
using Brimeto.QuickLink.Core;
using Brimeto.QuickLink.Client;
using Brimeto.QuickLink.Core.Ux;
using DevExpress.XtraLayout;
using Brimeto.QuickLink.Messages.Management;
using System.Windows.Forms;
using DorsaVo.Common.Tools;
using DorsaVo.Common.Ux;
using DorsaVo.Common.Ux.MemoEditExtensions;

namespace Brimeto.QuickLink.Management.StudioUx
{
    [StudioUxFeature("TestMessages"
        , "TestMessagesText"
        , "Image.Common.BugRed"
        , "RibbonPageMessages"
        , "RibbonPageGroupMessages"
        , 100
        , TechSupportFeature = true)]
    public partial class TestMessageUserControl : StudioUxUserControlBase, IUserControl
    {
        /// <summary>
        /// Chosen by GetTypeOfData from the Data Type radio checks; it decides how GetText builds
        /// each payload.
        /// </summary>
        private enum EchoDataType
        {
            ExactText,
            TextWithAutoInc,
            Random
        };

        /// <summary>
        /// Supplies the template combo items in Initialize and the memo text when a template is
        /// picked.
        /// </summary>
        private InvalidMessageTemplate invalidMessageTemplate;
        private ILocalization localization;
        private IButtonImages images;
        /// <summary>
        /// Byte bounds for random echo text, set in the constructor from 300 and 100 kilobytes;
        /// Random.Next never returns maxLength itself.
        /// </summary>
        private int maxLength;
        private int minLength;
        private IQuickLinkClientCommunicationsManager quickLinkClient;
        /// <summary>
        /// Reset to false when each SendEcho starts, set by the stop button, and checked after
        /// every iteration.
        /// </summary>
        private bool stopIterations;

        public TestMessageUserControl(IQuickLinkClientCommunicationsManager quickLinkClient,
            ILocalization localization, IButtonImages images)
        {
            InitializeComponent();
            this.quickLinkClient = quickLinkClient;
            this.localization = localization;
            this.images = images;

            this.minLength = Convert.ToInt32(ComputerUnitsHelper.GetNumberOfBytesInUnit(ComputerUnit.Kilobyte, 100));
            this.maxLength = Convert.ToInt32(ComputerUnitsHelper.GetNumberOfBytesInUnit(ComputerUnit.Kilobyte, 300));
            // The designer caption holds {0} and {1} placeholders, filled here with display texts
            // for the two random length bounds.
            this.randomTextCheck.Text = string.Format(this.randomTextCheck.Text
                , ComputerUnitsHelper.GetDisplayText(this.minLength)
                , ComputerUnitsHelper.GetDisplayText(this.maxLength));

            this.invalidMessageTemplate = new InvalidMessageTemplate();
        }

        public override void Initialize()
        {
            base.Initialize();

            // The text is cleared so the button shows only its image. It stays disabled until
            // SendEcho runs its loop.
            this.stopIterationsButton.Text = string.Empty;
            bool success = this.images.ApplyImageToControl("Image.Messages.Stop", this.stopIterationsButton);
            this.stopIterationsButton.Enabled = false;

            foreach (InvalidMessageItem item in this.invalidMessageTemplate.GetTemplateList())
            {
                this.invalidMessageTemplateCombo.Properties.Items.Add(item);
            }
        }

        /// <summary>
        /// The target is picked from the radio group 2 checks, testing Web first, then Central, and
        /// otherwise Hub, giving ids 102, 103 or 101. The payload text comes from GetText, so each
        /// iteration can carry different text.
        /// </summary>
        private QuickLinkMessage<EchoPayload> GetEchoMessage()
        {
            EchoPayload echoPayload = new EchoPayload(this.GetText());
            int msgId;
            if (this.echoWebCheck.Checked)
            {
                echoPayload.PayloadName = "Echo From Web";
                msgId = 102;
            }
            else if (this.echoQuickLinkCentralCheck.Checked)
            {
                echoPayload.PayloadName = "Echo From Central";
                msgId = 103;
            }
            else
            {
                echoPayload.PayloadName = "Echo From Hub";
                msgId = 101;
            }
            return new QuickLinkMessage<EchoPayload>(echoPayload, msgId, 254, MustRespondType.MustRespond,
                new MessageVector(MessageVectorEnum.Control));
        }

        /// <summary>
        /// Each byte is drawn from 33 through 127 because the upper bound of Next is exclusive.
        /// These are all ASCII, so UTF-8 decoding gives one character per byte before the CDATA end
        /// markers are replaced.
        /// </summary>
        private string GetRandomData()
        {
            Random random = new Random();
            int length = random.Next(minLength, maxLength);
            byte[] bytes = new byte[length];
            int i;
            for (i = 0; i < length; i++)
            {
                bytes[i] = Convert.ToByte(random.Next(33, 128));
            }
            string text = Encoding.UTF8.GetString(bytes);
            text = XmlHelper.ReplaceCDataEndMarkers(text);
            return text;
        }

        /// <summary>
        /// For auto-increment, typed text "Hello" is stored back as "Hello {0}" on the first call.
        /// It returns "Hello " plus SentMessageCount, e.g. "Hello 42". Later iterations find the
        /// marker already present and do not append it again.
        /// </summary>
        private string GetText()
        {
            switch (this.GetTypeOfData())
            {
                case EchoDataType.ExactText:
                    return this.originalMessageText;

                case EchoDataType.TextWithAutoInc:
                    // Add auto inc marker ({0}) to end of text
                    if (!this.originalMessageText.EndsWith("{0}"))
                    {
                        this.originalMessageText = this.originalMessageText + " {0}";
                    }
                    return this.originalMessageText.Substring(0, this.originalMessageText.Length - "{0}".Length) + this.quickLinkClient.SentMessageCount;

                case EchoDataType.Random:
                    return this.GetRandomData();
            }
            
            return this.originalMessageText;
        }

        /// <summary>
        /// Random wins over auto-increment when both are checked, and exact text is the fallback
        /// when neither is.
        /// </summary>
        private EchoDataType GetTypeOfData()
        {
            if (this.randomTextCheck.Checked)
            {
                return EchoDataType.Random;
            }
            if (this.textWithAutoIncCheck.Checked)
            {
                return EchoDataType.TextWithAutoInc;
            }
            return EchoDataType.ExactText;
        }

        private void invalidMessageTemplateCombo_Properties_SelectedValueChanged(Object sender, EventArgs e)
        {
            // Combo items are the InvalidMessageItem objects added in Initialize, so the cast
            // matches what was inserted.
            InvalidMessageItem item = (InvalidMessageItem)this.invalidMessageTemplateCombo.SelectedItem;
            this.invalidMessageMemo.Text = this.invalidMessageTemplate.GetTemplate(item.InvalidMessage);
        }

        private void sendButton_Click(Object sender, System.EventArgs e)
        {
            // The echo tab sends a structured echo; any other tab sends the raw invalid message
            // text.
            if (this.tabbedGroup.SelectedTabPage == this.echoLayoutGroup)
            {
                SendEcho();
            }
            else
            {
                SendInvalidMessage();
            }
        }

        private string originalMessageText;
        /// <summary>
        /// An empty editor falls back to the localized default text. The Send button is disabled so
        /// Application.DoEvents inside the loop cannot start a second send. The finally block
        /// restores both buttons even if a send throws.
        /// </summary>
        private void SendEcho()
        {
            this.serverResponseMemo.Text = string.Empty;
            this.originalMessageText = this.messageEdit.Text;
            if (string.IsNullOrEmpty(this.originalMessageText))
            {
                this.originalMessageText = this.localization.Get<string>("EchoDefaultText", this.GetType());
            }
            this.sendButton.Enabled = false;
            this.stopIterations = false;
            this.stopIterationsButton.Enabled = true;
            try
            {
                // The limit is re-read from the spin editor on every pass, so changing it during a
                // run changes where the loop ends.
                for (int i = 0; i < Convert.ToInt32(this.iterationsEdit.Value); i++)
                {
                    QuickLinkMessage<EchoPayload> msg = this.GetEchoMessage();
                    // Tags the message with the client's sent count before sending.
                    msg.Debug = this.quickLinkClient.SentMessageCount.ToString();
                    string text = string.Empty;
                    string response;
                    if (this.quickLinkClient.SendMessage(msg, out response))
                    {
                        if (String.IsNullOrEmpty(response))
                        {
                            text = localization.Get<string>("EchoReceivedNoResponse", this.GetType());
                        }
                        else
                        {
                            QuickLinkMessage<EchoPayload> responseMsg = new QuickLinkMessage<EchoPayload>(response);
                            // Surrounding whitespace is ignored; any other difference between sent
                            // and echoed text is reported as an incorrect response.
                            if (string.Compare(msg.Payload.Text.Trim(), responseMsg.Payload.Text.Trim()) != 0)
                            {
                                text = localization.Get<string>("EchoReceivedIncorrectResponse", this.GetType());
                            }
                            else
                            {
                                text = string.Format(localization.Get<string>("EchoResponseSuccess", this.GetType()),
                                    responseMsg.MessageInfo.Name,
                                    quickLinkClient.SentMessageCount,
                                    ComputerUnitsHelper.GetDisplayText(ComputerUnit.Byte,
                                    responseMsg.Payload.Text.Length, true));
                            }
                        }
                    }
                    else
                    {
                        // Failed
                        IMessage responseMsg = new QuickLinkMessage<GenericPayload>(response);
                        // On failure the raw response is parsed as a generic message so that an
                        // unexpected-response alert can be shown and its text reported.
                        UnexpectedResponseAlertHelper.ShowAlert(responseMsg);
                        if (responseMsg.UnexpectedResponse != null)
                        {
                            text = string.Format(localization.Get<string>("EchoReceivedUnexpectedResponse", this.GetType()),
                                responseMsg.UnexpectedResponse.Text);
                        }
                        else
                        {
                            text = localization.Get<string>("EchoNoResponseFound", this.GetType());
                        }
                        
                    }
                    this.serverResponseMemo.AppendLine(text);
                    // Shows the number of iterations completed so far, counting from 1.
                    this.iterationsLabel.Text= (i + 1).ToString();
                    // Processes pending UI events so memo updates appear and a stop click can set
                    // stopIterations mid-run.
                    Application.DoEvents();
                    if (this.stopIterations)
                    {
                        break;
                    }
                }
            }
            finally
            {
                this.sendButton.Enabled = true;
                this.stopIterationsButton.Enabled = false;
            }
            // Cleared once the loop ends; the next SendEcho reads the editor again.
            this.originalMessageText = null;
        }

        /// <summary>
        /// A successful raw send is reported with the same no-response text that a failed send gets
        /// when it has no unexpected response.
        /// </summary>
        private void SendInvalidMessage()
        {
            string text = string.Empty;
            string response;
            if (this.quickLinkClient.SendRawText(this.invalidMessageMemo.Text, MustRespondType.MustRespond, out response))
            {
                text = localization.Get<string>("EchoReceivedNoResponse", this.GetType());
            }
            else
            {
                IMessage responseMsg = new QuickLinkMessage<GenericPayload>(response);
                UnexpectedResponseAlertHelper.ShowAlert(responseMsg);
                if (responseMsg.UnexpectedResponse != null)
                {
                    text = string.Format(localization.Get<string>("EchoReceivedUnexpectedResponse", this.GetType()),
                        responseMsg.UnexpectedResponse.Text);
                }
                else
                {
                    text = localization.Get<string>("EchoReceivedNoResponse", this.GetType());
                }
            }
            this.serverResponseMemo.AppendLine(text);
        }

        private void stopIterationsButton_Click(object sender, EventArgs e)
        {
            this.stopIterations = true;
        }

        /// <summary>
        /// Wired to all three data type checks. It disables the text editor while random text is
        /// selected, since GetRandomData ignores it.
        /// </summary>
        private void TypeOfDataValueChanged(object sender, EventArgs e)
        {
            this.messageEdit.Enabled = !this.randomTextCheck.Checked;
        }
    }
}
