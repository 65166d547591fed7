namespace Brimeto.QuickLink.Core
{
	using System;
	using System.Linq;
	using DorsaVo.Common.Tools;
    using DorsaVo.Common.Interface;

	/// <summary>
	/// This class handles encapsulating a XML message in a error message xml object.
	/// </summary>
	public static class ErrorMessage
	{
		/// <summary>
		/// Convert a unexpected response into an error message for quicklink.
		/// </summary>
		/// <param name="incomingMessageXml">Original quicklink message.</param>
		/// <param name="errorText">existing error text, if not overridden by the error text en us.</param>
		/// <param name="errorTextEnglish">error text in english.</param>
		/// <param name="level">level of the error.</param>
		/// <returns>xml message representing the error message.</returns>
		public static string Process(string incomingMessageXml, string errorText, string errorTextEnglish, MessageType level)
		{
			// Passes an empty response text, so the combined error data carries only the incoming
			// message.
			return Process(incomingMessageXml, string.Empty, errorText, errorTextEnglish, level);
		}

        /// <summary>
        /// Convert a unexpected response into an error message for quicklink.
        /// </summary>
        /// <param name="incomingMessageXml">Original quicklink message.</param>
        /// <param name="responseMessageXml">response message xml or text.</param>
        /// <param name="errorText">existing error text, if not overridden by the error text en us.</param>
        /// <param name="errorTextEnglish">error text in english.</param>
        /// <param name="level">level of the error.</param>
        /// <returns>xml message representing the error message.</returns>
        public static string Process(string incomingMessageXml, string responseMessageXml, string errorText, string errorTextEnglish, MessageType level)
        {
            // Only these three fields are set; SpecialInstruction keeps its default value.
            UnexpectedResponse unexpectedResponse = new UnexpectedResponse();
            unexpectedResponse.Level = level;
            unexpectedResponse.Text = errorText;
            unexpectedResponse.TextEnUS = errorTextEnglish;
            // Each string overload builds an UnexpectedResponse and ends in ProcessMessage, so
            // every error reply is shaped in one place.
            return Process(incomingMessageXml, responseMessageXml, unexpectedResponse);
        }

		/// <summary>
		/// Convert a unexpected response into an error message for quicklink.
		/// </summary>
		/// <param name="incomingMessageXml">Original QuickLink message.</param>
		/// <param name="unexpectedResponse">error designed in a separate class.</param>
		/// <returns>xml message representing the error message.</returns>
		public static string Process(string incomingMessageXml, UnexpectedResponse unexpectedResponse)
		{
			return Process(incomingMessageXml, string.Empty, unexpectedResponse);
		}

        /// <summary>
        /// Convert a unexpected response into an error message for quicklink.
        /// </summary>
        /// <param name="incomingMessageXml">Original QuickLink message.</param>
        /// <param name="responseMessageXml">response message xml or text.</param>
        /// <param name="unexpectedResponse">error designed in a separate class.</param>
        /// <returns>xml message representing the error message.</returns>
        public static string Process(string incomingMessageXml, string responseMessageXml, UnexpectedResponse unexpectedResponse)
        {
            IMessage errorMessage = ProcessMessage(incomingMessageXml, responseMessageXml, unexpectedResponse);
            // Returns the serialized form of the same message ProcessMessage builds.
            return errorMessage.ToXmlString();
        }

        /// <summary>
        /// Convert a unexpected response into an error message for quicklink.
        /// </summary>
        /// <param name="incomingMessageXml">Original quicklink message.</param>
        /// <param name="errorText">existing error text, if not overridden by the error text en us.</param>
        /// <param name="errorTextEnglish">error text in english.</param>
        /// <param name="level">level of the error.</param>
        /// <returns>xml message representing the error message.</returns>
        public static IMessage ProcessMessage(string incomingMessageXml, string errorText, string errorTextEnglish, MessageType level)
        {
            return ProcessMessage(incomingMessageXml, string.Empty, errorText, errorTextEnglish, level);
        }

        /// <summary>
        /// Convert a unexpected response into an error message for quicklink.
        /// </summary>
        /// <param name="incomingMessageXml">Original quicklink message.</param>
        /// <param name="responseMessageXml">response message xml or text.</param>
        /// <param name="errorText">existing error text, if not overridden by the error text en us.</param>
        /// <param name="errorTextEnglish">error text in english.</param>
        /// <param name="level">level of the error.</param>
        /// <returns>xml message representing the error message.</returns>
        public static IMessage ProcessMessage(string incomingMessageXml, string responseMessageXml, string errorText, string errorTextEnglish, MessageType level)
        {
            // Text is set before TextEnUS, and an empty errorText falls back to the English text
            // when read.
            UnexpectedResponse unexpectedResponse = new UnexpectedResponse();
            unexpectedResponse.Level = level;
            unexpectedResponse.Text = errorText;
            unexpectedResponse.TextEnUS = errorTextEnglish;
            return ProcessMessage(incomingMessageXml, responseMessageXml, unexpectedResponse);
        }

        /// <summary>
        /// Convert a unexpected response into an error message for quicklink.
        /// </summary>
        /// <param name="incomingMessageXml">Original quicklink message.</param>
        /// <param name="unexpectedResponse">error designed in a separate class.</param>
        /// <returns>xml message representing the error message.</returns>
        public static IMessage ProcessMessage(string incomingMessageXml, UnexpectedResponse unexpectedResponse)
        {
            return ProcessMessage(incomingMessageXml, string.Empty, unexpectedResponse);
        }

		/// <summary>
		/// Convert a unexpected response into an error message for quicklink.
		/// </summary>
		/// <param name="incomingMessageXml">Original quicklink message.</param>
        /// <param name="responseMessageXml">response message xml or text.</param>
		/// <param name="unexpectedResponse">error designed in a separate class.</param>
		/// <returns>xml message representing the error message.</returns>
        public static IMessage ProcessMessage(string incomingMessageXml, string responseMessageXml, UnexpectedResponse unexpectedResponse)
		{
			// Both messages are joined into one data string, with a newline between them.
			ErrorPayload responsePayload = new ErrorPayload();

            // Remove any of the cdata end markers from the combined message.
            string cleanedMessage = XmlHelper.ReplaceCDataEndMarkers(string.Format(Strings.Message_ErrorDataWithResponse,
                            incomingMessageXml, Environment.NewLine, responseMessageXml));

			// The data has CDATA end markers removed before it is stored, so embedding it in a
			// CDATA section cannot close that section early.
			responsePayload.Data = cleanedMessage;

			// Create a response message from our error creation
            return new QuickLinkMessage<ErrorPayload>(responsePayload,
											-1,
											254,
                                            MustRespondType.No,
											new MessageVector(MessageVectorEnum.HubToClient)) { UnexpectedResponse = unexpectedResponse };
		}
	}
}
