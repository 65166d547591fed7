/*
 * Builds DevExpress bar and ribbon items and keeps ribbon page and group visibility in step with
 * the items they hold. AddItemToBar creates an item of the requested type and wires its click
 * handler. It can apply an image through the IButtonImages service, then registers the item with
 * the bar manager and links it into the container. The hide and show passes walk every page of a
 * ribbon: each group is first set from its items' visibility, and then the page is set from its
 * groups, so each page's decision sees the group states just changed. The hide pass never makes
 * anything visible, and the show pass never hides anything.
 */
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;


using DorsaVo.Common.Interface;
using DorsaVo.Common.Services;


namespace DorsaVo.Common.Ux
{
    public static class XtraBarsHelper
    {
        public static T AddItemToBar<T>(string name, string caption, string glyphConstant, ItemClickEventHandler handler, BarLinksHolder linkContainer) where T : BarItem, new()
        {
            // Passes a null overlay constant with BottomRight as the overlay position.
            return AddItemToBar<T>(name, caption, glyphConstant, null, OverlayPosition.BottomRight, handler, linkContainer);
        }

        public static T AddItemToBar<T>(string name, string caption, string glyphConstant, string overlayConstant, OverlayPosition overlayPosition, ItemClickEventHandler handler, BarLinksHolder linkContainer) where T : BarItem, new()
        {
            var item = new T { Name = name, Caption = caption };
            item.ItemClick += handler;

            // A null, empty or whitespace glyph constant gives a caption-only item; otherwise the
            // item paints both caption and glyph, and the image is applied through the
            // factory-supplied service.
            if(!string.IsNullOrWhiteSpace(glyphConstant))
            {
                item.PaintStyle = BarItemPaintStyle.CaptionGlyph;
                var buttonImages = CreationFactory.Factory.GetInterfacedInstance<IButtonImages>();
                bool success = buttonImages.ApplyImageToControl(glyphConstant, overlayConstant, overlayPosition, item);
            }
            else
            {
                item.PaintStyle = BarItemPaintStyle.Caption;
            }

            // The item must be in the manager's Items collection and also linked into the
            // container before it appears on the bar.
            linkContainer.Manager.Items.Add(item);
            BarItemLink link = linkContainer.ItemLinks.Add(item);

            return item;
        }

        public static bool GroupHasVisibleItems(RibbonPageGroup group)
        {
            foreach (BarItemLink link in group.ItemLinks)
            {
                // Only BarItemVisibility.Always counts as visible; every other visibility value is
                // treated as hidden, and a group with no links returns false.
                if (link.Item.Visibility == BarItemVisibility.Always)
                {
                    return true;
                }
            }

            return false;
        }

        public static void HideRibbonGroupWithNoVisibleItems(RibbonPageGroup group)
        {
            // Groups are only ever hidden here, so a group that is already hidden stays hidden
            // even if it has visible items.
            if (GroupHasVisibleItems(group) == false)
            {
                group.Visible = false;
            }
        }

        public static void HideRibbonPageGroupsWithNoVisibleItems(RibbonControl ribbon)
        {
            foreach (RibbonPage page in ribbon.Pages)
            {
                foreach (RibbonPageGroup group in page.Groups)
                {
                    HideRibbonGroupWithNoVisibleItems(group);
                }
                // This runs after the inner loop, so a page whose groups were all just hidden is
                // itself hidden.
                HideRibbonPageWithNoVisibleGroups(page);
            }
        }

        public static void HideRibbonPageWithNoVisibleGroups(RibbonPage page)
        {
            if (PageHasVisibleGroups(page) == false)
            {
                page.Visible = false;
            }
        }

        /// <summary>
        /// Reads each group's Visible flag rather than its items, so the result depends on the
        /// group pass having run first; a page with no groups returns false.
        /// </summary>
        public static bool PageHasVisibleGroups(RibbonPage page)
        {
            foreach (RibbonPageGroup group in page.Groups)
            {
                if (group.Visible)
                {
                    return true;
                }
            }

            return false;
        }

        public static void ShowRibbonGroupWithVisibleItems(RibbonPageGroup group)
        {
            // A group with no Always-visible items is left in whatever state it already has.
            if (GroupHasVisibleItems(group))
            {
                group.Visible = true;
            }
        }

        public static void ShowRibbonPageGroupsWithVisibleItems(RibbonControl ribbon)
        {
            foreach (RibbonPage page in ribbon.Pages)
            {
                foreach (RibbonPageGroup group in page.Groups)
                {
                    ShowRibbonGroupWithVisibleItems(group);
                }
                // This runs after the groups are shown, so a page becomes visible once any of its
                // groups has a visible item.
                ShowRibbonPageWithVisibleGroups(page);
            }
        }

        public static void ShowRibbonPageWithVisibleGroups(RibbonPage page)
        {
            if (PageHasVisibleGroups(page))
            {
                page.Visible = true;
            }
        }
    }
}
