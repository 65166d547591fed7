namespace DorsaVo.Common.Interface
{
    /// <summary>
    /// True and False are aliases kept for boolean-style callers; True means replying on the
    /// sender's socket.
    /// </summary>
    public enum MustRespondType
    {
        DoNotRespond = 0,
        RespondOnSendersSocket = 1,
        RespondOnSeparateSocket = 2,

        True = RespondOnSendersSocket,
        False = DoNotRespond,
    }
}
