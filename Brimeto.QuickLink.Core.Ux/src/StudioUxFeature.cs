/*
 * Holds the editable description of one UI feature: its ribbon page and group, image and overlay,
 * text keys, help ID and launch details. The constructor sets defaults for style, ordering,
 * overlay position and wait display, and Assign can copy values in from any other
 * IStudioUxFeature. Display strings are not stored ready to show. Each text getter resolves its
 * key through StudioUxFeatureHelper at call time, and images are fetched from the injected image
 * service on each request.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Reflection;
using DevExpress.XtraBars.Ribbon;
using DorsaVo.Common.Interface;
using DorsaVo.Common.Interface.Ux;
using static DorsaVo.Common.Services.CreationFactory;
using DorsaVo.Common.Tools;

namespace Brimeto.QuickLink.Core.Ux
{
    /// <summary>
    /// This is a class that assists with metadata about how a feature should be served in the UI.
    /// </summary>
    [DebuggerDisplay("Internal: {InternalName} Text: {Text}")]
    public class StudioUxFeature : IStudioUxFeature
    {
        #region Fields

        private readonly IButtonImages buttonImages;
        private readonly ILocalization localization;

        private int helpContextID;

        #endregion Fields

        #region Constructors

        public StudioUxFeature(IButtonImages buttonImages, ILocalization localization)
        {
            // injected
            this.buttonImages = buttonImages;
            this.localization = localization;

            // defaults
            this.RibbonStyle = RibbonItemStyles.Large;
            this.Data = null;
            // LaunchMethod starts as an empty string, not null.
            this.LaunchMethod = string.Empty;
            this.IsStartPage = false;
            this.OverlayPosition = OverlayPosition.BottomLeft;
            this.Order = UxOrder.Middle;
            this.RibbonPageGroupOrder = UxOrder.Middle;
            this.TechSupportFeature = false;
            this.ShowWait = true;
        }

        #endregion Constructors

        /// <summary>
        /// Copying is done by StudioUxFeatureHelper.Assign, with this feature as the destination.
        /// </summary>
        public void Assign(IStudioUxFeature source)
        {
            StudioUxFeatureHelper.Assign(source, this);
        }

        /// <summary>
        /// Built from the raw page and group keys, not the localized text, so every feature in the
        /// same group gets the same name.
        /// </summary>
        public string GetRibbonGroupName()
        {
            return GetRibbonGroupName(this.RibbonPage, this.RibbonPageGroup);
        }

        public Image GetImage(ButtonImageSize size)
        {
            // Passes the base image name, overlay name and overlay position to the image service
            // for the requested size.
            return this.buttonImages.GetImage(this.ImageName, this.ImageOverlayName, this.OverlayPosition, size);
        }

        public string GetRibbonPageGroupText()
        {
            return GetResolvedText(this.RibbonPageGroup);
        }

        public string GetRibbonPageText()
        {
            return GetResolvedText(this.RibbonPage);
        }

        public string GetText()
        {
            return GetResolvedText(this.Text);
        }

        #region Private Methods

        /// <summary>
        /// Data counts as the product only when its runtime type is exactly Product. Any other
        /// value, including null, takes the product-less path, which the helper treats as
        /// Product.Unknown.
        /// </summary>
        private string GetResolvedText(string textKey)
        {
            string text;

            if (this.Data != null && this.Data.GetType() == typeof(Product))
            {
                text = StudioUxFeatureHelper.GetLocalizedString(textKey, (Product)this.Data, this.FeatureType);
            }
            else
            {
                text = StudioUxFeatureHelper.GetLocalizedString(textKey, this.FeatureType);
            }

            return text;
        }

        #endregion Private Methods

        #region Static Methods

        /// <summary>
        /// For example, page "RibbonPageHome" with group "Main" gives "RibbonPageHome|Main". A null
        /// group gives "RibbonPageHome|", because Format writes null as empty.
        /// </summary>
        public static string GetRibbonGroupName(string ribbonPage, string ribbonPageGroup)
        {
            return string.Format("{0}|{1}", ribbonPage, ribbonPageGroup);
        }

        #endregion Static Methods

        #region IStudioUxFeature Members

        public Assembly Assembly { get; set; }
        public object Data { get; set; }
        public Type FeatureType { get; set; }
        public int HelpContextID { get { return this.helpContextID; } set { this.helpContextID = value; } }
        public bool ShowWait{ get; set; }
        public string ImageName { get; set; }
        public string ImageOverlayName { get; set; }
        public string InternalName { get; set; }
        public bool IsStartPage { get; set; }
        public string LaunchMethod { get; set; }
        public UxOrder Order { get; set; }
        public OverlayPosition OverlayPosition { get; set; }
        public string RibbonPage { get; set; }
        public string RibbonPageGroup { get; set; }
        public UxOrder RibbonPageGroupOrder { get; set; }
        public RibbonItemStyles RibbonStyle { get; set; }
        public string SuperToolTipCaption { get; set; }
        public string SuperToolTipContents { get; set; }
        public bool TechSupportFeature { get; set; }
        public string Text { get; set; }

        #endregion
    }
}
