/*
 * Seat-check request carrying only the inherited user-seat fields.
 */
namespace Brimeto.QuickLink.Messages.Licensing
{
    public class RequestUserHasASeatPayload : UserSeatBasePayload 
    {
    }
}
