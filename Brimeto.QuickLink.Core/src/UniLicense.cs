namespace Brimeto.QuickLink.Core
{
	using System;
	using System.Net;
	using Newtonsoft.Json;
	using System.IO;
	using System.Linq;
	using System.Xml.Linq;
	using DorsaVo.Common.Interface;
	using DorsaVo.Common.Security;
	using DorsaVo.Common.Services;
	using DorsaVo.Common.Tools;

	/// <summary>
	/// This class holds the information from the unified license file.
	/// 
	/// Here is a sample Unified License File:
	/// <UnifiedLicenseFile>
	///		<BasicInformation AllowOffLineIPAddressChange="" NoConnectionToQuickLinkCentral="" UnifiedLicenseNumber="4000" Version="5.4.3.3" UnifiedLicenseType="Temporary" />
	///		<CompanyInformation>
	///		  <CustomerNumber Number="1234567" SubNumber="1" BillingType="ServiceFees" FirstYearLicenseFees="2035.11" />
	///		  <OwnerID>634572959508677259</OwnerID>
	///		  <LicenseCreationMethod>Internet</LicenseCreationMethod>
	///		  <IPAddress>10.2.1.38</IPAddress>
	///		  <ComputerName>Computer1Name</ComputerName>
	///		  <DomainName>Trader</DomainName>
	///		</CompanyInformation>
	///		<CompanyWideOptions>
	///		  <CompanyWideOption Name="QuickLinkHubMessageSinkMaxRetries" Value="3" />
	///		</CompanyWideOptions>
	///		<PowerPlanLicense FrameworkSeats="3" DevelopmentSeats="3" ServerSeats="false" BackupServerSeats="false" TestServerSeats="false" Expiration="800" />
	///		<DorsaVoLicense Eligible="true">
	///		  <FrameworkLicense>
	///			<Seats>
	///			  <Seat Version="402" Type="CLIENT" SeatNumber="1" LicenseNumber="1234567-0001-F1" ExpirationNumber="7500" Comments="" />
	///			  <Seat Version="402" Type="CLIENT" SeatNumber="2" LicenseNumber="1234567-0002-F1" ExpirationNumber="7500" Comments="" />
	///			  <Seat Version="405" Type="CLIENT" SeatNumber="3" LicenseNumber="1234567-0003-F1" ExpirationNumber="7540" Comments="" />
	///			  <Seat Version="510" Type="DEVELOPMENT" SeatNumber="4" LicenseNumber="1234567-0004-F1" ExpirationNumber="7650" Comments="" />
	///			</Seats>
	///		  </FrameworkLicense>
	///		</DorsaVoLicense>
	///		<DeviceInformations>
	///		  <DeviceInformation DeviceNumber="1903" Expiration="7430">
	///			<Licenses>
	///			  <DeviceLicense Application="DorsaVo_Configurator" LicenseNumber="1" VersionRange="205T-400" ExpirationNumber="7430" />
	///			  <DeviceLicense Application="DorsaVo_Lonestar" LicenseNumber="1" VersionRange="205T-400" ExpirationNumber="7430" />
	///			  <DeviceLicense Application="DorsaVo_MetaQuick" LicenseNumber="1" VersionRange="205T-400" ExpirationNumber="7430" />
	///		  </Licenses>
	///		</DeviceInformation>
	///		<DeviceInformation DeviceNumber="5703" Expiration="7650">
	///		  <Licenses>
	///			<DeviceLicense Application="DorsaVo_Configurator" LicenseNumber="1" VersionRange="205T-400" ExpirationNumber="7430" />
	///			<DeviceLicense Application="DorsaVo_Lonestar" LicenseNumber="1" VersionRange="205T-400" ExpirationNumber="7430" />
	///			<DeviceLicense Application="DorsaVo_MetaQuick" LicenseNumber="1" VersionRange="205T-400" ExpirationNumber="7430" />
	///		  </Licenses>
	///		</DeviceInformation>
	///	  </DeviceInformations>
	///	</UnifiedLicenseFile>
	/// </summary>
	public class UniLicense
	{
		/// <summary>
		/// Resolved once in the constructor from the creation factory, so every instance shares
		/// whatever binding the factory holds at construction time.
		/// </summary>
		readonly ILocalization localization;
		readonly IState state;
		/// <summary>
		/// Left null until IP validation first needs it, and only filled in when the factory has a
		/// binding for the server data access interface.
		/// </summary>
		IQuickLinkServerDatabaseAccess serverDataAccess;

		public UniLicense()
		{
			// The constructor depends on the creation factory being set up already, so building a
			// UniLicense before the factory bindings exist fails here.
			localization = CreationFactory.Factory.GetInterfacedInstance<ILocalization>();
			state = CreationFactory.Factory.GetInterfacedInstance<IState>();
		
			Devices = new DeviceInformationList();
			Seats = new SeatInformationList();
			LentSeats = new LentSeatsList();
			// Company options come from the factory rather than a plain new, unlike the device,
			// seat and lent seat lists above.
			CompanyOptions = CreationFactory.Factory.Get<CompanyWideOptionList>();
			// Defaults are read from the local machine, so a freshly built instance describes this
			// computer; the parameterless ValidateLicense relies on that.
			InitializeDefaults();
		}

		/// <summary>
		/// Flag for offline IP address change. 
		/// </summary>
		public bool AllowOffLineIPAddressChange { get; set; }

		/// <summary>
		/// Flag that there is no connection to the QuickLink central.
		/// </summary>
		public bool NoConnectionToQuickLinkCentral { get; set; }

		/// <summary>
		/// Name of company given when purchased license.
		/// </summary>
		public string CompanyName { get; set; }

		/// <summary>
		/// All the different company wide options. 
		/// </summary>
		public CompanyWideOptionList CompanyOptions { get; set; }

		/// <summary>
		/// Name of the computer this license is tied to.
		/// </summary>
		public string ComputerName { get; set; }

		/// <summary>
		/// Compnay Customer number.
		/// </summary>
		public CustomerNumber CustomerNumber { get; set; }

		/// <summary>
		/// The Utc delta date in the license.
		/// </summary>
		public DateTime? DeltaDateUtc { get; set; }

		/// <summary>
		/// List of Device licenses.
		/// </summary>
		public DeviceInformationList Devices { get; set; }

		/// <summary>
		/// Domain name this license is tied to.
		/// </summary>
		public string DomainName { get; set; }

		/// <summary>
		/// Default file name.
		/// </summary>
		public static string FileName
		{
			get
			{
				// The file lives under the common application data folder for QuickLink, so every
				// user on the machine reads and writes the same license file.
				return PathHelper.CombinePaths(
					DorsaVoProductHelper.Path(Product.QuickLink, Environment.SpecialFolder.CommonApplicationData),
					"Licenses.qlx");
			}
		}

		/// <summary>
		/// IP Address this license is tied to.
		/// </summary>
		public IPAddress IPAddress { get; set; }

		/// <summary>
		/// Last error loading the file.
		/// </summary>
		public string LastError { get; set; }

		/// <summary>
		/// This is the last License Creation method used to regenerate the license,
		/// this is not the creation method for the license but for the license update.
		/// </summary>
		public LicenseCreationMethod LicenseCreationMethod { get; set; }

		/// <summary>
		/// Computes the current machine's ID.
		/// </summary>
		public static long LicenseMachineID
		{
			// The machine ID is computed from the license folder on each read, so it follows
			// wherever FileName points.
			get { return MachineID.GetMachineID(Path.GetDirectoryName(FileName)); }
		}

		/// <summary>
		/// The OwnerID is a computed value from the internal LicenseOwnerID that is 
		/// stored in the master Hub license server.
		/// </summary>
		public long OwnerID { get; set; }

		/// <summary>
		/// All licensed DorsaVo Seats.
		/// </summary>
		public SeatInformationList Seats { get; set; }

        /// <summary>
        /// All licensed DorsaVo Seats that are on loan.
        /// </summary>
        public LentSeatsList LentSeats { get; set; }

		/// <summary>
		/// Company License Number - unique field.
		/// </summary>
		public int UniLicenseNumber { get; set; }

		/// <summary>
		/// Type of the unified license.
		/// </summary>
		public UniLicenseType UniLicenseType { get; set; }

		/// <summary>
		/// Version number of the license - This should match the BackupServer file's version number.
		/// </summary>
		public int Version { get; set; }

		/// <summary>
		/// Populate the license from the given XML document.
		/// </summary>
		/// <param name="xmlDocument">Source of information.</param>
		/// <returns>True if successful, False if unsuccessful.</returns>
		public bool FromXml(XDocument xmlDocument)
		{
			// Cleared first so a failure message from an earlier load never survives a later
			// successful load.
			LastError = string.Empty;
			string newError = string.Empty;
			// The parsers run in this order and && stops at the first failure, so later sections
			// are never read once an earlier one fails. The basic and company steps write their
			// own LastError, while the list parsers report through newError.
			if ((InitializeBasicLicenseInformation(xmlDocument)) &&
				(InitializeCompanyInformation(xmlDocument)) &&
				(CompanyOptions.FromXml(xmlDocument, out newError)) &&
				(Devices.FromXml(xmlDocument, out newError)) &&
				(Seats.FromXml(xmlDocument, out newError)) &&
                (LentSeats.FromXml(xmlDocument, out newError)))
			{
				return true;
			}
			else
			{
				LoadLicenseStatusHelper.AddLoadLicenseStatusToList(LoadLicenseStatus.FailureLicenseFileNotFormedCorrectly);
				EventBroker.Log(Strings.Error_LicenseFileNotFormedCorrectlyCallCustomerCare, LoggerLevel.Error);
				// Lists that had already loaded before the failure are emptied, so a bad file
				// never leaves a partly filled set of seats or devices.
				ClearSeatsAndDevices();
				// This overwrites the LastError set by the basic or company step; when one of
				// those failed, no list parser ran, so newError is still empty.
				LastError = newError;
				return false;
			}
		}
		
		/// <summary>
		/// Prepare the lists for loading from XML.
		/// </summary>
		public void ClearSeatsAndDevices()
		{
			// Only the three lists are cleared; company options and the scalar fields keep their
			// values.
			Devices.Clear();
			Seats.Clear();
            LentSeats.Clear();
		}

		/// <summary>
		/// Set up the default values.
		/// </summary>
		public void InitializeDefaults()
		{
			// ---- Basic License Information ex: file version, type ---!
			AllowOffLineIPAddressChange = false;
			// Computer and domain names default to this machine, so an unloaded license compares
			// equal to the local install in ValidateLicense.
			ComputerName = EnvironmentHelper.MachineName;
			DomainName = EnvironmentHelper.UserDomainName;

			// ---- Customer Information ---!
			CustomerNumber = CustomerNumber.Unregistered;
			UniLicenseType = UniLicenseType.Temporary;

			Version = 0;
			UniLicenseNumber = 0;
			// Owner ID defaults to the local machine ID, the same value ValidateLicense compares a
			// loaded license against.
			OwnerID = LicenseMachineID;
			DeltaDateUtc = null;
			IPAddress ipAddress;
			// The result flag is not consulted; whatever the out parameter holds is stored as the
			// address.
			bool succeeded = IPSocketHelperInternet.TryGetBestIPAddress(out ipAddress);
			IPAddress = ipAddress;
			// The enum's zero value, used until a license file supplies the method.
			LicenseCreationMethod = default(LicenseCreationMethod);
		}

		/// <summary>
		/// Generate a display tree for the license.
		/// </summary>
		/// <returns>Tree object.</returns>
		public Tree<ViewLicenseInfo> ToTree()
		{
			// The top node and licenseRoot are the same object; licenseRoot is just the TreeNode
			// view used to add children.
			Tree<ViewLicenseInfo> topnode = new Tree<ViewLicenseInfo>(new ViewLicenseInfo(localization.Get<string>(Strings.License, GetType()), string.Empty));
			TreeNode<ViewLicenseInfo> licenseRoot = topnode;
			TreeNode<ViewLicenseInfo> basicInformation = licenseRoot.Children.Add(new ViewLicenseInfo(localization.Get<string>(Strings.BasicInformation, GetType()), string.Empty));
			basicInformation.Children.Add(new ViewLicenseInfo(localization.Get<string>(Strings.CompanyName, GetType()), CompanyName));
			TreeNode<ViewLicenseInfo> customerNumberTree = basicInformation.Children.Add(new ViewLicenseInfo(localization.Get<string>(Strings.CustomerNumber, GetType()), CustomerNumber.ToString()));
			basicInformation.Children.Add(new ViewLicenseInfo(localization.Get<string>(Strings.LicenseType, GetType()), UniLicenseType.ToString()));
			TreeNode<ViewLicenseInfo> uniLicenseNumberTree = basicInformation.Children.Add(new ViewLicenseInfo(localization.Get<string>(Strings.UniLicenseNumber, GetType()), UniLicenseNumber.ToString()));
			TreeNode<ViewLicenseInfo> computerNameTree = basicInformation.Children.Add(new ViewLicenseInfo(localization.Get<string>(Strings.ComputerName, GetType()), ComputerName));
			TreeNode<ViewLicenseInfo> domainNameTree = basicInformation.Children.Add(new ViewLicenseInfo(localization.Get<string>(Strings.DomainName, GetType()), DomainName));
			TreeNode<ViewLicenseInfo> ownerIdTree = basicInformation.Children.Add(new ViewLicenseInfo(localization.Get<string>(Strings.OwnerID, GetType()), OwnerID.ToString()));
			// IPAddress is converted to text here, so the tree can only be built while an address
			// is set.
			basicInformation.Children.Add(new ViewLicenseInfo(localization.Get<string>(Strings.IPAddress, GetType()), IPAddress.ToString()));
			basicInformation.Children.Add(new ViewLicenseInfo(localization.Get<string>(Strings.LicenseCreationMethod, GetType()), LicenseCreationMethod.ToString()));
			TreeNode<ViewLicenseInfo> dorsaVoUniVersion = basicInformation.Children.Add(new ViewLicenseInfo(localization.Get<string>(Strings.DorsaVoUniVersion, GetType()), Version.ToString()));
			TreeNode<ViewLicenseInfo> companyOptions = licenseRoot.Children.Add(new ViewLicenseInfo(localization.Get<string>(Strings.CompanyOptions, GetType()), string.Empty));
			// Company options are placed under their own heading node, whereas seats and lent
			// seats add their nodes straight under the root.
			CompanyOptions.ToTree(companyOptions);
			Seats.ToTree(licenseRoot);
            LentSeats.ToTree(licenseRoot);
			TreeNode<ViewLicenseInfo> deviceListTree = licenseRoot.Children.Add(new ViewLicenseInfo(localization.Get<string>(Strings.DeviceInformations, GetType()), string.Empty));
			Devices.ToTree(deviceListTree);
			return topnode;
		}

		/// <summary>
		/// Validates the license by comparing it against the local machine install.
		/// </summary>
		/// <returns>True if validated, False otherwise.</returns>
		public bool ValidateLicense()
		{
			// A new instance holds this machine's name, domain, address and machine ID from
			// InitializeDefaults, so this checks the loaded license against the local install.
			UniLicense licenseToValidateAgainst = new UniLicense();
			return ValidateLicense(licenseToValidateAgainst);
		}

		/// <summary>
		/// Validates the license by comparing it against the given parameter (driver of the validation).
		/// </summary>
		/// <param name="licenseToValidateAgainst">License object this license by validated against.</param>
		/// <returns>True if validated, False otherwise.</returns>
		public bool ValidateLicense(UniLicense licenseToValidateAgainst)
		{
			// Cleared so a caller reading LastError after a true result never sees an older
			// failure.
			LastError = string.Empty;

			// Checks run in a fixed order and stop at the first mismatch, so only one failure
			// status is recorded per call.
			if (CheckingComputerName())
			{
				// The comparison ignores case, so "PC1" and "pc1" match.
				if (string.Compare(ComputerName, licenseToValidateAgainst.ComputerName, true) != 0)
				{
					LastError = localization.Get<string>(Strings.LicenseCouldNotVerifyComputerName, GetType());
					EventBroker.Log("License ComputerName Failed:" + licenseToValidateAgainst.ComputerName + " != " + ComputerName, LoggerLevel.Error);
					LoadLicenseStatusHelper.AddLoadLicenseStatusToList(LoadLicenseStatus.FailureComputerNameMismatch);
					return false;
				}
			}

			// The domain is always checked, unlike the computer name which depends on
			// CheckingComputerName.
			if (string.Compare(DomainName, licenseToValidateAgainst.DomainName, true) != 0)
			{
				LastError = localization.Get<string>(Strings.LicenseCouldNotVerifyDomainName, GetType());
				EventBroker.Log("License DomainName Failed:" + licenseToValidateAgainst.DomainName + " != " + DomainName, LoggerLevel.Error);
				LoadLicenseStatusHelper.AddLoadLicenseStatusToList(LoadLicenseStatus.FailureDomainNameMismatch);
				return false;
			}

			// This step can start or clear the server's IP grace period, so it has side effects
			// even when validation fails on the owner ID afterwards.
			if (!IPAddressIsValidated(licenseToValidateAgainst))
			{
				LastError = localization.Get<string>(Strings.LicenseCouldNotVerifyIPAddress, GetType());
				EventBroker.Log("License IPAddress Failed:" + licenseToValidateAgainst.IPAddress + " != " + IPAddress, LoggerLevel.Error);
				LoadLicenseStatusHelper.AddLoadLicenseStatusToList(LoadLicenseStatus.FailureIpAddressMismatch);
				return false;
			}

			// An exact numeric comparison of the owner ID from the license against the one
			// supplied by the other license.
			if (OwnerID != licenseToValidateAgainst.OwnerID)
			{
				LastError = localization.Get<string>(Strings.LicenseCouldNotVerifyOwnerID, GetType());
				EventBroker.Log("License OwnerID Failed:" + licenseToValidateAgainst.OwnerID + " != " + OwnerID, LoggerLevel.Error);
				LoadLicenseStatusHelper.AddLoadLicenseStatusToList(LoadLicenseStatus.FailureOwnerIdMismatch);
				return false;
			}

			return true;
		}

        /// <summary>
        /// Check computer name only when connected to QuickLink central and no seats are lent.
        /// </summary>
        /// <returns>True if the computer name should be checked, false if not</returns>
        private bool CheckingComputerName()
        {
            // The computer name is checked only while QuickLink Central is reachable and nothing
            // is lent out.
            if ((!NoConnectionToQuickLinkCentral) && (LentSeats.Count == 0))
            {
                // Even then the check applies only when every seat is a training seat.
                return Seats.HasOnlyTrainingSeats();
            }

            return false;
        }

		/// <summary>
		/// Determines whether an IP Address is properly validated.
		/// </summary>
		/// <param name="licenseToValidateAgainst">License object this license by validated against.</param>
		/// <returns>True if validated, False otherwise.</returns>
		private bool IPAddressIsValidated(UniLicense licenseToValidateAgainst)
		{
			bool validated = true;
			// Without a binding the field stays null and the address check is skipped entirely.
			if (CreationFactory.Factory.IsInterfaceBound<IQuickLinkServerDatabaseAccess>())
			{
				if (serverDataAccess == null)
				{
					serverDataAccess = CreationFactory.Factory.GetInterfacedInstance<IQuickLinkServerDatabaseAccess>();
				}
			}

			// If the server isn't instantiated and we are the server/client then return true!
			if (serverDataAccess == null)
			{
				// With no server data access there is nowhere to keep a grace period, so any
				// address is accepted.
				return true;
			}

			// Addresses are compared as text without case, so an IPv6 address differing only in
			// hex letter case still matches.
			if (string.Compare(IPAddress.ToString(), licenseToValidateAgainst.IPAddress.ToString(), true) != 0)
			{
				// An offline IP address change is accepted while QuickLink Central can't be reached.
				if (!AllowOffLineIPAddressChange || IPSocketHelperInternet.CanConnectToQuickLinkCentral())
				{
					// --- See if we are starting up in a grace period to reset the IP address. Start the grace period up if needed
					if (!serverDataAccess.IsInIPAddressGracePeriod())
					{
						// The first mismatch opens a grace period and still counts as validated,
						// so a changed address is accepted once before any failure.
						serverDataAccess.InitializeIPAddressGracePeriod();
					}
					else
					{
						// --- if in grace period then everything is OK
						if (!serverDataAccess.IsInIPAddressGracePeriod())
						{
							validated = false;
						}
					}
				}

				// When offline changes are allowed, any grace period is cleared after a mismatch,
				// whichever branch ran above.
				if (AllowOffLineIPAddressChange)
				{
					if (serverDataAccess != null)
					{
						serverDataAccess.ClearIPAddressGracePeriod();
					}
				}
			}
			else
			{
				// A matching address ends any grace period that was running.
				serverDataAccess.ClearIPAddressGracePeriod();
			}

			return validated;
		}

		/// <summary>
		/// Revert Base Information from the XML file.
		/// </summary>
		/// <param name="xmlDocument">Document Source</param>
		/// <returns>true if successful, false otherwise.</returns>
		private bool InitializeBasicLicenseInformation(XDocument xmlDocument)
		{
			// Only InvalidCastException and NullReferenceException are caught; other exceptions
			// from parsing leave this method and FromXml.
			bool successful = true;
			// elementName tracks the last field attempted, so the error message names the
			// attribute that was missing or malformed.
			string elementName = "BasicInformation";

			try
			{
				// --- Basic information
				XElement basicElement = xmlDocument.Element("UnifiedLicenseFile");
				// Presence alone sets these flags, so AllowOffLineIPAddressChange="" counts as
				// true, as in the sample file.
				AllowOffLineIPAddressChange = (basicElement.Attribute("AllowOffLineIPAddressChange") != null);
				NoConnectionToQuickLinkCentral = (basicElement.Attribute("NoConnectionToQuickLinkCentral") != null);

				elementName = "UnifiedLicenseNumber";
				// A missing attribute surfaces as the NullReferenceException caught below, with
				// elementName naming it.
				UniLicenseNumber = Convert.ToInt32(basicElement.Attribute("UnifiedLicenseNumber").Value);

				elementName = "Version";
				Version = Convert.ToInt32(basicElement.Attribute("Version").Value);

				elementName = "UnifiedLicenseType";
                // Parsing ignores case, so "temporary" and "Temporary" give the same type.
                UniLicenseType = EnumHelper.Parse<UniLicenseType>(basicElement.Attribute("UnifiedLicenseType").Value, true);
			}
			catch (InvalidCastException ice)
			{
				LastError = string.Format(localization.Get<string>(Strings.Exception_InvalidCastLoadingBasicInformation, GetType()), ice.Message, elementName);
				EventBroker.LogException(LastError, ice, LoggerLevel.Error);
				successful = false;
			}
			catch (NullReferenceException nre)
			{
				LastError = string.Format(localization.Get<string>(Strings.Exception_NullReferenceLoadingBasicInformation, GetType()), nre.Message, elementName);
				EventBroker.LogException(LastError, nre, LoggerLevel.Error);
				successful = false;
			}

			if (!successful)
			{
				LoadLicenseStatusHelper.AddLoadLicenseStatusToList(LoadLicenseStatus.FailureLicenseFileNotFormedCorrectlyBasicInformation);
			}

			return successful;
		}

		/// <summary>
		/// Revert Company Information from the XML file.
		/// </summary>
		/// <param name="xmlDocument">Document Source</param>
		/// <returns>true if successful, false otherwise.</returns>
		private bool InitializeCompanyInformation(XDocument xmlDocument)
		{
			bool successful = true;
			// Starts as "BasicInformation" so a failure before the first named field still reports
			// a section name.
			string elementName = "BasicInformation";

			try
			{
				// --- Customer Information
				XElement customerElement = xmlDocument.Element("UnifiedLicenseFile").Element("CompanyInformation");
				// Passed by ref so the field name reached inside InitializeCompanyNumber is the
				// one reported if it throws.
				InitializeCompanyNumber(customerElement, ref elementName);

				elementName = "CompanyName";
				XAttribute companyNameAttribute = customerElement.Attribute("CompanyName");
				if (companyNameAttribute != null)
				{
					CompanyName = companyNameAttribute.Value;
				}
				else
				{
					// A missing company name is replaced by localized text rather than failing the
					// load.
					CompanyName = localization.Get<string>(Strings.CompanyInformationWithheldFromLicenseFileDueToVersionConflict, GetType());
				}

				// The company name is published to shared state before the remaining fields are
				// parsed, so it stays set even if a later field fails.
				state.SetState(EnvironmentHelper.LicenseCompanyName, CompanyName);

				elementName = "OwnerID";
				// Owner ID is read as a 64-bit number, since values like 634572959508677259 exceed
				// the int range.
				OwnerID = Convert.ToInt64(customerElement.Element("OwnerID").Value);

				elementName = "LicenseCreationMethod";
				LicenseCreationMethod = EnumHelper.Parse<LicenseCreationMethod>(customerElement.Element("LicenseCreationMethod").Value, true);

				elementName = "IPAddress";
				string ipAddressString = customerElement.Element("IPAddress").Value;
                // The address is parsed by IPSocketHelper here, while InitializeDefaults obtains
                // it through IPSocketHelperInternet.
                IPAddress = IPSocketHelper.IPAddressParse(ipAddressString);

				elementName = "ComputerName";
				ComputerName = customerElement.Element("ComputerName").Value;

				elementName = "DomainName";
				DomainName = customerElement.Element("DomainName").Value;
			}
			catch (InvalidCastException ice)
			{
				LastError = string.Format(localization.Get<string>(Strings.Exception_InvalidCastLoadingCompanyInformation, GetType()), ice.Message, elementName);
				EventBroker.LogException(LastError, ice, LoggerLevel.Error);
				successful = false;
			}
			catch (NullReferenceException nre)
			{
				LastError = string.Format(localization.Get<string>(Strings.Exception_NullReferenceLoadingCompanyInformation, GetType()), nre.Message, elementName);
				EventBroker.LogException(LastError, nre, LoggerLevel.Error);
				successful = false;
			}

			if (!successful)
			{
				LoadLicenseStatusHelper.AddLoadLicenseStatusToList(LoadLicenseStatus.FailureLicenseFileNotFormedCorrectlyCompanyInformation); 
			}

			return successful;
		}

		private void InitializeCompanyNumber(XElement companyElement, ref string elementName)
		{
			int number;
			int subNumber;
			string billingType;
			string firstYearLicenseFees;

			// Cleared first, so if any attribute below throws, CustomerNumber stays null instead
			// of keeping the previous value.
			CustomerNumber = null;

			elementName = "Number";
			number = Convert.ToInt32(companyElement.Attribute(elementName).Value);

			elementName = "SubNumber";
			subNumber = Convert.ToInt32(companyElement.Attribute(elementName).Value);

			elementName = "BillingType";
			billingType = companyElement.Attribute(elementName).Value;

			elementName = "FirstYearLicenseFees";
			firstYearLicenseFees = companyElement.Attribute(elementName).Value;

			// The number is built only after all four attributes have been read.
			CustomerNumber = new CustomerNumber(billingType, firstYearLicenseFees, number, subNumber);
		}
	}
}
