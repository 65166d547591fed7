using System;

namespace DorsaVo.Common.Interface.Ux
{
    /// <summary>
    /// Enables a class to use tab layout without requiring Xpo.
    /// </summary>
    public class TabbedLayoutAttribute : System.Attribute
    {
        /// <summary>
        /// Use this constant to disable putting on a tab.
        /// </summary>
        public const string DoNotPutOnTab = "Do NOT put on Tab";

        /// <summary>
        /// Use this constant to set the default tab text.
        /// </summary>
        public const string DefaultLayoutTab = "DefaultLayoutTabNameKey";

        /// <summary>
        /// Holds a resource key rather than display text; the parameterless constructor sets it to
        /// DefaultLayoutTab, so it is never null unless a caller passes or assigns null.
        /// </summary>
        private string defaultLayoutTabNameKey;

        /// <summary>
        /// Constructor with defaultLayoutTabNameKey
        /// </summary>
        /// <param name="defaultLayoutTabNameKey">Default tab name key</param>
        public TabbedLayoutAttribute(string defaultLayoutTabNameKey)
        {
            // Stored as given with no check, so null or empty keys pass through to whatever
            // resolves the tab name.
            this.defaultLayoutTabNameKey = defaultLayoutTabNameKey;
        }

        /// <summary>
        /// Constructor with no parameters.  Will use the Default label for the tab name key.
        /// </summary>
        public TabbedLayoutAttribute() : this(DefaultLayoutTab)
        {

        }
        
        /// <summary>
        /// Default tab name key.
        /// </summary>
        public string DefaultLayoutTabNameKey
        {
            // Returns the key, not the localized tab text; callers look it up themselves.
            get { return defaultLayoutTabNameKey; }
            set { defaultLayoutTabNameKey = value; }
        }
    }
}
