using System;
using DevExpress.XtraBars;
using DevExpress.Utils;
using System.Drawing;

namespace DorsaVo.Common.Interface.Ux
{
    /// <summary>
    /// Defines SuperTip common properties.
    /// </summary>
    public enum SuperTipCommonContent
    {
        /// <summary>
        /// Empty place holder
        /// </summary>
        Empty,
        /// <summary>
        /// Quit application content.
        /// </summary>
        Exit,
        /// <summary>
        /// Print content.
        /// </summary>
        Print,
        /// <summary>
        /// Print quick content.
        /// </summary>
        PrintQuick,
        /// <summary>
        /// Print preview content.
        /// </summary>
        PrintPreview,
        /// <summary>
        /// Help footer.
        /// </summary>
        HelpContent,
        /// <summary>
        /// Help about content.
        /// </summary>
        HelpAbout,
        /// <summary>
        /// Help resources
        /// </summary>
        HelpResources,
        /// <summary>
        /// Product overview content.
        /// </summary>
        overview,
        /// <summary>
        /// Detailed information content.
        /// </summary>
        detailedInformation,
        /// <summary>
        /// Help content.
        /// </summary>
        help,
        /// <summary>
        /// Learning video content.
        /// </summary>
        learningVideo,
        /// <summary>
        /// Learn more about the data content.
        /// </summary>
        learnMoreAboutData,
        /// <summary>
        /// Quick tips content.
        /// </summary>
        quickTips,
        /// <summary>
        /// Website information content.
        /// </summary>
        websiteInformation,
    }

    /// <summary>
    /// Defines a set of footer displays.
    /// </summary>
    public enum SuperTipCommonFooter
    {
        /// <summary>
        /// Empty place holder
        /// </summary>
        Empty,
        /// <summary>
        /// Press F1 for help
        /// </summary>
        Help,
        /// <summary>
        /// Shortcut key context.
        /// </summary>
        ShortCut,
        /// <summary>
        /// More details footer.
        /// </summary>
        detailMore,
        /// <summary>
        /// No footer.
        /// </summary>
        none = Empty,
        /// <summary>
        /// No footer.
        /// </summary>
        None = Empty,
        /// <summary>
        /// Press F1 for help
        /// </summary>
        F1Help = Help,
        /// <summary>
        /// Shortcut key context.
        /// </summary>
        shortCut = ShortCut
    }

    /// <summary>
    /// Defines common SuperTip tooling
    /// </summary>
    public interface ISuperTip
    {
        /// <summary>
        /// Return contents relevant to text.
        /// </summary>
        /// <param name="commonContent">Content to return</param>
        /// <returns>Super Tip</returns>
        SuperToolTip GetButtonSuperTip(SuperTipCommonContent commonContent);
        /// <summary>
        /// Return contents relevant to type.
        /// </summary>
        /// <param name="commonContent">Content to return</param>
        /// <returns>Title text</returns>
        string GetCommonContentTitle(SuperTipCommonContent commonContent);
        /// <summary>
        /// Return contents relevant to type.
        /// </summary>
        /// <param name="commonContent">Content to return</param>
        /// <returns>Content text</returns>
        string GetCommonContentText(SuperTipCommonContent commonContent);
        /// <summary>
        /// Return contents relevant to type.
        /// </summary>
        /// <param name="commonContent">Content to return</param>
        /// <returns>Content image</returns>
        Image GetCommonContentImage(SuperTipCommonContent commonContent);
        /// <summary>
        /// Return contents relevant to type.
        /// </summary>
        /// <param name="commonFooter">Footer content to return</param>
        /// <returns>ToolTipItem footer</returns>
        ToolTipItem GetCommonFooterItem(SuperTipCommonFooter commonFooter);
        /// <summary>
        /// Allow display of footerData in the tip item for the shortcut key.
        /// </summary>
        /// <param name="commonFooter"></param>
        /// <param name="footerData"></param>
        /// <returns></returns>
        ToolTipItem GetCommonFooterItem(SuperTipCommonFooter commonFooter, string footerData);
        
        /// <summary>
        /// Returns a set of common contents for a superTipToUse 
        /// </summary>
        /// <param name="commonContent">Type of commonContent</param>
        /// <param name="commonFooter">Type of commonFooter</param>
        /// <returns>SuperToolTip</returns>
        SuperToolTip GetButtonSuperTip(SuperTipCommonContent commonContent, SuperTipCommonFooter commonFooter);

        /// <summary>
        /// Get a button Super Tip based on title and content details
        /// </summary>
        /// <param name="buttonImageName">Image Name common in the ButtonImages list</param>
        /// <param name="titleText">Title text</param>
        /// <param name="contentText">Content text</param>
        /// <param name="commonFooter">An enumerated type to provide a set of reference footers</param>
        /// <returns>SuperToolTip to apply to button</returns>
        SuperToolTip GetButtonSuperTip(string buttonImageName, string titleText, string contentText, SuperTipCommonFooter commonFooter);
        /// <summary>
        /// Same as the overload above, with footerData shown in the footer, such as the shortcut
        /// text returned by GetBarItemShortcutFooter.
        /// </summary>
        SuperToolTip GetButtonSuperTip(string buttonImageName, string titleText, string contentText, SuperTipCommonFooter commonFooter, string footerData);

