using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using DorsaVo.Common.Interface;
using DorsaVo.Common.Security;
using DorsaVo.Common.Services;
using DorsaVo.Common.Tools;
using DorsaVo.Common.Tools.Extensions;
using Brimeto.QuickLink.Core;
using Brimeto.QuickLink.Messages.Licensing;
using Brimeto.QuickLink.Messages.Management;

namespace Brimeto.QuickLink.Client
{
    /// <summary>
    /// Facilitates Inter-product communications.
    /// </summary>
    public abstract class QuickLinkClientCommunicationsManager : QuickLinkCommunicationsManager
    {
        /// <summary>
        /// The product information.
        /// </summary>
        protected readonly IProductInformation productInformation;

        /// <summary>
        /// The localization
        /// </summary>
        private readonly ILocalization localization;

        /// <summary>
        /// True if this client has connected.
        /// </summary>
        private bool hasConnected;

        /// <summary>
        /// The listener thread.
        /// </summary>
        private BackgroundWorker listenerThread;

        /// <summary>
        /// The server end point.
        /// </summary>
        private IPEndPoint serverEndPoint;

        /// <summary>
        /// Initializes a new instance of the <see cref="QuickLinkClientCommunicationsManager" /> class.
        /// </summary>
        /// <param name="state">The state.</param>
        /// <param name="localization">The localization.</param>
        /// <param name="productInformation">The product information.</param>
        public QuickLinkClientCommunicationsManager(IState state, ILocalization localization, IProductInformation productInformation)
            : base(state)
        {
            // Defaults to killing the process when the server's agents are too old. Derived
            // classes may turn this off before Connect.
            KillIfOldServerVersion = true;
            this.localization = localization;
            this.productInformation = productInformation;
            // This is the loopback endpoint used until Connect is given another one.
            serverEndPoint = new IPEndPoint(IPAddress.Loopback, 31958);

            // The listener has to be running before Connect, because Connect sends its address and
            // port to the server.
            InitializeListener();

            Sender = CreationFactory.Factory.Get<QuickLinkSender>();
            // Sending is allowed straight after construction, before any handshake. Connect later
            // replaces this flag with its own result.
            state.SetState("State.Quicklink.Connect", true);
            // Message text is logged to files only when the debug communications flag is set. The
            // hooks are static, so they affect every sender and listener.
            if (state.GetState<bool>("Development.Debug.Communications"))
            {
                QuickLinkSender.WriteMessage = WriteSenderMessageText;
                QuickLinkListener.WriteMessage = WriteListenerMessageText;
            }

            MessageStore = CreationFactory.Factory.Get<MessageStore>();
            EventBroker.Register(this);
        }

        /// <summary>
        /// Message count of the message store.
        /// </summary>
        /// <value>
        /// The message count.
        /// </value>
        public int MessageCount
        {
            get
            {
                return Sender.MessageCount;
            }
        }

        /// <summary>
        /// Gets the store for messages.
        /// </summary>
        /// <value>
        /// The messages.
        /// </value>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Needed for serialization.")]
        public override MessageStore MessageStore
        {
            get;
            protected set;
        }

        /// <summary>
        /// File to store quick link product list
        /// </summary>
        public string ProductsWhichUseQuickLinkFileName
        {
            // The product list is cached in a JSON file under the product's common application
            // data folder, which is shared by all users of the machine.
            get { return PathHelper.CombinePaths(DorsaVoProductHelper.Path(productInformation.Product, Environment.SpecialFolder.CommonApplicationData), "QuickLinkProducts.json"); }
        }

        /// <summary>
        /// Gets the server end point.
        /// </summary>
        /// <value>
        /// The server end point.
        /// </value>
        public IPEndPoint ServerEndPoint
        {
            get
            {
                return serverEndPoint;
            }
        }

