/*
 * Opens the help table of contents when the help button is pressed, with the main form as its
 * owner.
 */
using Brimeto.QuickLink.Core.Ux;
using DorsaVo.Common.Services;
using DorsaVo.Common.Ux;

namespace Brimeto.QuickLink.Management.StudioUx
{
	[StudioUxFeature("OpenHelpFile", "OpenHelpFileTitle", "Image.Common.Help", "RibbonPageHelp", "RibbonPageGroupHelp", 100, LaunchMethod = "OpenHelpFile", ShowWait = false)]
    public class HelpUxButton
    {
        public static void OpenHelpFile(object data)
        {
            CreationFactory.Factory.GetInterfacedInstance<DorsaVo.Common.Interface.Ux.IHelp>().ShowHelpTableOfContents(FormHelper.GetMainForm());
        }
    }
}
