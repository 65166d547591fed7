/*
 * A mutable name, type and value for one setting. Value is stored as object, so reading it as a
 * concrete type needs a cast, and Type is carried alongside to say which type.
 */
using System;

namespace DorsaVo.Common.Interface
{
    public class SettingItem
    {
        public SettingItem(string name, SettingType type, object value)
        {
            Name = name;
            Type = type;
            Value = value;
        }
        #region - Properties -
        public string Name
        {
            get;
            set;
        }

        public SettingType Type
        {
            get;
            set;
        }

        public object Value
        {
            get;
            set;
        }
        #endregion
    }
}
