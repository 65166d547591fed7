// Stand-in for the DevExpress.XtraBars.Helpers SkinHelper and SkinCollectionHelper: skin menus and galleries built from the skin list.
using System.Collections.Generic;
using System.Drawing;
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.XtraBars.Localization;
using DevExpress.XtraBars.Ribbon;

namespace DevExpress.XtraBars.Helpers
{
    /// <summary>One image per skin, in skin list order.</summary>
    public class SkinImages
    {
        private readonly Dictionary<int, Image> images = new Dictionary<int, Image>();

        public Image this[int index]
        {
            get { Image image; return images.TryGetValue(index, out image) ? image : null; }
            set { if (index >= 0) images[index] = value; }
        }
    }

    public class SkinIconCollection
    {
        internal SkinIconCollection() { Images = new SkinImages(); }
        public SkinImages Images { get; private set; }
    }

    public static class SkinCollectionHelper
    {
        private static readonly SkinIconCollection large = new SkinIconCollection();
        private static readonly SkinIconCollection small = new SkinIconCollection();

        public static SkinIconCollection SkinIconsLarge { get { return large; } }
        public static SkinIconCollection SkinIconsSmall { get { return small; } }

        public static int GetSkinIndexByName(string name)
        {
            int index = 0;
            foreach (SkinContainer skin in SkinManager.Default.Skins)
            {
                if (skin.SkinName == name) return index;
                index++;
            }
            return -1;
        }
    }

    public static class SkinHelper
    {
        /// <summary>The caption the active bar localizer gives the skin, else its name.</summary>
        public static string GetSkinCaptionBySkinName(string skinName)
        {
            string skins = BarLocalizer.Active.GetLocalizedString(BarString.AboutWindowSkins) ?? string.Empty;
            string key = skinName + "=[";
            int start = skins.IndexOf(key);
            if (start < 0) return skinName;
            start += key.Length;
            int end = skins.IndexOf(']', start);
            return end < 0 ? skinName : skins.Substring(start, end - start);
        }

        /// <summary>Fills the sub menu with one check item per skin; picking one sets it as the default skin.</summary>
        public static void InitSkinPopupMenu(BarSubItem menu)
        {
            int index = 0;
            foreach (SkinContainer skin in SkinManager.Default.Skins)
            {
                string name = skin.SkinName;
                BarCheckItem item = new BarCheckItem { Caption = GetSkinCaptionBySkinName(name), Glyph = SkinCollectionHelper.SkinIconsSmall.Images[index++] };
                item.Checked = UserLookAndFeel.Default.SkinName == name;
                item.ItemClick += delegate
                {
                    UserLookAndFeel.Default.SetSkinStyle(name);
                    foreach (BarItemLink link in menu.ItemLinks)
                    {
                        BarCheckItem check = link.Item as BarCheckItem;
                        if (check != null) check.Checked = check == item;
                    }
                };
                menu.ItemLinks.Add(item);
            }
        }

        /// <summary>Fills the gallery with one item per skin; picking one sets it as the default skin before GalleryItemClick.</summary>
        public static void InitSkinGallery(RibbonGalleryBarItem gallery, bool useLargeIcons, bool showGroupCaption)
        {
            // The showGroupCaption argument is ignored in this stub, and the group always gets the
            // fixed caption Skins. DevExpress uses the flag to show or hide the gallery's group
            // captions.
            GalleryItemGroup group = new GalleryItemGroup { Caption = "Skins" };
            int index = 0;
            foreach (SkinContainer skin in SkinManager.Default.Skins)
            {
                SkinImages images = useLargeIcons ? SkinCollectionHelper.SkinIconsLarge.Images : SkinCollectionHelper.SkinIconsSmall.Images;
                group.Items.Add(new GalleryItem(images[index++], GetSkinCaptionBySkinName(skin.SkinName), null) { Value = skin.SkinName, Hint = skin.SkinName });
            }
            gallery.Gallery.Groups.Clear();
            gallery.Gallery.Groups.Add(group);
            gallery.Gallery.ItemPicked = picked =>
            {
                UserLookAndFeel.Default.SetSkinStyle((string)picked.Value);
                foreach (GalleryItem item in group.Items) item.Checked = item == picked;
            };
            foreach (GalleryItem item in group.Items) item.Checked = (string)item.Value == UserLookAndFeel.Default.SkinName;
        }
    }
}
