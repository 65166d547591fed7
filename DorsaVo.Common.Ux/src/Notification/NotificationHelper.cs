// Stands in for the missing NotificationHelper: sends the test e-mails of the e-mail notification settings.
using System;
using System.Net;
using System.Net.Mail;

namespace DorsaVo.Common.Notification
{
    public static class NotificationHelper
    {
        private const string TestSubject = "Email Notification Test";
        private const string TestBody = "This is a test of the email notification settings.";

        /// <summary>
        /// Outlook is not available on this platform, so the test always fails with a message
        /// saying so.
        /// </summary>
        public static bool TestOutlookEmail(string toAddress, out string message)
        {
            message = "Outlook is not available on this system; use SMTP to send email.";
            return false;
        }

        /// <summary>
        /// Sends a test e-mail to toAddress through the SMTP server of the settings. The sender is
        /// the settings' user address; its credentials are given only when the server requires a
        /// login. Any failure returns false with the reason in message.
        /// </summary>
        public static bool TestSmtpEmail(IEmailNotificationSettings settings, string toAddress, out string message)
        {
            message = string.Empty;
            try
            {
                using (var mail = new MailMessage(settings.EmailUserAddress, toAddress, TestSubject, TestBody))
                using (var client = new SmtpClient(settings.SmtpHost, settings.SmtpPort))
                {
                    client.EnableSsl = settings.UseSSL;
                    if (settings.LoginAuthorizationRequired)
                        client.Credentials = new NetworkCredential(settings.EmailUserAddress, settings.EmailPassword);
                    client.Send(mail);
                }
                return true;
            }
            catch (Exception exception)
            {
                message = exception.InnerException != null ? exception.Message + " " + exception.InnerException.Message : exception.Message;
                return false;
            }
        }
    }
}
