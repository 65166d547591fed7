/*
 * Pairs a type with one reflected property in a plain, mutable holder; the constructor sets both,
 * and either can be changed later.
 */
using System;
using System.Reflection;

namespace DorsaVo.Common.Services
{
    public class DataClassRelationship
    {
        public DataClassRelationship(Type containingType, PropertyInfo property)
        {
            this.ContainingType = containingType;
            this.Property = property;
        }

        public Type ContainingType { get; set; }

        public PropertyInfo Property { get; set; }
    }
}
