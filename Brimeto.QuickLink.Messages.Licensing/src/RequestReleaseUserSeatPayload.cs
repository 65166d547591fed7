/*
 * Seat-release request that adds nothing to the inherited user-seat fields.
 */
namespace Brimeto.QuickLink.Messages.Licensing
{
    public class RequestReleaseUserSeatPayload : UserSeatBasePayload
    {
    }
}
