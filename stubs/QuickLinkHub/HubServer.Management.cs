// Stands in for the QuickLink Hub's management agent (254): logon, hub name, connections and seats, employees and roles, products, tech support, echo and the message log.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using Newtonsoft.Json;
using DorsaVo.Common.Interface;
using DorsaVo.Common.Tools;
using Brimeto.QuickLink.Core;
using Brimeto.QuickLink.Messages.Management;

namespace Brimeto.QuickLink.HubStandIn
{
    public partial class HubServer
    {
        // Table and column names as the studio reads them (QuickLinkDatabaseConstants).
        private const string EmployeeTable = "Employee";
        private const string EmployeeIdColumn = "ID";
        private const string EmployeeUniqueIdColumn = "UniqueID";
        private const string EmployeeIsDeletedColumn = "IsEmployeeDeleted";
        private const string RoleTable = "UserRole";
        private const string RoleProductColumn = "RoleProduct";

        private IMessage HandleManagement(QuickLinkMessage<GenericPayload> request, string messageXml, SocketState socketState, out string answer)
        {
            switch (request.MessageID)
            {
                case ManagementMessageIds.InitializationMessageID:
                    {
                        HubConnection connection = AddConnection(Parse<RequestInitializationPayload>(messageXml));
                        answer = "logged on: " + connection;
                        return Reply(request, new RequiredAgentsPayload { RequiredAgents = HubAgents() });
                    }

                case ManagementMessageIds.EchoHubMessageID:
                case ManagementMessageIds.EchoWebMessageID:
                case ManagementMessageIds.EchoQuickLinkCentralMessageID:
                    {
                        // The hub reaches no web service, so it answers all three echoes itself.
                        var echo = Parse<EchoPayload>(messageXml);
                        answer = "echoed";
                        return Reply(request, new EchoPayload(echo.Text));
                    }

                case ManagementMessageIds.ListenerDoneID:
                    {
                        var done = Parse<ListenerDonePayload>(messageXml);
                        answer = RemoveConnection(IPSocketHelper.ParseIPEndPoint(done.ListenerAddress, done.ListenerPort), done) ? "studio closed; connection dropped" : "studio closed; no such connection";
                        return Success(request);
                    }

                case ManagementMessageIds.BroadcastMessageID:
                    {
                        var broadcast = Parse<BroadcastMessagePayload>(messageXml);
                        int sent = Broadcast(broadcast.Message, broadcast.From, broadcast.BroadcastMessageTo);
                        answer = string.Format("broadcast passed on to {0} studio(s)", sent);
                        return Success(request);
                    }

                case ManagementMessageIds.ForceClientCloseID:
                    {
                        var close = Parse<RequestForceClientClosedPayload>(messageXml);
                        int sent = CloseStudios(close.Message, close.ForceCloseType, IPSocketHelper.ParseIPEndPoint(close.ListenerAddress, close.ListenerPort), close.Product);
                        answer = string.Format("forced close passed on to {0} studio(s)", sent);
                        return Success(request);
                    }

                case ManagementMessageIds.TechSupportMessageID:
                    {
                        int number = StoreTechSupportRequest(Parse<RequestTechSupportPayload>(messageXml));
                        answer = "tech support request " + number;
                        return Reply(request, new ResponseTechSupportPayload
                        {
                            Response = string.Format("Your tech support request was received by the QuickLink Hub {0} as number {1}.", HubName, number)
                        });
                    }

                case ManagementMessageIds.QuickLinkHubEventID:
                    {
                        var hubEvent = Parse<SendHubEventPayload>(messageXml);
                        answer = "hub event from a studio: " + hubEvent.HubEvent;
                        return Success(request);
                    }

                case ManagementMessageIds.UsingProductVersionID:
                    {
                        answer = "product version accepted";
                        return Reply(request, new ProductVersionCheckResponsePayload { Valid = true });
                    }

                case ManagementMessageIds.WebServiceInformationID:
                    {
                        var payload = new WebServiceInformationPayload();
                        lock (sync)
                        {
                            payload.WebService = state.WebService;
                            payload.WebServiceText = state.WebServiceText;
                            foreach (var item in state.WebServiceInformation)
                            {
                                payload.WebServiceInformation.Add(item.Key, item.Value);
                            }
                        }

                        answer = "web service: " + payload.WebService;
                        return Reply(request, payload);
                    }

                case ManagementMessageIds.SendBugReportID:
                    {
                        StoreBugReport(Parse<SendBugReportPayload>(messageXml));
                        answer = "bug report stored";
                        return Success(request);
                    }

                case ManagementMessageIds.GetAgentDataSetID:
                    {
                        answer = "agents";
                        return Reply(request, DataSetReply(AgentsDataSet()));
                    }

                case ManagementMessageIds.GetUsedSeatDataSetID:
                    {
                        if (request.Payload.PayloadName == typeof(RequestUsedSeatDataSetPayload).Name)
                        {
                            answer = "seats in use and seat counts";
                            return Reply(request, DataSetReply(SeatsDataSet()));
                        }

                        answer = "products of the seats";
                        return Reply(request, DataSetReply(SeatProductsDataSet()));
                    }

                case ManagementMessageIds.RegisterForHubEventID:
                    {
                        HubConnection connection = RegisterHubEvents(Parse<RegisterHubEventPayload>(messageXml), request);
                        if (connection == null)
                        {
                            answer = "refused: hub events without a logon";
                            return Refusal(request, "Log on to the QuickLink Hub (254/100) before registering for its events.");
                        }

                        answer = "hub events registered for " + connection;
                        return Success(request);
                    }

                case ManagementMessageIds.SetQuickLinkHubNameID:
                    {
                        var name = Parse<TextPayload>(messageXml);
                        lock (sync)
                        {
                            state.HubName = (name.Text ?? string.Empty).Trim();
                            SaveState();
                        }

                        answer = "hub name set: " + HubName;
                        return Success(request);
                    }

                case ManagementMessageIds.GetQuickLinkHubNameID:
                    {
                        var payload = new GetHubNamePayload(HubName);
                        lock (sync)
                        {
                            payload.IsUserDefinedName = !string.IsNullOrWhiteSpace(state.HubName);
                        }

                        answer = "hub name " + payload.Text;
                        return Reply(request, payload);
                    }

                case ManagementMessageIds.ClientPingMessageID:
                case ManagementMessageIds.ClientPingRequestID:
                case ManagementMessageIds.SendAllNotificationsID:
                    {
                        HubConnection connection = TouchConnection(request);
                        answer = connection == null ? "noted" : "noted from " + connection;
                        return Success(request);
                    }

                case ManagementMessageIds.GetProductListUsingQuickLinkID:
                    {
                        var payload = new ProductListWhichUseQuickLinkPayload();
                        payload.Products.AddRange(ProductsUsingQuickLink());
                        answer = payload.Products.Count + " products";
                        return Reply(request, payload);
                    }

                case ManagementMessageIds.GetEmployeesDatasetID:
                    {
                        answer = "employees";
                        return Reply(request, DataSetReply(EmployeesDataSet()));
                    }

                case ManagementMessageIds.UpdateEmployeesDatasetID:
                    {
                        int count = SaveEmployees(Parse<DataSetPayload>(messageXml).GetDataSet());
                        answer = count + " employees saved";
                        return Success(request);
                    }

                case ManagementMessageIds.GetUserRolesDatasetID:
                    {
                        answer = "user roles";
                        return Reply(request, DataSetReply(UserRolesDataSet()));
                    }

                case ManagementMessageIds.LockLicensingID:
                    {
                        var lockPayload = Parse<LicenseLockPayload>(messageXml);
                        answer = "refused: licence " + lockPayload.LockType;
                        return LicenceRefusal(request, "locking or unlocking licensing");
                    }

                case ManagementMessageIds.GetLockedLicenseListID:
                    {
                        answer = "no locked licences";
                        return Reply(request, DataSetReply(LockedLicensesDataSet()));
                    }

                case ManagementMessageIds.GetHubMessageLogsID:
                    {
                        var logsRequest = Parse<RequestGetHubMessageLogsPayload>(messageXml);
                        var payload = new ResponseGetHubMessageLogsPayload();
                        lock (sync)
                        {
                            int count = logsRequest.MaxCount > 0 ? System.Math.Min(logsRequest.MaxCount, messageLog.Count) : messageLog.Count;
                            payload.Json = JsonConvert.SerializeObject(messageLog.Skip(messageLog.Count - count).Reverse().ToList());
                        }

                        answer = "message log";
                        return Reply(request, payload);
                    }

                default:
                    {
                        answer = "not handled";
                        return Refusal(request, string.Format("The QuickLink Hub does not handle the message {0}.", MessageName(request.AgentID, request.MessageID)));
                    }
            }
        }

