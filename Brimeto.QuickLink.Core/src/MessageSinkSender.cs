namespace Brimeto.QuickLink.Core
{
    using DorsaVo.Common.Tools;
    using DorsaVo.Common.Interface;

    /// <summary>
    /// Information Sender.
    /// </summary>
    public class MessageSinkSender : DorsaVoSender, IDorsaVoSender, IQuickLinkSender, IMessageSinkSender
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public MessageSinkSender()
            : base()
        {
        }

        #region DorsaVoSender Overrides
        /// <summary>
        /// Computes the message size.
        /// </summary>
        /// <param name="text">Text message.</param>
        /// <returns>Message size.</returns>
        protected override int GetMessageSize(string text)
        {
            // Size is delegated to MessageHelper, so this sender measures messages the same way as
            // other code that uses that helper.
            return MessageHelper.GetMessageSize(text);
        }
        #endregion

        #region IQuickLinkSender Members

        /// <summary>
        /// This is the object this sender will give messages back to as it goes to build up its local message queue.
        /// </summary>
        WriteMessage IQuickLinkSender.WriteMessage
        {
            get
            {
                // Explicit implementation that exposes the base class WriteMessage through the
                // interface, so both refer to the same delegate.
                return this.WriteMessage;
            }
            set
            {
                this.WriteMessage = value;
            }
        }
        #endregion

        #region IDorsaVoSender Members

        /// <summary>
        /// Exposes the message count that the DorsaVoSender class has. 
        /// </summary>
        int IDorsaVoSender.MessageCount
        {
            get
            {
                // Reports the base class count; there is no separate counter in this class.
                return this.MessageCount;
            }
        }

        #endregion

    }
}
