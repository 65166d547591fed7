using System.Linq;
using DorsaVo.Common.Interface;
using Brimeto.QuickLink.Core;

namespace Brimeto.QuickLink.Messages.Licensing
{
    /// <summary>
    /// This payload is used to initialize usage on a product that was purchased in an extended mode, without a license file.
    ///
    /// This is useful when an upgrade, trial mode, or other mode was used to permanently change the product from a
    /// licensed product to one that allows additional time, checkout-style licensing.
    /// </summary>
    public class RequestNonLicensedSeatPayload : UserSeatBasePayload, IUniqueConnectionID
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        public RequestNonLicensedSeatPayload()
            :
            base()
        {
        }

        /// <summary>
        /// Re-implements the interface here, forwarding to the inherited Product, as in the base
        /// class.
        /// </summary>
        Product IUniqueConnectionID.Product { get { return Product; } set { Product = value; } }
    }

    /// <summary>
    /// Adds no members; only its type tells a release request apart from a seat request.
    /// </summary>
    public class RequestReleaseNonLicensedSeatPayload : RequestNonLicensedSeatPayload
    {
        public RequestReleaseNonLicensedSeatPayload()
        { }
    }
}
