namespace DorsaVo.Common.Interface
{
    /// <summary>
    /// A collection of constant items to help identify the status bar controls with one another.
    /// </summary>
    public class StatusBarItemNames
    {
        /// <summary>
        /// An item which is intended primarily to display the system status.
        /// </summary>
        public const string Main = "StatusBarItem.Main";
    }
}
