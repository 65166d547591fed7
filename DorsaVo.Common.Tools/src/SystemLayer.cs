using DorsaVo.Common.Interface;

namespace DorsaVo.Common.Tools
{
    /// <summary>
    /// Names the system layer uses: localization keys and event broker topics.
    /// </summary>
    public static class SystemLayer
    {
        public static class Localization
        {
            public const string ProcessHelper_FileNotFound = "ProcessHelper_FileNotFound";
            public const string ProcessHelper_AccessDenied = "ProcessHelper_AccessDenied";
        }

        public static class Interface
        {
            public static class Action
            {
                /// <summary>
                /// Shows the text in Data to the user.
                /// </summary>
                public const string ShowError = EventTopicNames.ShowMessage;
            }
        }
    }
}
