using System;
using System.Drawing;
using System.Windows.Forms;

using Brimeto.QuickLink.Client;
using Brimeto.QuickLink.Client.Ux;
using Brimeto.QuickLink.ManagementStudio.Core;
using Brimeto.QuickLink.Core.Ux;
using Brimeto.QuickLink.Messages.Management;
using Brimeto.QuickLink.Messages.Licensing;
using DorsaVo.Common.Ux;
using DorsaVo.Common.Tools;
using DorsaVo.Common.Tools.Ux;
using DorsaVo.Common.Interface;
using DorsaVo.Common.Services;
using DorsaVo.Common.Services.Data;
using DorsaVo.Common.Data;

namespace Brimeto.QuickLink.Management.StudioUx
{
    /// <summary>
    /// GenericStudioUserControl is a plugin able to show generic controls like "About dialog"
    /// </summary>
    [StudioUxFeatureAttribute("AboutBox", "AboutBoxText", "Image.Common.About", "RibbonPageHelp", "RibbonPageGroupHelp", 100, Order = UxOrder.RibbonPageGroupItemOrder4, Data = GenericUserControl.HelpAbout)]
    [StudioUxFeatureAttribute("ResourcesAbout", "ResourcesAboutText", "Image.Common.BrimetoResources", "RibbonPageHelp", "RibbonPageGroupHelp", 100, Data = GenericUserControl.HelpResources)]
    public partial class GenericStudioUserControl : StudioUxUserControlBase
    {
        #region Member variables

        /// <summary>
        /// The created user control instance
        /// </summary>
        private IUserControl userControl;

        #endregion

        #region Constructor and Finalizer

        /// <summary>
        /// Create a new instance of GenericStudioUserControl
        /// </summary>
        public GenericStudioUserControl()
        {
            InitializeComponent();
        }

        #endregion

        #region Initialize & Finalization

        /// <summary>
        /// Intitialize this instance, which will create the specific user control and initialize it
        /// </summary>
        public override void Initialize()
        {
            // Check if the feature type attribute data is not a user control type
            if (!(this.Feature.Data is GenericUserControl))
            {
                // Validated before base.Initialize(), so a feature whose attribute Data is not a
                // GenericUserControl value fails without initializing the base class.
                throw new InvalidOperationException(String.Format(Resources.UnableToCreateUserControlIllegalUserControlTypeFormat, this.Feature.Data.GetType().Name));
            }

            // Initialize the user control base class
            base.Initialize();

            // Try to create the user control of this feature
            GenericUserControl userControlType = (GenericUserControl)this.Feature.Data;
            // Each StudioUxFeatureAttribute on this class sets Data to one of these values. A
            // value added to an attribute needs its own case here, or Initialize throws.
            switch (userControlType)
            {
                case GenericUserControl.HelpResources:
                    // Views obtained from CreationFactory are handed back through
                    // CreationFactory.Factory.Release in Finalization, so both steps must use the
                    // same factory.
                    this.userControl = CreationFactory.Factory.Get<HelpResourceListUserControl>();
                    break;

                case GenericUserControl.HelpAbout:
                    // The object returned must also derive from UserControl, because it is cast to
                    // one below to be hosted in this panel.
                    this.userControl = CreationFactory.Factory.Get<HelpAboutUserControl>();
                    break;

                default:
                    // Also reached by numeric values cast to GenericUserControl that match no
                    // named member. The message includes the value.
                    throw new InvalidOperationException(String.Format(Resources.NoUserControlTypeMatchedFormat, userControlType));
            }

            // Check if we have created a user control
            if (this.userControl != null)
            {
                // Get the user control as Windows Forms user control
                UserControl winControl = (UserControl)this.userControl;

                // Add the user control to this control and dock it
                winControl.Parent = this;
                // Fill makes the view take the whole panel and resize with it.
                winControl.Dock = DockStyle.Fill;

                // Initialize the user control to allow it to use it's parent control handle (or similar)
                this.userControl.Initialize();
            }
        }

        /// <summary>
        /// Finalize and cleanup this instance
        /// </summary>
        public override void Finalization()
        {
            // Cleanup the user control
            this.userControl.Finalization();

            // Release the user control
            CreationFactory.Factory.Release(this.userControl);

            // Let the base class also cleanup
            base.Finalization();
        }

        #endregion
    }
}