        #region Connections

        private HubConnection AddConnection(RequestInitializationPayload logon)
        {
            IPEndPoint listenerEndPoint = IPSocketHelper.ParseIPEndPoint(logon.ListenerAddress, logon.ListenerPort);
            lock (sync)
            {
                HubConnection connection = FindConnection(listenerEndPoint, logon);
                if (connection == null)
                {
                    connection = new HubConnection { SeatId = Guid.NewGuid(), Listener = listenerEndPoint, Connected = DateTime.Now };
                    connections.Add(connection);
                }

                connection.Product = logon.Product;
                connection.Module = logon.Module;
                connection.ProductVersion = logon.ProductVersion;
                connection.ProductLoginName = logon.ProductLoginName;
                connection.Database = logon.Database;
                connection.AccessType = logon.AccessType;
                connection.SeatType = logon.SeatType;
                connection.ComputerName = logon.ComputerName;
                connection.DomainName = logon.DomainName;
                connection.WindowsLoginName = logon.WindowsLoginName;
                connection.LastSeen = DateTime.Now;
                WarnIfNotLoopback(connection);
                return connection;
            }
        }

        /// <summary>
        /// The connection of the listener named; a registration that names none (port 0) counts
        /// for the connection of its computer seen last. Null without a logon.
        /// </summary>
        private HubConnection RegisterHubEvents(RegisterHubEventPayload registration, IMessage request)
        {
            IPEndPoint listenerEndPoint = registration.EndPoint();
            HubConnection connection;
            lock (sync)
            {
                connection = FindConnection(listenerEndPoint, null);
            }

            connection = connection ?? TouchConnection(request);
            if (connection == null)
            {
                return null;
            }

            lock (sync)
            {
                connection.HubEvents = registration.RegisterType == HubEventRegisterType.Register ? registration.HubEvents.ToString() : string.Empty;
                connection.LastSeen = DateTime.Now;
                return connection;
            }
        }