        /// <summary>
        /// Get a button Super Tip based on title and content details
        /// </summary>
        /// <param name="buttonImageName">Image Name common in the ButtonImages list</param>
        /// <param name="titleText">Title text</param>
        /// <param name="contentText">Content text</param>
        /// <param name="footerText">Footer text</param>
        /// <param name="footerImage">Footer Image</param>
        SuperToolTip GetButtonSuperTip(string buttonImageName, string titleText, string contentText, string footerText, Image footerImage);

        /// <summary>
        /// Get a button Super Tip based on title and content details
        /// </summary>
        /// <param name="buttonImageName">Image Name common in the ButtonImages list</param>
        /// <param name="buttonOverlayName">Overlay Name common in the ButtonOverlays list</param>
        /// <param name="titleText">Title text</param>
        /// <param name="contentText">Content text</param>
        /// <param name="commonFooter">An enumerated type to provide a reference footers</param>
        SuperToolTip GetButtonSuperTip(string buttonImageName, string buttonOverlayName, string titleText, string contentText, SuperTipCommonFooter commonFooter);
        /// <summary>
        /// Same as the overlay overload above, with footerData shown in the footer, such as the
        /// shortcut text returned by GetBarItemShortcutFooter.
        /// </summary>
        SuperToolTip GetButtonSuperTip(string buttonImageName, string buttonOverlayName, string titleText, string contentText, SuperTipCommonFooter commonFooter, string footerData);

        /// <summary>
        /// Get a button Super Tip based on title, content and footer details
        /// </summary>
        /// <param name="buttonImageName">Image Name common in the ButtonImages list</param>
        /// <param name="buttonOverlayName">Overlay Name common in the ButtonOverlays list</param>
        /// <param name="titleText">Title text</param>
        /// <param name="contentText">Content text</param>
        /// <param name="footerText">Footer text</param>
        /// <param name="footerImage">Footer Image</param>
        SuperToolTip GetButtonSuperTip(string buttonImageName, string buttonOverlayName, string titleText, string contentText, string footerText, Image footerImage);

        /// <summary>
        /// Perform full Super Tip creation
        /// </summary>
        /// <param name="titleText"></param>
        /// <param name="titleImage"></param>
        /// <param name="contentText"></param>
        /// <param name="contentImage"></param>
        /// <param name="commonFooter"></param>
        SuperToolTip GetSuperTip(string titleText, Image titleImage, string contentText, Image contentImage, SuperTipCommonFooter commonFooter);
        /// <summary>
        /// Same as the overload above, but the footer is given as free text and an image instead of
        /// a SuperTipCommonFooter value.
        /// </summary>
        SuperToolTip GetSuperTip(string titleText, Image titleImage, string contentText, Image contentImage, string footerText, Image footerImage);
        
        /// <summary>
        /// Apply a minimal Super Tip using only the image and putting the item text in the TitleText Super Tip.
        /// </summary>
        /// <param name="imageName">Image name</param>
        /// <param name="item">Item to apply minimal SuperTip to</param>
        void ApplyMinimalSuperTip(string imageName, BarItem item);

        /// <summary>
        /// Apply a minimal Super Tip using only the image and putting the item text in the TitleText Super Tip.
        /// </summary>
        /// <param name="imageName">Image name</param>
        /// <param name="overlayName">Overlay name</param>
        /// <param name="item">Item to apply minimal SuperTip to</param>
        void ApplyMinimalSuperTip(string imageName, string overlayName, BarItem item);

        /// <summary>
        /// Change the item text available in a super tip
        /// </summary>
        /// <param name="toolTip">Tool tip to change</param>
        /// <param name="newItemText">New item text</param>
        /// <param name="index">Index of item to replace</param>
        void ChangeItemText(SuperToolTip toolTip, string newItemText, int index);

        /// <summary>
        /// Change the title text in a super tip
        /// </summary>
        /// <param name="toolTip">Tool tip to change</param>
        /// <param name="newTitleText">New title text</param>
        void ChangeTitleText(SuperToolTip toolTip, string newTitleText);

        /// <summary>
        /// Change the content text in a super tip
        /// </summary>
        /// <param name="toolTip">Tool tip to change</param>
        /// <param name="newContentText">New content text</param>
        void ChangeContentText(SuperToolTip toolTip, string newContentText);

        /// <summary>
        /// Creates a shortcut key footer if the barItem has a shortcut.
        /// The footer data is returned so that key info can be set in the superToolTip.
        /// </summary>
        /// <param name="button"></param>
        /// <param name="footerData"></param>
        /// <returns></returns>
        SuperTipCommonFooter GetBarItemShortcutFooter(BarItem button, out string footerData);
    }
}
