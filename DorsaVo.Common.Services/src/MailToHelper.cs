/*
 * Opens the default mail client on a prefilled message by starting a mailto URI; on failure it
 * logs and shows a localized error instead of throwing.
 */
using System;
using DorsaVo.Common.Interface;
using DorsaVo.Common.Tools;

namespace DorsaVo.Common.Services
{
	public static class MailToHelper
    {
        private const string mailToFormat = "mailto:{0}?SUBJECT={1}&BODY={2}";
        /// <summary>
        /// Encoded CR LF for body text; subject and body are inserted as given, so they must
        /// already be URL-encoded.
        /// </summary>
        public const string NewLine = "%0d%0a";

        public static void SendMessage(string toEmailAddress, string subject, string body)
        {
            try
            {
                string mailToString = string.Format(mailToFormat, toEmailAddress, subject, body);
                System.Diagnostics.Process mailToPrompt = System.Diagnostics.Process.Start(mailToString);
            }
            catch (Exception ex)
            {
                EventBroker.LogException(string.Format("MailToHelper.SendMessage -- failed to send eMail via default mail client, mail client probably not Outlook compatible: Sent eMail data to {0}", toEmailAddress), ex, LoggerLevel.Info); // keep going
                // The SendingFailure resource is a format string taking the address as {0} and the
                // exception message as {1}.
                string messageToReport = string.Format(CreationFactory.Factory.GetInterfacedInstance<ILocalization>().Get<string>("SendingFailure", typeof(MailToHelper)), toEmailAddress, ex.Message);
                EventBroker.Fire(null, EventTopicNames.ShowMessage, new EventBrokerArgs(new ShowMessageEventArgs((object)null, messageToReport, MessageType.ErrorMessage)));
            }//keep going
        }

    }
}
