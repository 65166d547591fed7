// Stands in for the missing WorkItem: event names of the client's licensing work.
namespace Brimeto.QuickLink.Client
{
    public static class WorkItem
    {
        public static class Common
        {
            /// <summary>
            /// Topic fired when a licensing task (lending or returning a seat) has moved on.
            /// </summary>
            public const string AdvanceLicensingTasksAction = "AdvanceLicensingTasksAction";

            /// <summary>
            /// The event data telling that the lent licensed products changed.
            /// </summary>
            public const string LentLicensedProductsArguments = "LentLicensedProductsArguments";
        }
    }
}
