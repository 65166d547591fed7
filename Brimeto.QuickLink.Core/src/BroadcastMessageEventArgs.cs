namespace Brimeto.QuickLink.Core
{
    using System.Collections.Generic;
    using System.Linq;
    using DorsaVo.Common.Interface;
    using System.Net;

    /// <summary>
    /// Event arguments for messaging.
    /// </summary>
    public class BroadcastMessageEventArgs
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="product">Product this message originated from.</param>
        /// <param name="connections">Connections to load.</param>
        /// <param name="message">Message to be sent.</param>
        /// <remarks>This uses 'QuickLink64x32.Bmp' for the default image to display.</remarks>
        public BroadcastMessageEventArgs(Product product, IList<IPEndPoint> connections, string message)
            : this(product, connections, message, "QuickLink64x32.Bmp")
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="product">Product this message originated from.</param>
        /// <param name="connections">Connections to load.</param>
        /// <param name="message">Message to be sent.</param>
        /// <param name="imageName">Name of the image to display.</param>
        public BroadcastMessageEventArgs(Product product, IList<IPEndPoint> connections, string message, string imageName)
        {
            Product = product;
            // The list is stored as given, so later changes to it by the caller show up in these
            // arguments.
            Connections = connections;
            Message = message;
            ImageName = imageName;
        }

        /// <summary>
        /// Connections, can be as simple as an IP address up to a full end point.
        /// </summary>
        public IList<IPEndPoint> Connections { get; set; }

        /// <summary>
        /// Message to be sent to the set of connections.
        /// </summary>
        public string Message { get; set; }

        /// <summary>
        /// Product that is sending the message.
        /// </summary>
        public Product Product { get; set; }

        /// <summary>
        /// Name of the image to display when broadcasting the message.
        /// </summary>
        public string ImageName { get; set; }
    }
}
