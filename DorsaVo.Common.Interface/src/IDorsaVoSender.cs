namespace DorsaVo.Common.Interface
{
    using System.Net;

    /// <summary>
    /// Sends raw text to a given endpoint.
    /// </summary>
    public interface IDorsaVoSender
    {
        /// <summary>
        /// Count of messages sent through this sender.
        /// </summary>
        int MessageCount { get; }

        /// <summary>
        /// This one does not support returning responses.
        /// </summary>
        bool SendRawText(string text, IPEndPoint sendTo, MustRespondType mustRespond, out string responseMessage);
    }
}
