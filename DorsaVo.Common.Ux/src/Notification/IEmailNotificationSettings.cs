// Stands in for the missing IEmailNotificationSettings: the e-mail notification settings that EmailSetupUserControl shows and edits.
namespace DorsaVo.Common.Notification
{
    /// <summary>
    /// How notification e-mails are sent: through Outlook, or through an SMTP server with these
    /// settings.
    /// </summary>
    public interface IEmailNotificationSettings
    {
        string SmtpHost { get; set; }
        int SmtpPort { get; set; }
        bool UseSSL { get; set; }
        bool LoginAuthorizationRequired { get; set; }
        string EmailPassword { get; set; }
        string EmailUserAddress { get; set; }
        bool UseOutlook { get; set; }
    }
}
