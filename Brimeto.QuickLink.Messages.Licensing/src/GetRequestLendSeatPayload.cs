/*
 * Request payload to lend a seat: server date, product number, seat access type as text, the
 * borrow window and maximum days out, and the user name, all mapped through XmlPayload.
 */
using System;
using DorsaVo.Common.Interface;
using DorsaVo.Common.Tools;
using Brimeto.QuickLink.Core;

namespace Brimeto.QuickLink.Messages.Licensing
{
    public class GetRequestLendSeatPayload : MessagePayloadBase
    {
        public GetRequestLendSeatPayload()
            : base()
        {
        }

        [XmlPayload]
        public DateTime ServerDate { get; set; }

        [XmlPayload]
        public int Product { get; set; }

        [XmlPayload]
        public string SeatAccessType { get; set; }

        [XmlPayload]
        public int MustBorrowWithinDays { get; set; }

        [XmlPayload]
        public int MaxDaysOut { get; set; }

        [XmlPayload]
        public string UserName { get; set; }

    }
}
