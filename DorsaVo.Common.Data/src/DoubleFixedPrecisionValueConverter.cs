/*
 * Rounds double values to a configured number of decimal places on both read and write, so values
 * loaded and saved by XPO carry the same precision.
 */
using System;

using DevExpress.Xpo.Metadata;
using DorsaVo.Common.Interface;
using DorsaVo.Common.Services;

namespace DorsaVo.Common.Data
{
    public class DoubleFixedPrecisionValueConverter : ValueConverter
    {
        /// <summary>
        /// Eight places unless the shared state holds a configured position, which is read once at
        /// construction.
        /// </summary>
        private int precision = 8;

        public DoubleFixedPrecisionValueConverter()
        {
            IState state = CreationFactory.Factory.GetInterfacedInstance<IState>();

            if (state.Contains("DatabaseFixedPrecisionDoublePointPosition"))
            {
                precision = state.GetState<int>("DatabaseFixedPrecisionDoublePointPosition");
            }
        }

        #region Overrides of ValueConverter

        public override Type StorageType
        {
            get { return typeof (double); }
        }

        public override object ConvertFromStorageType(object value)
        {
            return Round(value);
        }

        public override object ConvertToStorageType(object value)
        {
            return Round(value);
        }

        private object Round(object value)
        {
            if (value != null)
            {
                // A non-null value must be a boxed double or the cast throws; with 8 places,
                // 1.123456789 becomes 1.12345679.
                var dbl = (double) value;
                value = Math.Round(dbl, precision);
            }

            return value;
        }

        #endregion
    }
}
