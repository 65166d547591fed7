/*
 * Registers custom TypeDescriptor converters at runtime so that IPEndPoint and IPAddress values
 * can be converted through the standard converter lookup.
 */
using System.ComponentModel;
using System.Net;

namespace DorsaVo.Common.Tools
{
    public static class TypeConverters
    {
        public static void RegisterStandardConverters()
        {
            RegisterTypeConverter<IPEndPoint, IPEndPointTypeConverter>();
            RegisterTypeConverter<IPAddress, IPAddressTypeConverter>();
        }

        public static void RegisterTypeConverter<IType, IConverterType>()
        {
            TypeConverter converter = TypeDescriptor.GetConverter(typeof(IType));
            // The attribute is added only when the lookup returns the plain base TypeConverter, so
            // an existing specific converter is kept and repeated calls add nothing.
            if (converter == null || converter.GetType() == typeof(TypeConverter))
            {
                TypeDescriptionProvider provider = TypeDescriptor.AddAttributes(
                    typeof(IType),
                    new TypeConverterAttribute(typeof(IConverterType)));
            }
        }
    }
}
