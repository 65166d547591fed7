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
        Debug = 1,

        // Other names callers use; each takes the level of the same severity.
        Critical = Fatal,
        CriticalError = Fatal,
        Exit = Fatal,
        ERROR = Error,
        ProductionError = Error,
        LogWithError = Error,
        Exception = Error,
        Severe = Error,
        Warn = Warning,
        WARN = Warning,
        Medium = Warning,
        Info = Information,
        Normal = Information,
        Notice = Information,
        INFORMATIONAL_NOTICE = Information,
        General = Information,
        Statistic = Information,
        Minor = Information,
        PopUp = Information,
        Debugging = Debug,
        Debug5 = Debug,
        Trace = Debug,
        DeveloperTrace = Debug,
        DEVELOP = Debug,
        Minimum = Debug,

        // Below Debug, and the category name of the log sink; these need names of their own.
        Verbose = 0,
        ExtraVerbose = -1,
        Sink = 6,
    }
}
