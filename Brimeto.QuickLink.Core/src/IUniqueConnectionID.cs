using System.Linq;
using DorsaVo.Common.Interface;

namespace Brimeto.QuickLink.Core
{
    /// <summary>
    /// Generates a unique connection id. This will be used by the hub to track special states for connected clients.
    /// </summary>
    public interface IUniqueConnectionID
    {
        /// <summary>
        /// A computer name must be set.
        /// </summary>
        string ComputerName { get; set; }
        /// <summary>
        /// A domain name must be set.
        /// </summary>
        string DomainName { get; set; }
        /// <summary>
        /// General purpose catch all. A unique database/file name. 
        /// </summary>
        string Database { get; set; }
        /// <summary>
        /// Not used today.
        /// </summary>
        string ProductVersion { get; set; }
        /// <summary>
        /// Each product must have their own id. If not the Hub will not be able to track individual seats per product.
        /// </summary>
        Product Product { get; set; }
        /// <summary>
        /// Compare another unique connection id item. All items must be set.
        /// </summary>
        /// <param name="compareTo">
        /// The object to test with
        /// </param>
        /// <returns>
        /// True if the two objects are identical
        /// </returns>
        bool IsUniqueConnectionIDEqualTo(IUniqueConnectionID compareTo);
        /// <summary>
        /// Copy another UCID to this one
        /// </summary>
        /// <param name="cloneFrom">
        /// Copy data from the parameter to this object
        /// </param>
        void CloneUniqueConnectionID(IUniqueConnectionID cloneFrom);

    }
}