        /// <summary>
        /// Connects the specified IP end point.
        /// </summary>
        /// <param name="ipEndPoint">The ip end point.</param>
        /// <returns>True if connected.</returns>
        public override bool Connect(IPEndPoint ipEndPoint)
        {
            bool success = false;
            // A repeat call for the endpoint already in use skips the handshake. Any other
            // endpoint, or a client that has not connected yet, always runs the full handshake
            // again.
            if (IPSocketHelper.EndPointsAreEqual(ipEndPoint, serverEndPoint) && hasConnected)
            {
                return true;
            }

            // The listener's endpoint is read here, so the listener must already exist. The
            // constructor creates it before it returns.
            state.SetState("State.Quicklink.ClientEndPoint", Listener.ListenerEndPoint.ToString());
            // The target is replaced before sending because SendMessage always goes to
            // serverEndPoint. Every later request, such as licence, hub name or products, goes to
            // this endpoint even if the handshake fails.
            serverEndPoint = ipEndPoint;

            RequestInitializationPayload requestInitializationPayload = new RequestInitializationPayload();
            requestInitializationPayload.ListenerAddress = Listener.ListenerEndPoint.Address.ToString();
            requestInitializationPayload.ListenerPort = Listener.ListenerEndPoint.Port;
            InitInitializationPayload(requestInitializationPayload);

            try
            {
                // SendMessage sends nothing unless this flag is true. It is raised for the
                // handshake itself, and the finally block then sets it to the real result.
                state.SetState("State.Quicklink.Connect", true);
                QuickLinkMessage<RequestInitializationPayload> requestInitializationMessage =
                    new QuickLinkMessage<RequestInitializationPayload>(
                        requestInitializationPayload,
                        100,
                        254,
                        MustRespondType.NORESPONSENEEDED,
                        new MessageVector(MessageVectorEnum.TCPIP));
                string text;
                // The request carries the client's own agent versions. The reply should carry the
                // server's versions as a RequiredAgentsPayload. An empty reply leaves the parsed
                // message null.
                success = SendMessage(requestInitializationMessage, out text);

                QuickLinkMessage<RequiredAgentsPayload> responseInitializationMessage = null;
                if (!string.IsNullOrWhiteSpace(text))
                {
                    responseInitializationMessage = new QuickLinkMessage<RequiredAgentsPayload>(text);
                }

                if (success)
                {
                    // If the reply is an unexpected response rather than an agent list, the
                    // connection fails. Control then moves to the incompatibility branch below.
                    if (!HandleUnexpectedResponse(responseInitializationMessage))
                    {
                        success = false;
                    }

                    if (success)
                    {
                        // The connection succeeds only if the server supplies every agent this
                        // client requires, at a high enough version.
                        success = CheckInitializationPayload(responseInitializationMessage.Payload.RequiredAgents);
                    }

                    if (success)
                    {
                        // Licence and customer details are loaded into state before
                        // AdditionalInitialization runs. Derived classes can therefore read them
                        // there.
                        GetBasicLicenseInformation();
                        success = AdditionalInitialization();
                    }
                    else
                    {
                        // This text lists each agent the client asked for, with the version it
                        // needs and the version the server has. The user message repeats it
                        // between blank lines.
                        string differencesText = GetRequiredAgentsComparison(GetClientRequiredAgents(), responseInitializationMessage.Payload.RequiredAgents);
                        EventBroker.Log(string.Format("Not enough agents for {0}", differencesText), LoggerLevel.Debug);
                        ShowMessageEventArgs showMessageEventArgs = new ShowMessageEventArgs(
                            string.Format("{0}{1}{1}Please install the latest version.", localization.Get<string>("Common.QuickLink.NotCompatibleToServer", typeof(QuickLinkClientCommunicationsManager)), differencesText),
                            MessageType.Debug);
                        
                        // try to grab an instance if one is available, otherwise, we do the show and Die method
                        INotification notification = CreationFactory.Factory.GetInterfacedInstance<INotification>();
                        // A notification service, if one is registered, shows the message modally.
                        // Without one, the message goes out as an event: a product "die" event
                        // when old servers are killed, otherwise a plain client notification.
                        if (notification != null)
                        {
                            notification.ShowModal(showMessageEventArgs);
                        }
                        else
                        {
                            if (KillIfOldServerVersion)
                            {
                                EventBroker.Fire(this, "QuickLink.Product.Die", new EventBrokerArgs(showMessageEventArgs));
                            }
                            else
                            {
                                EventBroker.Fire(this, "UniNotifications.Notify.Client", new EventBrokerArgs(showMessageEventArgs));
                            }
                        }

                        // When KillIfOldServerVersion is true, the process is killed on this path
                        // whichever way the message was shown. For a modal notification, that
                        // happens after ShowModal returns.
                        if (KillIfOldServerVersion)
                        {
                            ProcessHelper.Kill();
                        }
                    }
                }
                else
                {
                    // A failed send whose reply is a Debug-level unexpected response ends the
                    // whole process with a fixed exit code. Any other failure just returns false.
                    if (responseInitializationMessage != null
                        && responseInitializationMessage.UnexpectedResponse != null
                        && responseInitializationMessage.UnexpectedResponse.Level == MessageType.Debug)
                    {
                        EventBroker.Log(responseInitializationMessage.UnexpectedResponse.Text, LoggerLevel.Debug);
                        Environment.Exit(86);
                    }
                }
            }
            finally
            {
                // This always runs, even when an exception is thrown. The connect flag and
                // hasConnected therefore always match the final outcome, and a failed connect
                // blocks later SendMessage calls. The logon reads the outcome as "Connected".
                state.SetState("State.Quicklink.Connect", success);
                state.SetState("Connected", success);
                hasConnected = success;
            }

            return success;
        }

