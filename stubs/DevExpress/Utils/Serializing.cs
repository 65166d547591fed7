// Stand-in for the DevExpress.Utils.Serializing namespace (imported by the project, no type of it used): the layout serialization attribute.
using System;

namespace DevExpress.Utils.Serializing
{
    [AttributeUsage(AttributeTargets.Property)]
    public class XtraSerializablePropertyAttribute : Attribute
    {
    }
}
