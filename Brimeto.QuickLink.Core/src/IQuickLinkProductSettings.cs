namespace Brimeto.QuickLink.Core
{
    using DorsaVo.Common.Interface;

    /// <summary>
    /// Used to allow or restrict certain product behaviors on the QuickLinkHub daemon.
    /// </summary>
    public interface IQuickLinkProductSettings
    {
        /// <summary>
        /// True if the product allows borrowed seats. Serialized to the license file as a bool.
        /// </summary>
        bool BorrowedSeatsAllowed { get; set; }

        /// <summary>
        /// Determines whether a product must only allow use of a seat by matching both the computer name and login name. Serialized to the license file as a bool.
        /// </summary>
        bool ForceUniqueLoginName { get; set; }

        /// <summary>
        /// The product this item refers to.
        /// </summary>
        Product Product { get; set; }
    }
}
