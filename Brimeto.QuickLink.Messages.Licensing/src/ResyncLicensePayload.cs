/*
 * License resync message that reuses GetAvailableChangesPayload unchanged and adds no fields.
 */
namespace Brimeto.QuickLink.Messages.Licensing
{
    public class ResyncLicensePayload : GetAvailableChangesPayload
    {
    }
}
