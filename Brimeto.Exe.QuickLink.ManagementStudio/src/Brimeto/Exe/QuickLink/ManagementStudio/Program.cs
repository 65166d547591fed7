using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.Xpo.DB;
using DevExpress.Xpo;
using DorsaVo.Common;
using DorsaVo.Common.Interface;
using DorsaVo.Common.Services;
using static DorsaVo.Common.Services.CreationFactory;
using DorsaVo.Common.Services.Data;
using DorsaVo.Common.Tools;
using DorsaVo.Common.Tools.Ux;
using DorsaVo.Common.Ux;
using Brimeto.Exe.QuickLink.ManagementStudio;
using Brimeto.Exe.QuickLink.ManagementStudio.Properties;
using Brimeto.QuickLink.Client;
using Brimeto.QuickLink.Client.Ux;
using Brimeto.QuickLink.ManagementStudio.Core;
using Brimeto.QuickLink.Messages.BackupAndRestore;
using Brimeto.QuickLink.Core;
using Brimeto.QuickLink.Core.Ux;

namespace Brimeto.Exe.QuickLink.ManagementStudio
{
    /// <summary>
    /// This class contains the main entry and exit for the DorsaVo management
    /// studio executable.
    /// <para>
    /// Any custom information must be loaded as a plugin DLL containing objects that
    /// meet specific tags and static method entry points.
    /// </para>
    /// </summary>
    internal static class Program
    {
        /// <summary>
        /// This is the internet access checking instance.
        /// </summary>
        private static InternetAccessCheck internetAccessCheck;

        /// <summary>
        /// This method is the main entry point to the system and starts all intialization
        /// needs from setting other application entry points to looking for available
        /// plugin modules to display extended activities and information.
        /// </summary>
        [STAThread]
        private static void Main()
        {
            // The in-memory XPO store, data layer and unit of work are created before the try
            // block so the finally block can always dispose of them.
            InMemoryDataStore inMemory = new InMemoryDataStore(AutoCreateOption.DatabaseAndSchema);
            SimpleDataLayer layer = new SimpleDataLayer(inMemory);
            UnitOfWork session = new UnitOfWork(layer);
            try
            {
                // The single-instance check runs first, before the factory or splash screen are
                // set up.
                RunOnce.CheckForApplicationAlreadyRunning();
                ApplicationHelper.InitializeWinForms();
                Factory.ForceCreation();
                // The studio assembly is registered as a composition root right after
                // ForceCreation, so later Factory.Get calls can resolve studio types.
                Factory.CompositionRootAssemblies.Add(Assembly.GetAssembly(typeof(QuickLinkManagementStudioFactory)));
                QuickLinkSplash splash = SplashBase.InitializeSplash<QuickLinkSplash>();
                splash.EnqueueStatusText(Resources.InitializingApplication);

                QuickLinkApplicationHelperUx applicationHelper = new QuickLinkApplicationHelperUx();
                applicationHelper.Initialize();
                QuickLinkApplicationHelper.SetDebugOptions();

                // start the internet access checking
                splash.EnqueueStatusText(Resources.CheckingInternetAccess);
                internetAccessCheck = new InternetAccessCheck();
                internetAccessCheck.Initialize();

                SetApplicationInformation();

                IProductInformation product = Factory.GetInterfacedInstance<IProductInformation>();
                string configurationFilePath = DorsaVoProductHelper.ConfigurationStoreFileName(
                    ConfigurationStoreType.Client, product.Product);
                ILocalization localization = Factory.GetInterfacedInstance<ILocalization>();
                
                // A hidden or read-only client configuration file stops startup; exit code 42 ends
                // the process right after the message is dismissed, and the finally block does not
                // run.
                if (SystemIOHelper.IsFileHidden(configurationFilePath) == true ||
                    SystemIOHelper.IsFileReadOnly(configurationFilePath) == true)
                {
                    string hiddenOrReadOnlyMessage = string.Format(localization.Get<string>(
                        LocalStrings.ClientConfigurationFileHiddenOrReadOnly, typeof(QuickLinkManagementStudioForm)),
                        configurationFilePath, product.Name);
                    DialogResult hidden = MessageBox.Show(null, hiddenOrReadOnlyMessage,
                                                          localization.Get<string>(LocalStrings.ApplicationShutdownCaption,
                                                                                   typeof(QuickLinkManagementStudioForm)));
                    Environment.Exit(42);
                }

                // A failed or cancelled logon closes the splash and falls through to cleanup
                // without showing the studio.
                if (QuickLinkLogonForm.Logon(splash, session) == false)
                {
                    splash.Close();
                }
                else
                {
                    // this is an accept code that will force the seat count to sync with
                    // the checked out seats on the server. This method call does nothing more
                    // than make sure the seat that has been checked out also gets accounted
                    // for locally.
                    splash.EnqueueStatusText("Validating seat licensing...");
                    ClientLicensingManager clientLicensingManager = Factory.Get<ClientLicensingManager>();
                    // A resync happens only when a seat was returned since the last sync.
                    if (clientLicensingManager.HasSeatReturnedSinceSync() == true)
                    {
                        splash.EnqueueStatusText("Resyncing seat licensing...");
                        clientLicensingManager.ResyncLicense();
                    }

                    splash.EnqueueStatusText(localization.Get<string>(LocalStrings.SplashStatusLaunchMessage,
                                                                  typeof(Program)));
                    QuickLinkManagementStudioForm studio = Factory.Get<QuickLinkManagementStudioForm>();
                    try
                    {
                        studio.Splash = splash;
                        Application.Run(studio);
                    }
                    finally
                    {
                        // The form is released back to the factory even if Application.Run throws.
                        Factory.Release(studio);
                    }
                }
            }
            finally
            {
                layer.Dispose();
                session.Dispose();
                // If an earlier startup step throws before the internet check has been created,
                // the field is still null at this point.
                if (internetAccessCheck != null)
                {
                    internetAccessCheck.Dispose();
                }
                Factory.Dispose();
            }
        }

        /// <summary>
        /// This method will set the application product name and the state ID.
        /// </summary>
        private static void SetApplicationInformation()
        {
            IProductInformation product = Factory.GetInterfacedInstance<IProductInformation>();
            IState state = Factory.GetInterfacedInstance<IState>();
            ILocalization localization = Factory.GetInterfacedInstance<ILocalization>();

            // Each service lookup may return null; if any is missing, the application name and
            // state product are left unset and no error is raised.
            if (product != null && state != null && localization != null)
            {
                product.ApplicationName = localization.Get<string>(LocalStrings.ApplicationShutdownCaption, typeof(QuickLinkManagementStudioForm));
                state.SetState(DatabaseStateIds.ApplicationProduct, product.FullName);
            }
        }
    }
}
