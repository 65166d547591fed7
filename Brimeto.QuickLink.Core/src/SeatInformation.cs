using System;
using Brimeto.QuickLink.Core;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using DorsaVo.Common.Interface;
using DorsaVo.Common.Interface.Security;
using DorsaVo.Common.Services;
using DorsaVo.Common.Tools;

namespace Brimeto.QuickLink.Core
{
    /// <summary>
    /// Contains information that is relevant to the seating information that the
    /// provider requires.
    /// </summary>
    public class SeatInformation : ISeatInformation
    {
        /// <summary>
        /// Default constructor.
        /// </summary>
        /// <remarks>
        /// The SeatType represents the NamedUser/LinkWithUser/LinkedUser or whatever the SeatType is defined as
        /// </remarks>
        public SeatInformation()
        {
            
        }

        /// <summary>
        /// Gets or sets the access type that this seats has been based on.
        /// </summary>
        public AccessType AccessType { get; set; }

        /// <summary>
        /// The computer name the seats are expected to run on. Can be <see cref="String.Empty"/>
        /// </summary>
        public string ComputerName { get; set; }

        /// <summary>
        /// The count of how many seats the provider expects to count as one. In other words how many seats(for the vendor) equate to 1 entitled seat
        /// </summary>
        public int Count { get; set; }


        /// <summary>
        /// Set to DeviceType.Invalid when the seat element has no DeviceType attribute.
        /// </summary>
        public DeviceType DeviceType { get; set; }

        /// <summary>
        /// The domain name the seats are expected to run on. Can be <see cref="String.Empty"/>
        /// </summary>
        public string DomainName { get; set; }

        /// <summary>
        /// The data that defines when this license expires. Can be NULL if the license is not loaded.
        /// </summary>
        public DateTime? ExpiresOnDateUtc { get; set; }

        /// <summary>
        /// Gets or sets the lent license file ID that will match any corrosponding Lent Seat ID
        /// </summary>
        public int LentTrackID { get; set; }

        /// <summary>
        /// Gets or sets the product this seat count is for.
        /// </summary>
        public Product Product { get; set; }

        /// <summary>
        /// Gets/sets the productLoginName (brimeto login, new in 2012.0)
        /// </summary>
        public string ProductLoginName { get; set; }

        /// <summary>
        /// Gets/sets the ProudctVersion that this particular seat is using
        /// </summary>
        public string ProductVersion { get; set; }

        /// <summary>
        /// Sets the seat type(this can be viewed as the Seat's Priority).
        /// </summary>
        public SeatType SeatType { get; set; }

        /// <summary>
        /// Sets the seat type(this can be viewed as the Seat's Priority).
        /// </summary>
        /// <remarks>
        /// This property is replacing the SeatType to provide a more uniform object
        /// </remarks>
        public SeatType
            Type
        {
            get;
            set;
        }

        /// <summary>
        /// The Windows user name the seats are expected to run on. Can be <see cref="String.Empty"/>
        /// </summary>
        public string WindowsLoginName { get; set; }

        /// <summary>
        /// Clones all ISeatInformation objects
        /// </summary>
        /// <param name="cloneFrom"></param>
        public void CloneSeatInformation(ISeatInformation cloneFrom)
        {
            // Copies values from cloneFrom into this instance.
            SeatInformationHelper.Clone(this, cloneFrom);
        }

