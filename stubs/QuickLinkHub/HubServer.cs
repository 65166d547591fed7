// Stands in for the QuickLink Hub: receives the studio's messages on 127.0.0.1, answers them from what it keeps, and sends its own messages to the studios' listeners.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading;
using DorsaVo.Common.Interface;
using DorsaVo.Common.Interface.Security;
using DorsaVo.Common.Services;
using DorsaVo.Common.Tools;
using Brimeto.QuickLink.Core;
using Brimeto.QuickLink.Messages.BackupAndRestore;
using Brimeto.QuickLink.Messages.Licensing;
using Brimeto.QuickLink.Messages.Management;

namespace Brimeto.QuickLink.HubStandIn
{
    /// <summary>
    /// The hub. Messages of agent 150 go to the licensing part, 151 to backup and restore, and every
    /// other agent to management by message id (the studio sends some management messages under
    /// other agent numbers). All that the hub keeps is changed under one lock and saved to
    /// HubState.json at once.
    /// </summary>
    public partial class HubServer : IDisposable
    {
        /// <summary>
        /// The port the studio's Logon settings use when none is stored (IpPort in QuickLinkLogon).
        /// </summary>
        public const int DefaultPort = 31958;

        /// <summary>
        /// The starting employees and user roles, beside the hub.
        /// </summary>
        public const string DataFileName = "HubData.xml";

        private const int MessageLogSize = 1000;

        /// <summary>
        /// The message id classes of the agents the hub runs; each gives its agent id and version.
        /// </summary>
        private static readonly Type[] agentMessageIdTypes = { typeof(ManagementMessageIds), typeof(LicensingMessageIds), typeof(BackupAndRestoreMessageIds) };

        private readonly object sync = new object();
        private readonly string dataDirectory;
        private readonly Action<string> report;
        private readonly List<HubConnection> connections = new List<HubConnection>();
        private readonly List<HubMessageLogEntry> messageLog = new List<HubMessageLogEntry>();
        private HubState state;
        private DataSet employees;
        private HubListener listener;
        private Thread listenerThread;
        private Timer scheduleTimer;
        private DateTime lastScheduleCheck;

        /// <param name="dataDirectory">Where HubData.xml is read and HubState.json kept.</param>
        /// <param name="report">Receives each line the hub reports (its console).</param>
        public HubServer(string dataDirectory, Action<string> report)
        {
            this.dataDirectory = dataDirectory;
            this.report = report ?? (text => { });
        }

        public int Port
        {
            get { return listener == null ? 0 : listener.Port; }
        }

        public string StatePath
        {
            get { return Path.Combine(dataDirectory, HubState.FileName); }
        }

        /// <summary>
        /// Loads what the hub keeps, binds 127.0.0.1 at the port (0: a free one) and starts serving.
        /// </summary>
        public void Start(int port)
        {
            LoadState();

            var factory = CreationFactory.Factory;
            listener = new HubListener(this, factory.GetInterfacedInstance<IState>(), factory.GetInterfacedInstance<ILocalization>(), factory.GetInterfacedInstance<ILogger>());
            listener.Bind(port);
            listenerThread = new Thread(listener.Listen) { IsBackground = true, Name = "QuickLinkHub listener" };
            listenerThread.Start();

            lastScheduleCheck = DateTime.Now;
            scheduleTimer = new Timer(RunScheduledBackups, null, 20000, 20000);
            Report("QuickLink Hub stand-in \"{0}\" listening on 127.0.0.1:{1}; it holds no licence.", HubName, Port);
        }

        public void Dispose()
        {
            if (scheduleTimer != null)
            {
                scheduleTimer.Dispose();
                scheduleTimer = null;
            }

            if (listenerThread != null)
            {
                listener.Stop();
                listenerThread.Join(5000);
                listenerThread = null;
            }
        }

        #region What the hub keeps

        private string HubName
        {
            get { return string.IsNullOrWhiteSpace(state.HubName) ? Environment.MachineName : state.HubName; }
        }

        private void LoadState()
        {
            if (File.Exists(StatePath))
            {
                state = HubState.Load(StatePath);
                employees = DataSetHelper.Load(state.EmployeeDataSetXml);
            }
            else
            {
                state = new HubState();
                employees = DataSetHelper.Load(File.ReadAllText(Path.Combine(dataDirectory, DataFileName)));
            }

            NormalizeProductNames(employees);
        }

        /// <summary>
        /// Call under the lock after every change.
        /// </summary>
        private void SaveState()
        {
            state.EmployeeDataSetXml = DataSetHelper.ToString(employees);
            state.Save(StatePath);
        }

