namespace DorsaVo.Common.Interface
{
    /// <summary>
    /// Constants for topic names
    /// </summary>    
    public class EventTopicNames
    {
        /// <summary>
        /// Subscribers match topics after upper-casing, so no two values here may differ only in
        /// case. As consts they compile into subscribers, which must be rebuilt if a value changes.
        /// </summary>
        public const string AddFileTrakEntry = "Common.Application.AddFileTrakEntry";
        public const string ExitApplication = "Common.Application.Exit";

        /// <summary>
        /// Notifies listeners that the contents of the largest AvailableControl
        /// should be saved out and inserted into the Document as text.
        /// e = DocumentElementInsertArgs
        /// </summary>
        public const string InsertIntoWorkspace = "Common.Application.Ux.InsertIntoWorkspace";
        /// <summary>
        /// Load and Save differ only in their last segment. Keep each value paired with its
        /// constant.
        /// </summary>
        public const string LoadUxLayout = "Common.Application.Ux.LoadUxLayout";
        public const string SaveUxLayout = "Common.Application.Ux.SaveUxLayout";

        /// <summary>
        ///  Notifiers listeners that they should update their status bars
        ///  e = A collection of data that details how the bar should be updated
        /// </summary>
        public const string SetStatusBarText = "Common.Application.Ux.SetStatusBarText";

        /// <summary>
        /// Notifies listeners that the UX Skin has been changed.
        /// </summary>
        public const string UxSkinChanged = "Common.Application.Ux.SkinColorChanged";
        public const string BestFitGrid = "Common.Application.Ux.XtraGrid.BestFitGrid";
        public const string ChangeWaitStaus = "Common.Application.Ux.ChangeWaitStaus";

        /// <summary>
        /// Matching is on the whole string. Moving a topic to another prefix breaks every
        /// subscriber still using the old literal.
        /// </summary>
        public const string SettingsHaveChanged = "Common.Settings.OnChanged";

        public const string TreeViewCollapseAll = "Common.TreeView.CollapseAll";

        public const string TreeViewExpandAll = "Common.TreeView.ExpandAll";

        public const string UnitOfWorkObjectsSaved = "Common.Data.UnitOfWorkObjectsSaved";

        public const string UnitOfWorkObjectPropertyChanged = "Common.Data.UnitOfWorkObjectPropertyChanged";

        public const string UnitOfWorkRolledBack = "Common.Data.UnitOfWorkRolledBack";
        

        /// <summary>
        /// Notifies listeners to provide current information for display for technical support.
        /// e = TechnicalSupportInformation
        /// </summary>
        public const string RefreshTechnicalSupportInformation = "Common.Debug.TechnicalSupportInformation.Refresh";
        /// <summary>
        /// These share the Common.Database prefix. The broker gives the prefix no grouping meaning.
        /// </summary>
        public const string AddDatabaseEventItem = "Common.Database.AddDatabaseEventItem";
        public const string AddDatabaseAssemblies = "Common.Database.AddDatabaseAssemblies";

        /// <summary>
        /// Notifies listeners to provide report for according ReportInfo.
        /// the ReportInfo that need to refresh e = ReportInfo
        /// the FormulaText Collection that use to data filter e = StringCollection
        /// </summary>
        public const string RefreshReportInfo = "Common.Reporting.RefreshReportInfo";

        /// <summary>
        /// Import and Export use the Common.Reporting prefix, while the report-list topics below
        /// use Common.Reports.
        /// </summary>
        public const string ImportReport = "Common.Reporting.Report.Command.Import";

        public const string ExportReport = "Common.Reporting.Report.Command.Export";

        /// <summary>
        /// The reporting list has changed because reports have been saved or deleted.  Subscribers should update their display as needed.
        /// </summary>
        public const string ReportListChanged = "Common.Reports.ReportListChanged";

        /// <summary>
        /// Notifies listeners that they can save any needed report information.
        /// </summary>
        public const string SaveReportInformation = "Common.Reports.SaveReportInformation";

        public const string ReportDataSourceChanged = "Common.Reports.DataSourceChanged";

        /// <summary>
        /// Notifies any subscribers to refresh their log display
        /// </summary>
        public const string RefreshLog = "Common.Data.RefreshLog";


        /// <summary>
        /// Used to notify logging subscribers of messages they should log.
        /// </summary>
        public const string LogMessage = "Common.Logger.LogMessage";


        
        /// <summary>
        /// Used to tell the message display window to show a message.
        /// </summary>
        public const string ShowAlertMessage = "Common.Alert.Show";
        

        public const string ShowMessage = "Common.Application.Ux.ShowMessage";

        public const string ShowFatalMessage = "Common.Application.Ux.ShowFatalMessage";

        public const string DebugShowErrorMessageBox = "Common.Debug.ShowError.MessageBox";

        /// <summary>
        /// The only topic here without the Common prefix.
        /// </summary>
        public const string QuickLinkConnectionStatusChange = "QuickLink.ConnectionStatus.Change";

        public const string SocketListenerStateChanged = "Common.Socket.ListenerStateChanged";


        public const string PowerModeChange = "Common.System.PowerModeChange";

        public const string NetworkAvailabilityChanged = "Common.System.NetworkAvailabilityChanged";

        public const string NetworkAddressChanged = "Common.System.NetworkAddressChanged";

        /// <summary>
        /// A topic, distinct from the CommonStateNames.HasInternetAccess state key under
        /// Common.State.
        /// </summary>
        public const string HasInternetAccess = "Common.System.HasInternetAccess";
    }
}
