namespace DorsaVo.Common.Security
{
    using DorsaVo.Common.Interface.Security;

    /// <summary>
    /// Constants of the legacy client/server messages.
    /// </summary>
    public static class DorsaVoConstants
    {
        /// <summary>
        /// Separates the fields of a legacy message.
        /// </summary>
        public const string Delimiter = LegacySecurityClientServerConstants.MessageDelimiter;
    }
}
