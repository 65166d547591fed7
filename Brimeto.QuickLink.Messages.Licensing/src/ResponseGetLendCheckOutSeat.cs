/*
 * Response for a lend check-out. It carries the license number, the product and access type as
 * strings, the expiry in UTC, the day limits, and the borrower's user name and password, each
 * mapped through XmlPayload.
 */
using System;
using DorsaVo.Common.Interface;
using DorsaVo.Common.Tools;
using Brimeto.QuickLink.Core;

namespace Brimeto.QuickLink.Messages.Licensing
{
    public class ResponseGetLendCheckOutSeat : MessagePayloadBase
    {
        public ResponseGetLendCheckOutSeat()
            : base()
        {
        }

        [XmlPayload]
        public int LicenseNumber { get; set; }

        // Communicate back to the client what was in the request and who the borrower was
        [XmlPayload]
        public string Product { get; set; }

        [XmlPayload]
        public string Access { get; set; }

        [XmlPayload]
        public DateTime ExpiresUTC { get; set; }

        [XmlPayload]
        public int MaxDaysOut { get; set; }

        [XmlPayload]
        public int MustUseWithinDays { get; set; }

        [XmlPayload]
        public string UserName { get; set; }

        [XmlPayload]
        public string Password { get; set; }

    }
}
