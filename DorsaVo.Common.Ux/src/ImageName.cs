// Stands in for the missing ImageName: names of the button images this part asks IButtonImages for.
namespace DorsaVo.Common.Ux
{
    public static class ImageName
    {
        public const string MiscButtonEllipsesGlyph10x4 = "MiscButtonEllipsesGlyph10x4";
        public const string EditAddImage16x16 = "EditAddImage16x16";
    }
}
