namespace Brimeto.QuickLink.Client
{
    using System;
using System.Linq;
    using System.Threading;

    using Brimeto.QuickLink.Core;

    using DorsaVo.Common.Interface;
    using DorsaVo.Common.Tools;
    using DorsaVo.Common.Services;

    using Timer = System.Timers.Timer;

    using Brimeto.QuickLink.Messages.Management;

    using Debug = System.Diagnostics.Debug;

    using System.Diagnostics;
    using System.IO;
    using System.Reflection;

    /// <summary>
    /// The QuickLink client listener to handle incoming messages from a client.
    /// </summary>
    public class QuickLinkClientListener : QuickLinkListener
    {
        /// <summary>
        /// Armed only while the hub is reported offline; when it fires, every process running the
        /// entry assembly is closed.
        /// </summary>
        private readonly System.Timers.Timer hubOfflineTimer;

        /// <summary>
        /// Initializes a new instance of the <see cref="QuickLinkClientListener"/> class.
        /// </summary>
        /// <param name="state">The state of the application</param>
        /// <param name="localization">The localization.</param>
        /// <param name="logger">The logger.</param>
        public QuickLinkClientListener(IState state, ILocalization localization, ILogger logger)
            : base(state, localization, logger)
        {
            this.localization = localization;

            // 15 * 60 * 1000 = 900,000 ms, the fifteen minutes the hub may stay offline before the
            // application is closed.
            this.hubOfflineTimer = new Timer(15 * 60 * 1000);
            // Starts disarmed, so the countdown begins only after a hub Offline event.
            this.hubOfflineTimer.Enabled = false;
            // System.Timers.Timer raises Elapsed on a thread-pool thread, not the UI thread, so
            // the handler must not touch UI state directly.
            this.hubOfflineTimer.Elapsed += this.hubOfflineTimer_Elapsed;
        }

        #region Public Methods and Operators

        /// <summary>
        /// Processes the message.
        /// </summary>
        /// <param name="message">
        /// The message.
        /// </param>
        /// <returns>
        /// Whether the message was processed successfully.
        /// </returns>
        public override bool ProcessMessage(IMessage message)
        {
            // Accepts and ignores messages of this form; the XML overload does the dispatching.
            return true;
        }

        /// <summary>
        /// Processes the message.
        /// </summary>
        /// <param name="incomingMessage">
        /// The incoming message.
        /// </param>
        /// <param name="socketState">
        /// State of the socket.
        /// </param>
        /// <returns>
        /// Whether the message was handled successfully.
        /// </returns>
        public override bool ProcessMessage(IMessage incomingMessage, SocketState socketState)
        {
            // Accepts and ignores messages of this form; the XML overload does the dispatching.
            return true;
        }

        /// <summary>
        /// Processes the message.
        /// </summary>
        /// <param name="incomingMessageXml">
        /// The incoming message.
        /// </param>
        /// <param name="socketState">
        /// State of the socket.
        /// </param>
        /// <returns>
        /// Whether the message was processed successfully.
        /// </returns>
        public override bool ProcessMessage(string incomingMessageXml, SocketState socketState)
        {
            // Convert the incoming Xml to a Quick Link message form.
            var incomingMessage = new QuickLinkMessage<GenericPayload>(incomingMessageXml);

            // Determine which process method to execute.
            if (incomingMessage.AgentID == 151)
            {
                // Agent 151 carries backup and restore progress; the base version of this handler
                // does nothing and reports success.
                return this.ProcessHubEventBackupRestoreProgress(incomingMessage, socketState);
            }

            // Agent 254 carries management messages, which are routed further by MessageID.
            if (incomingMessage.AgentID == 254)
            {
                return this.ProcessManagementMessage(incomingMessage, socketState);
            }

            // Any other agent is logged and passed on, but still reported as handled.
            return this.HandleUnknownMessage(incomingMessage);
        }

        #endregion

        /// <summary>
        /// Handles the hub is online event.
        /// </summary>
        /// <param name="hubIsOnline">
        /// A value indicating if the hub is online.
        /// </param>
        /// <param name="product">
        /// The product to base processing on.
        /// </param>
        /// <param name="hubEvent">
        /// The hub event received with this message.
        /// </param>
        protected virtual void HandleHubIsOnlineEvent(bool hubIsOnline, Product product, HubEvent hubEvent)
        {
            // The state is updated before the events fire, so subscribers that read HubIsOnline
            // see the new value.
            this.state.SetState(QuickLinkStates.HubIsOnline, hubIsOnline);

            EventBroker.Fire(this, EventBrokerTopics.HubIsOnline, new EventBrokerArgs(hubIsOnline));

            EventBroker.Fire(this, EventBrokerTopics.HubInformation, new EventBrokerArgs(new HubEventInfo(product, hubEvent)));

            // Each Started event stops the countdown and each Offline event restarts it.
            // Re-enabling a running Timer restarts the full fifteen minutes, so repeated Offline
            // events push the close further out.
            if (hubIsOnline)
            {
                this.hubOfflineTimer.Enabled = false;
            }
            else
            {
                this.hubOfflineTimer.Enabled = true;
            }
        }

