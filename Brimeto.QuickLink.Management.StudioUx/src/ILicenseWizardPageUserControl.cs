/*
 * Declares a contract that joins IUserControl and IWizardPageUserControl and adds a settable
 * ManageLicenseHelper and a read-only HelpContextID.
 */
using Brimeto.QuickLink.ManagementStudio.Core;
using DorsaVo.Common.Interface;

namespace Brimeto.QuickLink.Management.StudioUx
{
    public interface ILicenseWizardPageUserControl : IUserControl, IWizardPageUserControl
    {
        ManageLicenseHelper ManageLicenseHelper { get; set; }
        int HelpContextID { get; }
    }
}
