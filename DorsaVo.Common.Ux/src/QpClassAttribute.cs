// Stands in for the missing QpClassAttribute: marks a class with its fixed identifier.
using System;

namespace DorsaVo.Common.Ux
{
    /// <summary>
    /// Gives a class a fixed identifier (a GUID written as 32 hex digits) that stays the same when
    /// the class is renamed.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public class QpClassAttribute : Attribute
    {
        public QpClassAttribute(string id)
        {
            Id = id;
        }

        public string Id { get; private set; }
    }
}
