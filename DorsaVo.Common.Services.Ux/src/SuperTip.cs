/*
 * Builds DevExpress SuperToolTip objects for bar items and edits their text afterwards. Every
 * building overload ends in the six-argument GetSuperTip, which adds a title item, an optional
 * content item and an optional separator plus footer. The other overloads first turn a common
 * content kind or footer kind into localized text and images. Localized strings are looked up by
 * key from the injected localization service, and product names fill their format placeholders.
 * Images come from the button-image service at 16 pixels for content and 24 for footers. The
 * Change helpers assume the title sits at index 0 and the content at index 1.
 */
namespace DorsaVo.Common.Services.Ux
{
    using DevExpress.Utils;
    using DevExpress.XtraBars;
    using DorsaVo.Common.Interface;
    using DorsaVo.Common.Interface.Ux;
    using DorsaVo.Common.Tools;
    using System.Drawing;
    using System.Reflection;

    public class SuperTip : ISuperTip
    {
        /// <summary>
        /// Source of every image in the tips, fetched by name and size; the class keeps no image of
        /// its own.
        /// </summary>
        private IButtonImages buttonImages;
        private ILocalization localization;
        private IProductInformation productInformation;

        /// <summary>
        /// The services are stored without null checks, so a missing one only fails when a method
        /// first uses it.
        /// </summary>
        public SuperTip(ILocalization localization, IButtonImages buttonImages, IProductInformation productInformation)
        {
            this.localization = localization;
            this.buttonImages = buttonImages;
            this.productInformation = productInformation;
        }

        public void ApplyMinimalSuperTip(string imageName, BarItem item)
        {
            this.ApplyMinimalSuperTip(imageName, null, item);
        }

        /// <summary>
        /// The item's caption serves as both title and content, and a footer is added only if the
        /// item has a shortcut. Example: an item with a shortcut gets the shortCut footer, whose
        /// text is the localized shortcut format filled with the shortcut's string. A null
        /// overlayName, as the two-argument overload passes, is not equal to string.Empty, so the
        /// image lookup goes down the overlay branch of the six-argument overload.
        /// </summary>
        public void ApplyMinimalSuperTip(string imageName, string overlayName, BarItem item)
        {
            string footerData = string.Empty;
            SuperTipCommonFooter barItemShortcutFooter = this.GetBarItemShortcutFooter(item, out footerData);
            item.SuperTip = this.GetButtonSuperTip(imageName, overlayName, item.Caption, item.Caption, barItemShortcutFooter, footerData);
        }

        /// <summary>
        /// Index 1 is the content item only if the tip was built with content text. For a
        /// title-only tip, Items.Count is 1, so index 1 falls outside the checked range of 0 to
        /// Count-1.
        /// </summary>
        public void ChangeContentText(SuperToolTip toolTip, string newContentText)
        {
            this.ChangeItemText(toolTip, newContentText, 1);
        }

        /// <summary>
        /// Indexes count every entry in Items, including a separator added by AddSeparator. The
        /// entry is typed as BaseToolTipItem, so its Text property is found by reflection at run
        /// time. An entry whose type has no Text property is left unchanged without error.
        /// </summary>
        public void ChangeItemText(SuperToolTip toolTip, string newItemText, int index)
        {
            GuardAgainst.ArgumentNumberIsInRange(index, "index", 0, toolTip.Items.Count - 1);
            BaseToolTipItem item = toolTip.Items[index];
            PropertyInfo property = item.GetType().GetProperty("Text");
            if (property != null)
            {
                property.SetValue(item, newItemText, null);
            }
        }

        public void ChangeTitleText(SuperToolTip toolTip, string newTitleText)
        {
            this.ChangeItemText(toolTip, newTitleText, 0);
        }

        /// <summary>
        /// footerData is always assigned, as an empty string unless a shortcut is found. The footer
        /// stays none when ItemShortcut is null or equals BarShortcut.Empty. Otherwise the footer
        /// is shortCut and the data is the shortcut's ToString, ready for the shortcut format
        /// string.
        /// </summary>
        public SuperTipCommonFooter GetBarItemShortcutFooter(BarItem button, out string footerData)
        {
            SuperTipCommonFooter standardFooter = SuperTipCommonFooter.none;
            footerData = string.Empty;
            if ((button.ItemShortcut != null) && (button.ItemShortcut != BarShortcut.Empty))
            {
                standardFooter = SuperTipCommonFooter.shortCut;
                footerData = button.ItemShortcut.ToString();
            }
            return standardFooter;
        }

