// Stands in for the missing CommonImage key class: names of the common images, as registered by ButtonImagesCommon.
using DorsaVo.Common.Interface;

namespace DorsaVo.Common.Services
{
    /// <summary>
    /// Names of common images, for lookups through IButtonImages.
    /// </summary>
    internal static class CommonImage
    {
        public const string information = ButtonImageConstants.Information;
    }
}
