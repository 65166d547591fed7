// Stand-in for the DevExpress.LookAndFeel types the project uses (skin names and styles, stored only: visual).
using System;
using System.ComponentModel;

namespace DevExpress.LookAndFeel
{
    public enum LookAndFeelStyle { Flat, UltraFlat, Style3D, Office2003, Skin }

    /// <summary>Skin settings of a form or of the whole program; the stand-in keeps them and draws plain WinForms.</summary>
    public class UserLookAndFeel : IDisposable
    {
        private static readonly UserLookAndFeel defaultLookAndFeel = new UserLookAndFeel(null);
        private string skinName;

        public UserLookAndFeel(object owner)
        {
            Owner = owner;
            Style = LookAndFeelStyle.Skin;
            UseDefaultLookAndFeel = true;
        }

        public static UserLookAndFeel Default { get { return defaultLookAndFeel; } }

        public event EventHandler StyleChanged;

        public object Owner { get; private set; }
        public LookAndFeelStyle Style { get; set; }
        public bool UseDefaultLookAndFeel { get; set; }
        public bool UseWindowsXPTheme { get; set; }

        public string SkinName
        {
            get
            {
                if (skinName == null && this != defaultLookAndFeel && UseDefaultLookAndFeel) return defaultLookAndFeel.SkinName;
                return skinName ?? "DevExpress Style";
            }
            set { skinName = value; OnStyleChanged(); }
        }

        public void SetSkinStyle(string name)
        {
            Style = LookAndFeelStyle.Skin;
            UseDefaultLookAndFeel = false;
            SkinName = name;
        }

        internal void OnStyleChanged()
        {
            if (StyleChanged != null) StyleChanged(this, EventArgs.Empty);
        }

        /// <summary>Lets go of the handlers of StyleChanged; the look and feel holds nothing else.</summary>
        public void Dispose()
        {
            StyleChanged = null;
        }
    }

    public class DefaultLookAndFeel : Component
    {
        public DefaultLookAndFeel() { }
        public DefaultLookAndFeel(IContainer container) { if (container != null) container.Add(this); }
        public UserLookAndFeel LookAndFeel { get { return UserLookAndFeel.Default; } }
    }

    public static class LookAndFeelHelper
    {
        public static void ForceDefaultLookAndFeelChanged() { UserLookAndFeel.Default.OnStyleChanged(); }
    }
}
