/*
 * Callback telling listeners whether a sender is waiting, with a message.
 */
namespace DorsaVo.Common.Ux
{
    public delegate void WaitNotification(object sender, bool waiting, string message);
}
