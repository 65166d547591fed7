/*
 * Names the standard directions a CAD view can face: six orthographic sides and four isometric
 * corners, with Unknown as zero.
 */
namespace DorsaVo.Common.Interface
{
    public enum CadViewDirection
    {
        Unknown,
        Top,
        Bottom,
        Left,
        Right,
        Front,
        Back,

        SouthWestIsometric,
        SouthEastIsometric,

        NorthWestIsometric,
        NorthEastIsometric,
    }
}
