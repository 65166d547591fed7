/*
 * Property-grid attributes whose category, description and display name text comes from
 * ILocalization. The lookup uses the string given to the attribute as the key and the given type
 * as its scope. Each attribute resolves ILocalization when constructed and caches the first
 * non-empty lookup result, so an empty result is looked up again on the next read.
 */
using System;
using System.ComponentModel;
using DorsaVo.Common.Interface;
using DorsaVo.Common.Services;

namespace DorsaVo.Common.Ux
{
    [AttributeUsage(AttributeTargets.All, AllowMultiple = false, Inherited = true)]
    public class LocalizableCategoryAttribute : CategoryAttribute
    {
        private Type type;
        /// <summary>
        /// Resolved when the attribute is constructed, not on first read.
        /// </summary>
        private ILocalization localization;
        private string localizedValue = string.Empty;

        /// <summary>
        /// type picks the resource scope and name is the key; both pass unchanged to
        /// localization.Get.
        /// </summary>
        public LocalizableCategoryAttribute(Type type, string name)
            : base(name)
        {
            this.type = type;
            localization = CreationFactory.Factory.GetInterfacedInstance<ILocalization>();
        }

        /// <summary>
        /// CategoryAttribute calls this to translate its value; once cached, the same text is
        /// returned whatever value is passed.
        /// </summary>
        protected override string GetLocalizedString(string value)
        {
            if (string.IsNullOrEmpty(localizedValue))
                localizedValue = localization.Get<string>(value, type);

            return localizedValue;
        }
    }

    [AttributeUsage(AttributeTargets.All, AllowMultiple = false, Inherited = true)]
    public class LocalizableDescriptionAttribute : DescriptionAttribute
    {
        private Type type;
        private ILocalization localization;
        private string localizedValue = string.Empty;

        public LocalizableDescriptionAttribute(Type type, string description)
            : base(description)
        {
            this.type = type;
            localization = CreationFactory.Factory.GetInterfacedInstance<ILocalization>();
        }

        /// <summary>
        /// DescriptionValue is the key given to the constructor, and the localized text replaces
        /// it.
        /// </summary>
        public override string Description
        {
            get
            {
                if (string.IsNullOrEmpty(localizedValue))
                    localizedValue = localization.Get<string>(DescriptionValue, type);

                return localizedValue;
            }
        }
    }

    [AttributeUsage(AttributeTargets.All, AllowMultiple = false, Inherited = true)]
    public class LocalizableDisplayNameAttribute : DisplayNameAttribute
    {
        private Type type;
        private ILocalization localization;
        private string localizedValue = string.Empty;

        public LocalizableDisplayNameAttribute(Type type, string displayName)
            : base(displayName)
        {
            this.type = type;
            localization = CreationFactory.Factory.GetInterfacedInstance<ILocalization>();
        }

        /// <summary>
        /// Uses the same caching as the other attributes, keyed by DisplayNameValue.
        /// </summary>
        public override string DisplayName
        {
            get
            {
                if (string.IsNullOrEmpty(localizedValue))
                    localizedValue = localization.Get<string>(DisplayNameValue, type);

                return localizedValue;
            }
        }
    }
}
