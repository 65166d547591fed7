using System;
using System.Data;

namespace Brimeto.QuickLink.Core
{
    /// <summary>
    /// This provides methods to process seat information on the hub.
    /// </summary>
    public interface IQuickLinkServerDatabaseAccess
    {
        /// <summary>
        /// Provide a time when a computer could lose its network and still maintain connection. Otherwise if the user pulls his network cable or disables his wireless and doesn't have
        /// a short grace period she'd lose her seat just like that.
        /// </summary>
        /// <returns>
        /// Time in seconds
        /// </returns>
        int IPAddressGracePeriod();
        /// <summary>
        /// Gets or sets the last time that something like a seat was checked among other things that require the server to sync up.
        /// </summary>
        DateTime? LastValidationCodeSyncDate { get; set; }
        /// <summary>
        /// Set or gets the last time that the product versions were checked for the auto update agent.
        /// </summary>
        DateTime LastClearCheckProductVersionDate { get; set; }
        /// <summary>
        /// Gets the customer ID
        /// </summary>
        int CustomerID { get; }
        /// <summary>
        /// Gets the sub customer ID number (legacy)
        /// </summary>
        int CustomerSubID { get; }
        /// <summary>
        /// Gets the license number
        /// </summary>
        int LicenseNumber { get; }
        /// <summary>
        /// Gets the type of license we are deploying. Normal, Temporary or Borrowed were licenses are lent to machines temporarily for mobile use.
        /// </summary>
        UniLicenseType LicenseType { get; }
        /// <summary>
        /// Sets the name of the hub.
        /// </summary>
        /// <param name="serverName">
        /// The name of the hub
        /// </param>
        void SetQuickLinkServerName(string serverName);
        /// <summary>
        /// Gets the name of the hub
        /// </summary>
        /// <returns></returns>
        string GetQuickLinkServerName();
        /// <summary>
        /// Gets the validation alpha numeric string
        /// </summary>
        /// <returns name="hash">
        /// An alphanumeric string that is a validation code
        /// </returns>
        string GetLicenseValidationCode();
        /// <summary>
        /// Clears the license validation code to null.
        /// </summary>
        void ClearLicenseValidationCode();
        /// <summary>
        /// Sets the encoded validation code string
        /// </summary>
        /// <param name="newHash">
        /// The encoded alphanumeric validation string
        /// </param>
        void SetLicenseValidationCode(string newHash);
        /// <summary>
        /// Gets the employee table.
        /// </summary>
        /// <returns></returns>
        DataSet GetEmployees();
        /// <summary>
        /// Gets the users, supervisors,and admin table.
        /// </summary>
        /// <returns></returns>
        DataSet GetUserRoles();
        /// <summary>
        /// Synchronises the employeesDataSet to the master employee password file.
        /// </summary>
        /// <param name="employeesDataset">
        /// The dataset to synchronize to the master file.
        /// </param>
        void UpdateEmployees(DataSet employeesDataset);
        /// <summary>
        /// Clears the Brimeto license file. This would only be used in special circumstances when Brimeto decides to clear the registration.
        /// </summary>
        void ClearLicensingInformation();
        /// <summary>
        /// This is not a security breach. In the current application the administrator is required to obtain the MachineURL of the hub. To do this he is required to 
        /// right click on the tray icon. Since he can get to the machine information he has already demonstrated that he is authorized to change this password.
        /// </summary>
        /// <returns>
        /// False if not possible
        /// </returns>
        bool RecoverAdminPassword();
        /// <summary>
        /// Resets the network-loss grace period state.
        /// </summary>
        void ClearIPAddressGracePeriod();
        /// <summary>
        /// Do we still give this computer some time to stay connected when the network was disrupted.
        /// </summary>
        /// <returns>
        /// True if we haven't passed the grace period
        /// </returns>
        bool IsInIPAddressGracePeriod();
        /// <summary>
        /// Starts the internal state to passed in by the ipAddressGracePeriod function.
        /// </summary>
        /// <returns>
        /// True if the ipAddressGracePeriod is greater than 0
        /// </returns>
        bool InitializeIPAddressGracePeriod();

        /// <summary>
        /// This saves off the customer id
        /// </summary>
        /// <param name="customerID">
        /// The new customer ID
        /// </param>
        /// <param name="customerSubID">
        /// Legacy - ignored
        /// </param>
        /// <param name="uniLicenseNumber">
        /// The unilicense number
        /// </param>
        /// <param name="uniLicenseType">The type of license</param>
        void SetCustomerInfo(int customerID, int customerSubID, int uniLicenseNumber, UniLicenseType uniLicenseType);

        /// <summary>
        /// Tell the the auto agent to clear it's version checking and check again.
        /// </summary>
        void ClearCheckProductVersions();
    }
}
