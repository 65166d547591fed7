// Stand-in for the DevExpress.XtraBars.Localization BarLocalizer: the bar texts, replaceable through Active.
using System.Text;
using DevExpress.Skins;

namespace DevExpress.XtraBars.Localization
{
    public enum BarString { None, AboutWindowSkins }

    public class BarLocalizer
    {
        private static BarLocalizer active;

        /// <summary>The localizer the bar items read their texts from.</summary>
        public static BarLocalizer Active
        {
            get { return active ?? (active = new BarLocalizer()); }
            set { active = value; }
        }

        /// <summary>AboutWindowSkins lists every skin as "name=[caption];", the caption the skin menus show.</summary>
        public virtual string GetLocalizedString(BarString id)
        {
            if (id != BarString.AboutWindowSkins) return id.ToString();
            StringBuilder skins = new StringBuilder();
            foreach (SkinContainer skin in SkinManager.Default.Skins) skins.AppendFormat("{0}=[{0}];", skin.SkinName);
            return skins.ToString();
        }
    }
}
