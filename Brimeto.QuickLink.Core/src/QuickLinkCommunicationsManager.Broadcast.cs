// Stands in for the missing half of QuickLinkCommunicationsManager: its localization (L) and the IBroadcastMessage members.
using System;
using System.Net;
using DorsaVo.Common.Interface;
using DorsaVo.Common.Services;

namespace Brimeto.QuickLink.Core
{
  public abstract partial class QuickLinkCommunicationsManager
  {
    /// <summary>
    /// Looks up the texts of the communications manager; without a localization the key itself is
    /// the text.
    /// </summary>
    protected static class L
    {
      public static string Get(string key, Type type)
      {
        var localization = CreationFactory.Factory.GetInterfacedInstance<ILocalization>();
        return localization == null ? key : localization.Get<string>(key, type);
      }
    }

    /// <summary>
    /// The core knows no list of clients: the message goes where this manager sends its messages.
    /// </summary>
    public virtual bool BroadcastMessage(IMessage message)
    {
      string responseMessageXml;
      return SendMessage(message, out responseMessageXml);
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
