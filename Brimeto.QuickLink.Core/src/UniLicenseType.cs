using System.Linq;

namespace Brimeto.QuickLink.Core
{
    /// <summary>
    /// Tells what type of license
    /// </summary>
    public enum UniLicenseType
    {
         /// <summary>
        /// Default
        /// </summary>
        Invalid = 0,
        /// <summary>
        /// A new license. Not in use - static license is always 
        /// </summary>
        Unknown = 0,
        /// <summary>
        /// This is set for a static license type
        /// </summary>
        Normal = 1,
        /// <summary>
        /// Legacy. It's a 60 day license that the customer can purchase to evaluate a module.
        /// </summary>
        Temporary = 2,
        /// <summary>
        /// Legacy - For mobile computers that could disconnect from the internet. Implemented in 2004, used on mobile computers.
        /// </summary>
        Borrowed = 3,
        /// <summary>
        /// A new QuickLink on demand license. At 2am each morning the hub must sync up with the central license server. This provides a means to do license management on demand.
        /// </summary>
        Delta =4,
        /// <summary>
        /// A license the customer had before; its seat is active again (see NotifyPastUserTheirPriorLicenseSeatIsNowActive).
        /// </summary>
        Prior = 5,
        /// <summary>
        /// A license for several products.
        /// </summary>
        Multi = 6,
        /// <summary>
        /// A site license.
        /// </summary>
        Site = 7,
        /// <summary>
        /// No license type has been given yet (same as Invalid).
        /// </summary>
        Uninitialized = Invalid
     }
}
