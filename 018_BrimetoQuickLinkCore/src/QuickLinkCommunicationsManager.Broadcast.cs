// Stands in for the missing half of QuickLinkCommunicationsManager: its localization (L) and the IBroadcastMessage members.
using System.Net;
using DorsaVo.Common.Interface;
using DorsaVo.Common.Services;

namespace Brimeto.QuickLink.Core
{
  public abstract partial class QuickLinkCommunicationsManager
  {
    /// <summary>
    /// The localization texts of the communications manager are looked up through.
    /// </summary>
    protected static ILocalization L
    {
      get { return CreationFactory.Factory.GetInterfacedInstance<ILocalization>(); }
    }

    /// <summary>
    /// The core knows no list of clients: the message goes to the one end point this manager
    /// connected to; false when it has not connected.
    /// </summary>
    public virtual bool BroadcastMessage(IMessage message)
    {
      return IPEndPoint != null && BroadcastMessage(message, IPEndPoint);
    }

    /// <summary>
    /// Sends the message to the end point under the message's own MustRespond.
    /// </summary>
    public virtual bool BroadcastMessage(IMessage message, IPEndPoint endPoint)
    {
      string responseMessageXml;
      return SendMessage(message, endPoint, out responseMessageXml);
    }

    /// <summary>
    /// Not implemented for QuickLink Core (see IBroadcastMessage): nothing is sent, so false.
    /// </summary>
    public virtual bool BroadcastMessage(IMessage message, Product product)
    {
      return false;
    }
  }
}