        /// <summary>
        /// The footer comes from GetCommonContentFooter, which returns none for every kind, so tips
        /// built here have no separator or footer. A content kind outside the switches gives an
        /// empty title, which the title guard in GetSuperTip checks.
        /// </summary>
        public SuperToolTip GetButtonSuperTip(SuperTipCommonContent commonContent)
        {
            return this.GetSuperTip(this.GetCommonContentTitle(commonContent), null, this.GetCommonContentText(commonContent), this.GetCommonContentImage(commonContent), this.GetCommonContentFooter(commonContent));
        }

        /// <summary>
        /// Same as the content-only overload, with the given footer below the common content.
        /// </summary>
        public SuperToolTip GetButtonSuperTip(SuperTipCommonContent commonContent, SuperTipCommonFooter commonFooter)
        {
            // The title image is always null; the kind's 16-pixel image is placed beside the
            // content text instead.
            return this.GetSuperTip(this.GetCommonContentTitle(commonContent), null, this.GetCommonContentText(commonContent), this.GetCommonContentImage(commonContent), commonFooter);
        }

        public SuperToolTip GetButtonSuperTip(string buttonImageName, string titleText, string contentText, SuperTipCommonFooter commonFooter)
        {
            return this.GetButtonSuperTip(buttonImageName, titleText, contentText, commonFooter, string.Empty);
        }

        /// <summary>
        /// footerData matters only for the shortCut footer, where it fills the {0} placeholder; the
        /// other footer kinds ignore it.
        /// </summary>
        public SuperToolTip GetButtonSuperTip(string buttonImageName, string titleText, string contentText, SuperTipCommonFooter commonFooter, string footerData)
        {
            return this.GetButtonSuperTip(buttonImageName, titleText, contentText, this.GetStandardFooterText(commonFooter, footerData), this.GetStandardFooterImage(commonFooter));
        }

        public SuperToolTip GetButtonSuperTip(string buttonImageName, string titleText, string contentText, string footerText, Image footerImage)
        {
            // Looks up the button image without an overlay, at 16 pixels, and places it beside the
            // content rather than the title.
            return this.GetSuperTip(titleText, null, contentText, this.buttonImages.GetImage(buttonImageName, ButtonImageSize.button16), footerText, footerImage);
        }

        public SuperToolTip GetButtonSuperTip(string buttonImageName, string buttonOverlayName, string titleText, string contentText, SuperTipCommonFooter commonFooter)
        {
            return this.GetButtonSuperTip(buttonImageName, buttonOverlayName, titleText, contentText, commonFooter, string.Empty);
        }

        public SuperToolTip GetButtonSuperTip(string buttonImageName, string buttonOverlayName, string titleText, string contentText, SuperTipCommonFooter commonFooter, string footerData)
        {
            return this.GetButtonSuperTip(buttonImageName, buttonOverlayName, titleText, contentText, this.GetStandardFooterText(commonFooter, footerData), this.GetStandardFooterImage(commonFooter));
        }

        public SuperToolTip GetButtonSuperTip(string buttonImageName, string buttonOverlayName, string titleText, string contentText, string footerText, Image footerImage)
        {
            // Only an exact empty string selects the plain image lookup; any other value, null
            // included, is passed on as an overlay name.
            if (buttonOverlayName == string.Empty)
            {
                return this.GetSuperTip(titleText, null, contentText, this.buttonImages.GetImage(buttonImageName, ButtonImageSize.button16), footerText, footerImage);
            }
            return this.GetSuperTip(titleText, null, contentText, this.buttonImages.GetImage(buttonImageName, buttonOverlayName, ButtonImageSize.button16), footerText, footerImage);
        }

