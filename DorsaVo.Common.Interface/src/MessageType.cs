namespace DorsaVo.Common.Interface
{
    using System;

    /// <summary>
    /// Type of the message for MessageAction property
    /// </summary>
    public enum MessageType
    {
        /// <summary>
        /// Values match LoggerLevel for Fatal through Warning, but Question takes 2 here, so
        /// Information is 1 and not 2.
        /// </summary>
        Fatal = 5,  // Red background with white text.  Will continue to be shown until the user closes it
        Error = 4,  // Red background with white text.  Will continue to be shown until the user closes it
        Warning = 3,  // Yellow background with black text.  Will be shown until the user closes it
        Question = 2,  // Buttons: Yes, No, Accessory: PopupArrow that displays Yes and No
        Information = 1,  // Plain text.  Will be shown until the user closes it.

        // Other names callers use for the same kinds.
        Critical = Fatal,
        QpFatalError = Fatal,
        ErrorMessage = Error,
        Failure = Error,
        Exclamation = Warning,
        Info = Information,
        Neutral = Information,

        // Kinds with their own handling: a Debug-level unexpected response ends the client, and
        // JustInformNoConsoleMessage marks a return as handled.
        Debug = 0,
        JustInformNoConsoleMessage = 6,
    }
}
