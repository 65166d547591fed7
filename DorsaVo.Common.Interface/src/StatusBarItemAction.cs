/*
 * The two actions on a status bar item: set its text, or clear it.
 */
namespace DorsaVo.Common.Interface
{
    public enum StatusBarItemAction : int
    {
        SetText = 0,
        Clear = 1
    }
}