        /// <summary>
        /// The studio names role columns and role products by Product.ToString() (QuickLinkLogonForm,
        /// EmployeeUserControl), and a product has several names; each stored name is turned into
        /// the one this runtime gives, through the project's own ProductValueConverter.
        /// </summary>
        private static void NormalizeProductNames(DataSet dataSet)
        {
            var converter = new ProductValueConverter();
            DataTable roles = dataSet.Tables[RoleTable];
            if (roles != null)
            {
                foreach (DataRow row in roles.Rows)
                {
                    row[RoleProductColumn] = converter.ConvertFromStorageType(row[RoleProductColumn]).ToString();
                }
            }

            DataTable employeeTable = dataSet.Tables[EmployeeTable];
            if (employeeTable != null)
            {
                foreach (DataColumn column in employeeTable.Columns)
                {
                    int separator = column.ColumnName.IndexOf('/');
                    if (separator > 0)
                    {
                        string product = converter.ConvertFromStorageType(column.ColumnName.Substring(0, separator)).ToString();
                        column.ColumnName = product + column.ColumnName.Substring(separator);
                    }
                }
            }

            dataSet.AcceptChanges();
        }

        #endregion

        #region Messages in

        /// <summary>
        /// One message from a studio: parsed, answered on its socket as its MustRespond asks, and
        /// written to the hub message log.
        /// </summary>
        internal void Handle(string messageXml, SocketState socketState)
        {
            string from = RemoteEndPointText(socketState);
            QuickLinkMessage<GenericPayload> request = null;
            try
            {
                request = XmlHelper.IsValidXml(messageXml) ? new QuickLinkMessage<GenericPayload>(messageXml) : null;
                if (request == null || !request.Valid || request.MessageID <= 0)
                {
                    // Not a message: the project's own error message goes back with the text it got.
                    IMessage error = MessageHelper.CreateErrorMessage("The QuickLink Hub could not read the message it received.", "The QuickLink Hub could not read the message it received.", messageXml);
                    listener.RespondRaw(error.ToXmlString(), socketState);
                    LogMessage(from, 0, 0, "(not a message)", "error returned");
                    return;
                }

                IMessage reply;
                string answer;
                if (request.AgentID == AgentIdentification.Licensing)
                {
                    reply = HandleLicensing(request, messageXml, out answer);
                }
                else if (request.AgentID == AgentIdentification.BackupAndRestore)
                {
                    reply = HandleBackupAndRestore(request, messageXml, out answer);
                }
                else
                {
                    reply = HandleManagement(request, messageXml, socketState, out answer);
                }

                LogMessage(from, request.AgentID, request.MessageID, request.Payload.PayloadName, answer);
                if (reply != null)
                {
                    SetHubCredentials(reply);
                    listener.Respond(reply, request.MustRespond, socketState);
                }
            }
            catch (Exception exception)
            {
                Report("Message from {0} failed: {1}", from, exception.Message);
                if (request == null || !request.Valid)
                {
                    IMessage error = MessageHelper.CreateErrorMessage("The QuickLink Hub could not read the message it received.", "The QuickLink Hub could not read the message it received.", messageXml);
                    listener.RespondRaw(error.ToXmlString(), socketState);
                }
                else
                {
                    var reply = Refusal(request, string.Format("The QuickLink Hub could not handle the message: {0}", exception.Message));
                    SetHubCredentials(reply);
                    listener.Respond(reply, request.MustRespond, socketState);
                }
            }
        }

        /// <summary>
        /// A reply: the request's agent, message id and MessageGUID (the studio matches them), the
        /// hub-to-client vector and the given payload.
        /// </summary>
        private static QuickLinkMessage<T> Reply<T>(IMessage request, T payload) where T : IMessagePayload
        {
            return new QuickLinkMessage<T>(payload, request, MustRespondType.DoNotRespond, new MessageVector(MessageVectorEnum.HubToClient));
        }

        /// <summary>
        /// A refusal as the studio reads one: Success false, and an unexpected response of level Error
        /// whose text the studio shows; its send then reports failure.
        /// </summary>
        private static QuickLinkMessage<SuccessfulPayload> Refusal(IMessage request, string text)
        {
            var reply = Reply(request, new SuccessfulPayload { Success = false, MessageID = request.MessageID });
            reply.UnexpectedResponse = new UnexpectedResponse { Level = MessageType.Error, Text = text, TextEnUS = text };
            return reply;
        }

        private static QuickLinkMessage<SuccessfulPayload> Success(IMessage request)
        {
            return Reply(request, new SuccessfulPayload { Success = true, MessageID = request.MessageID });
        }

