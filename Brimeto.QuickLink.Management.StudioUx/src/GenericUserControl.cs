/*
 * Defines an enum whose two values default to 0 and 1.
 */
namespace Brimeto.QuickLink.Management.StudioUx
{
    public enum GenericUserControl
    {
        HelpAbout,
        HelpResources,
    }

}