        /// <summary>
        /// Each common content kind maps to one fixed image name, loaded at 16 pixels. A kind
        /// without a case gets no name and returns null, so its content item shows no image.
        /// </summary>
        public Image GetCommonContentImage(SuperTipCommonContent commonContent)
        {
            string imageName;
            switch (commonContent)
            {
                case SuperTipCommonContent.overview:
                    imageName = "Documentation";
                    break;

                case SuperTipCommonContent.detailedInformation:
                    imageName = "Detail";
                    break;

                case SuperTipCommonContent.help:
                    imageName = "Help";
                    break;

                case SuperTipCommonContent.learningVideo:
                    imageName = "Video-Learning";
                    break;

                case SuperTipCommonContent.learnMoreAboutData:
                    imageName = "Info";
                    break;

                case SuperTipCommonContent.quickTips:
                    imageName = "Quick-Tip";
                    break;

                case SuperTipCommonContent.websiteInformation:
                    imageName = "You";
                    break;

                default:
                    imageName = string.Empty;
                    break;
            }
            if (!string.IsNullOrEmpty(imageName))
            {
                return this.buttonImages.GetImage(imageName, ButtonImageSize.button16);
            }
            return null;
        }

        /// <summary>
        /// overview, learnMoreAboutData and quickTips put the product's full name into {0}.
        /// websiteInformation puts the short company name into {0} and the full name into {1}. A
        /// kind without a case returns an empty string, which makes GetSuperTip leave out the
        /// content item.
        /// </summary>
        public string GetCommonContentText(SuperTipCommonContent commonContent)
        {
            string text;
            switch (commonContent)
            {
                case SuperTipCommonContent.overview:
                    // base.GetType() returns the runtime type, so a derived class would look keys
                    // up under its own type, not under SuperTip.
                    text = string.Format(this.localization.Get<string>("SuperTipContentCommonOverview", base.GetType()), this.productInformation.FullName);
                    break;

                case SuperTipCommonContent.detailedInformation:
                    text = this.localization.Get<string>("SuperTipContentCommonDetailedInformation", base.GetType());
                    break;

                case SuperTipCommonContent.help:
                    text = this.localization.Get<string>("SuperTipContentCommonHelp", base.GetType());
                    break;

                case SuperTipCommonContent.learningVideo:
                    text = this.localization.Get<string>("SuperTipContentCommonLearningVideo", base.GetType());
                    break;

                case SuperTipCommonContent.learnMoreAboutData:
                    text = string.Format(this.localization.Get<string>("SuperTipContentCommonLearnMoreAboutData", base.GetType()), this.productInformation.FullName);
                    break;

                case SuperTipCommonContent.quickTips:
                    text = string.Format(this.localization.Get<string>("SuperTipContentCommonQuickTips", base.GetType()), this.productInformation.FullName);
                    break;

                case SuperTipCommonContent.websiteInformation:
                    text = string.Format(this.localization.Get<string>("SuperTipContentCommonWebsiteInformation", base.GetType()), this.productInformation.DevelopmentCompanyNameShort, this.productInformation.FullName);
                    break;

                default:
                    text = string.Empty;
                    break;
            }
            return text;
        }

        /// <summary>
        /// Only learnMoreAboutData, quickTips and websiteInformation insert the product's short
        /// name. A kind without a case returns an empty title, which the title guard in GetSuperTip
        /// checks.
        /// </summary>
        public string GetCommonContentTitle(SuperTipCommonContent commonContent)
        {
            string str;
            switch (commonContent)
            {
                case SuperTipCommonContent.overview:
                    str = this.localization.Get<string>("SuperTipTitleCommonOverview", base.GetType());
                    break;

                case SuperTipCommonContent.detailedInformation:
                    str = this.localization.Get<string>("SuperTipTitleCommonDetailedInformation", base.GetType());
                    break;

                case SuperTipCommonContent.help:
                    str = this.localization.Get<string>("SuperTipTitleCommonHelp", base.GetType());
                    break;

                case SuperTipCommonContent.learningVideo:
                    str = this.localization.Get<string>("SuperTipTitleCommonLearningVideo", base.GetType());
                    break;

                case SuperTipCommonContent.learnMoreAboutData:
                    str = string.Format(this.localization.Get<string>("SuperTipTitleCommonLearnMoreAboutData", base.GetType()), this.productInformation.NameShort);
                    break;

                case SuperTipCommonContent.quickTips:
                    str = string.Format(this.localization.Get<string>("SuperTipTitleCommonQuickTips", base.GetType()), this.productInformation.NameShort);
                    break;

                case SuperTipCommonContent.websiteInformation:
                    str = string.Format(this.localization.Get<string>("SuperTipTitleCommonWebsiteInformation", base.GetType()), this.productInformation.NameShort);
                    break;

                default:
                    str = string.Empty;
                    break;
            }
            return str;
        }