        /// <summary>
        /// The hub's own credentials on every reply: its name, its address, and no licence.
        /// </summary>
        private void SetHubCredentials(IMessage reply)
        {
            reply.Credentials = new MessageCredentials(reply)
            {
                ComputerName = Environment.MachineName,
                DomainName = EnvironmentHelper.UserDomainName,
                TcpipAddress = IPAddress.Loopback.ToString(),
                HubName = HubName,
                License = 0,
                LicenseType = UniLicenseType.Invalid,
                OwnerID = 0,
                CustomerID = string.Empty,
                BrimetoCustomerNumber = string.Empty,
                BrimetoCustomerID = string.Empty
            };
        }

        private static T Parse<T>(string messageXml) where T : IMessagePayload
        {
            return new QuickLinkMessage<T>(messageXml).Payload;
        }

        private static DataSetPayload DataSetReply(DataSet dataSet)
        {
            var payload = new DataSetPayload();
            payload.SetDataSet(dataSet);
            return payload;
        }

        private static string RemoteEndPointText(SocketState socketState)
        {
            try
            {
                return socketState.RemoteEndPoint.ToString();
            }
            catch (Exception)
            {
                return "?";
            }
        }

        #endregion

        #region Agents and the message log

        /// <summary>
        /// The agents the hub runs, each at the version its message id class gives (its greatest
        /// message id), as the studio checks them in QuickLinkClientCommunicationsManager.
        /// </summary>
        public static RequiredAgents HubAgents()
        {
            var agents = new RequiredAgents();
            foreach (Type type in agentMessageIdTypes)
            {
                var attribute = ReflectionHelper.GetFirstAttribute<AgentMessageIdsAttribute>(type);
                agents.Add(attribute.AgentId, MessageHelper.GetMessageAgentVersion(type));
            }

            return agents;
        }

        /// <summary>
        /// The name of the message id constant; management names stand for every agent other than
        /// licensing and backup.
        /// </summary>
        private static string MessageName(int agentId, int messageId)
        {
            Type idType = agentMessageIdTypes.FirstOrDefault(type => ReflectionHelper.GetFirstAttribute<AgentMessageIdsAttribute>(type).AgentId == agentId) ?? typeof(ManagementMessageIds);
            FieldInfo field = idType.GetFields(BindingFlags.Public | BindingFlags.Static)
                .FirstOrDefault(f => f.IsLiteral && f.FieldType == typeof(int) && (int)f.GetValue(null) == messageId);
            return field != null ? field.Name : string.Format("{0}/{1}", agentId, messageId);
        }

        private void LogMessage(string from, int agentId, int messageId, string payloadName, string answer)
        {
            var entry = new HubMessageLogEntry
            {
                Received = DateTime.Now,
                From = from,
                AgentID = agentId,
                MessageID = messageId,
                Name = messageId > 0 ? MessageName(agentId, messageId) : string.Empty,
                PayloadName = payloadName,
                Answer = answer
            };

            lock (sync)
            {
                messageLog.Add(entry);
                if (messageLog.Count > MessageLogSize)
                {
                    messageLog.RemoveAt(0);
                }
            }

            Report("{0:HH:mm:ss} {1} {2}/{3} {4}: {5}", entry.Received, from, agentId, messageId, entry.Name, answer);
        }

        private void Report(string format, params object[] arguments)
        {
            report(string.Format(format, arguments));
        }

        #endregion
    }

    /// <summary>
    /// A studio logged on to the hub (254/100), with the listener it gave for the hub's messages.
    /// </summary>
    public class HubConnection : IUniqueConnectionID
    {
        public Guid SeatId { get; set; }

        public IPEndPoint Listener { get; set; }

        public Product Product { get; set; }

        public string Module { get; set; }

        public string ProductVersion { get; set; }

        public string ProductLoginName { get; set; }

        public string Database { get; set; }

        public AccessType AccessType { get; set; }

        public SeatType SeatType { get; set; }

        public string ComputerName { get; set; }

        public string DomainName { get; set; }

        public string WindowsLoginName { get; set; }

        public DateTime Connected { get; set; }

        public DateTime LastSeen { get; set; }

        public string HubEvents { get; set; }

        public bool IsUniqueConnectionIDEqualTo(IUniqueConnectionID compareTo)
        {
            return UniqueConnectionIdHelper.Compare(this, compareTo);
        }

        public void CloneUniqueConnectionID(IUniqueConnectionID cloneFrom)
        {
            UniqueConnectionIdHelper.Clone(this, cloneFrom);
        }

        public override string ToString()
        {
            return string.Format("{0} {1} on {2} (listener {3})", Product, ProductLoginName, ComputerName, Listener == null ? "none" : Listener.ToString());
        }
    }

    /// <summary>
    /// One line of the hub message log (254/129).
    /// </summary>
    public class HubMessageLogEntry
    {
        public DateTime Received { get; set; }

        public string From { get; set; }

        public int AgentID { get; set; }

        public int MessageID { get; set; }

        public string Name { get; set; }

        public string PayloadName { get; set; }

        public string Answer { get; set; }
    }
}