        /// <summary>
        /// Disconnects this instance.
        /// </summary>
        public virtual void Disconnect()
        {
            // This tells the server that this client's listener endpoint is finished. The
            // NORESPONSE type means no reply is read.
            ListenerDonePayload listenerDonePayload = new ListenerDonePayload(Listener.ListenerEndPoint);
            QuickLinkMessage<ListenerDonePayload> listenerDoneMessage =
                new QuickLinkMessage<ListenerDonePayload>(
                    listenerDonePayload,
                    104,
                    254,
                    MustRespondType.NORESPONSE,
                    new MessageVector(MessageVectorEnum.TCPIP));
            string text;
            SendMessage(listenerDoneMessage, out text);
            // Resetting this makes the next Connect, even to the same endpoint, perform the full
            // handshake again.
            hasConnected = false;
        }

        /// <summary>
        /// Disconnects and releases the resources used by this instance.
        /// </summary>
        public override void Dispose()
        {
            // Disconnect runs first, so the listener-done message is sent while the Sender and the
            // store have not yet been released.
            Disconnect();
            listenerThread.Dispose();
            bool releaseResult = CreationFactory.Factory.Release(MessageStore);
            releaseResult = CreationFactory.Factory.Release(Sender);
        }

        /// <summary>
        /// Gets the basic license information.
        /// </summary>
        public void GetBasicLicenseInformation()
        {
            BasicLicenseInfoPayload payload = GetBasicLicenseInformationPayload();
            if (payload != null)
            {
                // These state keys are shared with the rest of the product. A "Hub.Events"
                // user-data change follows so that listeners can refresh.
                state.SetState("Legacy.Launch.LicenseType", payload.UniLicenseType);

                // Set the state
                CustomerNumber customerNumber = new CustomerNumber(payload.BrimetoNumber, payload.BrimetoID, payload.CustomerID, payload.CustomerSubID);
                state.SetState("Shared.BrimetoCustomerNumber", customerNumber);
                state.SetState("Shared.RegistrationCustomerName", payload.CustomerName);

                // Fire Hub Events for changes in user info
                EventBroker.Fire(this, "Hub.Events", new EventBrokerArgs(new HubEventInfo(Product.Tacticad, HubEvent.UserDataChanged)));
            }
        }

        /// <summary>
        /// Gets the basic license information payload.
        /// </summary>
        /// <returns>A payload if possible</returns>
        public BasicLicenseInfoPayload GetBasicLicenseInformationPayload()
        {
            QuickLinkMessage<EmptyPayload> basicLicenseInfoMessage =
                new QuickLinkMessage<EmptyPayload>(
                    new EmptyPayload(),
                    120,
                    150,
                    MustRespondType.NORESPONSENEEDED,
                    new MessageVector(MessageVectorEnum.TCPIP));
            string text;
            if (SendMessage(basicLicenseInfoMessage, out text))
            {
                QuickLinkMessage<BasicLicenseInfoPayload> basicLicenseInfoMessageRsp = new QuickLinkMessage<BasicLicenseInfoPayload>(text);
                return basicLicenseInfoMessageRsp.Payload;
            }

            // Returns null when not connected or when the send fails. GetBasicLicenseInformation
            // then leaves state unchanged.
            return null;
        }

