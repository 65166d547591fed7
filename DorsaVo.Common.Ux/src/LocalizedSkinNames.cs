/*
 * Bar localizer that swaps DevExpress skin captions for localized names and replaces the icons of
 * two skins. The constructor builds the replacement text once from the base AboutWindowSkins
 * string. GetLocalizedString serves that cached text for that id and passes every other id to the
 * base.
 */
#region Using Directives

using System;
using DevExpress.Skins;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Helpers;
using DevExpress.XtraBars.Localization;
using DorsaVo.Common.Interface;

#endregion

namespace DorsaVo.Common.Ux
{
    /// <summary>
    /// Special BarLocalizer class. Its override the string variables for
    /// renaming all Dev Express skins to the colours they are associated with.
    /// </summary>
    public class LocalizedSkinNames : BarLocalizer
    {
        #region Members

        private readonly ILocalization localization;
        private string newSkinCaptions;

        #endregion

        #region Constructor

        public LocalizedSkinNames(ILocalization localization)
        {
            this.localization = localization;
            InitializeSkins();
        }

        #endregion

        #region Methods

        private void InitializeSkins()
        {
            // Captions are replaced in their bracketed form, so each skin whose localized caption
            // differs turns every "[default caption]" in this text into "[localized caption]".
            // Skins with no localized entry keep their default.
            string skins = base.GetLocalizedString(BarString.AboutWindowSkins);

            newSkinCaptions = skins; // copy the string so I can then override it.

            foreach (SkinContainer skin in SkinManager.Default.Skins)
            {
                string defaultName = SkinHelper.GetSkinCaptionBySkinName(skin.SkinName);
                string caption = GetSkinName(skin.SkinName);

                if (caption.Equals(defaultName))
                {
                    continue; // no replace required
                }

                newSkinCaptions = newSkinCaptions.Replace(string.Format("[{0}]", defaultName),
                                                          string.Format("[{0}]", caption));
            }

            // The Caramel and Coffee icons in both the large and small lists are overwritten with
            // the PurpleSmoke and DarkSmoke resource images.
            SkinCollectionHelper.SkinIconsLarge.Images[
                SkinCollectionHelper.GetSkinIndexByName("Caramel")] = Properties.Resources.PurpleSmoke;
            SkinCollectionHelper.SkinIconsSmall.Images[
                SkinCollectionHelper.GetSkinIndexByName("Caramel")] = Properties.Resources.PurpleSmoke16;
            SkinCollectionHelper.SkinIconsLarge.Images[
                SkinCollectionHelper.GetSkinIndexByName("Coffee")] = Properties.Resources.DarkSmoke;
            SkinCollectionHelper.SkinIconsSmall.Images[
                SkinCollectionHelper.GetSkinIndexByName("Coffee")] = Properties.Resources.DarkSmoke16;
        }

        public override string GetLocalizedString(BarString id)
        {
            if (id == BarString.AboutWindowSkins)
            {
                return newSkinCaptions; // override
            }

            return base.GetLocalizedString(id);
        }

        private string GetSkinName(string skinName)
        {
            // Spaces are removed and "skin" is prefixed, so "Money Twins" becomes
            // "skinMoneyTwins", which is looked up in FormSkinningTools' resources. When the key
            // is absent, the default caption is returned, and InitializeSkins then skips that
            // skin.
            var lookupName = string.Format("skin{0}", skinName.Replace(" ", string.Empty));

            if (localization.Contains<string>(lookupName, typeof (FormSkinningTools)))
            {
                return localization.Get<string>(lookupName, typeof (FormSkinningTools));
            }

            return SkinHelper.GetSkinCaptionBySkinName(skinName);
        }

        #endregion
    }
}
