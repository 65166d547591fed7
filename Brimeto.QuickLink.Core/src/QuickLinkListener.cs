using System.Net;
using System.Net.Sockets;
using DorsaVo.Common.Interface;
using DorsaVo.Common.Services;
using DorsaVo.Common.Tools;

namespace Brimeto.QuickLink.Core
{
	/// <summary>
	/// This is a core class that we input messages and listens to them.
	/// </summary>
  public abstract class QuickLinkListener : DorsaVoListener, IQuickLinkListener
  {
    /// <summary>
    /// Creates a QuickLinkListener from all the interface necessary.
    /// </summary>
    /// <param name="state">Represents if the listener is active or not.</param>
    /// <param name="localization">Interface to support localized text.</param>
    /// <param name="logger">Interface to record logging.</param>
    public QuickLinkListener(IState state, ILocalization localization, ILogger logger)
      : base(state, localization, logger)
    {
      // The timeout is read once, when the listener is built.
      waitTimeout = CommunicationsHelper.GetWaitTimeout();
    }

    /// <summary>
    /// Process the message and return a response.
    /// </summary>
    /// <param name="message"></param>
    /// <returns></returns>
    public abstract bool ProcessMessage(IMessage message);

    /// <summary>
    /// Process the message.
    /// </summary>
    /// <param name="incomingMessage"></param>
    /// <param name="socketState"></param>
    /// <returns></returns>
    public abstract bool ProcessMessage(IMessage incomingMessage, SocketState socketState);

    /// <summary>
    /// Gets the IPEndPoint where the listener is listening at.
    /// </summary>
    /// <remarks>For the server, this is the port that it is listening on.</remarks>
    public IPEndPoint ListenerEndPoint
    {
      get
      {
        // The address is the one the Connection settings name (127.0.0.1 unless they name
        // another), not the one the socket is bound to.
        var configurationStore = CreationFactory.Factory.GetInterfacedInstance<IConfigurationStore>();
        var defaultIp = configurationStore == null ? IPAddress.Loopback : IPAddress.Parse(configurationStore.Read(QuickLinkConstants.ConfigStoreType, QuickLinkConstants.ConfigStoreConnectionCategory, "ListenerAddress", "127.0.0.1"));

        // Port 0 means the listener has not been created yet. The cast assumes the listener is a
        // TcpListener.
        var port = listener == null ? 0 : ((IPEndPoint)((TcpListener)listener).LocalEndpoint).Port;

        return new IPEndPoint(defaultIp, port);
      }
    }

    /// <summary>
    /// This wrapper will validate the incoming messagetype and also fire an event to the server if an events is supplied.
    /// </summary>
    /// <param name="mustRespond"></param>
    /// <param name="socketState"></param>
    protected virtual void SendResponse(IMessage responseMessage, MustRespondType mustRespond, SocketState socketState)
    {
      // Just realize there is nothing to respond to and just get out.
      if (mustRespond == MustRespondType.NoResponse) return;

      // Since the server doesn't know about the client or the socket that the message came in on, we will ask the questioner to do that.
      if (mustRespond == MustRespondType.RespondOnSeparateSocket)
      {
        // The response is handed off through the event broker, so no text is written to this
        // socket.
        EventBroker.Fire(this, QuickLinkEventTopicNames.RespondOnSeparateSocket, new EventBrokerArgs(responseMessage));
        return;
      }

      if (responseMessage.UnexpectedResponse != null)
      {
        // The two texts are filled from each other so that clients reading either field get a
        // message; if both are empty, both stay empty.
        if (!string.IsNullOrEmpty(responseMessage.UnexpectedResponse.Text) &&
            string.IsNullOrEmpty(responseMessage.UnexpectedResponse.TextEnUS))
        {
          responseMessage.UnexpectedResponse.TextEnUS = responseMessage.UnexpectedResponse.Text;
        }

        if (string.IsNullOrEmpty(responseMessage.UnexpectedResponse.Text) &&
            !string.IsNullOrEmpty(responseMessage.UnexpectedResponse.TextEnUS))
        {
          responseMessage.UnexpectedResponse.Text = responseMessage.UnexpectedResponse.TextEnUS;
        }
      }
      var responseMessageXml = responseMessage.ToXmlString();

      SendResponse(responseMessageXml, socketState);
    }

    /// <summary>
    /// Retrieves the currentMessage size.
    /// </summary>
    /// <param name="message"></param>
    /// <returns></returns>
    protected override int GetMessageSize(string message)
    {
      return MessageHelper.GetMessageSize(message);
    }

    /// <summary>
    /// True means that we have valid message.
    /// </summary>
    /// <param name="socketState"></param>
    /// <returns></returns>
    protected override bool MessageIsComplete(SocketState socketState)
    {
      // The message counts as complete once the bytes received reach the expected size, which the
      // header gives through GetMessageSize.
      return socketState.TextByteCount >= socketState.ExpectedSize;
    }

    #region Supporting Dorsavo.Tools syntax

    /// <summary>
    /// Exposes the write message delegate through the interface.
    /// </summary>
    WriteMessage IQuickLinkListener.WriteMessage
    {
      get { return WriteMessage; }

      set { WriteMessage = value; }
    }

    void IDorsaVoListener.StartListening()
    {
      base.StartListening();
    }

    void IDorsaVoListener.StartListening(int portNumber)
    {
      base.StartListening(portNumber);
    }

    void IDorsaVoListener.StopListening()
    {
      base.StopListening();
    }

    bool IDorsaVoListener.CancelListening
    {
      get { return base.CancelListening; }
      set { base.CancelListening = value; }
    }

    bool IDorsaVoListener.Connected
    {
      get { return base.Connected; }
    }

    int IDorsaVoListener.MessageCount
    {
      get { return base.MessageCount; }
    }

    #endregion
  }
}
