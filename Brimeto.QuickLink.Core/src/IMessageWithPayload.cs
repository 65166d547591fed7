namespace Brimeto.QuickLink.Core
{
    /// <summary>
    /// This is a message that supports a serializable payload.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public interface IMessageWithPayload<T> : IMessage
          where T : IMessagePayload
    {
        /// <summary>
        /// The is the major message content.
        /// </summary>
        T Payload { get; set; }
    }
}