        /// <summary>
        /// Handles an unknown message.
        /// </summary>
        /// <param name="incomingMessage">The message to handle.</param>
        /// <returns>True if was successful; otherwise false</returns>
        protected virtual bool HandleUnknownMessage(QuickLinkMessage<GenericPayload> incomingMessage)
        {
            // MessageID is logged together with AgentID because the same MessageID can mean
            // different things under different agents.
            this.logger.Log(String.Format("The client received an unhandled message with an agentID of: {0} and a messageID of: {1}", incomingMessage.AgentID, incomingMessage.MessageID));
            // Subscribers to MessageCode get the raw message and can act on codes this class does
            // not handle.
            EventBroker.Fire(this, EventBrokerTopics.MessageCode, new EventBrokerArgs(incomingMessage));
            // Returns true so that an unknown message is not treated as a processing failure.
            return true;
        }

        private void hubOfflineTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // Disarm first so the timer cannot fire again while the processes are being closed.
            this.hubOfflineTimer.Enabled = false;
            KillEntryAssemblyProcess();
        }

        /// <summary>
        /// Matches processes by file name only, so any process whose executable has the same name
        /// as this application's entry assembly is closed too, including the current process.
        /// </summary>
        private static void KillEntryAssemblyProcess()
        {
            // get the Entry Assembly of our application
            var entryAssembly = Assembly.GetEntryAssembly();

            // get the name of the process that runs the Entry Assembly without extension
            var processName = Path.GetFileNameWithoutExtension(entryAssembly.Location);

            // kill any process which uses this Entry Assembly; under Mono other processes go by the
            // runtime's name, so none is found by the assembly's and this one closes alone.
            var allProcesses = Process.GetProcessesByName(processName).DefaultIfEmpty(Process.GetCurrentProcess());
            // CloseMainWindow returns false when the process has no main window or the close
            // message could not be posted, and then the process is killed outright.
            foreach (var oneProcess in allProcesses)
            {
                // Try to close gracefully.
                if (!oneProcess.CloseMainWindow())
                {
                    // couldn't close, so kill it.
                    ProcessHelper.Kill(oneProcess);
                }
            }
        }

        /// <summary>
        /// Processes the broadcast message.
        /// </summary>
        /// <param name="incomingMessage">The incoming message.</param>
        /// <returns>True if it was handled; otherwise false.</returns>
        protected virtual bool ProcessBroadcastMessage(QuickLinkMessage<GenericPayload> incomingMessage)
        {
            // The generic payload is reinterpreted as a broadcast payload; the shape is chosen by
            // MessageID alone.
            var payload = incomingMessage.Payload.InitializeSpecificPayload<BroadcastMessagePayload>();
            // Layout: the message text, a blank line, then the localized "from" label and the
            // sender, for example "Backup tonight\r\n\r\nFrom: Admin".
            var message = string.Format(
                "{0}{1}{1}{2} {3}",
                payload.Message,
                Environment.NewLine,
                this.localization.Get<string>("Message_From", this.GetType()),
                payload.From);

            var messageParams = new ShowMessageEventArgs(null, message);
            messageParams.Caption = this.localization.Get<string>("Message_Header_Broadcast", this.GetType());
            messageParams.Type = MessageType.Neutral;
            // Whitespace-only image names count as absent and fall back to the hub icon.
            if (string.IsNullOrWhiteSpace(payload.ImageName))
            {
                messageParams.ImageName = "Hub.ico";
            }
            else
            {
                messageParams.ImageName = payload.ImageName;
            }

            EventBroker.Fire(this, EventBrokerTopics.ShowMessage, new EventBrokerArgs(messageParams));
            return true;
        }

        /// <summary>
        /// Processes the client ping message and responds with success.
        /// </summary>
        /// <param name="incomingMessage">The message to process.</param>
        /// <param name="socketState">The socket state.</param>
        /// <returns>True if successful; otherwise false.</returns>
        protected virtual bool ProcessClientPingMessage(QuickLinkMessage<GenericPayload> incomingMessage, SocketState socketState)
        {
            var respnsePayload = new SuccessfulPayload();
            respnsePayload.Success = true;

            // The reply links back to the incoming message and carries its AgentID as a Response
            // vector. MustRespondType.None stops the hub from answering the reply.
            var response = new QuickLinkMessage<SuccessfulPayload>(
                respnsePayload,
                incomingMessage,
                MustRespondType.None,
                new MessageVector(MessageVectorEnum.Response, incomingMessage.AgentID));
            // The response is sent before the notice is raised, so a slow UI does not delay the
            // ping reply.
            this.SendResponse(response, incomingMessage.MustRespond, socketState);

            var showMessageParams = new ShowMessageEventArgs(null, this.localization.Get<string>("Message_Client_Ping", this.GetType()));
            showMessageParams.Caption = this.localization.Get<string>("Caption_Client_Ping", this.GetType());
            showMessageParams.Type = MessageType.Neutral;
            showMessageParams.ImageName = "Hub.ico";
            showMessageParams.OverlayName = "HeartBlue.ico";

            EventBroker.Fire(this, EventBrokerTopics.ShowMessage, new EventBrokerArgs(showMessageParams));
            return true;
        }

