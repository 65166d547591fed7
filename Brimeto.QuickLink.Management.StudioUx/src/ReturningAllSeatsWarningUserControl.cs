/*
 * Shows a warning strip, a localized text beside a small warning icon, that stays hidden until an
 * event says otherwise. The constructor builds the designer controls and then loads the text and
 * image through the injected services. InsertIntoLayout must be called before the state-change
 * event arrives, because the handler changes the visibility of the layout item that method
 * creates. Finalization unregisters this instance from EventBroker, as Dispose also does.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using DorsaVo.Common.Interface;
using DorsaVo.Common.Tools;

namespace Brimeto.QuickLink.Management.StudioUx
{
    public partial class ReturningAllSeatsWarningUserControl : XtraUserControl, IUserControl
    {
        private readonly ILocalization localization;
        private readonly IButtonImages buttonImages;

        /// <summary>
        /// Layout item that hosts this control. InsertIntoLayout creates it, and the event handler
        /// only ever switches its visibility.
        /// </summary>
        private LayoutControlItem LayoutParent { get; set; }

        public ReturningAllSeatsWarningUserControl(ILocalization localization, IButtonImages buttonImages)
        {
            InitializeComponent();
            this.localization = localization;
            this.buttonImages = buttonImages;
            Initialize();
        }

        public void Initialize()
        {
            deleteLicenseWarningLabel.Text = localization.Get<string>("Warning_NumberOfSeatsAvailableAfterChange", GetType());
            deleteLicenseWarningImage.Image = buttonImages.GetImage("Warning_24x24.png", ButtonImageSize.ExtraSmall);
        }

        public void Finalization()
        {
            EventBroker.Unregister(this);
        }

        /// <summary>
        /// The payload must be a boxed bool: true shows the strip and false hides it. Null or
        /// non-bool data is rejected by the guards before the layout is touched, and the handler
        /// returns true once the visibility is set.
        /// </summary>
        [EventSubscriberAttribute("QuickLink.ReturnAllLicenseSeatsStateChange", IsBackground = true)]
        public bool ReturnAllLicenseSeatsStateChange(object sender, string eventTopic, EventBrokerArgs e)
        {
            GuardAgainst.ArgumentIsNull(e.Data, "e.Data");
            GuardAgainst.ValueTypeIsNotTypeOf(e.Data.GetType(), typeof(bool), "e.Data");

            if ((bool)e.Data)
                LayoutParent.Visibility = LayoutVisibility.Always;
            else
                LayoutParent.Visibility = LayoutVisibility.Never;

            return true;
        }

        public void InsertIntoLayout(LayoutControlGroup rootGroup, BaseLayoutItem positionalItem, InsertType position, bool addEmptySpace)
        {
            GuardAgainst.ArgumentIsNull(positionalItem, "positionalItem");
            GuardAgainst.ArgumentIsNull(rootGroup, "rootGroup");

            // With addEmptySpace, a spacer is placed below positionalItem and becomes the new
            // anchor, so the strip is positioned relative to the spacer instead.
            if (addEmptySpace)
            {
                EmptySpaceItem lastEmptySpace = new EmptySpaceItem(rootGroup);
                lastEmptySpace.Move(positionalItem, InsertType.Bottom);
                positionalItem = lastEmptySpace;
            }
            
            LayoutParent = new LayoutControlItem(rootGroup);
            LayoutParent.TextVisible = false;
            LayoutParent.Control = this;
            // The strip starts hidden, and only a true event payload makes it visible.
            LayoutParent.Visibility = LayoutVisibility.Never;
            LayoutParent.Move(positionalItem, position);
        }
    }
}
