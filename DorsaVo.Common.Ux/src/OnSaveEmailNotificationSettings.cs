/*
 * Callback that receives email notification settings when they are saved.
 */
using DorsaVo.Common.Notification;

namespace DorsaVo.Common.Ux
{
    public delegate void OnSaveEmailNotificationSettings(IEmailNotificationSettings emailNotificationSettings);
}
