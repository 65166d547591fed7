// Stands in for the missing bar item names of the backup setup page.
namespace Brimeto.QuickLink.Management.StudioUx
{
    internal static class ButtonName
    {
        public const string AddButton = "AddButton";

        public const string SaveButton = "SaveButton";

        public const string DeleteButton = "DeleteButton";
    }
}
