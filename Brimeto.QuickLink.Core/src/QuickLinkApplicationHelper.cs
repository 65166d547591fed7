/*
 * Adapts the product application helper base for QuickLink. It reports the product as QuickLink
 * and prepares the creation factory with the assembly that holds QuickLinkFactory as a composition
 * root. It also offers static steps that copy the server name and the message-debug registry flag
 * into shared IState.
 */
using System.Reflection;
using DorsaVo.Common.Interface;
using DorsaVo.Common.Services;

namespace Brimeto.QuickLink.Core {
    public class QuickLinkApplicationHelper : ProductApplicationHelperBase {

        public QuickLinkApplicationHelper() {
        }

        public override Product Product {
            get {
                return Product.QuickLink;
            }
        }

        protected override void InitializeCreationFactory() {
            InitCreationFactory();
        }

        public static void InitCreationFactory() {
            // The factory instance is forced into existence first, so the assembly is added to
            // that instance's composition roots.
            CreationFactory.Factory.ForceCreation();
            CreationFactory.Factory.CompositionRootAssemblies.Add(Assembly.GetAssembly(typeof (QuickLinkFactory)));
        }

        public static void SetHubStateInformation() {
            var state = CreationFactory.Factory.GetInterfacedInstance<IState>();
            var dbAccess = CreationFactory.Factory.GetInterfacedInstance<IQuickLinkServerDatabaseAccess>();
            // If either service cannot be resolved, an error is logged and the server key in state
            // is left unchanged.
            if (state == null || dbAccess == null) {
                EventBroker.Log(Strings.Messages_OptionalProductStateNull, LoggerLevel.Error);
            } else {
                state.SetState(QuickLinkResources.Strings.QuickLinkServerKeyPath, dbAccess.GetQuickLinkServerName());
            }
        }

        public static void SetDebugOptions() {
            MessageHelper.InitializeWriteDebugCommunications();

            // Read Message Debug options
            var state = CreationFactory.Factory.GetInterfacedInstance<IState>();
            var configurationStore = CreationFactory.Factory.GetInterfacedInstance<IConfigurationStore>();
            if (configurationStore != null && state != null) {
                // A missing WriteMessages registry value reads as false. If the store or state is
                // unavailable, nothing is written.
                var messageDebug = configurationStore.Read(ConfigurationStoreType.Registry, MessageHelper.Debug, MessageHelper.WriteMessages, false);
                state.SetState(Strings.MessageDebugStatePath, messageDebug);
            }
        }
    }
}
