using System;
using System.Drawing;
using DevExpress.Xpo.Metadata;
using DorsaVo.Common.Interface;
using Xunit;

namespace QuickLink.Tests
{
    /// <summary>
    /// The Xpo value converters of DorsaVo.Common.Interface.Converters turn each value into its stored
    /// text and back.
    /// </summary>
    public class ValueConverterTests
    {
        private static object RoundTrip(ValueConverter converter, object value, object expectedStored)
        {
            Assert.Equal(typeof(string), converter.StorageType);
            object stored = converter.ConvertToStorageType(value);
            Assert.IsType<string>(stored);
            if (expectedStored != null)
                Assert.Equal(expectedStored, stored);
            return converter.ConvertFromStorageType(stored);
        }

        [Fact]
        public void ConvertersStoreValuesAsTextAndReadThemBack()
        {
            // Enums are stored by member name and read back ignoring case.
            Assert.Equal(CadViewDirection.SouthWestIsometric, RoundTrip(new CadViewDirectionValueConverter(), CadViewDirection.SouthWestIsometric, "SouthWestIsometric"));
            Assert.Equal(CadViewDirection.Top, new CadViewDirectionValueConverter().ConvertFromStorageType("top"));

            Assert.Equal(SystemOfMeasurement.UnitedStatesCustomary, RoundTrip(new SystemOfMeasurementValueConverter(), SystemOfMeasurement.UnitedStatesCustomary, "UnitedStatesCustomary"));
            Assert.Equal(SystemOfMeasurement.InternationalSystem, RoundTrip(new SystemOfMeasurementValueConverter(), SystemOfMeasurement.InternationalSystem, null));

            var productConverter = new ProductValueConverter();
            Assert.Equal(Product.QuickLink, RoundTrip(productConverter, Product.QuickLink, null));
            Assert.Equal(Product.AutoBidSheetMetal, productConverter.ConvertFromStorageType("autobidsheetmetal"));
            // A null column loads as UnsetUser.
            Assert.Equal(Product.UnsetUser, productConverter.ConvertFromStorageType(null));

            // Points go through their own text form.
            var point = new Point(12, -7);
            Assert.Equal(point, RoundTrip(new PointValueConverter(), point, null));

            // Versions keep only the parts that were set; unreadable text loads as 0.0.
            var versionConverter = new VersionValueConverter();
            Assert.Equal(new Version(2, 1), RoundTrip(versionConverter, new Version(2, 1), "2.1"));
            Assert.Equal(new Version(3, 4, 5, 6), RoundTrip(versionConverter, new Version(3, 4, 5, 6), "3.4.5.6"));
            Assert.Equal(new Version(0, 0), versionConverter.ConvertFromStorageType("not a version"));
        }
    }
}
