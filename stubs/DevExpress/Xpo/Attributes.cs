// Stand-in for the DevExpress.Xpo attributes on persistent classes: NonPersistent, Size, ValueConverter, Association, Indexed, Key.
namespace DevExpress.Xpo
{
    using System;

    /// <summary>On a class: it has no table of its own (its members go to its subclasses). On a property: it is not stored.</summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Property | AttributeTargets.Field, Inherited = false)]
    public sealed class NonPersistentAttribute : Attribute
    {
    }

    /// <summary>The column size of a string property.</summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public sealed class SizeAttribute : Attribute
    {
        public SizeAttribute(int size)
        {
            this.Size = size;
        }

        public int Size { get; private set; }
    }

    /// <summary>Names the ValueConverter that gives the stored form of a property.</summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public sealed class ValueConverterAttribute : Attribute
    {
        public ValueConverterAttribute(Type converterType)
        {
            this.ConverterType = converterType;
        }

        public Type ConverterType { get; private set; }
    }

    /// <summary>
    /// Joins two classes; two XPCollection properties naming the same association make a
    /// many-to-many link between their objects.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public sealed class AssociationAttribute : Attribute
    {
        public AssociationAttribute(string name, Type elementType)
        {
            this.Name = name;
            this.ElementType = elementType;
        }

        public string Name { get; private set; }

        public Type ElementType { get; private set; }

        public bool UseAssociationNameAsIntermediateTableName { get; set; }
    }

    /// <summary>An index over the property (and any further fields named). The in-memory store keeps no indexes, so uniqueness is not checked.</summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public sealed class IndexedAttribute : Attribute
    {
        public IndexedAttribute(params string[] additionalFields)
        {
            this.AdditionalFields = additionalFields;
        }

        public string[] AdditionalFields { get; private set; }

        public string Name { get; set; }

        public bool Unique { get; set; }
    }

    /// <summary>The key property; with AutoGenerate an integer key is numbered (a Guid key made) when the object is first saved.</summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public sealed class KeyAttribute : Attribute
    {
        public bool AutoGenerate { get; set; }
    }
}
