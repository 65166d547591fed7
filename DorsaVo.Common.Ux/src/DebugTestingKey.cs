// Stands in for the missing DebugTestingKey: the names of the debug testing settings this part registers.
namespace DorsaVo.Common.Ux
{
    /// <summary>
    /// Names registered with the debug testing manager. The exception e-mail names are filled
    /// into ExceptionEmailSettingValueFormat to give the stored key.
    /// </summary>
    public static class DebugTestingKey
    {
        public const string UseGlobalExceptionHandler = "UseGlobalExceptionHandler";
        public const string ExceptionEmailSettingValueFormat = "ExceptionEmail.{0}";
        public const string ExceptionEmailPort = "Port";
        public const string ExceptionEmailHost = "Host";
        public const string ExceptionEmailToEmailAddress = "ToEmailAddress";
        public const string ExceptionEmailUsername = "Username";
        public const string ExceptionEmailPassword = "Password";
        public const string ExceptionEmailEnableSsl = "EnableSsl";
    }
}
