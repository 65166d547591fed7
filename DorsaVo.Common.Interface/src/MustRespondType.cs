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

        // Other names callers use for the same two answers.
        Yes = RespondOnSendersSocket,
        MustRespond = RespondOnSendersSocket,
        Respond = RespondOnSendersSocket,
        Required = RespondOnSendersSocket,
        Always = RespondOnSendersSocket,
        WaitForResponse = RespondOnSendersSocket,
        TrueWithTimeout = RespondOnSendersSocket,
        // The client's requests that read the hub's reply from the same socket (initialization,
        // hub name, license information, product lists) are sent with this name.
        NORESPONSENEEDED = RespondOnSendersSocket,
        No = DoNotRespond,
        None = DoNotRespond,
        NoResponse = DoNotRespond,
        NORESPONSE = DoNotRespond,
        NotReply = DoNotRespond,
        MustNotRespond = DoNotRespond,
        Never = DoNotRespond,
        DoNotCare = DoNotRespond,
    }
}
