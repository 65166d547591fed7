namespace DorsaVo.Common.Interface
{
    /// <summary>
    /// Sends raw text and can wait for a reply, depending on mustRespond.
    /// </summary>
    public interface IDorsaVoSendMessage
    {
        /// <summary>
        /// Sends from the local endpoint on the same socket, ephemeral.
        /// </summary>
        bool SendRawText(string text, MustRespondType mustRespond, out string responseMessageXml);
    }
}
