// Stands in for the missing ScreenShotModes enum, written from its callers (ExceptionHandlerUxBase).
namespace DorsaVo.Common.Tools.Ux
{
    /// <summary>
    /// What an exception handler screenshot covers.
    /// </summary>
    public enum ScreenShotModes
    {
        /// <summary>
        /// Every monitor, as one image of the whole virtual screen.
        /// </summary>
        AllMonitors,
        /// <summary>
        /// The area covered by all open forms of the application.
        /// </summary>
        AllOpenForms,
        /// <summary>
        /// The first open form of the application.
        /// </summary>
        FirstOpenForm,
        /// <summary>
        /// The primary monitor only.
        /// </summary>
        PrimaryMonitor
    }
}
