// Stands in for the missing IMessageSinkSender: the sender bound for copies of messages sent to a message sink.
namespace Brimeto.QuickLink.Core
{
    /// <summary>
    /// The sender that passes copies of messages on to a message sink (see MessageHelper.WriteMessageXml).
    /// </summary>
    public interface IMessageSinkSender : IQuickLinkSender
    {
    }
}
