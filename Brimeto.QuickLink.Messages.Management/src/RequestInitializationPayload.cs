using System;
using DorsaVo.Common.Interface;
using DorsaVo.Common.Interface.Security;
using DorsaVo.Common.Services;
using DorsaVo.Common.Tools;
using Brimeto.QuickLink.Core;

namespace Brimeto.QuickLink.Messages.Management
{
    /// <summary>
    /// A client/agent sends this message to the Hub to initiate the client/agent and register the event
    /// handler with the hub.  
    /// </summary>
    public class RequestInitializationPayload : RequiredAgentsPayload, ISeatInformation, IUniqueConnectionID
    {
        /// <summary>
        /// version and the three ints are two views of one value; the getters below fill each from
        /// the other when it is still zero.
        /// </summary>
        System.Version version;
        Int32 versionBuild, versionMajor, versionMinor;

        /// <summary>
        /// Class constructor
        /// </summary>
        public RequestInitializationPayload()
            : base()
        {
            // Runs first so the connection ID fields have defaults before anything reads them.
            UniqueConnectionIdHelper.FillDefaultValues(this);

            AccessType = AccessType.Unknown;
            ProductLoginName = String.Empty;
            SeatType = SeatType.Unknown;
            Database = String.Empty;
            ProductVersion = String.Empty;
            // Runs after the defaults above, so a Module held in the shared state takes precedence
            // over an empty one.
            GetStateValues();

            // Goes through the Version setter; a new Version() has Major 0, so the getter can
            // still build it from the three ints once they are read in.
            Version = new Version();
        }

        /// <summary>
        /// Type of access level requested.
        /// </summary>
        public AccessType AccessType { get; set; }

        /// <summary>
        /// Computer name where the client/agent initiatiated using QuickLink.
        /// </summary>
        [XmlPayload(ElementName = "ClientComputerName")]
        public string ComputerName { get; set; }

        /// <summary>
        /// Database name requested to be accessed by the client/agent.
        /// </summary>
        [XmlPayload()]
        public string Database { get; set; }

        /// <summary>
        /// Windows domain of where the client/agent is initialized.
        /// </summary>
        [XmlPayload(ElementName = "ClientDomainName")]
        public string DomainName { get; set; }

        /// <summary>
        /// IP Address, if supported, of the agent/client that received the InitializationResponse request.
        /// </summary>
        [XmlPayload(ElementName = "Listener", AttributeName = "Address")]
        public string ListenerAddress { get; set; }

        /// <summary>
        /// Port for Listener to receive agent commands
        /// </summary>
        [XmlPayload(ElementName = "Listener", AttributeName = "Port")]
        public Int32 ListenerPort { get; set; }

        /// <summary>
        /// The Product module such as GPSError.Vce, GPSError.Office, etc
        /// </summary>
        [XmlPayload()]
        public string Module { get; set; }

        /// <summary>
        /// Identification of product 
        /// </summary>
        [XmlPayload()]
        public Product Product { get; set; }

        /// <summary>
        /// User name to be used when attempting to login to product
        /// </summary>
        [XmlPayload()]
        public string ProductLoginName { get; set; }

        /// <summary>
        /// Returns the client/agents version that is exposed is tags format, 1.1.2.3.
        /// Spec version,major.minor.fix/hardfix.
        /// </summary>
        public string ProductVersion
        {
            // The setter discards its value, so this text is always derived from Version; with no
            // Version it reads as 1.0.0.0.
            get
            {
                if (Version == null)
                    return "1.0.0.0";

                return Version.ToString();
            }
            set
            {

            }
        }

        /// <summary>
        /// Type of seat being used such as Floating or 
        /// </summary>
        [XmlPayload()]
        public SeatType SeatType { get; set; }

