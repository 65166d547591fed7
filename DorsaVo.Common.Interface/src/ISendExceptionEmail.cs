/*
 * Builds an email from a subject, a body, a sender address and attachments, then sends it.
 * CanSendEmail can be checked first. SendEmail reports its outcome as a bool, with an error
 * message in its out parameter.
 */
namespace DorsaVo.Common.Interface
{
    #region Using Directives

    using System.Collections.Generic;
    using System.Net.Mail;

    #endregion Using Directives

    public interface ISendExceptionEmail
    {
        #region Public Properties

        List<Attachment> Attachments { get; }

        string Body { get; set; }

        string FromEmailAddress { get; set; }

        string Subject { get; set; }

        #endregion Public Properties

        #region Public Methods and Operators

        bool CanSendEmail();

        bool SendEmail(out string errorMessage);
        #endregion Public Methods and Operators
    }
}
