namespace Brimeto.QuickLink.Core
{
  using System;
  using System.Xml.Linq;
  using DorsaVo.Common.Interface;
  using DorsaVo.Common.Interface.Security;
  using DorsaVo.Common.Services;
  using DorsaVo.Common.Tools;

  public class LentSeat
  {
    public LentSeat()
    {
    }

    #region Properties
    /// <summary>
    /// String name for the product.
    /// </summary>
    public string ProductName { get; set; }

    /// <summary>
    /// The product type for the lent seat.
    /// </summary>
    public Product Product { set; get; }

    /// <summary>
    /// Track with for lent seat.  Used for logouts.
    /// </summary>
    public int LentTrackID { get; set; }

    /// <summary>
    /// Name of the user who has borrowed the seat.
    /// </summary>
    public string Username { get; set; }

    /// <summary>
    /// Date seat expires for this seat.
    /// </summary>
    public DateTime ExpiresUTC { get; set; }

    /// <summary>
    /// Optional, you can say the seat must be borrowed before MustBeBorrowedBy.
    /// </summary>
    public DateTime? MustBeBorrowedBy { get; set; }

    /// <summary>
    /// When was this lentSeat checked out.  Will be null if it has not been borrowed.
    /// </summary>
    public DateTime? WasBorrowedOnUTC { get; set; }

    /// <summary>
    /// The seat type for the license.  Floating or unlimited.
    /// </summary>
    public SeatType SeatType { get; set; }

    /// <summary>
    /// The access type for the license.  Read/Write, Read, or Write.
    /// </summary>
    public AccessType AccessType { get; set; }
    #endregion Properties

    /// <summary>
    /// Parses one lent-seat element; returns false with a localized message naming the tag being
    /// read when an element is missing or a cast fails.
    /// </summary>
    internal bool FromXml(XElement lentSeat, out string lastError)
    {
      lastError = string.Empty;
      bool success = true;
      string currentlyParsing = "LentSeat";
      try
      {
        // currentlyParsing is set before each read so the error message names the tag that failed.
        currentlyParsing = LicenseXmlConstants.LentSeatID;

        // Element(...) returns null for a missing tag, and the resulting NullReferenceException is
        // caught below as a parse failure.
        this.LentTrackID = Convert.ToInt32(lentSeat.Element(LicenseXmlConstants.LentSeatID).Value);

        currentlyParsing = LicenseXmlConstants.LentSeatUserName;
        this.Username = Convert.ToString(lentSeat.Element(LicenseXmlConstants.LentSeatUserName).Value);

        currentlyParsing = LicenseXmlConstants.LentSeatInfoProduct;
        // Enum attributes are parsed ignoring case.
        this.Product = EnumHelper.Parse<Product>(lentSeat.Attribute(LicenseXmlConstants.LentSeatInfoProduct).Value, true);

        currentlyParsing = LicenseXmlConstants.LentSeatInfoSeatType;
        this.SeatType = EnumHelper.Parse<SeatType>(lentSeat.Attribute(LicenseXmlConstants.LentSeatInfoSeatType).Value, true);

        currentlyParsing = LicenseXmlConstants.LentSeatInfoAccessType;
        this.AccessType = EnumHelper.Parse<AccessType>(lentSeat.Attribute(LicenseXmlConstants.LentSeatInfoAccessType).Value, true);

        currentlyParsing = LicenseXmlConstants.LentSeatInfoExpiresDate;
        // Expiry is required; GetDate throws NullReferenceException when the tag is absent so it
        // is reported like any missing element.
        ExpiresUTC = this.GetDate(lentSeat, LicenseXmlConstants.LentSeatInfoExpiresDate);

        currentlyParsing = LicenseXmlConstants.LentSeatMustBeBorrowedBy;
        MustBeBorrowedBy = this.GetNullableDate(lentSeat, LicenseXmlConstants.LentSeatMustBeBorrowedBy);

        currentlyParsing = LicenseXmlConstants.LentSeatWasBorrowedOn;
        WasBorrowedOnUTC = this.GetNullableDate(lentSeat, LicenseXmlConstants.LentSeatWasBorrowedOn);

      }
      catch (InvalidCastException icEx)
      {
        var localizationIF = CreationFactory.Factory.GetInterfacedInstance<ILocalization>();
        lastError = string.Format(localizationIF.Get<string>(Texts.LicenseXmlStatusInvalidCast, this.GetType()), icEx.Message, currentlyParsing);
        EventBroker.LogException(lastError, icEx, LoggerLevel.Fatal);
        success = false;
      }
      catch (NullReferenceException nullRef)
      {
        var localizationIF = CreationFactory.Factory.GetInterfacedInstance<ILocalization>();
        lastError = string.Format(localizationIF.Get<string>(Texts.LicenseXmlStatusNullReference, this.GetType()), nullRef.Message, currentlyParsing);
        EventBroker.LogException(lastError, nullRef, LoggerLevel.Fatal);
        success = false;
      }

      return success;
    }

    /// <summary>
    /// Absent tag gives null, meaning the date was never set.
    /// </summary>
    private DateTime? GetNullableDate(XElement lentSeat, string elementName)
    {
      var nullableDateElement = lentSeat.Element(elementName);
      if (nullableDateElement == null)
        return null;

      bool isValidDateTime;
      // The validity flag is ignored, so an unparsable date comes back as whatever the converter
      // returns rather than failing.
      return ConverterHelper.Convert<string, DateTime>(nullableDateElement.Value, out isValidDateTime);
    }

    private DateTime GetDate(XElement lentSeat, string elementName)
    {
      var dateElement = lentSeat.Element(elementName);
      if (dateElement == null)
        throw new NullReferenceException(string.Format("No '{0}' tag in this bitness\'s License file", elementName));

      bool isValidDateTime;
      return ConverterHelper.Convert<string, DateTime>(dateElement.Value, out isValidDateTime);
    }
  }
}
