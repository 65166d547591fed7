/*
 * Describes one feature as the fields needed to place it on a ribbon, which are its page, group,
 * order, style, image and tooltip, plus how to launch it. UxOrder gives a five-step placement
 * scale.
 */
using System;
using System.Drawing;
using System.Reflection;
using DevExpress.XtraBars.Ribbon;
using DorsaVo.Common.Interface;

namespace Brimeto.QuickLink.Core.Ux
{
    public interface IStudioUxFeature
    {
        Assembly Assembly { get; set; }

        object Data { get; set; }

        Type FeatureType { get; set; }

        int HelpContextID { get; set; }

        string ImageName { get; set; }

        string ImageOverlayName { get; set; }

        string InternalName { get; set; }

        bool IsStartPage { get; set; }

        string LaunchMethod { get; set; }

        UxOrder Order { get; set; }

        OverlayPosition OverlayPosition { get; set; }

        string RibbonPage { get; set; }

        string RibbonPageGroup { get; set; }

        UxOrder RibbonPageGroupOrder { get; set; }

        RibbonItemStyles RibbonStyle { get; set; }

        bool ShowWait { get; set; }

        string SuperToolTipCaption { get; set; }

        string SuperToolTipContents { get; set; }

        bool TechSupportFeature { get; set; }

        string Text { get; set; }

        void Assign(IStudioUxFeature source);
        Image GetImage(ButtonImageSize size);
        string GetRibbonGroupName();
        string GetRibbonPageGroupText();
        string GetRibbonPageText();
        string GetText();
    }

    /// <summary>
    /// StudioUxFeatureComparer subtracts these values as ints, so the declaration order sets the
    /// sort: AtBeginning is 0 and AtEnd is 4.
    /// </summary>
    public enum UxOrder
    {
        AtBeginning,
        NearBeginning,
        Middle,
        NearEnd,
        AtEnd,

        // Other names callers use for places on the same scale.
        First = AtBeginning,
        Seventy = NearEnd,
        RibbonPageGroupItemOrder4 = AtEnd
    }
}
