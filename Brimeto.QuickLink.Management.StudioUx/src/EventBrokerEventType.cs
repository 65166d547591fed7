// Stands in for the missing event name the licence manager fires when its wizard closes.
namespace Brimeto.QuickLink.Management.StudioUx
{
    internal static class EventBrokerEventType
    {
        public const string RemoveStudioGroup = "RemoveStudioGroup";
    }
}
