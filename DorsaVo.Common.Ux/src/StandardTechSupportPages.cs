/*
 * Builds technical support pages and fills them, each page being a grid or object inspector
 * control hosted by an ITechSupportControl. The pages cover miscellaneous information, log
 * entries, state values, loaded assemblies, configuration store entries, product information and
 * the current user. Initialize must run first, because it creates every control and registers each
 * page. RefreshAll then loads data from the services passed to the constructor into those controls
 * and reapplies column and row styling. RefreshAll runs when the subscribed refresh event is
 * published, when it is called directly, and after the log is deleted or shortened through the log
 * page's buttons.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DorsaVo.Common.Interface;
using DorsaVo.Common.Services;
using DorsaVo.Common.Tools;

namespace DorsaVo.Common.Ux
{
    public class StandardTechSupportPages
    {
        /// <summary>
        /// The control fields stay null until Initialize creates them, so Initialize has to be
        /// called before RefreshAll.
        /// </summary>
        private TechSupportGridUserControl assemblyUserControl;
        private IConfigurationStore configurationStore;
        private TechSupportGridUserControl configurationStoreUserControl;
        private ICurrentUser currentUser;
        private TechSupportObjectInspectorUserControl currentUserInformationControl;
        private ILogger logger;
        private TechSupportGridUserControl logUserControl;
        private TechSupportMiscInformation miscInformation;
        private TechSupportObjectInspectorUserControl miscInformationControl;
        private IProductInformation productInformation;
        private TechSupportObjectInspectorUserControl productInformationControl;
        private IState state;
        private TechSupportGridUserControl stateUserControl;

        public StandardTechSupportPages(IState state, IProductInformation productInformation,
            ICurrentUser currentUser, IConfigurationStore configurationStore, ILogger logger)
        {
            this.logger = logger;
            this.state = state;
            this.productInformation = productInformation;
            this.currentUser = currentUser;
            // Both flags default to true. ShowDatabaseInformation is read only when the
            // miscellaneous page is created, so it must be set before Initialize to have any
            // effect.
            IncludeFileTrak = true;
            ShowDatabaseInformation = true;
            miscInformation = new TechSupportMiscInformation();
            this.configurationStore = configurationStore;
        }

        public bool IncludeFileTrak { get; set; }

        public bool ShowDatabaseInformation { get; set; }

        /// <summary>
        /// Subscribed to this topic with IsBackground set to false. Each publish reloads every page
        /// through RefreshAll, and the handler returns true whatever happens.
        /// </summary>
        [EventSubscriber("Common.Debug.TechnicalSupportInformation.Refresh", IsBackground = false)]
        public bool Refresh(object sender, string eventTopic, EventBrokerArgs e)
        {
            RefreshAll();
            return true;
        }

        /// <summary>
        /// Pages are passed to CreateTechSupportPage in this order. Only the state grid is filled
        /// during creation, so the other pages stay empty until RefreshAll runs.
        /// </summary>
        public void Initialize(ITechSupportControl techSupportControl)
        {
            CreateMiscTechSupportInfoPage(techSupportControl);
            CreateLogEntriesPage(techSupportControl);
            CreateStateValuesPage(techSupportControl);
            CreateAssemblyPage(techSupportControl);
            CreateConfigurationStorePage(techSupportControl);
            CreateProductInformationPage(techSupportControl);
            CreateCurrentUserInformationPage(techSupportControl);
        }

        public void RefreshAll()
        {
            // The miscellaneous object is refreshed before it goes to the inspector so that the
            // inspector shows current values; the product and user objects are handed over as they
            // are.
            miscInformation.Refresh();
            miscInformationControl.Initialize(miscInformation);
            productInformationControl.Initialize(productInformation);
            currentUserInformationControl.Initialize(currentUser);

            stateUserControl.Initialize(state.GetStateList());

            // The assembly and configuration grids both left-align their Name column and get the
            // same light blue row style.
            assemblyUserControl.Initialize(AssemblyHelper.GetCurrentAppDomainAssemblies());
            assemblyUserControl.SetColumnAlignment("Name", HorzAlignment.Near);
            assemblyUserControl.SetRowStyle(Color.LightBlue, Color.Black, "");

            // The configuration list is rebuilt on every refresh from the enum and the store, so
            // new store entries appear without recreating the page.
            configurationStoreUserControl.Initialize(GetConfigurationEntries());
            configurationStoreUserControl.SetColumnAlignment("Name", HorzAlignment.Near);
            configurationStoreUserControl.SetRowStyle(Color.LightBlue, Color.Black, "");

            // The log rows are styled by the level's name: Critical gets red with white text,
            // Error pink, Warning yellow and Info light blue. Other levels get no style from these
            // calls.
            logUserControl.Initialize(logger.GetLogEntries());
            // "G" is the standard general date/time pattern, which shows the short date and long
            // time of the current culture.
            logUserControl.SetColumnDisplayFormat("Occurred", FormatType.DateTime, "G");
            logUserControl.SetColumnAlignment("LogLevel", HorzAlignment.Near);

            logUserControl.SetRowStyle(Color.Red, Color.White, LoggerLevel.Critical.ToString());
            logUserControl.SetRowStyle(Color.Pink, Color.Black, LoggerLevel.Error.ToString());
            logUserControl.SetRowStyle(Color.Yellow, Color.Black, LoggerLevel.Warning.ToString());
            logUserControl.SetRowStyle(Color.LightBlue, Color.Black, LoggerLevel.Info.ToString());
        }

        private void CreateAssemblyPage(ITechSupportControl techSupportControl)
        {
            assemblyUserControl = CreationFactory.Factory.Get<TechSupportGridUserControl>();
            techSupportControl.CreateTechSupportPage(assemblyUserControl, "Loaded Assembly(ies)");
        }

        private void CreateConfigurationStorePage(ITechSupportControl techSupportControl)
        {
            // The entries are built here only to decide whether to add the page, and the list is
            // then discarded. RefreshAll builds it again to fill the grid.
            if (GetConfigurationEntries() != null)
            {
                configurationStoreUserControl = CreationFactory.Factory.Get<TechSupportGridUserControl>();
                techSupportControl.CreateTechSupportPage(configurationStoreUserControl, "Configuration Store Entries");
            }
        }

        private void CreateCurrentUserInformationPage(ITechSupportControl techSupportControl)
        {
            currentUserInformationControl = CreationFactory.Factory.Get<TechSupportObjectInspectorUserControl>();
            techSupportControl.CreateTechSupportPage(currentUserInformationControl, "User Information");
        }

        private void CreateLogEntriesPage(ITechSupportControl techSupportControl)
        {
            logUserControl = CreationFactory.Factory.Get<TechSupportGridUserControl>();
            // Delete asks for confirmation before removing the whole message log. Shorten calls
            // the logger at once, with no prompt. Both then refresh all pages.
            var delete = logUserControl.CreateButton("Delete", logUserControlDeleteClick);
            var shorten = logUserControl.CreateButton("Shorten", logUserControlShortenClick);
            // The logging level is read only once here, so the label keeps this text even if
            // logger.LoggingLevel changes later.
            var loggingLevelLabel = logUserControl.CreateLabel(string.Format("Logging level: '{0}'", logger.LoggingLevel));
            techSupportControl.CreateTechSupportPage(logUserControl, "Logged Message(s)");
        }

        private void CreateMiscTechSupportInfoPage(ITechSupportControl techSupportControl)
        {
            // The flag is copied into miscInformation only at this point, so later changes to
            // ShowDatabaseInformation do not reach it.
            miscInformation.ShowDatabaseInformation = ShowDatabaseInformation;
            miscInformationControl = CreationFactory.Factory.Get<TechSupportObjectInspectorUserControl>();
            techSupportControl.CreateTechSupportPage(miscInformationControl, "Miscellaneous Information");
        }

        private void CreateProductInformationPage(ITechSupportControl techSupportControl)
        {
            productInformationControl = CreationFactory.Factory.Get<TechSupportObjectInspectorUserControl>();
            techSupportControl.CreateTechSupportPage(productInformationControl, "Product Information");
        }

        private void CreateStateValuesPage(ITechSupportControl techSupportControl)
        {
            stateUserControl = CreationFactory.Factory.Get<TechSupportGridUserControl>();
            // The state grid is filled here when the page is created, and RefreshAll reloads it
            // with the current values.
            stateUserControl.Initialize(state.GetStateList());
            techSupportControl.CreateTechSupportPage(stateUserControl, "State Value(s)");
        }

        /// <summary>
        /// A missing folder produces a warning without any prompt, and answering No does nothing.
        /// On Yes the folder is deleted recursively with all its contents. An exception is logged,
        /// not rethrown, and success is judged by checking afterwards whether the folder still
        /// exists. If it does, whether or not something was thrown, an error points the user to the
        /// log.
        /// </summary>
        private void DeleteDirectory(string directoryName)
        {
            if (Directory.Exists(directoryName))
            {
                if (QpMessageBox.AskQuestionYesNo(null, string.Format("Are you sure you want to delete the following folder?\r\n\r\nFolder: '{0}'", directoryName)) == DialogResult.Yes)
                {
                    try
                    {
                        Directory.Delete(directoryName, true);
                    }
                    catch (Exception exception)
                    {
                        logger.LogException("FolderDeleteFailed", exception, LoggerLevel.Error);
                    }
                    
                    if (Directory.Exists(directoryName))
                    {
                        QpMessageBox.ShowError(null,
                            string.Format(
                                "Folder delete failed.\r\n\r\nThe folder '{0}' could not be deleted.  Check the message log for further information on why this failed.",
                                directoryName));
                    }
                }
            }
            else
            {
                QpMessageBox.ShowWarning(null, string.Format("Folder delete failed. The folder '{0}' could not be found.", directoryName));
            }
        }

        /// <summary>
        /// Follows the same pattern for a single file. A failure is logged at Error level under
        /// "FileDeleteFailed", and the existence check after the attempt decides whether the error
        /// message is shown.
        /// </summary>
        private void DeleteFile(string fileName)
        {
            if (File.Exists(fileName))
            {
                if (QpMessageBox.AskQuestionYesNo(null, string.Format("Are you sure you want to delete the following file?\r\n\r\nFile: '{0}'", fileName)) == DialogResult.Yes)
                {
                    try
                    {
                        File.Delete(fileName);
                    }
                    catch (Exception exception)
                    {
                        logger.LogException("FileDeleteFailed", exception, LoggerLevel.Error);
                    }

                    if (File.Exists(fileName))
                    {
                        QpMessageBox.ShowError(null,
                            string.Format(
                                "File delete failed.\r\n\r\nThe file '{0}' could not be deleted.  Check the message log for further information on why this failed.",
                                fileName));
                    }
                }
            }
            else
            {
                QpMessageBox.ShowWarning(null, string.Format("File delete failed. The file '{0}' could not be found.", fileName));
            }
        }

        /// <summary>
        /// Declining leaves the log untouched. After a deletion RefreshAll reloads every page, so
        /// the log grid shows whatever logger.GetLogEntries returns afterwards.
        /// </summary>
        private void DeleteLogFile()
        {
            if (QpMessageBox.AskQuestionYesNo(null,
                "Are you sure you want to delete the message log?\r\n\r\nThis action cannot be undone.") ==
                DialogResult.Yes)
            {
                logger.DeleteMessageLog();
                RefreshAll();
            }
        }

        private IList GetConfigurationEntries()
        {
            var configurationEntries = new List<ConfigurationItem>();

            // The first pass adds one row for each ConfigurationStoreType value. The row has
            // category "Front Office", the enum name as its name, and the path from
            // DorsaVoProductHelper.ConfigProductPath for the current product as its value.
            foreach (ConfigurationStoreType configStoreType in Enum.GetValues(typeof(ConfigurationStoreType)))
            {
                var configurationItem = new ConfigurationItem();
                configurationItem.Category = "Front Office";
                configurationItem.Name = configStoreType.ToString();
                configurationItem.Value = DorsaVoProductHelper.ConfigProductPath(configStoreType,
                    productInformation.Product);
                configurationEntries.Add(configurationItem);
            }

            // The second pass appends each store type's own entries in enum order, and a null or
            // empty result adds nothing. For example, with two store types where the first has
            // three entries and the second returns null, the list holds two path rows and then
            // three entries, five in all.
            foreach (ConfigurationStoreType configStoreType in Enum.GetValues(typeof(ConfigurationStoreType)))
            {
                var entries = configurationStore.GetConfigurationEntries(configStoreType);
                if (entries != null)
                {
                    if (entries.Count > 0)
                    {
                        configurationEntries.AddRange(entries);
                    }
                }
            }
            // The result is returned as a non-generic IList. It is never null, because the list is
            // created at the start of the method.
            return configurationEntries;
        }


        private void logUserControlDeleteClick(object sender, EventArgs e)
        {
            DeleteLogFile();
        }

        private void logUserControlShortenClick(object sender, EventArgs e)
        {
            // Passes 50 to ClearMessageLog without asking first, then refreshes all pages so the
            // grid reflects the result.
            logger.ClearMessageLog(50);
            RefreshAll();
        }
    }
}
