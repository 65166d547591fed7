/*
 * Trims leading and trailing whitespace from strings in both directions between objects and
 * storage, so " abc " is saved and loaded as "abc".
 */
using System;
using DevExpress.Xpo.Metadata;

namespace DorsaVo.Common.Data
{
    public class StringTrimValueConverter : ValueConverter
    {
        #region Overrides of ValueConverter
        public override Type StorageType
        {
            get { return typeof (string); }
        }

        #endregion

        public override object ConvertFromStorageType(object value)
        {
            // The as cast turns any non-string value into null, and null stays null.
            return Trim(value as string);
        }

        public override object ConvertToStorageType(object value)
        {
            return Trim(value as string);
        }

        private string Trim(string value)
        {
            if (value != null)
            {
                value = value.ToString().Trim();
            }

            return value;
        }
    }
}
