// Stand-in for DevExpress.Xpo.Metadata.ValueConverter.
namespace DevExpress.Xpo.Metadata
{
    using System;

    /// <summary>
    /// Turns a property's value into the form it is stored in and back; named on a property with
    /// [ValueConverter(typeof(...))]. Null values are stored as null without asking the converter.
    /// </summary>
    public abstract class ValueConverter
    {
        public abstract Type StorageType { get; }

        public abstract object ConvertToStorageType(object value);

        public abstract object ConvertFromStorageType(object value);
    }
}
