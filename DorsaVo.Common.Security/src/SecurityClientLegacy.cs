/*
 * Implements ISecurityClient for a legacy license server reached over a blocking socket on the
 * loopback address, port 20202. Only opening and closing communication and reporting server
 * version 1 work; every other member throws. TryToOpenCommunication makes a client key, connects,
 * sends the init message from LegacyClientServerMessage and reads the first reply field as the
 * server key. Both keys are kept in fields for the lifetime of the instance.
 */
namespace DorsaVo.Common.Security
{
    using DorsaVo.Common.Interface;
    using DorsaVo.Common.Interface.Security;
    using DorsaVo.Common.Tools;
    using System;
    using System.Net;

    public class SecurityClientLegacy : ISecurityClient
    {
        /// <summary>
        /// Set again on each open attempt and sent inside the init message.
        /// </summary>
        private int clientKey;
        /// <summary>
        /// Taken from the first field of the init reply. It is reset to 0 when connecting, sending
        /// or parsing returns false.
        /// </summary>
        private int serverKey;
        private SocketBlockingWrapper socket;

        public SecurityClientLegacy()
        {
            // One socket wrapper per client, used by both TryToOpenCommunication and
            // CloseCommunication.
            this.socket = new SocketBlockingWrapper();
        }

        public void CloseCommunication()
        {
            this.socket.Close();
        }

        public bool GetCompanyID(out int companyID, out int companySubID)
        {
            throw new Exception("Not Implemented for legacy server");
        }

        private int GetClientKey(Product product)
        {
            // The product is ignored. The key is the hash of the current UTC time, so it depends
            // only on the moment of the call.
            return DateTime.UtcNow.GetHashCode();
        }

        public int GetMaxNumberOfSeats(SeatType seatType)
        {
            throw new Exception("Not Implemented for legacy server");
        }

        public int GetNumberOfAvailableSeats(SeatType seatType)
        {
            throw new Exception("Not Implemented for legacy server");
        }

        public int GetServerVersion()
        {
            return 1;
        }

        public SeatType GetUserSeatType()
        {
            throw new Exception("Not Implemented for legacy server");
        }

        private string GetServerHost()
        {
            return IPAddress.Loopback.ToString();
        }

        private int GetServerPort()
        {
            return 20202;
        }

        public bool IsCompanyWideOptionEnabled(string option)
        {
            throw new Exception("Not Implemented for legacy server");
        }

        public bool IsCompanyWideOptionEnabled(int optionOrd)
        {
            throw new Exception("Not Implemented for legacy server");
        }

        public bool IsUserLoggedIn(out string errorOrWarning)
        {
            throw new Exception("Not Implemented for legacy server");
        }

        public bool TryToBorrowASeat(string borrowedByUserName, int borrowedForNumberOfDays, string borrowedForTargetServerID, string borrowedFromSeatID, SeatType seatType, out string errorOrWarning)
        {
            throw new Exception("Not Implemented for legacy server");
        }

        public bool TryToFreeUserSeat(out string errorMessage)
        {
            throw new Exception("Not Implemented for legacy server");
        }

        public bool TryToGetUserSeat(SeatType requestedSeatType, out SeatType obtainedSeatType, out string errorOrWarning)
        {
            throw new Exception("Not Implemented for legacy server");
        }

        public bool TryToOpenCommunication(Product product, string applicationTitle, string userLoginName, out string errorMessage)
        {
            errorMessage = "";
            this.clientKey = this.GetClientKey(product);
            bool flag = false;
            string lineToParse = "";
            try
            {
                // The && short-circuits, so the init message is sent only after a successful
                // connect, and errorMessage holds the output of the last call made.
                if (this.socket.TryToConnect(this.GetServerHost(), this.GetServerPort(), out errorMessage) && this.socket.TryToGetInformation(LegacyClientServerMessage.CreateInitMessageToSendToServer(this.clientKey, product), out lineToParse, out errorMessage))
                {
                    // Passing the field as the out argument writes serverKey directly. Only the
                    // first reply field is read, and the rest of the reply is discarded.
                    flag = LegacyClientServerMessage.PullOutNextDelimiterRawInt(ref lineToParse, out this.serverKey);
                }
                else
                {
                    flag = false;
                }
                if (!flag)
                {
                    this.serverKey = 0;
                }
            }
            catch (Exception exception)
            {
                // An exception from the socket or parsing becomes a false result carrying the
                // exception's message. serverKey is not reset on this path.
                errorMessage = exception.Message;
                flag = false;
            }
            return flag;
        }

        public bool TryToReturnABorrowedSeat(string borrowedForTargetServerID, string borrowedFromSeatID, SeatType seatType, out string errorOrWarning)
        {
            throw new Exception("Not Implemented for legacy server");
        }
    }
}
