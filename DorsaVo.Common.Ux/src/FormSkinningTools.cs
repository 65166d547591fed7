/*
 * Static helpers that tie DevExpress skin menus and ribbon galleries to the application's skin
 * setting. Both Add methods make LocalizedSkinNames the active bar localizer before the skin
 * helper builds its items, so the captions come out localized. They also hook a click handler that
 * passes the current default skin to SetSkin. SetSkin stores the name in the IState entry "skin",
 * applies it to UserLookAndFeel.Default and fires a "skinChanged" broker event; ForceSkinReset
 * reapplies the stored name the same way. The color helpers read from whatever skin the default
 * look and feel uses.
 */
#region Using Directives

using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Helpers;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraBars.Ribbon.Gallery;
using DorsaVo.Common.Interface;
using DorsaVo.Common.Services;
using DorsaVo.Common.Tools;

#endregion

namespace DorsaVo.Common.Ux
{
    public class FormSkinningTools
    {
        #region Methods

        public static void AddSkinsToMenu(BarSubItem menuItem, IButtonImages buttonImages)
        {
            // Set before InitSkinPopupMenu so the menu entries take the localized captions.
            DevExpress.XtraBars.Localization.BarLocalizer.Active =
                CreationFactory.Factory.Get<LocalizedSkinNames>();

            bool success = buttonImages.ApplyImageToControl("skin", menuItem);

            SkinHelper.InitSkinPopupMenu(menuItem);

            menuItem.ItemClick += OnMenuSwitchSkin;
        }

        public static void AddSkinsToRibbonGallery(RibbonGalleryBarItem skinGallery, IButtonImages buttonImages, ILocalization localization)
        {
            DevExpress.XtraBars.Localization.BarLocalizer.Active =
                CreationFactory.Factory.Get<LocalizedSkinNames>();

            bool success = buttonImages.ApplyImageToControl("skin", skinGallery);

            // The hint and super tip are attached before InitSkinGallery fills the gallery.
            AddRibbonGalleryToolTip(buttonImages, localization, skinGallery);

            SkinHelper.InitSkinGallery(skinGallery, true, true);

            skinGallery.GalleryItemClick += OnRibbonGallerySwitchSkin;
        }

        public static void EnableFormSkins(RibbonForm form, bool enabled)
        {
            // Form glass is turned on and off together with form skins, and the default
            // look-and-feel change is forced in both cases.
            if (!enabled)
            {
                form.AllowFormGlass = DefaultBoolean.False;
                SkinManager.DisableFormSkins();
            }
            else
            {
                form.AllowFormGlass = DefaultBoolean.True;
                SkinManager.EnableFormSkins();
            }

            LookAndFeelHelper.ForceDefaultLookAndFeelChanged();
        }

        public static void ForceSkinReset()
        {
            // Reads the name that SetSkin saved and applies it again, which also stores it again
            // and fires the change event.
            var savedSkin = CreationFactory.Factory.GetInterfacedInstance<IState>().GetState<string>("skin");
            SetSkin(savedSkin);
        }

        public static bool GetSkinColor(string colorName, out Color skinColor)
        {
            bool result = false;
            skinColor = Color.Empty;

            var ufsl = UserLookAndFeel.Default;

            Skin skin = CommonSkins.GetSkin(ufsl);
            if (skin != null)
            {
                skinColor = skin.Colors.GetColor(colorName);
                // A true result only means a skin was found; the color is whatever that skin's
                // color table returns for the name.
                result = true;
            }

            return result;
        }

        public static Color GetSystemColor(Color color)
        {
            Color result = color;

            Skin skin = CommonSkins.GetSkin(UserLookAndFeel.Default);
            // Without a skin, the input color is returned unchanged.
            if (skin != null)
            {
                result = skin.TranslateColor(color);
            }

            return result;
        }

        public static void InitializeSkinning()
        {
            InitializeSkinning(true);
        }

        /// <summary>
        /// With false nothing changes; the parameterless overload passes true.
        /// </summary>
        public static void InitializeSkinning(bool enableFormSkins)
        {
            if (enableFormSkins)
            {
                SkinManager.EnableFormSkins();
            }
        }

        public static void RefreshSkinRibbonGallery(RibbonGalleryBarItem skinGallery)
        {
            skinGallery.Gallery.RefreshGallery();

            LookAndFeelHelper.ForceDefaultLookAndFeelChanged();
        }

        private static void AddRibbonGalleryToolTip(IButtonImages buttonImages, ILocalization localization, RibbonGalleryBarItem skinGallery)
        {
            // The same localized hint serves as the plain hint and as the super tip title; the
            // description sits beneath it with the 16-pixel skin image.
            var hint = localization.Get<string>("hint", typeof (FormSkinningTools));
            skinGallery.Hint = hint;

            // Create super tip for the item.
            var superToolTip = new SuperToolTip();

            // Create an item and specify its properties.
            var item2 = new ToolTipTitleItem();
            item2.Text = hint;

            // Add the title item to the tooltip.
            superToolTip.Items.Add(item2);

            var item3 = new ToolTipItem();
            item3.Text = localization.Get<string>("hintDescription", typeof (FormSkinningTools));
            item3.Image = buttonImages.GetImage("skin", ButtonImageSize.Size16);
            superToolTip.Items.Add(item3);

            skinGallery.SuperTip = superToolTip;
        }

        /// <summary>
        /// Both click handlers ignore the event data and take whatever skin UserLookAndFeel.Default
        /// holds when the click is handled.
        /// </summary>
        private static void OnMenuSwitchSkin(object sender, ItemClickEventArgs e)
        {
            SetSkin(UserLookAndFeel.Default.SkinName);
        }

        private static void OnRibbonGallerySwitchSkin(object sender, GalleryItemClickEventArgs e)
        {
            SetSkin(UserLookAndFeel.Default.SkinName);
        }

        private static void SetSkin(string skinName)
        {
            // Storing the name first means ForceSkinReset can later restore this skin; the broker
            // event carries the name to other listeners.
            CreationFactory.Factory.GetInterfacedInstance<IState>().SetState("skin", skinName);
            UserLookAndFeel.Default.SetSkinStyle(skinName);
            EventBroker.Fire(null, "skinChanged", new EventBrokerArgs(skinName));
        }
        #endregion Methods
    }
}
