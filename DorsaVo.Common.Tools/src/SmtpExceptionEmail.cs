/*
 * Sends exception reports over SMTP. The constructor fixes the recipient and the server, callers
 * set the subject, body, sender and attachments, and SendEmail builds one MailMessage from them
 * and sends it with SmtpClient. CanSendEmail counts the server as usable only if it answers a
 * ping, and SendEmail repeats that check first. A failed send is reported as a false result plus a
 * message.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Mail;
using System.Net.NetworkInformation;
using System.Text;
using DorsaVo.Common.Interface;

namespace DorsaVo.Common.Tools
{
  /// <summary>
  /// <para>Purpose: Sends exception emails via SMTP.</para>
  /// <para>Notes:   .</para>
  /// </summary>
  public class SmtpExceptionEmail : ISendExceptionEmail
  {
    #region Data Fields
    /// <summary>
    /// Every item in this list is added to each message that SendEmail builds; callers fill it
    /// through the Attachments property.
    /// </summary>
    private List<Attachment> attachments = new List<Attachment>();
    #endregion

    #region Constructors
    public SmtpExceptionEmail(string host, string toEmailAddress, string username, string password)
    {
      GuardAgainst.ArgumentIsNullOrEmpty(host, "host");
      GuardAgainst.ArgumentIsNullOrEmpty(toEmailAddress, "toEmailAddress");

      // The recipient is stored trimmed, and the address check also trims, so surrounding spaces
      // do not fail it. A malformed address throws here.
      ToEmailAddress = toEmailAddress.Trim();
      if (!EmailHelper.IsEmailAddressWellFormed(toEmailAddress))
      {
        throw new InvalidOperationException(string.Format("Email address '{0}' is not well formed.",
          toEmailAddress));
      }

      Host = host.Trim();
      Username = username;
      Password = password;
      // Plain SMTP on port 25 without SSL by default; Port and EnableSsl can be changed
      // afterwards.
      EnableSsl = false;
      Port = 25;
    }
    #endregion

    #region Properties
    public List<Attachment> Attachments
    {
      get { return attachments; }
    }

    public string Body { get; set; }

    public bool EnableSsl { get; set; }

    public string FromEmailAddress { get; set; }

    public string Host { get; private set; }

    public string Password { get; private set; }

    public int Port { get; set; }

    public string Subject { get; set; }

    public string ToEmailAddress { get; private set; }

    public string Username { get; private set; }
    #endregion

    #region Methods
    public bool CanSendEmail()
    {
      // These null checks come first because Trim is called on both values below.
      if ((Host == null) || (ToEmailAddress == null))
      {
        return false;
      }

      bool isResolved = false;
      if (!string.IsNullOrEmpty(Host.Trim()) && !string.IsNullOrEmpty(ToEmailAddress.Trim()))
      {
        using (Ping ping = new Ping())
        {
          // Reachability is judged by ICMP ping, so a host that blocks ping is reported unusable
          // even if SMTP works. A name that does not resolve counts as unreachable.
          try
          {
            PingReply reply = ping.Send(Host);
            isResolved = (reply.Status == IPStatus.Success);
          }
          catch (PingException)
          {
            isResolved = false;
          }
        }
      }

      return isResolved;
    }

    public bool SendEmail(out string errorMessage)
    {
      errorMessage = string.Empty;
      bool result = false;

      if (!CanSendEmail())
      {
        errorMessage = "Unable to send email.";

        return result;
      }

      // Disposing the message at the end of this block also disposes the Attachment objects added
      // to it from the list.
      using (MailMessage message = new MailMessage())
      {
        foreach (Attachment attachment in Attachments)
        {
          message.Attachments.Add(attachment);
        }

        // A null or empty FromEmailAddress makes the recipient the sender as well.
        message.From = new MailAddress(string.IsNullOrEmpty(FromEmailAddress) ? ToEmailAddress : FromEmailAddress);
        message.To.Add(ToEmailAddress.Trim());
        message.Subject = Subject;
        message.BodyEncoding = Encoding.UTF8;
        message.Body = Body;

        SmtpClient client = new SmtpClient();
        // Credentials are set only when both username and password are non-empty.
        if (!string.IsNullOrEmpty(Username) && !string.IsNullOrEmpty(Password))
        {
          client.Credentials = new NetworkCredential(Username, Password);
        }

        client.Host = Host.Trim();
        client.Port = Port;
        client.EnableSsl = EnableSsl;

        try
        {
          // send it
          client.Send(message);
          result = true;
        }
        catch (Exception e)
        {
          // Messages along the whole inner-exception chain are joined with spaces: outer A with
          // inner B gives "A B".
          errorMessage = e.Message;

          Exception inner = e.InnerException;
          while (inner != null)
          {
            errorMessage = string.Format("{0} {1}", errorMessage, inner.Message);
            inner = inner.InnerException;
          }
        }
      }

      return result;
    }
    #endregion
  }
}
