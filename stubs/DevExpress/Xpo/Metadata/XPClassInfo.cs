// Stand-in for DevExpress.Xpo.Metadata XPDictionary, XPClassInfo and XPMemberInfo (what Xpo knows about persistent classes).
namespace DevExpress.Xpo.Metadata
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;

    /// <summary>The class infos met so far; one dictionary serves every session.</summary>
    public class XPDictionary
    {
        internal static readonly XPDictionary Default = new XPDictionary();
        private readonly Dictionary<Type, XPClassInfo> classes = new Dictionary<Type, XPClassInfo>();

        internal XPDictionary()
        {
        }

        public ICollection Classes
        {
            get
            {
                lock (this.classes)
                {
                    return this.classes.Values.ToList();
                }
            }
        }

        /// <summary>Null for a type that is not an XPBaseObject.</summary>
        public XPClassInfo GetClassInfo(Type classType)
        {
            if (classType == null || !typeof(XPBaseObject).IsAssignableFrom(classType) || classType.ContainsGenericParameters)
            {
                return null;
            }

            lock (this.classes)
            {
                XPClassInfo info;
                if (!this.classes.TryGetValue(classType, out info))
                {
                    info = new XPClassInfo(classType);
                    this.classes.Add(classType, info);
                }

                return info;
            }
        }

        public XPClassInfo[] CollectClassInfos(params Assembly[] assemblies)
        {
            return this.CollectClassInfos(assemblies.SelectMany(LoadableTypes).ToArray());
        }

        public XPClassInfo[] CollectClassInfos(params Type[] types)
        {
            return types.Select(this.GetClassInfo).Where(i => i != null).ToArray();
        }

        internal static IEnumerable<Type> LoadableTypes(Assembly assembly)
        {
            try
            {
                return assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException ex)
            {
                return ex.Types.Where(t => t != null);
            }
        }
    }

    /// <summary>
    /// A class as Xpo sees it. Its persistent properties are the public read-write properties not
    /// marked [NonPersistent]; a property that is an XPCollection with [Association] is a collection
    /// property. A class is persistent unless it carries [NonPersistent] itself; its rows are kept
    /// in the table of its topmost persistent base class, so a query for a class also finds its
    /// subclasses.
    /// </summary>
    public class XPClassInfo
    {
        internal XPClassInfo(Type classType)
        {
            this.ClassType = classType;
            this.IsPersistent = classType != typeof(XPBaseObject) && classType != typeof(XPLiteObject) && !classType.IsDefined(typeof(NonPersistentAttribute), false);
            for (Type t = classType; t != typeof(XPBaseObject) && t != typeof(XPLiteObject); t = t.BaseType)
            {
                if (!t.IsDefined(typeof(NonPersistentAttribute), false))
                {
                    this.TableType = t;
                }
            }

            this.Members = classType.GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => p.DeclaringType != typeof(XPBaseObject) && p.DeclaringType != typeof(XPLiteObject) && p.GetIndexParameters().Length == 0)
                .GroupBy(p => p.Name)
                .Select(g => new XPMemberInfo(this, g.OrderByDescending(p => Depth(p.DeclaringType)).First()))
                .ToList();
            this.KeyMember = this.Members.FirstOrDefault(m => m.IsKey);
            KeyAttribute key = this.KeyMember == null ? null : (KeyAttribute)this.KeyMember.FindAttributeInfo(typeof(KeyAttribute));
            this.AutoGenerateKey = key != null && key.AutoGenerate;
        }

        public Type ClassType { get; private set; }

        public bool IsPersistent { get; private set; }

        public ICollection PersistentProperties
        {
            get { return this.PersistentMembers.ToList(); }
        }

        public ICollection CollectionProperties
        {
            get { return this.AssociationLists.ToList(); }
        }

        /// <summary>The persistent class whose table holds this class's rows; null when none is.</summary>
        internal Type TableType { get; private set; }

        internal IList<XPMemberInfo> Members { get; private set; }

        internal XPMemberInfo KeyMember { get; private set; }

        internal bool AutoGenerateKey { get; private set; }

        internal IEnumerable<XPMemberInfo> PersistentMembers
        {
            get { return this.Members.Where(m => m.IsPersistent); }
        }

        internal IEnumerable<XPMemberInfo> AssociationLists
        {
            get { return this.Members.Where(m => m.IsAssociationList); }
        }

        public XPMemberInfo FindMember(string memberName)
        {
            return this.Members.FirstOrDefault(m => m.Name == memberName);
        }

        private static int Depth(Type type)
        {
            int depth = 0;
            for (; type != null; type = type.BaseType)
            {
                depth++;
            }

            return depth;
        }
    }

    public class XPMemberInfo
    {
        private ValueConverter converter;

        internal XPMemberInfo()
        {
        }

        internal XPMemberInfo(XPClassInfo owner, PropertyInfo property)
        {
            this.Owner = owner;
            this.Property = property;
            this.Name = property.Name;
            this.MemberType = property.PropertyType;
            this.Association = (AssociationAttribute)Attribute.GetCustomAttribute(property, typeof(AssociationAttribute), true);
            this.IsAssociationList = this.Association != null && typeof(XPBaseCollection).IsAssignableFrom(this.MemberType);
            this.IsPersistent = !this.IsAssociationList && property.CanRead && property.GetSetMethod() != null
                && !Attribute.IsDefined(property, typeof(NonPersistentAttribute), true);
            this.IsKey = Attribute.IsDefined(property, typeof(KeyAttribute), true);
        }

        public string Name { get; private set; }

        internal Type MemberType { get; private set; }

        public bool IsPersistent { get; private set; }

        /// <summary>The class of a persistent property that refers to another persistent object.</summary>
        public XPClassInfo ReferenceType
        {
            get { return this.IsPersistent ? XPDictionary.Default.GetClassInfo(this.MemberType) : null; }
        }

        /// <summary>The class of the objects in an association collection.</summary>
        public XPClassInfo CollectionElementType
        {
            get { return this.IsAssociationList ? XPDictionary.Default.GetClassInfo(this.Association.ElementType ?? this.MemberType.GetGenericArguments().FirstOrDefault()) : null; }
        }

        internal XPClassInfo Owner { get; private set; }

        internal PropertyInfo Property { get; private set; }

        internal AssociationAttribute Association { get; private set; }

        internal bool IsAssociationList { get; private set; }

        internal bool IsKey { get; private set; }

        internal ValueConverter Converter
        {
            get
            {
                if (this.converter == null && this.Property != null)
                {
                    ValueConverterAttribute attribute = (ValueConverterAttribute)this.FindAttributeInfo(typeof(ValueConverterAttribute));
                    this.converter = attribute == null ? null : (ValueConverter)Activator.CreateInstance(attribute.ConverterType);
                }

                return this.converter;
            }
        }

        /// <summary>The association collection on the other class that names the same association.</summary>
        internal XPMemberInfo Counterpart
        {
            get { return this.CollectionElementType.Members.FirstOrDefault(m => m != this && m.Association != null && m.Association.Name == this.Association.Name); }
        }

        /// <summary>Which end of a link row this collection's owner takes: the class name that sorts first, or the member name for a class linked to itself.</summary>
        internal bool OwnerIsLeft
        {
            get
            {
                int order = string.CompareOrdinal(this.Owner.TableType.FullName, this.CollectionElementType.TableType.FullName);
                return order != 0 ? order < 0 : string.CompareOrdinal(this.Name, this.Counterpart.Name) < 0;
            }
        }

        public Attribute FindAttributeInfo(Type attributeType)
        {
            return this.Property == null ? null : Attribute.GetCustomAttribute(this.Property, attributeType, true);
        }

        internal object GetValue(object theObject)
        {
            return this.Property.GetValue(theObject, null);
        }

        internal void SetValue(object theObject, object value)
        {
            this.Property.SetValue(theObject, value, null);
        }
    }
}