        /// <summary>
        /// Gets the hub name.this is what is called the computer name.
        /// </summary>
        /// <returns>the hub user defined name</returns>
        public string GetHubName()
        {
            bool isUserDefined;
            return GetHubName(out isUserDefined);
        }

        /// <summary>
        /// Gets the hub name from the server.
        /// </summary>
        /// <param name="isUserDefined">True if the name was defined by the user.</param>
        /// <returns>the hub user defined name</returns>
        public string GetHubName(out bool isUserDefined)
        {
            isUserDefined = false;
            // When the send fails, the result is an empty string and isUserDefined is false.
            string hubName = string.Empty;

            QuickLinkMessage<EmptyPayload> hubNameMessage =
                new QuickLinkMessage<EmptyPayload>(
                    new EmptyPayload(),
                    117,
                    254,
                    MustRespondType.NORESPONSENEEDED,
                    new MessageVector(MessageVectorEnum.TCPIP));
            string text;
            if (SendMessage(hubNameMessage, out text))
            {
                QuickLinkMessage<GetHubNamePayload> hubNameMessageRsp = new QuickLinkMessage<GetHubNamePayload>(text);
                hubName = hubNameMessageRsp.Payload.Text;
                isUserDefined = hubNameMessageRsp.Payload.IsUserDefinedName;
            }

            return hubName;
        }

        /// <summary>
        /// Gets the product list which using quick link.
        /// </summary>
        /// <returns>the product list which uses QuickLink</returns>
        public QuickLinkProductList GetProductListWhichUseQuickLink()
        {
            // Lookup order: the in-memory state first, then the local file, then the server. A
            // list read from the file is not copied into state, so each call rereads the file
            // until a server answer is stored.
            if (state.Contains("Client.Communications.ProductListWhichUseQuickLink"))
            {
                return state.GetState<QuickLinkProductList>("Client.Communications.ProductListWhichUseQuickLink");
            }

            // Try to get from local file first
            if (File.Exists(ProductsWhichUseQuickLinkFileName))
            {
                // If the file cannot be read or parsed, the lookup falls through to asking the
                // server.
                try
                {
                    string productsJson = StringHelper.ReadFromFile(ProductsWhichUseQuickLinkFileName);
                    QuickLinkProductList products = JsonConvert.DeserializeObject<QuickLinkProductList>(productsJson);
                    return products;
                }
                catch
                {
                }
            }

            QuickLinkMessage<EmptyPayload> productUseQuickLinkMessage =
                new QuickLinkMessage<EmptyPayload>(
                    new EmptyPayload(),
                    119,
                    254,
                    MustRespondType.NORESPONSENEEDED,
                    new MessageVector(MessageVectorEnum.TCPIP));
            string text;
            if (SendMessage(productUseQuickLinkMessage, out text))
            {
                QuickLinkMessage<ProductListWhichUseQuickLinkPayload> productUseQuickLinkMessageRsp =
                    new QuickLinkMessage<ProductListWhichUseQuickLinkPayload>(text);
                // The server's answer is kept both in state and in the file, so later calls do not
                // send a message.
                state.SetState("Client.Communications.ProductListWhichUseQuickLink", productUseQuickLinkMessageRsp.Payload.Products);

                string productsJson = JsonConvert.SerializeObject(productUseQuickLinkMessageRsp.Payload.Products, Formatting.Indented);
                bool result = StringHelper.SaveToFile(ProductsWhichUseQuickLinkFileName, productsJson);

                return productUseQuickLinkMessageRsp.Payload.Products;
            }

            // Returns null when the message could not be sent. GetProductsLicensedInQuickLink
            // returns an empty list in the same case.
            return null;
        }