        /// <summary>
        /// Processes the Force Client Close message.
        /// </summary>
        /// <param name="incomingMessage">The incoming message.</param>
        /// <returns>True if it was handled; otherwise false.</returns>
        protected virtual bool ProcessForceClientCloseMessage(QuickLinkMessage<GenericPayload> incomingMessage)
        {
            // Closes every process running the entry assembly, normally including this one, so the
            // return value may never be used.
            KillEntryAssemblyProcess();
            return true;
        }

        /// <summary>
        /// Processes the hub event information.
        /// </summary>
        /// <param name="incomingMessage">The incoming message.</param>
        /// <returns>
        /// True if it was handled; otherwise false.
        /// </returns>
        protected virtual bool ProcessHubEvent(QuickLinkMessage<GenericPayload> incomingMessage)
        {
            var payload = incomingMessage.Payload.InitializeSpecificPayload<SendHubEventPayload>();

            // The localized format string takes {0} hub event, {1} product, {2} newline and {3}
            // notes.
            var message = string.Format(this.localization.Get<string>("SEND_HUB_EVENT_PAYLOAD", this.GetType()), payload.HubEvent, 
                payload.Product, Environment.NewLine, payload.Notes);

            var messageParams = new ShowMessageEventArgs(null, message);
            messageParams.Caption = this.localization.Get<string>("Caption_Hub_Event_Handler", this.GetType());
            messageParams.Type = MessageType.Neutral;
            messageParams.ImageName = "Hub.ico";

            // This goes out on MessageCode, not ShowMessage, so display is left to the MessageCode
            // subscribers.
            EventBroker.Fire(this, EventBrokerTopics.MessageCode, new EventBrokerArgs(messageParams));

            if (payload.HubEvent == HubEvent.Starting)
            {
                // A starting hub may come up at a new address, so the saved user-defined name is
                // dropped and the listen thread is told to resolve the IP again.
                this.state.RemoveState(QuickLinkStates.UserDefinedHubName);
                EventBroker.Fire(this, EventBrokerTopics.ForceListenThreadToGetNewIpAddress, new EventBrokerArgs(null));
            }
            else if (payload.HubEvent == HubEvent.Started || payload.HubEvent == HubEvent.Offline)
            {
                // Only Started and Offline change the online state and the offline countdown;
                // every other event is only reported as hub information.
                this.HandleHubIsOnlineEvent(payload.HubEvent == HubEvent.Started, payload.Product, payload.HubEvent);
            }
            else
            {
                EventBroker.Fire(this, EventBrokerTopics.HubInformation, new EventBrokerArgs(new HubEventInfo(payload.Product, payload.HubEvent, payload.Notes)));
            }

            return true;
        }

        /// <summary>
        /// Processes the hub event backup restore progress.
        /// </summary>
        /// <param name="incomingMessage">The incoming message.</param>
        /// <param name="socketState">State of the socket.</param>
        /// <returns>
        /// A value indicating whether the message was handled.
        /// </returns>
        protected virtual bool ProcessHubEventBackupRestoreProgress(QuickLinkMessage<GenericPayload> incomingMessage, SocketState socketState)
        {
            return true;
        }

        /// <summary>
        /// Processes the management message according to the product.
        /// </summary>
        /// <param name="incomingMessage">The management message.</param>
        /// <param name="socketState">State of the socket.</param>
        /// <returns>
        /// <c>True</c> if it was handled;.<c>false</c> otherwise.
        /// </returns>
        private bool ProcessManagementMessage(QuickLinkMessage<GenericPayload> incomingMessage, SocketState socketState)
        {
            // MessageIDs are interpreted here only within management agent 254.
            switch (incomingMessage.MessageID)
            {
                case 105:
                    return this.ProcessBroadcastMessage(incomingMessage);
                case 108:
                    return this.ProcessHubEvent(incomingMessage);
                case 118:
                    return this.ProcessClientPingMessage(incomingMessage, socketState);
                case 106:
                    return this.ProcessForceClientCloseMessage(incomingMessage);
                default:
                    // Unrecognized management IDs go to the same handler as unknown agents.
                    return this.HandleUnknownMessage(incomingMessage);
            }
        }
    }
}
