/*
 * Message payload carrying a corrupt-or-missing count, the server date and an optional activation
 * string, mapped through XmlPayload; the count starts at zero.
 */
using System;
using DorsaVo.Common.Tools;
using Brimeto.QuickLink.Core;

namespace Brimeto.QuickLink.Messages.Licensing
{
    public class GetAvailableChangesPayload : MessagePayloadBase
    {
        public GetAvailableChangesPayload()
            : base()
        {
            this.CorruptOrMissing = 0;
        }
        [XmlPayload()]
        public int CorruptOrMissing { get; set; }

        [XmlPayload]
        public DateTime ServerDate { get; set; }

        [XmlPayload(IgnoreIfDefault=true)]
        public string Activation { get; set; }
    }
}
