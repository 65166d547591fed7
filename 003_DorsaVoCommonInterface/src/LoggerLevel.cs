namespace DorsaVo.Common.Interface
{
    /// <summary>
    /// Higher values are more severe, so a message is logged when its level is at or above
    /// LoggingLevel.
    /// </summary>
    public enum LoggerLevel
    {
        Fatal = 5,
        Error = 4,
        Warning = 3,
        Information = 2,
        Debug = 1
    }
}