        private bool RemoveConnection(IPEndPoint listenerEndPoint, IUniqueConnectionID uniqueConnection)
        {
            lock (sync)
            {
                HubConnection connection = FindConnection(listenerEndPoint, uniqueConnection);
                return connection != null && connections.Remove(connection);
            }
        }

        /// <summary>
        /// By the listener the studio gave; when it gave none (port 0), by the project's unique
        /// connection id (domain, computer and product), the one seen last. Call under the lock.
        /// </summary>
        private HubConnection FindConnection(IPEndPoint listenerEndPoint, IUniqueConnectionID uniqueConnection)
        {
            if (listenerEndPoint != null)
            {
                return connections.FirstOrDefault(c => c.Listener != null && IPSocketHelper.EndPointsAreEqual(c.Listener, listenerEndPoint));
            }

            return uniqueConnection == null ? null : connections
                .Where(c => c.Listener == null && UniqueConnectionIdHelper.Compare(c, uniqueConnection))
                .OrderByDescending(c => c.LastSeen)
                .FirstOrDefault();
        }

        /// <summary>
        /// A message that names no listener (ping, notifications) counts for the connection of its
        /// computer seen last.
        /// </summary>
        private HubConnection TouchConnection(IMessage request)
        {
            lock (sync)
            {
                HubConnection connection = connections
                    .Where(c => string.Equals(c.ComputerName, request.Credentials.ComputerName, StringComparison.OrdinalIgnoreCase))
                    .OrderByDescending(c => c.LastSeen)
                    .FirstOrDefault();
                if (connection != null)
                {
                    connection.LastSeen = DateTime.Now;
                }

                return connection;
            }
        }

        private void WarnIfNotLoopback(HubConnection connection)
        {
            if (connection.Listener == null)
            {
                Report("The studio gave no listener (port 0): the hub cannot send it anything.");
            }
            else if (!IPAddress.IsLoopback(connection.Listener.Address))
            {
                Report("The studio's listener {0} is not on 127.0.0.1: the hub will send it nothing (it reaches no address but 127.0.0.1).", connection.Listener);
            }
        }

        public List<HubConnection> Connections()
        {
            lock (sync)
            {
                return connections.ToList();
            }
        }

        #endregion

        #region Data sets

        private DataSet AgentsDataSet()
        {
            var dataSet = new DataSet();
            DataTable table = dataSet.Tables.Add("Agents");
            table.Columns.Add("AgentID", typeof(int));
            table.Columns.Add("Name", typeof(string));
            table.Columns.Add("Version", typeof(int));
            foreach (RequiredAgent agent in HubAgents().Values)
            {
                table.Rows.Add(agent.AgentID, agent.Name, agent.Version);
            }

            return dataSet;
        }

