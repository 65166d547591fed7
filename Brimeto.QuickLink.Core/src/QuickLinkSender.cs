using System.Net.Sockets;
using DorsaVo.Common.Interface;
using DorsaVo.Common.Tools;

namespace Brimeto.QuickLink.Core
{
	/// <summary>
	/// Defines the sending mechanism.
	/// </summary>
  public class QuickLinkSender : DorsaVoSender, IQuickLinkSender
  {
    protected UnexpectedResponse lastUnexpectedResponse;
    protected ILocalization localization;
    protected ILogger logger;

    /// <summary>
    /// Initializes a new instance of the QuickLinkSender class.
    /// </summary>
    public QuickLinkSender()
    {
      // Connection, empty-response and timeout handlers all write into this one object, so it must
      // exist before any send.
      lastUnexpectedResponse = new UnexpectedResponse();
    }

    /// <summary>
    /// Initializes a new instance of the QuickLinkSender class.
    /// </summary>
    /// <param name="logger"></param>
    /// <param name="localization"></param>
    public QuickLinkSender(ILogger logger, ILocalization localization)
      : this()
    {
      this.logger = logger;
      this.localization = localization;
      // This constructor sets the wait timeout from the shared helper; the parameterless one keeps
      // the base default.
      WaitTimeout = CommunicationsHelper.GetWaitTimeout();
    }

    /// <summary>
    /// Name of the end point that this sender is trying to communicate with.
    /// </summary>
    protected virtual string EndPointName
    {
      // This name is used in log and timeout text; subclasses that talk to other endpoints
      // override it.
      get { return "Server"; }
    }

    /// <summary>
    /// Handles when there is a communication failure.
    /// </summary>
    /// <param name="responseText"></param>
    protected override void CouldNotConnectToIPEndPoint(out string responseText)
    {
      // The error response is built from whatever the last failure handler recorded in
      // lastUnexpectedResponse.
      responseText = ErrorMessage.Process(string.Empty, string.Empty, lastUnexpectedResponse);
    }

    protected virtual string GetLocalizedText(string localizationName)
    {
      // Without localization the key itself is returned as the text.
      if (localization == null)
        return localizationName;

      return localization.GetFormatedString(localizationName, GetType());
    }

    /// <summary>
    /// Get the text of the message.
    /// </summary>
    /// <param name="text"></param>
    /// <returns></returns>
    protected override int GetMessageSize(string text)
    {
      return MessageHelper.GetMessageSize(text);
    }

    /// <summary>
    /// Handles when an empty response is encountered.
    /// </summary>
    protected override void HandleEmptyResponse()
    {
      lastUnexpectedResponse.Level = MessageType.Error;
      lastUnexpectedResponse.TextEnUS = GetLocalizedText("QuickLinkSender_Handle_ResponseIsNull");
    }

    /// <summary>
    /// Handles when there is an error when connecting to the server.
    /// </summary>
    /// <param name="socketException"></param>
    protected override void HandleConnectSocketException(SocketException socketException)
    {
      lastUnexpectedResponse.Level = MessageType.Critical;
      // The English text always keeps the socket error code; the text shown to the user is the
      // localized one only for a refused connection.
      lastUnexpectedResponse.TextEnUS = string.Format(
        "Could not connect to application. Socket Error Code: {0}. Error Message: {1}",
        socketException.SocketErrorCode, socketException.Message);

      if (socketException.SocketErrorCode == SocketError.ConnectionRefused)
        lastUnexpectedResponse.Text = GetLocalizedText("QuickLinkSender_Handle_SocketException");
      else
        lastUnexpectedResponse.Text = socketException.Message;

      if (logger != null)
        logger.LogException(string.Format("Could not connect to the {0}.", EndPointName), socketException);
    }

    /// <summary>
    /// Handles when a timeout occurred in either the receive or the send.
    /// </summary>
    /// <param name="responseText"></param>
    protected override void HandleTimeout(out string responseText)
    {
      responseText = ErrorMessage.Process(
        string.Empty,
        string.Empty,
        string.Format(GetLocalizedText("QuickLinkSender_Send_Timeout"), EndPointName, WaitTimeout),
        MessageType.Error);
    }

    /// <summary>
    /// Determines whether the response is valid for this sender.
    /// </summary>
    /// <param name="responseMessageXml"></param>
    /// <returns></returns>
    protected override bool ValidateResponse(string responseMessageXml)
    {
      var isValid = XmlHelper.IsValidXml(responseMessageXml);

      if (isValid)
      {
        var responseMessage = new QuickLinkMessage<GenericPayload>(responseMessageXml);

        // XML that is well formed is still rejected unless it parses to a message with a MessageID
        // above zero.
        isValid = responseMessage.MessageID > 0;
      }

      return isValid;
    }

    /// <summary>
    /// Gets and sets a delegate that permits this object to write data to something other than the default Log file.
    /// </summary>
    WriteMessage IQuickLinkSender.WriteMessage
    {
      get { return WriteMessage; }

      set { WriteMessage = value; }
    }

    /// <summary>
		/// The number of messages sent by this endpoint
		/// </summary>
		int IDorsaVoSender.MessageCount
    {
      get { return MessageCount; }
    }
  }
}
