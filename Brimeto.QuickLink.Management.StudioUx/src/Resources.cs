// Stands in for the missing keys and texts this part reads through the name Resources.
namespace Brimeto.QuickLink.Management.StudioUx
{
    internal static class Resources
    {
        /// <summary>
        /// Passed by the backup pages in the glyph argument of XtraBarsHelper.AddItemToBar.
        /// </summary>
        public const string Shared = "Shared";

        /// <summary>{0} is the name of the type of the feature data.</summary>
        public const string UnableToCreateUserControlIllegalUserControlTypeFormat = "Unable to create the user control: the feature data of type {0} is not a GenericUserControl.";

        /// <summary>{0} is the GenericUserControl value.</summary>
        public const string NoUserControlTypeMatchedFormat = "No user control type matched {0}.";

        /// <summary>
        /// Localization keys of the lent seats page, named as in this part's resources where a
        /// resource holds the text.
        /// </summary>
        internal static class Common
        {
            public const string ReturnLentSeatButtonCaption = "ReturnLentSeat";

            public const string ReturnLentSeatConfirm = "AreYouSureYouWantToReturnTheLentSeat";

            public const string LentSeatReturnMessage = "ReturnedLentSeatSuccess";

            public const string LentSeatReturnLentHoursMessage = "LentSeatReturnLentHoursMessage";
        }
    }
}
