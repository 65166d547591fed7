// Stand-in for the DevExpress.XtraSpellChecker types the project uses (settings stored only: the stand-in checks no spelling).
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;

namespace DevExpress.XtraSpellChecker
{
    public enum SpellCheckMode { OnDemand, AsYouType }

    public class OptionsSpelling
    {
    }

    public class CheckAsYouTypeOptions
    {
        public bool CheckControlsInParentContainer { get; set; }
    }

    public class SpellCheckerISpellDictionary
    {
        public string AlphabetPath { get; set; }
        public string DictionaryPath { get; set; }
        public string GrammarPath { get; set; }
        public object CacheKey { get; set; }
        public CultureInfo Culture { get; set; }
    }

    public class SpellCheckerDictionaryCollection : List<SpellCheckerISpellDictionary>
    {
    }

    public class SpellChecker : Component
    {
        private readonly Dictionary<Control, OptionsSpelling> options = new Dictionary<Control, OptionsSpelling>();
        private readonly Dictionary<Control, bool> showMenu = new Dictionary<Control, bool>();

        public SpellChecker()
        {
            CheckAsYouTypeOptions = new CheckAsYouTypeOptions();
            Dictionaries = new SpellCheckerDictionaryCollection();
        }

        public SpellChecker(IContainer container) : this() { if (container != null) container.Add(this); }

        public CheckAsYouTypeOptions CheckAsYouTypeOptions { get; private set; }
        /// <summary>
        /// Kept but never loaded or read; DevExpress loads these dictionaries to check words.
        /// </summary>
        public SpellCheckerDictionaryCollection Dictionaries { get; private set; }
        public CultureInfo Culture { get; set; }
        public Control ParentContainer { get; set; }
        public SpellCheckMode SpellCheckMode { get; set; }

        public void SetShowSpellCheckMenu(Control control, bool value) { showMenu[control] = value; }
        public bool GetShowSpellCheckMenu(Control control) { bool value; return showMenu.TryGetValue(control, out value) && value; }
        public void SetSpellCheckerOptions(Control control, OptionsSpelling value) { options[control] = value; }
        public OptionsSpelling GetSpellCheckerOptions(Control control) { OptionsSpelling value; return options.TryGetValue(control, out value) ? value : null; }
    }
}
