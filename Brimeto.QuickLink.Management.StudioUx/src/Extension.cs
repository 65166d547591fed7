// Stands in for the missing response mode of the backup setup page's messages.
using DorsaVo.Common.Interface;

namespace Brimeto.QuickLink.Management.StudioUx
{
    internal static class Extension
    {
        /// <summary>
        /// The hub answers on the sender's socket, so the reply can be read.
        /// </summary>
        public const MustRespondType Trackable = MustRespondType.RespondOnSendersSocket;
    }
}
