using DorsaVo.Common.Interface;
using DorsaVo.Common.Tools;
using Brimeto.QuickLink.Core;

namespace Brimeto.QuickLink.Messages.Licensing
{
  public class ResponseRequestBorrowSeat : MessagePayloadBase
  {
    public ResponseRequestBorrowSeat()
      : base()
    {
    }

    /// <summary>
    /// Integer value representing the unique ID of this contract on the computer. This value is
    /// sent from the client to be used to return the contract when complete.
    /// </summary>
    [XmlPayload]
    public int BorrowedSeatID { get; set; }

    /// <summary>
    /// Product that this borrowed license is for.
    /// </summary>
    [XmlPayload]
    public Product Product { get; set; }

    /// <summary>
    /// What access type seat is being borrowed or lent
    /// </summary>
    [XmlPayload]
    public string AccessType { get; set; }

      /// <summary>
      /// Serialised as its own element, beside BorrowedSeatID.
      /// </summary>
      [XmlPayload]
      public int BorrowerLicenseNumber { get; set; }

    }
}