        /// <summary>
        /// Gets the products licensed in quick link.
        /// </summary>
        /// <returns>products licensed</returns>
        public EnumList<Product> GetProductsLicensedInQuickLink()
        {
            QuickLinkMessage<EmptyPayload> productListLicensedInQuickLinkMessage =
                new QuickLinkMessage<EmptyPayload>(
                    new EmptyPayload(),
                    123,
                    150,
                    MustRespondType.NORESPONSENEEDED,
                    new MessageVector(MessageVectorEnum.TCPIP));
            string text;
            if (SendMessage(productListLicensedInQuickLinkMessage, out text))
            {
                QuickLinkMessage<GetLicensedForProductListPayload> productListLicensedInQuickLinkMessageRsp =
                    new QuickLinkMessage<GetLicensedForProductListPayload>(text);
                return productListLicensedInQuickLinkMessageRsp.Payload.Products;
            }

            // Callers get an empty list, never null, when sending fails.
            return new EnumList<Product>();
        }

        /// <summary>
        /// Handles the <see cref="E:LicenseFileChanged" /> event.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="eventTopic">The event topic.</param>
        /// <param name="e">The <see cref="EventBrokerArgs"/> instance containing the event data.</param>
        /// <returns>True if handled.</returns>
        [EventSubscriber("QuickLink.Licensing.FileChanged", IsBackground = true)]
        public bool LicenseFileChanged(object sender, string eventTopic, EventBrokerArgs e)
        {
            // The cached licensed-products state is cleared so that it is fetched again. The basic
            // licence details are reloaded at once.
            state.RemoveState("State.Qlm.ProductsLicensed");
            GetBasicLicenseInformation();
            return true;
        }

        /// <summary>
        /// Requests the client force quit.
        /// </summary>
        /// <param name="endPoint">The end point.</param>
        /// <param name="product">The product.</param>
        /// <param name="dieMessage">The die message.</param>
        /// <returns>True if sent.</returns>
        public override bool RequestClientForceClose(IPEndPoint endPoint, Product product, string dieMessage)
        {
            bool sentToServer = false;

            RequestForceClientClosedPayload requestForceClientClosedPayload = new RequestForceClientClosedPayload();
            requestForceClientClosedPayload.ForceCloseType = ForceCloseType.ProductLockMessage;
            requestForceClientClosedPayload.ListenerAddress = endPoint.Address.ToString();
            requestForceClientClosedPayload.ListenerPort = endPoint.Port;
            requestForceClientClosedPayload.Product = product;
            requestForceClientClosedPayload.Message = dieMessage;
            QuickLinkMessage<RequestForceClientClosedPayload> requestForceClientClosedMessage =
                new QuickLinkMessage<RequestForceClientClosedPayload>(
                    requestForceClientClosedPayload,
                    106,
                    254,
                    MustRespondType.NORESPONSE,
                    new MessageVector(MessageVectorEnum.TCPIP));
            string text;
            sentToServer = SendMessage(requestForceClientClosedMessage, out text);
            return sentToServer;
        }

        /// <summary>
        /// Responds the on separate socket.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="eventTopic">The event topic.</param>
        /// <param name="e">The <see cref="DorsaVo.Common.Interface.EventBrokerArgs"/> instance containing the event data.</param>
        /// <returns>True if handled.</returns>
        [EventSubscriber("QuickLink.Communications.RespondOnSeparateSocket", IsBackground = true)]
        public bool RespondOnSeparateSocket(object sender, string eventTopic, EventBrokerArgs e)
        {
            // Data must be a non-null IMessage. It is sent to the current server endpoint, under
            // the same connect-flag rule as any other message.
            GuardAgainst.ArgumentIsNull(e.Data, "e.Data");
            GuardAgainst.ArgumentIsNotAssignableFrom(e.Data.GetType(), typeof(IMessage), "e.Data");
            IMessage sendMessage = (IMessage)e.Data;
            string text;
            return SendMessage(sendMessage, out text);
        }

        /// <summary>
        /// Sends a message.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="responseMessageXml">The response message XML.</param>
        /// <returns>true if sent</returns>
        public override bool SendMessage(IMessage message, out string responseMessageXml)
        {
            // The out value is empty before the gate check, so callers always get a string even
            // when nothing is sent. While the connect flag is false, nothing is sent and false is
            // returned.
            responseMessageXml = string.Empty;
            return state.GetState<bool>("State.Quicklink.Connect") && SendMessage(message, serverEndPoint, out responseMessageXml);
        }

