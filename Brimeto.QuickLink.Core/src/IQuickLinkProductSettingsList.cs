using System.Linq;
using DorsaVo.Common.Interface;

namespace Brimeto.QuickLink.Core
{
    /// <summary>
    /// This provides basic control synchronization with the underlying collection of settings from the license file.
    /// </summary>
    public interface IQuickLinkProductSettingsList 
    {
        /// <summary>
        /// Adds a product and settings to this list.
        /// </summary>
        /// <param name="item">
        /// The settings object
        /// </param>
        void Add(IQuickLinkProductSettings item);

        /// <summary>
        /// Tells whether the product enforces a unique login name. If ForceUniqueLoginName is true then this is true.
        /// </summary>
        /// <param name="product"></param>
        /// <returns></returns>
        bool ProductEnforcesUniqueLoginName(Product product);

        /// <summary>
        /// Tells whether the product allows the lending of seats from this QuickLink installation. Lending seats allows the agents computer to function when not connected to a network.
        /// </summary>
        /// <param name="product"></param>
        /// <returns></returns>
        bool ProductAllowsLendingOfSeats(Product product);
    }
}
