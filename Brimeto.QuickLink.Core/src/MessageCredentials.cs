/*
 * Holds the sender identity and licensing details that travel with a message: customer numbers,
 * license number, type and owner, hub name, and the local computer name, user domain and IP
 * address. The values arrive in one of three ways. Initialize reads them from the shared state
 * model and the local environment, FromXml reads them from a message document through
 * MessageCredentialsHelper, and Clone copies them from another instance. The three machine-related
 * properties fill themselves from the local environment on first read whenever their stored value
 * is null or empty. They come back empty only if that lookup itself yields nothing.
 */
using System.Linq;
using System.Xml.Linq;
using DorsaVo.Common.Interface;
using DorsaVo.Common.Security;
using DorsaVo.Common.Services;
using DorsaVo.Common.Tools;
using Brimeto.QuickLink.Core.Properties;

namespace Brimeto.QuickLink.Core
{
    public class MessageCredentials
    {
        // Members
        private string computerName = null;
        private string domainName = null;
        private IMessage owner;
        private string tcpipAddress = null;

        public MessageCredentials(IMessage owner)
        {
            this.owner = owner;
        }

        // Properties
        public string ComputerName 
        {
            // Null and empty both trigger the lookup, so assigning an empty string does not clear
            // the value. The next read replaces it with EnvironmentHelper.MachineName and caches
            // that.
            get 
            {
                if (string.IsNullOrEmpty(computerName))
                {
                    computerName = EnvironmentHelper.MachineName;
                }
                return computerName;
            }
            set { computerName = value; }
        }

        public string CustomerID { get; set; }
        public string BrimetoCustomerNumber { get; set; }
        public string BrimetoCustomerID { get; set; }
        public string DomainName
        {
            get 
            {
                // Follows the same lazy rule as ComputerName, using the current user's domain.
                if (string.IsNullOrEmpty(domainName))
                {
                    domainName = EnvironmentHelper.UserDomainName;
                }
                return domainName;
            }
            set { domainName = value; }
        }
        public string HubName { get; set; }
        public long License { get; set; }
        public UniLicenseType LicenseType { get; set; }
        public long OwnerID { get; set; }
        public string TcpipAddress
        {
            get 
            {
                // Follows the same lazy rule, and the address returned by IPSocketHelperInternet
                // is cached as its string form.
                if (string.IsNullOrEmpty(tcpipAddress))
                {
                    tcpipAddress = IPSocketHelperInternet.GetIPAddress().ToString();
                }
                return tcpipAddress; 
            }
            set { tcpipAddress = value; }
        }

        /// <summary>
        /// BrimetoCustomerID is not copied, so the target keeps its own value. Reading
        /// ComputerName, DomainName and TcpipAddress from the source can fill them from the local
        /// machine if they were empty there.
        /// </summary>
        public void Clone(MessageCredentials sourceCredentials)
        {

            BrimetoCustomerNumber = sourceCredentials.BrimetoCustomerNumber;
            ComputerName = sourceCredentials.ComputerName;
            CustomerID = sourceCredentials.CustomerID;
            DomainName = sourceCredentials.DomainName;
            License = sourceCredentials.License;
            LicenseType = sourceCredentials.LicenseType;
            OwnerID = sourceCredentials.OwnerID;
            TcpipAddress = sourceCredentials.TcpipAddress;
            HubName  = sourceCredentials.HubName;
        }

        public void FromXml(XDocument document)
        {
            // Every field, BrimetoCustomerID included, is overwritten from the document. If a
            // helper yields null or empty for ComputerName, DomainName or TcpipAddress, the
            // getters later substitute this machine's values, so credentials read from XML can
            // show local data for those three.
            this.BrimetoCustomerNumber = MessageCredentialsHelper.GetBrimetoCustomerNumber(document);
            this.BrimetoCustomerID = MessageCredentialsHelper.GetBrimetoCustomerID(document);
            this.ComputerName = MessageCredentialsHelper.GetComputerName(document);
            this.CustomerID = MessageCredentialsHelper.GetCustomerID(document);
            this.DomainName = MessageCredentialsHelper.GetDomainName(document);
            this.License = MessageCredentialsHelper.GetLicense(document);
            this.LicenseType = MessageCredentialsHelper.GetLicenseType(document);
            this.OwnerID = MessageCredentialsHelper.GetOwnerID(document);
            this.TcpipAddress = MessageCredentialsHelper.GetTcpipAddress(document);
            HubName = MessageCredentialsHelper.GetHubNameAddress(document);
        }

        public void Initialize()
        {
            // Customer and license data come from the state model registered with CreationFactory.
            // Without that model, those fields keep whatever values the instance already had and
            // only a develop-level log entry is written.
            var stateModel = CreationFactory.Factory.GetInterfacedInstance<IState>();
            if (stateModel != null)
            {
                var customerInfo = stateModel.GetState<CustomerNumber>("CustomerNumber");
                // When no customer record is stored, CustomerID and both Brimeto customer fields
                // are left unchanged.
                if (customerInfo != null)
                {
                    CustomerID = customerInfo.DorsaVoCustomerNumber();
                    BrimetoCustomerNumber = customerInfo.BrimetoNumber;
                    BrimetoCustomerID = customerInfo.BrimetoID;
                }
                else
                {
                    customerInfo = CustomerNumber.Unregistered;
                }

                var uniLicense = stateModel.GetState<UniLicense>("UniLicense.Current");
                if (uniLicense != null)
                {
                    License = uniLicense.UniLicenseNumber;
                    LicenseType = uniLicense.UniLicenseType;
                    OwnerID = uniLicense.OwnerID;
                }
                else
                {
                    // Without a current license the credentials fall back to a temporary license
                    // numbered 0, owned by the machine ID.
                    License = 0;
                    OwnerID = UniLicense.LicenseMachineID;
                    LicenseType = UniLicenseType.Temporary;
                }
                // HubName is overwritten from state whether or not the customer and license
                // lookups found anything.
                HubName = stateModel.GetState<string>("HUBName");
            }
            else
            {
                EventBroker.Log("No state model to get stuff from.", LoggerLevel.DEVELOP);
            }

            // TCPIP, domain and computer name - mandatory, so just get it from the source

            ComputerName = EnvironmentHelper.MachineName;
            // ComputerName above and these two lines run on every call, so they replace any
            // earlier values instead of waiting for the lazy getters.
            DomainName = EnvironmentHelper.UserDomainName;
            TcpipAddress = IPSocketHelperInternet.GetIPAddress().ToString();
        }

        public void Initialize(UniLicense uniLicense)
        {
            // Runs the full state-based setup first, then overrides license and customer fields
            // from the given license; BrimetoCustomerID and OwnerID still come from state.
            Initialize();
            // A null license throws here, after the state-based Initialize has already changed the
            // fields.
            LicenseType = uniLicense.UniLicenseType;
            BrimetoCustomerNumber = uniLicense.CustomerNumber.BrimetoNumber;
            License = uniLicense.UniLicenseNumber;
            CustomerID = uniLicense.CustomerNumber.DorsaVoCustomerNumber();
        }
    }
}