        /// <summary>
        /// Sends the raw text.
        /// </summary>
        /// <param name="text">The text.</param>
        /// <param name="mustRespond">The must respond.</param>
        /// <param name="responseMessageXml">The response message XML.</param>
        /// <returns>true if sent</returns>
        public override bool SendRawText(string text, MustRespondType mustRespond, out string responseMessageXml)
        {
            responseMessageXml = string.Empty;
            // Raw text follows the same connect-flag rule as SendMessage and always goes to
            // serverEndPoint.
            if (state.GetState<bool>("State.Quicklink.Connect"))
            {
                return base.SendRawText(text, serverEndPoint, mustRespond, out responseMessageXml);
            }

            return false;
        }

        /// <summary>
        /// Write the incoming message text to a message log file.
        /// </summary>
        /// <param name="fromEndPoint">from IP end point.</param>
        /// <param name="toEndPoint">to IP end point.</param>
        /// <param name="messageDirection">direction of the message.</param>
        /// <param name="messageTime">time message received/sent.</param>
        /// <param name="messageText">text of the message.</param>
        public virtual void WriteListenerMessageText(IPEndPoint fromEndPoint, IPEndPoint toEndPoint, SendMessageDirection messageDirection, DateTime messageTime, string messageText)
        {
            MessageHelper.WriteMessageXml(fromEndPoint, toEndPoint, "Listener", messageDirection, messageTime, messageText);
        }

        /// <summary>
        /// Write the outgoing message text to a message log file.
        /// </summary>
        /// <param name="fromEndPoint">from IP end point.</param>
        /// <param name="toEndPoint">to IP end point.</param>
        /// <param name="messageDirection">direction of the message.</param>
        /// <param name="messageTime">time message received/sent.</param>
        /// <param name="messageText">text of the message.</param>
        public virtual void WriteSenderMessageText(IPEndPoint fromEndPoint, IPEndPoint toEndPoint, SendMessageDirection messageDirection, DateTime messageTime, string messageText)
        {
            MessageHelper.WriteMessageXml(fromEndPoint, toEndPoint, "Sender", messageDirection, messageTime, messageText);
        }

        /// <summary>
        /// Derived classes to handle any additional initialization.
        /// </summary>
        /// <returns>True to continue</returns>
        protected virtual bool AdditionalInitialization()
        {
            return true;
        }

        /// <summary>
        /// Adds the agents that this particular client requires.
        /// </summary>
        /// <param name="requiredAgents">The required agents.</param>
        protected virtual void AddRequiredAgents(RequiredAgents requiredAgents)
        {
            // The IDs 254 and 150 are the same agent values used in the management and licensing
            // messages built here. Each is paired with the version read from its message-ID type.
            requiredAgents.Add(Convert.ToInt32(254), MessageHelper.GetMessageAgentVersion(typeof(ManagementMessageIds)));
            requiredAgents.Add(Convert.ToInt32(150), MessageHelper.GetMessageAgentVersion(typeof(LicensingMessageIds)));
        }

        /// <summary>
        /// Checks the initialization payload for incompatibilities.
        /// </summary>
        /// <param name="serverRequiredAgents">The server required agents.</param>
        /// <returns>True if compatible.</returns>
        protected virtual bool CheckInitializationPayload(RequiredAgents serverRequiredAgents)
        {
            // The server's list has to cover the client's list, not the reverse. Extra agents on
            // the server do not matter.
            RequiredAgents clientRequiredAgents = GetClientRequiredAgents();
            return serverRequiredAgents.HasRequiredAgentsFor(clientRequiredAgents);
        }

        /// <summary>
        /// Gets the listener.
        /// </summary>
        /// <returns>An IQuickLinkListener</returns>
        protected virtual IQuickLinkListener GetListener()
        {
            return CreationFactory.Factory.Get<QuickLinkClientListener>();
        }