        /// <summary>
        /// SeatsInUse: one row per studio logged on; the hub holds no licence, so none holds a
        /// licensed seat (SeatType None). SeatConnections: the listener of each. SeatCounts: each
        /// product that uses QuickLink, with no seats. UsedSeats: licensed seats in use, none.
        /// </summary>
        private DataSet SeatsDataSet()
        {
            var dataSet = new DataSet();
            DataTable seats = dataSet.Tables.Add("SeatsInUse");
            seats.Columns.Add("SeatId", typeof(Guid));
            seats.Columns.Add("Product", typeof(string));
            seats.Columns.Add("AccessType", typeof(string));
            seats.Columns.Add("SeatType", typeof(string));
            seats.Columns.Add("ProductLoginName", typeof(string));
            seats.Columns.Add("ComputerName", typeof(string));
            seats.Columns.Add("DomainName", typeof(string));
            seats.Columns.Add("WindowsLoginName", typeof(string));
            seats.Columns.Add("ProductVersion", typeof(string));
            seats.Columns.Add("Connected", typeof(DateTime));

            DataTable seatConnections = dataSet.Tables.Add("SeatConnections");
            seatConnections.Columns.Add("SeatId", typeof(Guid));
            seatConnections.Columns.Add("IPEndPoint", typeof(string));
            seatConnections.Columns.Add("Module", typeof(string));
            seatConnections.Columns.Add("HubEvents", typeof(string));
            seatConnections.Columns.Add("LastSeen", typeof(DateTime));

            foreach (HubConnection connection in Connections())
            {
                seats.Rows.Add(connection.SeatId, connection.Product.ToString(), connection.AccessType.ToString(), connection.SeatType.ToString(),
                    connection.ProductLoginName, connection.ComputerName, connection.DomainName, connection.WindowsLoginName, connection.ProductVersion, connection.Connected);
                seatConnections.Rows.Add(connection.SeatId, connection.Listener == null ? string.Empty : connection.Listener.ToString(), connection.Module, connection.HubEvents, connection.LastSeen);
            }

            dataSet.Relations.Add("SeatConnections", seats.Columns["SeatId"], seatConnections.Columns["SeatId"]);

            DataTable counts = dataSet.Tables.Add("SeatCounts");
            counts.Columns.Add("Product", typeof(string));
            counts.Columns.Add(XmlSeatCountInformationNames.PRODUCTDISPLAYNAME, typeof(string));
            counts.Columns.Add(XmlSeatCountInformationNames.TYPEDISPLAYNAME, typeof(string));
            counts.Columns.Add(XmlSeatCountInformationNames.CURRENTCOUNT, typeof(int));
            counts.Columns.Add(XmlSeatCountInformationNames.MAXCOUNT, typeof(int));
            foreach (QuickLinkProduct product in ProductsUsingQuickLink())
            {
                counts.Rows.Add(product.Product.ToString(), DorsaVoProductHelper.DisplayName(product.Product),
                    DorsaVoProductHelper.LicensingSeatTypeDisplayName(product.Product, LicensingSeatType.FullFeatured), 0, 0);
            }

            DataTable usedSeats = dataSet.Tables.Add("UsedSeats");
            usedSeats.Columns.Add("Product", typeof(string));
            usedSeats.Columns.Add("AccessType", typeof(string));
            usedSeats.Columns.Add("TimesInUse", typeof(int));
            usedSeats.Columns.Add("LicenseCount", typeof(int));
            return dataSet;
        }

        /// <summary>
        /// The products the employee screen makes role tabs for (EmployeeUserControl reads table
        /// Employee, column RoleProduct), each with its seats taken: none, as the hub holds no licence.
        /// </summary>
        private DataSet SeatProductsDataSet()
        {
            var dataSet = new DataSet();
            DataTable table = dataSet.Tables.Add(EmployeeTable);
            table.Columns.Add(RoleProductColumn, typeof(string));
            table.Columns.Add("SeatsTaken", typeof(int));
            foreach (QuickLinkProduct product in ProductsUsingQuickLink())
            {
                table.Rows.Add(product.Product.ToString(), 0);
            }

            return dataSet;
        }

        private DataSet LockedLicensesDataSet()
        {
            var dataSet = new DataSet();
            DataTable table = dataSet.Tables.Add("LockedLicenses");
            table.Columns.Add("Product", typeof(string));
            table.Columns.Add("Database", typeof(string));
            table.Columns.Add("LockReason", typeof(string));
            table.Columns.Add("Locked", typeof(DateTime));
            return dataSet;
        }

