/*
 * Supplies the QuickLink product identity and prepares the shared creation factory for the UI
 * layer. It runs the non-UI factory setup, registers this assembly as a composition root, turns on
 * the common UI bindings, and then configures the help service resolved from that factory.
 */
using System.Reflection;
using DorsaVo.Common.Interface;
using DorsaVo.Common.Interface.Ux;
using static DorsaVo.Common.Services.CreationFactory;
using DorsaVo.Common.Tools;
using DorsaVo.Common.Ux;
using Brimeto.QuickLink.Core.Properties;

namespace Brimeto.QuickLink.Core.Ux
{
    public class QuickLinkApplicationHelperUx : ProductApplicationHelperBaseUx
    {
        public QuickLinkApplicationHelperUx()
        {
        }

        public override Product Product
        {
            get { return Product.QuickLink; }
        }

        protected override void InitializeCreationFactory()
        {
            // setup default CreationFactory
            QuickLinkApplicationHelper.InitCreationFactory();

            // Studio Factory
            Factory.CompositionRootAssemblies.Add(Assembly.GetAssembly(typeof(QuickLinkUxFactory)));
            Factory.IncludeCommonUx = true;

            // Runs last, so IHelp is resolved only after the registrations above are in place.
            SetupHelpFile();
        }

        private void SetupHelpFile()
        {
            var help = Factory.GetInterfacedInstance<IHelp>();

            // The base class builds the full path from the localized help file name.
            help.HelpFileName = base.GetHelpPathAndFileName(Strings.HelpFileName);
            help.HelpContextIDSource = typeof(QuickLinkClientHelpIDs);
        }
    }
}
