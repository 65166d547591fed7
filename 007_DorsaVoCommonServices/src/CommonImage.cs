// Stands in for the missing CommonImage key class: names of the common images, as registered by ButtonImagesCommon.
using DorsaVo.Common.Interface;

namespace DorsaVo.Resources
{
    /// <summary>
    /// Names of common images, for lookups through IButtonImages.
    /// </summary>
    public static class CommonImage
    {
        public const string information = ButtonImageConstants.Information;
    }
}
