namespace DorsaVo.Common.Interface
{
    /// <summary>
    /// A collection of constants which represent the items held within the state memory.
    /// </summary>
    public class CommonStateNames
    {
        /// <summary>
        /// Keys are matched as exact strings. As consts they are compiled into calling assemblies,
        /// so changing a value means rebuilding those callers.
        /// </summary>
        public const string CurrentSkinName = "Common.State.CurrentSkinName";
        public const string DebugMode = "Common.State.DebugMode";
        public const string SizeDisplayStringStyle = "Common.State.SizeDisplayStringStyle";
        public const string SystemOfMeasurement = "Common.State.SystemOfMeasurement";

        /// <summary>
        /// The string that should be put between sizes in an opening.
        /// e.g. '&quot;  x  &quot;'
        /// </summary>
        public const string SizeOpeningSeparator = "Common.State.SizeOpeningSeparator";

        /// <summary>
        /// The string that should be put between dimensions in an opening.
        /// e.g. '&quot;  &quot;'
        /// </summary>
        public const string OpeningDimensionSeparator = "Common.State.OpeningDimensionSeparator";

        /// <summary>
        /// The login name of the user who is currently logged in.
        /// </summary>
        public const string CurrentUserLoginName = "Common.State.CurrentUserLoginName";

        public const string ShowDebugErrorMessageBox = "Common.State.ShowDebugErrorMessageBox";

        /// <summary>
        /// The name of the application logging in.
        /// </summary>
        public const string ProgramModuleName = "Common.State.ProgramModule";

        /// <summary>
        /// Unique name of login account in SeatTable used for Flexera.
        /// </summary>
        public const string ProgramLoginName = "Common.State.ProgramLoginName";

        /// <summary>
        /// Unique name of database.
        /// </summary>
        public const string ProgramDatabaseName = "Common.State.ProgramDatabaseName";

        /// <summary>
        /// Product currently started.
        /// </summary>
        public const string ProgramProduct = "Common.State.ProgramProduct";

        /// <summary>
        /// Version of Product starting
        /// </summary>
        public const string ProgramProductVersion = "Common.State.ProgramProductVersion";

        /// <summary>
        /// 'Product:RequiredAgent;Product:RequiredAgent'
        /// </summary>
        public const string ProgramRequiredAgents = "Common.State.ProgramRequiredAgents";

        /// <summary>
        /// Controls whether the application would show dialog or messages
        /// that would interrupt the user's UI experience.
        /// 
        /// Set this to true when doing reports if you want an end to end
        /// process without user interaction.  Developers can use this and
        /// must assume that dialogs will not be shown.  Developers should use 
        /// status bar items to inform users of the status during these processes.
        /// This setting must be manually reset after the process is complete.
        /// </summary>
        public const string AvoidUxInterruptions = "Common.State.Ux.AvoidUxInterruptions";

        /// <summary>
        /// These two use the Common.Licenseing prefix, spelled as written. Lookups depend on that
        /// exact text, not on the Common.State pattern.
        /// </summary>
        public const string CustomerNumber = "Common.Licenseing.CustomerNumber";

        public const string CustomerName = "Common.Licenseing.CustomerName";

        public const string DatastoreAlias = "Common.State.DatastoreAlias";

        /// <summary>
        /// This is a state key. EventTopicNames.HasInternetAccess is a separate topic string under
        /// Common.System.
        /// </summary>
        public const string HasInternetAccess = "Common.State.HasInternetAccess";

        public const string ForceNoInternetConnection = "Common.State.ForceNoInternetConnection";

        /// <summary>
        /// A string key that shares its name with the ApplicationType enum. It is not the enum
        /// itself.
        /// </summary>
        public const string ApplicationType = "Common.State.ApplicationType";

        public const string ApplicationName = "Common.State.ApplicationName";

        /// <summary>
        /// Prefixed AutomatedUpdate rather than Common.State, and still a key in the same state
        /// store.
        /// </summary>
        public const string QuickLinkWebServiceAddress = "AutomatedUpdate.QuickLink.WebServiceAddress";

        /// <summary>
        /// True while running on the main (user interface) thread.
        /// </summary>
        public const string IsMainThread = "Common.State.IsMainThread";

    }
}
