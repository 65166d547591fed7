/*
 * Message codes, a version number and the MessageDelimiter string for legacy security
 * client-server messages.
 */
namespace DorsaVo.Common.Interface.Security
{
    public static class LegacySecurityClientServerConstants
    {
        public const int InitServerContact = 1;
        public const int InvalidMessageCode = 0;
        public const string MessageDelimiter = "@";
        public const int SecurityServerVersion = 1;
    }
}
