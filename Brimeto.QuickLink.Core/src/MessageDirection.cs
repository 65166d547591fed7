using System.Linq;

namespace Brimeto.QuickLink.Core
{
    /// <summary>
    /// A message is sent from one place to another. This class describes the direction.
    /// </summary>
    public enum MessageDirection
    {
        /// <summary>
        /// Default
        /// </summary>
        Unknown = 0,
        /// <summary>
        /// The message is a request and is going to the other location.
        /// </summary>
        Request = 1,
        /// <summary>
        /// The message is a response as the return message.
        /// </summary>
        Response = 2,
    }
}
