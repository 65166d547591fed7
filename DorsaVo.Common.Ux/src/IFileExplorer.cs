/*
 * Settings for a file browser: a file mask, which drive types to list, and whether files and
 * hidden directories appear.
 */
namespace DorsaVo.Common.Ux
{
    public interface IFileExplorer
    {
        string FileMask { get; set; }
        bool ShowCDRomDrives { get; set; }
        bool ShowFixedDrives { get; set; }
        bool ShowNetworkedDrives { get; set; }
        bool ShowRamDrives { get; set; }
        bool ShowRemovableDrives { get; set; }
        bool ShowFiles { get; set; }
        bool ShowHiddenDirectories { get; set; }
    }
}
