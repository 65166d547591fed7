using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace DorsaVo.Common.Tools.Ux
{
    /// <summary>
    /// Helpers for keeping forms on a visible screen, measured against each screen's working area,
    /// which excludes the taskbar.
    /// </summary>
    public static class ScreenHelper
    {
        #region Methods
        /// <summary>
        /// Determines if the form's upper left corner, or ideally much of the form (say 15 pixels from the upper left corner) is presented on the screen.
        /// This method is useful to determine if a form was placed in an area that was technically no longer on the screen,
        /// as the form is not always checking to see if it is placed on a visible screen when it returns.  This method can
        /// be used on startup (when placing forms that were not closed on not-first-monitor...) or on restores).
        /// </summary>
        /// <param name="form"></param>
        /// <returns></returns>
        public static bool FormTopLeftIsOnScreen( Form form )
        {
            // Checking a point 15 pixels inside the corner means a form showing only a sliver at
            // its edge still counts as off screen; for a form at (100, 50) the point tested is
            // (115, 65).
            int distanceToCheck = 15;
            Point formPoint = new Point( form.Left + distanceToCheck, form.Top + distanceToCheck );

            foreach ( Screen screen in Screen.AllScreens )
            {
                if ( screen.WorkingArea.Contains( formPoint ) )
                {
                    return true;
                }
            }
            return false;
        }

        
        /// <summary>
        /// Determines if the entire form is presented on the screen.
        /// This method is useful to determine if a form was placed in an area that was technically no longer on the screen,
        /// as the form is not always checking to see if it is placed on a visible screen when it returns.  This method can
        /// be used on startup (when placing forms that were not closed on not-first-monitor...) or on restores).
        /// </summary>
        /// <param name="form"></param>
        /// <returns></returns>
        public static bool FullFormIsOnScreen( Form form )
        {
            Rectangle formPoint = new Rectangle( form.Left, form.Top, form.Width, form.Height );

            foreach ( Screen screen in Screen.AllScreens )
            {
                // The whole form must fit inside one working area; a form spanning two monitors
                // returns false.
                if ( screen.WorkingArea.Contains( formPoint ) )
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Moves the form to the upper left corner of the primary screen.
        /// This method can be useful when a form was not closed on the primary monitor...
        /// </summary>
        /// <param name="form"></param>
        public static void PlaceFormOnPrimaryScreen( Form form )
        {
            // Uses Bounds rather than WorkingArea, so the form can land under a taskbar docked at
            // the top or left; size is left unchanged.
            form.Left = Screen.PrimaryScreen.Bounds.Left;
            form.Top = Screen.PrimaryScreen.Bounds.Top;
        }
        #endregion
    }
}
