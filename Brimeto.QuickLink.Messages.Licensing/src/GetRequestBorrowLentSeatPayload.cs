/*
 * Request payload for borrowing a lent seat: server date, product as a plain int, and user name
 * and password, each mapped through XmlPayload.
 */
using System;
using DorsaVo.Common.Interface;
using DorsaVo.Common.Tools;
using Brimeto.QuickLink.Core;

namespace Brimeto.QuickLink.Messages.Licensing
{
    public class GetRequestBorrowLentSeatPayload : MessagePayloadBase
    {
        public GetRequestBorrowLentSeatPayload()
            : base()
        {
        }

        [XmlPayload]
        public DateTime ServerDate { get; set; }

        [XmlPayload]
        public int Product { get; set; }

        [XmlPayload]
        public string UserName { get; set; }

        [XmlPayload]
        public string Password { get; set; }

    }
}
