using DorsaVo.Common.Interface;
using DorsaVo.Common.Services;
using DorsaVo.Common.Tools;

namespace Brimeto.QuickLink.Core
{
    /// <summary>
    /// This is a common class for comparing and computing unique connection IDs and should be used 
    /// everywhere. Future compare options will be inserted here!
    /// </summary>
    public static class UniqueConnectionIdHelper
    {
        /// <summary>
        /// Are these two connection IDs equal?
        /// </summary>
        public static bool Compare(IUniqueConnectionID unique1, IUniqueConnectionID unique2)
        {
            // Domain and computer names match case-insensitively; both must match before products
            // are checked.
            if (string.Compare(unique1.DomainName, unique2.DomainName, true) == 0)
            {
                if (string.Compare(unique1.ComputerName, unique2.ComputerName, true) == 0)
                {
                    // An exact product match is equal; otherwise two products still match when
                    // ComboSeat treats them as members of one another.
                    if (unique1.Product == unique2.Product) return true;
                    return ComboSeat.IsMemberOf(unique1.Product, unique2.Product);
                }
            }
            return false;
        }

        /// <summary>
        /// Sets the ConnectionID to defaults for the executing agent; DomainName, ComputerName and Product are required to make a unique connection id.
        /// </summary>
        /// <param name="uniqueConnectionID"></param>
        public static void FillDefaultValues(IUniqueConnectionID uniqueConnectionID)
        {
            // Fills the three fields a connection ID needs from the running machine and the
            // product registered with the factory.
            uniqueConnectionID.ComputerName = EnvironmentHelper.MachineName;
            uniqueConnectionID.DomainName = EnvironmentHelper.UserDomainName;
            IProductInformation product = CreationFactory.Factory.GetInterfacedInstance<IProductInformation>();
            uniqueConnectionID.Product = product.Product;
        }

        /// <summary>
        /// Clones all of the properties of the object.
        /// </summary>
        public static void Clone(IUniqueConnectionID cloneTo, IUniqueConnectionID cloneFrom)
        {
            // ComputerName, DomainName and Product are always copied, even when empty.
            cloneTo.ComputerName = cloneFrom.ComputerName;
            cloneTo.DomainName = cloneFrom.DomainName;
            cloneTo.Product = cloneFrom.Product;
            // Version and database are copied only when present, so blank values never overwrite
            // ones the target already holds.
            if (!string.IsNullOrWhiteSpace(cloneFrom.ProductVersion)) cloneTo.ProductVersion = cloneFrom.ProductVersion;
            if (!string.IsNullOrWhiteSpace(cloneFrom.Database)) cloneTo.Database = cloneFrom.Database;
        }
    }
}
