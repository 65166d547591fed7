namespace Brimeto.QuickLink.Core {
    
    /// <summary>
    /// This class acts as a place to centralize various string character
    /// litterals used within the License XML class.
    /// </summary>
    internal class LicenseXmlConstants {
        /// <summary>
        /// Xml element referece for the basic license number, maps to <see cref="UniLicense.Number"/>
        /// </summary>
        internal const string BasicLicenseNumber = "Number";

        /// <summary>
        /// The root element name of the basic license.
        /// </summary>
        internal const string BasicLicenseRoot = "License";

        /// <summary>
        /// The license type, maps to <see cref="UniLicense.LicenseType"/>
        /// </summary>
        internal const string BasicLicenseType = "FileType";

        /// <summary>
        /// The license file vesrsion, maps to <see cref="UniLicense.Version"/>
        /// </summary>
        internal const string BasicLicenseVersion = "Version";

        /// <summary>
        /// Short attribute name, left unexplained here; use it as it stands.
        /// </summary>
        internal const string AllowOffLineIPAddressChange = "AOLC";

        /// <summary>
        /// Short attribute name, left unexplained here; use it as it stands.
        /// </summary>
        internal const string NoConnectionToQuickLinkCentral = "NCQLC";
        
        /// <summary>
        /// The XML element/attribute that references the computer name, maps
        /// to <see cref="UniLicense.ComputerName"/>
        /// </summary>
        internal const string CompanyComputerName = "ComputerName";

        /// <summary>
        /// The XML element/attribute that references the domain name, maps to
        /// <see cref="UniLicense.DomainName"/>
        /// </summary>
        internal const string CompanyDomainName = "DomainName";

        /// <summary>
        /// XML element that represents the company information.
        /// </summary>
        internal const string CompanyElement = "Company";

        /// <summary>
        /// The XML element/attribute that references the company name, maps to
        /// <see cref="UniLicense.Name"/>
        /// </summary>
        internal const string CompanyName = "Name";

        /// <summary>
        /// The XML element/attribute that references the company ID, maps to
        /// <see cref="UniLicense.ID"/>
        /// </summary>
        internal const string CompanyID = "ID";

        /// <summary>
        /// The XML element/attribute that references the company LAN IP address, maps to
        /// <see cref="UniLicense.IpAddress"/>
        /// </summary>
        internal const string CompanyIpAddress = "IPAddress";

        /// <summary>
        /// The XML element/attribute that references how the license was created, maps to
        /// <see cref="UniLicense.ID"/>
        /// </summary>
        internal const string CompanyLicenseCreationMethod = "LCM";

        /// <summary>
        /// The XML element/attribute that references the company owner ID, maps to
        /// <see cref="UniLicense.OwnerID"/>
        /// <remarks>If blank, license is "ours" (ie from HOST system) and no
        /// checking is done.</remarks>
        /// </summary>
        internal const string CompanyOwnerID = "OwnerID";

        /// <summary>
        /// The XML element/attribute that references the company sub ID, maps to
        /// <see cref="UniLicense.SubID"/>
        /// </summary>
        internal const string CompanySubID = "SubID";

        /// <summary>
        /// The XML element/attribute that references the company's brimeto number, maps to
        /// <see cref="UniLicense.BrimetoNumber"/>
        /// </summary>
        internal const string CompanyBrimetoNumber = "BrimetoNumber";

        /// <summary>
        /// Company's brimeto ID
        /// </summary>
        internal const string CompanyBrimetoID = "BrimetoID";

        /// <summary>
        /// XML element that references the company wide options information
        /// </summary>
        internal const string CompanyWideOptionsElement = "CompanyWideOptions";

        /// <summary>
        /// XML element that references the devices information
        /// </summary>
        internal const string DeviceElement = "Device";

        /// <summary>
        /// XML attribute that references the device site license count, maps to the
        /// <see cref="DeviceInformation.Count"/>
        /// </summary>
        internal const string DeviceInfoCount = "Quantity";

        /// <summary>
        /// XML attribute that references the device name, maps to the 
        /// <see cref="DeviceInformation.Name"/>
        /// </summary>
        internal const string DeviceInfoName = "Name";

        /// <summary>
        /// XML attribute that references the Product the device applies to, maps to the 
        /// <see cref="DeviceInformation.Product"/>
        /// </summary>
        internal const string DeviceInfoProduct = "Product";

        /// <summary>
        /// XML attribute that references the access of the device, maps to the 
        /// <see cref="DeviceInformation.Type"/>
        /// </summary>
        internal const string DeviceInfoType = "Type";

        /// <summary>
        /// XML element that references the seat information that applies to the enire network
        /// license
        /// </summary>
        internal const string DeviceSeatInfoType = "DeviceType";

        /// <summary>
        /// XML element that references the devices information
        /// </summary>
        internal const string DevicesElement = "Devices";

        /// <summary>
        /// XML element that references the seat information that applies to the enire network
        /// license
        /// </summary>
        internal const string SeatElement = "Seat";

        /// <summary>
        /// XML attribute that references the seat access (Browse/Partial/Full), maps to
        /// <see cref="SeatInformation.AccessType"/> 
        /// </summary>
        internal const string SeatInfoAccessType = "Access";

        /// <summary>
        /// XML attribute that references the number of seats that match configuration, maps to
        /// <see cref="SeatInformation.Count"/> 
        /// </summary>
        internal const string SeatInfoCount = "Quantity";

        /// <summary>
        /// XML attribute that references the date the seat license expires, maps to
        /// <see cref="UniLicense.ExpiresOnDateUtc"/> 
        /// <remarks>Can be <see cref="String.Empty"/></remarks>
        /// </summary>
        internal const string SeatInfoExpiresDate = "Expires";

        /// <summary>
        /// XML attribute that references the product that these seats are for, maps to
        /// <see cref="SeatInformation.Product"/> 
        /// </summary>
        internal const string SeatInfoProduct = "Product";

        /// <summary>
        /// XML attribute that references the seat type (network/named user/loan user), maps to
        /// <see cref="SeatInformation.Type"/> 
        /// </summary>
        internal const string SeatInfoSeatType = "Type";

        /// <summary>
        /// XML element that references the seat information that applies to the enire network
        /// license
        /// </summary>
        internal const string SeatsElement = "Seats";


        #region Lent Seat Element and Attribute Names

        /// <summary>
        /// XML element that references a specfic lent seat
        /// </summary>
        internal const string LentSeatElement = "LentSeat";

        /// <summary>
        /// XML attribute that references the access (Browse/Partial/Full), maps to
        /// <see cref="LentSeat.AccessType"/> 
        /// </summary>
        internal const string LentSeatInfoAccessType = "Access";

        /// <summary>
        /// XML attribute that references the date the seat license expires, maps to
        /// <see cref="UniLicense.ExpiresOnDateUtc"/> 
        /// <remarks>Can be <see cref="String.Empty"/></remarks>
        /// </summary>
        internal const string LentSeatInfoExpiresDate = "ExpiresUTC";

        /// <summary>
        /// XML attribute that references the license ID on the licnese file, maps to
        /// <see cref="LentSeat.LicenseID"/>
        /// </summary>
        internal const string LentSeatID = "LentTrackID";

        /// <summary>
        /// XML attribute that references the product, maps to
        /// <see cref="LentSeat.Product"/> 
        /// </summary>
        internal const string LentSeatInfoProduct = "Product";

        /// <summary>
        /// XML attribute that references the seat type (network/named user/loan user), maps to
        /// <see cref="LentSeat.Type"/> 
        /// </summary>
        internal const string LentSeatInfoSeatType = "Type";

        /// <summary>
        /// XML element that references a list of lent seats
        /// </summary>
        internal const string LentSeatsElement = "LentSeats";

        /// <summary>
        /// XML attribute that references the network user name, lense the borrowed
        /// seat, maps to <see cref="LentSeat.UserName"/>
        /// </summary>
        internal const string LentSeatUserName = "UserName";

        /// <summary>
        /// XML element that references what client machine this lent seat must
        /// be borrowed by to work, maps to <see cref="LentSeat.MustBeBorrowedBy"/>
        /// </summary>
        internal const string LentSeatMustBeBorrowedBy = "MustBeBorrowedBy";

        /// <summary>
        /// XML element that references the original license file ID that the
        /// lent seat was borrowed from, maps to <see cref="LentSeat.WasBorrowedOn"/>
        /// </summary>
        internal const string LentSeatWasBorrowedOn = "WasBorrowedOnUTC";
        #endregion

    }
}
