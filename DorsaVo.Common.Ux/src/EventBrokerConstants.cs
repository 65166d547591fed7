// Stands in for the missing EventBrokerConstants: event broker topics this part fires.
namespace DorsaVo.Common.Ux
{
    public static class EventBrokerConstants
    {
        // Shows (data true) or hides (data false) the main form's wait indicator.
        public const string WAIT_FORM = "QuickLink.ShowWaitForm";
    }
}
