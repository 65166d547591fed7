// Stand-in for the DevExpress.Skins types the project uses (skin list and skin colours; visual only: plain system colours).
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using DevExpress.LookAndFeel;

namespace DevExpress.Skins
{
    public class SkinContainer
    {
        public SkinContainer(string skinName) { SkinName = skinName; }
        public string SkinName { get; private set; }
        public override string ToString() { return SkinName; }
    }

    public class SkinContainerCollection : IEnumerable<SkinContainer>
    {
        private readonly List<SkinContainer> skins = new List<SkinContainer>();
        internal SkinContainerCollection(IEnumerable<string> names) { foreach (string name in names) skins.Add(new SkinContainer(name)); }
        public int Count { get { return skins.Count; } }
        public SkinContainer this[int index] { get { return skins[index]; } }
        public SkinContainer this[string name] { get { return skins.Find(s => s.SkinName == name); } }
        public IEnumerator<SkinContainer> GetEnumerator() { return skins.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return skins.GetEnumerator(); }
    }

    /// <summary>The skins offered to the user; the stand-in draws every skin with the plain system look.</summary>
    public class SkinManager
    {
        private static readonly SkinManager defaultManager = new SkinManager();

        private SkinManager()
        {
            // This stub always lists these five skin names and nothing else, while the DevExpress
            // SkinManager lists every skin that has been registered.
            Skins = new SkinContainerCollection(new[] { "DevExpress Style", "Office 2010 Blue", "Office 2010 Silver", "Office 2010 Black", "Seven Classic" });
        }

        public static SkinManager Default { get { return defaultManager; } }
        public static bool AllowFormSkins { get; private set; }

        public SkinContainerCollection Skins { get; private set; }

        public static void EnableFormSkins() { AllowFormSkins = true; }
        public static void DisableFormSkins() { AllowFormSkins = false; }
    }

    public class SkinColors
    {
        /// <summary>A named skin colour: the system colour of that name, else Color.Empty.</summary>
        public Color GetColor(string name)
        {
            Color color = Color.FromName(name ?? string.Empty);
            return color.IsKnownColor ? color : Color.Empty;
        }
    }

    public class Skin
    {
        public Skin(string name) { Name = name; Colors = new SkinColors(); }
        public string Name { get; private set; }
        public SkinColors Colors { get; private set; }
        public Color TranslateColor(Color color) { return color; }
    }

    public static class CommonSkins
    {
        public static Skin GetSkin(UserLookAndFeel lookAndFeel)
        {
            // This stub makes a new Skin that holds only the skin name on each call, while
            // DevExpress returns the loaded skin with its own colours and elements.
            return new Skin(lookAndFeel == null ? UserLookAndFeel.Default.SkinName : lookAndFeel.SkinName);
        }
    }
}
