using System.Collections.Generic;
using System.Net;
using DorsaVo.Common.Interface;
using DorsaVo.Common.Tools;

namespace Brimeto.QuickLink.Core
{
	/// <summary>
	/// This is the base class for client and server communications.
	/// </summary>
  public abstract partial class QuickLinkCommunicationsManager : DorsaVoCommunicationsManager, IQuickLinkCommunicationsManager, IQuickLinkSendMessage
  {
    /// <summary>
    /// Initializes a new instance of the QuickLinkCommunicationsManager class.
    /// This class should only be used if you are interested in sending a message
    /// </summary>
    /// <param name="state"></param>
    public QuickLinkCommunicationsManager(IState state) : base(state)
    {
      // The base constructor runs first, so this leaves the store empty for a manager that only
      // sends; a subclass that keeps messages has to set it itself.
      MessageStore = null;
    }

    /// <summary>
    /// Send a message to a specific endpoint.
    /// </summary>
    /// <param name="message"></param>
    /// <param name="responseMessageXml"></param>
    /// <returns></returns>
    public abstract bool SendMessage(IMessage message, out string responseMessageXml);

    /// <summary>
    /// Whether or not the newer server will KILL the current version of the server based on the version of the ask.
    /// </summary>
    public bool KillIfOldServerVersion { get; set; }

    /// <summary>
    /// A list of the messages that have been sent/receives from/to this app.
    /// </summary>
    public virtual MessageStore MessageStore { get; protected set; }

    /// <summary>
    /// The listener associated with the product communication, if applicable.
    /// </summary>
    protected IQuickLinkListener QuickLinkListener
    {
      get { return Listener as IQuickLinkListener; }
    }

    /// <summary>
    /// The sender associated with the product communication, if applicable.
    /// </summary>
    protected IQuickLinkSender QuickLinkSender
    {
      get { return Sender as IQuickLinkSender; }
    }

    /// <summary>
    /// Broadcast a message to all the ends in the list.
    /// </summary>
    /// <param name="message"></param>
    /// <param name="sendToList"></param>
    /// <returns></returns>
    public bool BroadcastMessage(IMessage message, IList<IPEndPoint> sendToList)
    {
      // Every endpoint is tried even after one fails, so one unreachable endpoint does not stop
      // the rest; the result is true only when all sends succeed, and it is true for an empty
      // list.
      var everySent = true;
      foreach (var ep in sendToList)
      {
        if (BroadcastMessage(message, ep)) continue;
        everySent = false;
      }

      return everySent;
    }

    /// <summary>
    /// Hands the message to the listener for processing.
    /// </summary>
    /// <param name="message"></param>
    /// <returns></returns>
    public bool ProcessOutgoingMessage(IMessage message)
    {
      // This throws when the listener is not an IQuickLinkListener, because the cast then yields
      // null.
      return (Listener as IQuickLinkListener).ProcessMessage(message);
    }

    /// <summary>
    /// By default a force-close request is not carried out and reports false; managers that can
    /// close clients override this.
    /// </summary>
    public virtual bool RequestClientForceClose(IPEndPoint endPoint, Product product, string dieMessage)
    {
      return false;
    }

    /// <summary>
    /// Sends a message to a address.
    /// Return null if the send does not receive a return.
    /// </summary>
    /// <param name="message">The payload of the text to send.</param>
    /// <param name="sendTo">Address to send the message to.</param>
    /// <param name="responseMessageXml">Message of a payload.</param>
    /// <returns></returns>
    public virtual bool SendMessage(IMessage message, IPEndPoint sendTo, out string responseMessageXml)
    {
      // The response rules follow the message's own MustRespond, so a caller cannot wait on a
      // message that does not ask for a reply.
      return SendRawText(message.ToXmlString(), sendTo, message.MustRespond, out responseMessageXml);
    }