        /// <summary>
        /// The products with licensed seats, from the project's own product helper: each that has a
        /// full-featured seat type, with its borrowing and login-name rules.
        /// </summary>
        private static List<QuickLinkProduct> ProductsUsingQuickLink()
        {
            return Enum.GetValues(typeof(Product)).Cast<Product>().Distinct()
                .Where(product => DorsaVoProductHelper.HasLicensingSeatType(product, LicensingSeatType.FullFeatured))
                .Select(product => new QuickLinkProduct
                {
                    Product = product,
                    BorrowedSeatsAllowed = DorsaVoProductHelper.BorrowedSeatsAllowed(product),
                    ForceUniqueLoginName = DorsaVoProductHelper.ForceUniqueLoginName(product)
                })
                .ToList();
        }

        #endregion

        #region Employees and roles

        private DataSet EmployeesDataSet()
        {
            var dataSet = new DataSet();
            lock (sync)
            {
                dataSet.Tables.Add(employees.Tables[EmployeeTable].Copy());
            }

            return dataSet;
        }

        private DataSet UserRolesDataSet()
        {
            var dataSet = new DataSet();
            lock (sync)
            {
                dataSet.Tables.Add(employees.Tables[RoleTable].Copy());
            }

            return dataSet;
        }

        /// <summary>
        /// The studio sends its whole employee table back: rows it marked deleted are dropped, new
        /// rows get the next ID, and the table replaces the hub's.
        /// </summary>
        private int SaveEmployees(DataSet received)
        {
            DataTable table = received.Tables[EmployeeTable];
            if (table == null)
            {
                throw new InvalidDataException("The employee data set has no Employee table.");
            }

            DataTable saved = table.Clone();
            int nextId = table.Rows.Cast<DataRow>().Where(row => row[EmployeeIdColumn] != DBNull.Value).Select(row => Convert.ToInt32(row[EmployeeIdColumn])).DefaultIfEmpty(0).Max() + 1;
            foreach (DataRow row in table.Rows)
            {
                if (row.RowState == DataRowState.Deleted || (table.Columns.Contains(EmployeeIsDeletedColumn) && row[EmployeeIsDeletedColumn] != DBNull.Value && Convert.ToBoolean(row[EmployeeIsDeletedColumn])))
                {
                    continue;
                }

                DataRow copy = saved.Rows.Add(row.ItemArray);
                if (copy[EmployeeIdColumn] == DBNull.Value || Convert.ToInt32(copy[EmployeeIdColumn]) <= 0)
                {
                    copy[EmployeeIdColumn] = nextId++;
                }

                if (copy[EmployeeUniqueIdColumn] == DBNull.Value)
                {
                    copy[EmployeeUniqueIdColumn] = Guid.NewGuid();
                }
            }

            saved.AcceptChanges();
            lock (sync)
            {
                employees.Tables.Remove(EmployeeTable);
                employees.Tables.Add(saved);
                SaveState();
            }

            return saved.Rows.Count;
        }

        #endregion

        #region Tech support and bug reports

        private int StoreTechSupportRequest(RequestTechSupportPayload request)
        {
            lock (sync)
            {
                int number = state.TechSupportRequests.Select(r => r.Number).DefaultIfEmpty(0).Max() + 1;
                string screenShotFile = string.Empty;
                if (!string.IsNullOrEmpty(request.ScreenShotBase64))
                {
                    screenShotFile = string.Format("TechSupport{0}.png", number);
                    File.WriteAllBytes(Path.Combine(dataDirectory, screenShotFile), Convert.FromBase64String(request.ScreenShotBase64));
                }

                state.TechSupportRequests.Add(new StoredTechSupportRequest
                {
                    Number = number,
                    Received = DateTime.Now,
                    Product = request.Product,
                    ProductVersion = request.ProductVersion,
                    ContactName = request.ContactName,
                    ContactEMail = request.ContactEMail,
                    ContactPhone = request.ContactPhone,
                    IsLicenseIssue = request.IsLicenseIssue,
                    Message = request.Message,
                    ClientComputerName = request.ClientComputerName,
                    ClientDomainName = request.ClientDomainName,
                    ClientAddress = request.ClientTcpIpAddress,
                    TimeZoneName = request.TimeZoneName,
                    ScreenShotFile = screenShotFile
                });
                SaveState();
                return number;
            }
        }

        private void StoreBugReport(SendBugReportPayload report)
        {
            lock (sync)
            {
                state.BugReports.Add(new StoredBugReport
                {
                    Received = DateTime.Now,
                    Product = report.Product,
                    ProductVersion = report.ProductVersion,
                    ClientComputerName = report.ClientComputerName,
                    Message = report.Message,
                    StackTrace = report.StackTrace,
                    TechnicalDetails = report.TechnicalDetails,
                    OSVersion = report.OSVersion
                });
                SaveState();
            }
        }

        #endregion
    }
}