        public ToolTipItem GetCommonFooterItem(SuperTipCommonFooter commonFooter)
        {
            return this.GetCommonFooterItem(commonFooter, string.Empty);
        }

        /// <summary>
        /// Builds a standalone footer item for callers that put together their own tips. For the
        /// none footer, the item has empty text and a null image.
        /// </summary>
        public ToolTipItem GetCommonFooterItem(SuperTipCommonFooter commonFooter, string data)
        {
            return new ToolTipItem { Text = this.GetStandardFooterText(commonFooter, data), Image = this.GetStandardFooterImage(commonFooter) };
        }

        public SuperToolTip GetSuperTip(string titleText, Image titleImage, string contentText, Image contentImage, SuperTipCommonFooter commonFooter)
        {
            return this.GetSuperTip(titleText, titleImage, contentText, contentImage, commonFooter, string.Empty);
        }

        public SuperToolTip GetSuperTip(string titleText, Image titleImage, string contentText, Image contentImage, SuperTipCommonFooter commonFooter, string footerData)
        {
            return this.GetSuperTip(titleText, titleImage, contentText, contentImage, this.GetStandardFooterText(commonFooter, footerData), this.GetStandardFooterImage(commonFooter));
        }

        /// <summary>
        /// The title must be non-empty and is always the first item. The content item is added only
        /// for non-empty content text, so a content image without text is dropped. The separator
        /// and footer are added together, and only for non-empty footer text. Example: title
        /// "Save", empty content and footer text "Ctrl+S" give the items title, separator, footer,
        /// in that order.
        /// </summary>
        public SuperToolTip GetSuperTip(string titleText, Image titleImage, string contentText, Image contentImage, string footerText, Image footerImage)
        {
            GuardAgainst.ArgumentIsNullOrEmpty(titleText, "titleText");
            SuperToolTip tip = new SuperToolTip();
            ToolTipTitleItem newItem = new ToolTipTitleItem {
                Text = titleText,
                Image = titleImage
            };
            tip.Items.Add(newItem);
            if (!string.IsNullOrEmpty(contentText))
            {
                tip.Items.Add(new ToolTipItem { Text = contentText, Image = contentImage });
            }
            if (!string.IsNullOrEmpty(footerText))
            {
                ToolTipItem item = new ToolTipItem {
                    Text = footerText,
                    Image = footerImage
                };
                tip.Items.AddSeparator();
                tip.Items.Add(item);
            }
            return tip;
        }

        /// <summary>
        /// Returns none for every content kind, whatever its value.
        /// </summary>
        private SuperTipCommonFooter GetCommonContentFooter(SuperTipCommonContent commonContent)
        {
            return SuperTipCommonFooter.none;
        }

        /// <summary>
        /// Footer images are fetched at 24 pixels, larger than the 16-pixel content images. none
        /// and any other kind return null.
        /// </summary>
        private Image GetStandardFooterImage(SuperTipCommonFooter commonFooter)
        {
            switch (commonFooter)
            {
                case SuperTipCommonFooter.detailMore:
                    return this.buttonImages.GetImage("Info", ButtonImageSize.button24);

                case SuperTipCommonFooter.shortCut:
                    return this.buttonImages.GetImage("Shift-Menu", ButtonImageSize.button24);
            }
            return null;
        }

        /// <summary>
        /// An empty result is what makes GetSuperTip leave out both the separator and the footer,
        /// so none suppresses the footer entirely. detailMore returns its localized text and
        /// ignores data.
        /// </summary>
        private string GetStandardFooterText(SuperTipCommonFooter commonFooter, string data)
        {
            switch (commonFooter)
            {
                case SuperTipCommonFooter.detailMore:
                    return this.localization.Get<string>("SuperTipFooterStandardDetailMore", base.GetType());

                case SuperTipCommonFooter.shortCut:
                    // data fills {0} in the localized shortcut format, for example the shortcut
                    // string taken from GetBarItemShortcutFooter.
                    return string.Format(this.localization.Get<string>("SuperTipFooterStandardShortCut", base.GetType()), data);
            }
            return string.Empty;
        }
    }
}