        /// <summary>
        /// Initializes the initialization payload.
        /// </summary>
        /// <param name="payload">The payload.</param>
        protected virtual void InitInitializationPayload(RequestInitializationPayload payload)
        {
            if (state.Contains("Client.Communications.Module"))
            {
                payload.Module = state.GetState<string>("Client.Communications.Module");
            }

            if (state.Contains("Client.Communications.ProductLoginName"))
            {
                payload.ProductLoginName = state.GetState<string>("Client.Communications.ProductLoginName");
            }

            if (state.Contains("Client.Communications.ProductLoginDatabase"))
            {
                payload.Database = state.GetState<string>("Client.Communications.ProductLoginDatabase");
            }

            if (state.Contains("Client.Communications.Product"))
            {
                payload.Product = state.GetState<Product>("Client.Communications.Product");
            }

            // The override string is parsed with the Version constructor. A badly formed value
            // throws, and Connect is aborted before anything is sent.
            if (state.Contains("Client.Communications.ProductVersionOverride"))
            {
                payload.Version = new Version(state.GetState<string>("Client.Communications.ProductVersionOverride"));
            }
            else
            {
                payload.Version = AssemblyHelper.ApplicationVersion;
            }

            // The same list is used here and in CheckInitializationPayload. Both read
            // GetClientRequiredAgents, so any state override applies to both.
            payload.RequiredAgents = GetClientRequiredAgents();
        }

        /// <summary>
        /// Gets the required agents comparison.
        /// </summary>
        /// <param name="requestedAgents">The requested agents.</param>
        /// <param name="suppliedAgents">The supplied agents.</param>
        /// <returns>A text string</returns>
        private static string GetRequiredAgentsComparison(RequiredAgents requestedAgents, RequiredAgents suppliedAgents)
        {
            StringBuilder differences = new StringBuilder();
            foreach (var requestedAgent in requestedAgents.Values)
            {
                // Agents are matched by AgentID only. If the server has no agent with that ID, it
                // is reported as missing.
                RequiredAgent suppliedAgent = suppliedAgents.Values.Where(a => a.AgentID == requestedAgent.AgentID).FirstOrDefault();
                if (suppliedAgent == null)
                {
                    // Each requested agent adds one line, with newlines only between entries. An
                    // empty request list gives an empty string.
                    differences.AppendWithDelimiter(Environment.NewLine, string.Format("{0}, Agent ID:{1} is missing on the server", requestedAgent.Name, requestedAgent.AgentID));
                }
                else
                {
                    differences.AppendWithDelimiter(
                        Environment.NewLine, 
                        string.Format(
                            "{0}, Agent ID:{1} is lower, Needed:{2}, Have:{3}",
                            requestedAgent.Name,
                            requestedAgent.AgentID,
                            requestedAgent.Version,
                            suppliedAgent.Version));
                }
            }

            return differences.ToString();
        }
        
        /// <summary>
        /// Gets the client required agents.
        /// </summary>
        /// <returns>The required agents.</returns>
        private RequiredAgents GetClientRequiredAgents()
        {
            // An agent list stored in state replaces the one built by AddRequiredAgents. This
            // changes both the handshake request and the compatibility check.
            if (state.Contains("State.Quicklink.ClientAgents"))
            {
                return state.GetState<RequiredAgents>("State.Quicklink.ClientAgents");
            }

            RequiredAgents requiredAgents = new RequiredAgents();
            AddRequiredAgents(requiredAgents);
            return requiredAgents;
        }
        /// <summary>
        /// Initializes the listener.
        /// </summary>
        private void InitializeListener()
        {
            // The listener is made on this thread: the factory is still building this manager, so
            // a Get on the worker thread would wait until the constructor ended.
            Listener = GetListener();
            using (ManualResetEvent managedResetEvent = new ManualResetEvent(false))
            {
                listenerThread = new BackgroundWorker();
                listenerThread.DoWork += ListenerDoWork;
                listenerThread.RunWorkerAsync(managedResetEvent);
                // The constructor waits at most 5000 ms for the worker to start. If the time runs
                // out, construction continues and the worker's Set then throws, so listening never
                // starts.
                bool waitResult = managedResetEvent.WaitOne(5000);
            }
        }

        /// <summary>
        /// The listener do work.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void ListenerDoWork(object sender, DoWorkEventArgs e)
        {
            // The constructor passes the reset event as the worker's argument. It is disposed when
            // the constructor's using block ends.
            ManualResetEvent managedResetEvent = e.Argument as ManualResetEvent;
            // The event is set just before StartListening is called. The constructor therefore
            // waits for the worker to start, not for listening.
            managedResetEvent.Set();
            Listener.StartListening();
        }
    }
}
