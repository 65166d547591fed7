/*
 * Looks up button images and overlays by resource name through the inherited localization service,
 * then hands the loaded Image objects to the base class overloads that take images. Each lookup
 * passes callingType along with the name, so the caller's type takes part in resolving it. The
 * bool each method returns is the result of that base call.
 */
using DorsaVo.Common.Interface;
using System;
using System.Drawing;
using System.Linq;

namespace DorsaVo.Common.Services
{
    public class ButtonImagesResource : ButtonImagesBase, IButtonImages
    {
        public ButtonImagesResource(ILocalization localization, ILogger logger)
            : base(localization, logger)
        {
        }

        /// <summary>
        /// Only medium and small names are given, so null goes to the base overload in the large
        /// slot.
        /// </summary>
        public override bool AddImage(string name, string mediumName, string smallName, Type callingType)
        {
            Image mediumImage = localization.Get<Image>(mediumName, callingType);
            Image smallImage = localization.Get<Image>(smallName, callingType);
            return this.AddImage(name, null, mediumImage, smallImage);
        }


        public override bool AddImage(string name, string largeName, string mediumName, string smallName, Type callingType)
        {
                Image largeImage = localization.Get<Image>(largeName, callingType);
                Image mediumImage = localization.Get<Image>(mediumName, callingType);
                Image smallImage = localization.Get<Image>(smallName, callingType);
                return this.AddImage(name, largeImage, mediumImage, smallImage);
        }

        /// <summary>
        /// The mini name is checked with Contains before anything is loaded. If it exists, all four
        /// sizes go to the five-argument base overload. Otherwise Get is never called for the mini
        /// name, and the three remaining sizes take the four-argument path.
        /// </summary>
        public override bool AddImage(string name, string largeName, string mediumName, string smallName, string miniName, Type callingType)
        {
                if (localization.Contains<Image>(miniName, callingType))
                {
                    Image largeImage = localization.Get<Image>(largeName, callingType);
                    Image mediumImage = localization.Get<Image>(mediumName, callingType);
                    Image smallImage = localization.Get<Image>(smallName, callingType);
                    Image miniImage = localization.Get<Image>(miniName, callingType);
                    return this.AddImage(name, largeImage, mediumImage, smallImage, miniImage);
                }
                else
                {
                    Image largeImage = localization.Get<Image>(largeName, callingType);
                    Image mediumImage = localization.Get<Image>(mediumName, callingType);
                    Image smallImage = localization.Get<Image>(smallName, callingType);
                    return this.AddImage(name, largeImage, mediumImage, smallImage);
                }
        }
        /// <summary>
        /// Overlay counterpart of the two-size AddImage: null fills the large slot.
        /// </summary>
        public override bool AddOverlay(string overlayName, string mediumName, string smallName, Type callingType)
        {
                Image mediumImage = localization.Get<Image>(mediumName, callingType);
                Image smallImage = localization.Get<Image>(smallName, callingType);
                return this.AddOverlay(overlayName, null, mediumImage, smallImage);
        }


        public override bool AddOverlay(string overlayName, string largeName, string mediumName, string smallName, Type callingType)
        {
                Image largeImage = localization.Get<Image>(largeName, callingType);
                Image mediumImage = localization.Get<Image>(mediumName, callingType);
                Image smallImage = localization.Get<Image>(smallName, callingType);
                return this.AddOverlay(overlayName, largeImage, mediumImage, smallImage);
        }

        /// <summary>
        /// Asks localization whether an Image exists under this name without loading it.
        /// </summary>
        public override bool ContainsRawImage(string imageName, Type callingType)
        {
            return localization.Contains<Image>(imageName, callingType);
        }
    }
}
