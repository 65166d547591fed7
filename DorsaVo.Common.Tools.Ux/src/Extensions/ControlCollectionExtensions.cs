/*
 * Returns the first direct child control of type T, or default(T) when the collection is null or
 * holds no such control.
 */
using System.Linq;
using System.Windows.Forms;

namespace DorsaVo.Common.Tools.Ux.Extensions
{
    public static class ControlCollectionExtensions
    {
        public static T FirstOfType<T>( this Control.ControlCollection collection ) 
        {
            if ( collection == null ) return default(T);
            return collection.OfType<T>().Select( c => c ).FirstOrDefault();
        }
    }
}