        /// <summary>
        /// Returns the client/agents version that is exposed is internal Version class format.
        /// </summary>
        public Version Version
        {
            get
            {
                // Only a zero major is taken as unset. With ints 3, 2, 7 it becomes 3.2.7; if
                // versionMajor is still zero the current version is returned unchanged.
                if (version.Major == 0)
                {
                    if (versionMajor <= 0)
                        return version;

                    // A two-part version is sent with build -1.
                    this.version = versionBuild < 0
                        ? new Version(versionMajor, versionMinor)
                        : new Version(versionMajor, versionMinor, versionBuild);
                }
                return version;
            }
            set
            {
                version = value;
            }
        }

        /// <summary>
        /// Client/agent build 
        /// </summary>
        [XmlPayload(ElementName = "Version", AttributeName = "Build")]
        public Int32 VersionBuild
        {
            get
            {
                // A zero build is refilled from Version, so an explicit build of 0 cannot be kept
                // once Version has a nonzero build.
                if (versionBuild == 0)
                    versionBuild = Version.Build;

                return versionBuild;
            }
            set { versionBuild = value; }
        }

        /// <summary>
        /// Client/agent major version 
        /// </summary>
        [XmlPayload(ElementName = "Version", AttributeName = "MajorVersion")]
        public Int32 VersionMajor
        {
            get
            {
                // Same rule as VersionBuild: zero means unset and is replaced by Version.Major.
                if (versionMajor == 0)
                    versionMajor = Version.Major;

                return versionMajor;
            }
            set { versionMajor = value; }
        }

        /// <summary>
        /// Client/agent minor version 
        /// </summary>
        [XmlPayload(ElementName = "Version", AttributeName = "MinorVersion")]
        public Int32 VersionMinor
        {
            get
            {
                // Unlike Build and Major, this guards against a null Version before reading Minor.
                if (versionMinor == 0)
                {
                    if (Version != null)
                        versionMinor = Version.Minor;
                }

                return versionMinor;
            }
            set { versionMinor = value; }
        }

        /// <summary>
        /// Client/agent build 
        /// </summary>
        [XmlPayload(ElementName = "Version", AttributeName = "ProductID", XmlType = typeof(Int32))]
        public Product VersionProduct
        {
            // Read-only alias of Product, written as the ProductID attribute of the Version
            // element as an int.
            get
            {
                return Product;
            }
        }

        /// <summary>
        /// Windows login name of user.
        /// </summary>
        public string WindowsLoginName { get; set; }

        #region ISeatInformation

        /// <summary>
        /// Clones the values from ISeatInformation sent as argument to the payload.
        /// </summary>
        /// <param name="cloneFrom">The values of ISeatInformation that need to populated for the payload.</param>
        public void CloneSeatInformation(ISeatInformation cloneFrom)
        {
            SeatInformationHelper.Clone(this, cloneFrom);
        }
        #endregion

        #region IUniqueConnectionID

        /// <summary>
        /// Copies the values of the IUniqueConnectionID sent as argument to the payload.
        /// </summary>
        /// <param name="cloneFrom">The values that need to update the IUniqueConnectionID
        /// of the agent from the hub's connected client/agent information.</param>
        public void CloneUniqueConnectionID(IUniqueConnectionID cloneFrom)
        {
            UniqueConnectionIdHelper.Clone(this, cloneFrom);
        }

        /// <summary>
        /// Validates that the UniqueConnectId passed to the method is the same as the 
        /// one maintained within the payload
        /// </summary>
        /// <param name="compareTo">UniqueConnectionId to compare against</param>
        /// <returns>True if UniqueConnectionId are considered equal, 
        /// otherwise false.</returns>
        public bool IsUniqueConnectionIDEqualTo(IUniqueConnectionID compareTo)
        {
            return UniqueConnectionIdHelper.Compare(this, compareTo);
        }
        #endregion

        /// <summary>
        /// Gets the state values like the module if it has been populated
        /// in the already initialized state mechanism like in that of Office.
        /// </summary>
        private void GetStateValues()
        {
            // The state service may not be registered; with no state Module keeps its default.
            var state = CreationFactory.Factory.Get<IState>();

            if (state == null)
                return;

            if (state.Contains("Module"))
            {
                Module = state.GetState<string>("Module");
            }
        }
    }
}