        /// <summary>
        /// This will fill out the license with values associated with the
        /// given Xml element, which should always be
        /// "UniLicense"
        /// </summary>
        /// <param name="seat">
        /// Xml element to extract values from
        /// </param>
        /// <param name="lastError">
        /// If an issu arrises from parsin the XML element, this arguement will contain 
        /// the reason as a string.
        /// </param>
        /// <returns>
        /// <see cref="Boolean.True"/> if the conversion was a success, <see cref="Boolean.False"/> if the conversion failed
        /// </returns>
        /// <remarks>DEPRECATED</remarks>
        internal bool FromXml(XElement seat, out string lastError)
        {
            // assume no errors
            lastError = String.Empty;

            // assume successfull conversion
            bool success = true;

            // track the current value/attribute so if a conversion issue arises the developer knows
            // what attribute the errors raises on.
            string curItem = "None";
            // curItem is updated before each read so the error message names the attribute that
            // failed.
            try
            {
                #region No Timebomb
                // parse the product for this seat count object
                curItem = LicenseXmlConstants.SeatInfoProduct;
                // Product, Quantity, Type and Access are required: a missing one throws
                // NullReferenceException and fails the whole seat.
                Product = EnumHelper.Parse<Product>(seat.Attribute(LicenseXmlConstants.SeatInfoProduct).Value, true);

                // get the number of license that can run over any instance of this seat
                curItem = LicenseXmlConstants.SeatInfoCount;
                // A non-numeric Quantity throws FormatException, which neither catch handles, so
                // it reaches the caller.
                Count = Convert.ToInt32(seat.Attribute(LicenseXmlConstants.SeatInfoCount).Value);

                // get the seats type information (NamedUser/LinkUser/LinkWiserType)
                curItem = LicenseXmlConstants.SeatInfoSeatType;
                Type = EnumHelper.Parse<SeatType>(seat.Attribute(LicenseXmlConstants.SeatInfoSeatType).Value, true);

                // identify what access this seat will run at
                curItem = LicenseXmlConstants.SeatInfoAccessType;
                AccessType = EnumHelper.Parse<AccessType>(seat.Attribute(LicenseXmlConstants.SeatInfoAccessType).Value, true);

                // get the device type
                curItem = LicenseXmlConstants.DeviceSeatInfoType;
                // DeviceType is optional, unlike the attributes read above.
                if (seat.Attribute(LicenseXmlConstants.DeviceSeatInfoType) != null)
                {
                    this.DeviceType = EnumHelper.Parse<DeviceType>(seat.Attribute(LicenseXmlConstants.DeviceSeatInfoType).Value, true);
                } 
                else
                {
                    this.DeviceType = DeviceType.Invalid;
                }

                // determine the expiration date (if required)
                curItem = LicenseXmlConstants.SeatInfoExpiresDate;
                ExpiresOnDateUtc = GetExpiresOnDate(seat);

                // used for lent seats, get the lent tracking id if it exists
                curItem = LicenseXmlConstants.LentSeatID;

                // The lent track ID is read from a child element, not an attribute, and stays 0
                // when that element is absent.
                if ((seat.Element(LicenseXmlConstants.LentSeatID)) != null)
                {
                    // XElement.Value is never null, so this check always passes; an empty value
                    // makes the conversion below throw.
                    if (seat.Element(LicenseXmlConstants.LentSeatID).Value != null)
                    {
                        LentTrackID = Convert.ToInt32(seat.Element(LicenseXmlConstants.LentSeatID).Value);
                    }
                }
                #endregion
            }
            catch (InvalidCastException castError)
            {
                ILocalization localization = CreationFactory.Factory.GetInterfacedInstance<ILocalization>();

                // The localized format takes the exception message as {0} and the failing
                // attribute name as {1}.
                lastError = String.Format(localization.Get<string>("LICENSECONVERTERROR_LBL", GetType()), castError.Message, curItem);
                EventBroker.LogException(lastError, castError, LoggerLevel.Error);

                success = false;
            }
            catch (NullReferenceException referenceError)
            {
                ILocalization localization = CreationFactory.Factory.GetInterfacedInstance<ILocalization>();

                lastError = String.Format(localization.Get<string>("LICENSENOREFERENCEERROR_LBL", GetType()), referenceError.Message, curItem);
                EventBroker.LogException(lastError, referenceError, LoggerLevel.Error);
                success = false;
            }

            return success;
        }

        /// <summary>
        /// Gets the expires on date field for any Xml element seat that has an expiration
        /// date designation in it.
        /// </summary>
        /// <param name="seat">Xml element seat.</param>
        /// <returns>
        /// NULL if no expiration date exists on the seat, otherwise the <see cref="DateTime"/> that
        /// coresponds to when the license expires on.
        /// </returns>
        private static DateTime? GetExpiresOnDate(XElement seat)
        {
            // Expires is read as a child element even though the constants describe it as an
            // attribute.
            XElement element = seat.Element(LicenseXmlConstants.SeatInfoExpiresDate);

            // see if this node has the "Expires" node on it
            if (element == null)
            {
                return null;
            }

            // convert node data to DateTime object
            bool conversionError;
            // The conversion error flag is ignored, so a badly formed date gives the converter's
            // fallback value instead of a failure.
            return ConverterHelper.Convert<string, DateTime>(element.Value, out conversionError);
        }
    }
}
