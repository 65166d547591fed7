using System.Linq;

namespace Brimeto.QuickLink.Core
{
    /// <summary>
    /// This is used to move information between like projects.
    /// </summary>
    public interface ICloneableQuickLinkProductSettings : IQuickLinkProductSettings
    {
        /// <summary>
        /// CLones one settings item from another
        /// </summary>
        /// <param name="source"></param>
        void Clone(IQuickLinkProductSettings source);
    }
}