    /// <summary>
    /// Actually sends the raw message to the endpoint.
    /// </summary>
    /// <param name="text">Raw text to send to side.</param>
    /// <param name="sendTo">Address to send the message to.</param>
    /// <param name="responseMessageXml">The raw xml text that is the response.</param>
    /// <returns>When false, we understand that the Response will be null.</returns>
    public bool SendRawText(string text, IPEndPoint sendTo, MustRespondType mustRespond, out string responseMessageXml)
    {
      // The sender's result is only the starting point; a missing, unexpected or mismatched
      // response can still turn it false.
      var result = Sender.SendRawText(text, sendTo, mustRespond, out responseMessageXml);

      // Nothing to check when no response was awaited and none came back.
      if (mustRespond != MustRespondType.WaitForResponse && string.IsNullOrEmpty(responseMessageXml)) return result;

      //  A response was awaited but none was received.
      if (string.IsNullOrEmpty(responseMessageXml))
      {
        result = false;
        return result;
      }

      // The response is parsed with the generic payload because only the header, the credentials
      // and the unexpected-response part are read here.
      var responseMessage = new QuickLinkMessage<GenericPayload>(responseMessageXml);
      // The unexpected-response check runs first, so the user is told about it even when
      // validation then fails. Validate may replace responseMessageXml with an error message.
      if (!HandleUnexpectedResponse(responseMessage) || !Validate(text, ref responseMessageXml)) result = false;

      return result;
    }

    /// <summary>
    /// Create a user pop up so that we can explain the problem in more detail.
    /// </summary>
    /// <param name="responseMessage"></param>
    /// <returns></returns>
    protected virtual bool HandleUnexpectedResponse(IMessage responseMessage)
    {
      var result = true;

      // Nothing is logged or shown when there is no unexpected response or it carries a special
      // instruction; both count as success.
      if (responseMessage == null ||
          responseMessage.UnexpectedResponse == null ||
          responseMessage.UnexpectedResponse.SpecialInstruction !=
          UnexpectedResponseSpecialType.None) return result;

      // With suppression on, the problem is still logged, under a separate text, but no alert is
      // shown to the user.
      if (!SuppressUnexpectedResponseMessage)
      {
        EventBroker.Log(
          string.Format(L.Get("QuickLinkCommunications_UnexpectedResponse", GetType()),
            responseMessage.UnexpectedResponse.TextEnUS),
          MessageTypeHelperSimple.GetAppropriateLoggerLevel(responseMessage.UnexpectedResponse.Level));

        UnexpectedResponseAlertHelper.ShowUser(responseMessage);
      }
      else
        EventBroker.Log(
          string.Format(L.Get("QuickLinkCommunications_UnexpectedResponse_Hidden", GetType()),
            responseMessage.UnexpectedResponse.TextEnUS),
          MessageTypeHelperSimple.GetAppropriateLoggerLevel(responseMessage.UnexpectedResponse.Level));

      // The response's own Successful flag decides the result, so a warning that still succeeded
      // does not fail the send.
      return responseMessage.UnexpectedResponse.Successful;
    }

    /// <summary>
    /// Validates that the request can be sent by the sender. MessageId, MessageInfo, etc.
    /// </summary>
    /// <param name="requestMessageXml"></param>
    /// <param name="responseMessageXml"></param>
    /// <returns></returns>
    private static bool Validate(string requestMessageXml, ref string responseMessageXml)
    {
      var requestMessage = new QuickLinkMessage<GenericPayload>(requestMessageXml);
      var responseMessage = new QuickLinkMessage<GenericPayload>(responseMessageXml);

      // A close-client instruction skips matching the response to the request and is always
      // accepted.
      if (responseMessage != null && responseMessage.UnexpectedResponse != null &&
          responseMessage.UnexpectedResponse.SpecialInstruction == UnexpectedResponseSpecialType.CloseClient)
      {
        return true;
      }

      // Both the message info and the credentials must match the request; the credentials check is
      // skipped once the info check fails.
      var result = MessageInfoHelper.Validate(requestMessage, responseMessage) && MessageCredentialsHelper.Validate(
        requestMessage, responseMessage);


      if (result) return result;

      // On failure the caller receives an error message built from the request and the response in
      // place of the raw response.
      responseMessageXml = ErrorMessage.Process(
        requestMessageXml,
        responseMessageXml,
        string.Empty,
        L.Get("QuickLinkCommunications_Validate_Fail", typeof(QuickLinkCommunicationsManager)),
        MessageType.Error);

      return result;
    }

    /// <summary>
    /// Whether unexpected responses are kept from the user.
    /// </summary>
    bool IQuickLinkCommunicationsManager.SuppressUnexpectedResponseMessage
    {
      get { return SuppressUnexpectedResponseMessage; }
      set { SuppressUnexpectedResponseMessage = value; }
    }
  }
}
