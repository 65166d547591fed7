using System.Collections.Generic;
using DevExpress.Xpo;

namespace DorsaVo.Common.Interface
{
    /// <summary>
    /// Defines a source of lookup objects.
    /// </summary>
    /// <typeparam name="T">Lookup object type</typeparam>
    public interface INameIDLookup<T>
    {
        /// <summary>
        /// Returns the lookup objects of the given session.
        /// </summary>
        /// <param name="session">Session to read from</param>
        /// <returns>Lookup objects</returns>
        List<T> GetLookupObjects(Session session);
    }
}
