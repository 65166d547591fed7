/*
 * Provides the shared machinery for application-level exception handling. It can hook the app
 * domain's unhandled-exception event and route each such exception to the abstract Process, and it
 * gives subclasses helpers to fill in dialog texts, build a diagnostic report and send that report
 * by email. Display texts are read lazily from localization with the runtime type, formatted with
 * ProductName, and cached in private fields that callers may also override through
 * SetExceptionDisplayText. Email goes through the pluggable SendExceptionEmail object:
 * CanSendEmail gates it, and SendEmail fills in its subject, body and sender, lets AddAttachments
 * run, then asks it to send.
 */
using System;
using System.Reflection;
using System.Text;
using DorsaVo.Common.Tools;
using DorsaVo.Common.Tools.Extensions;

namespace DorsaVo.Common.Interface
{
  /// <summary>
  /// <para>Purpose: Base for application exception handling.</para>
  /// <para>Notes:   .</para>
  /// </summary>
  public abstract class ExceptionHandlerBase
  {
    #region Constants
    /// <summary>
    /// Used as both the section and the key name when the sender address is read from or written to
    /// the file configuration store.
    /// </summary>
    private const string GlobalExceptionHandlerFromEmailKey = @"GlobalExceptionHandlerFromEmail";
    #endregion

    #region Data Fields
    protected IConfigurationStore configurationStore;
    /// <summary>
    /// Starting value returned by DefaultExitCode until a different value is set.
    /// </summary>
    private int defaultExitCode = 3856;
    /// <summary>
    /// These text fields act both as caller overrides set through SetExceptionDisplayText and as a
    /// cache: a null or empty field is filled from localization on the first lookup and then kept.
    /// </summary>
    private string dialogCaption;
    private string emailInformationCaption;
    private string emailInformationText;
    private string emailSubjectText;
    private string howAffectedCaption;
    private string howAffectedFatalText;
    private string howAffectedNonFatalText;
    protected ILocalization localization;
    protected ILogger logger;
    private string whatHappenedCaption;
    private string whatHappenedText;
    private string whatToDoCaption;
    private string whatToDoText;
    private string whatToDoTextWithEmail;
    #endregion

    //// http://stackoverflow.com/questions/615553/how-do-you-show-an-unhandled-exception-dialog-in-winforms-and-continue-running

    #region Abstract Methods
    /// <summary>
    /// Sets up the email body.
    /// </summary>
    /// <param name="body">StringBuilder to contain the body.</param>
    /// <param name="exception">Exception to process.</param>
    protected abstract void GetEmailBodyInternal(StringBuilder body, Exception exception);
    #endregion

    #region Constructors
    /// <summary>
    /// Dependencies are stored as given: localization serves every text lookup and
    /// ExceptionDetails, logger is kept for subclasses, and configurationStore serves the
    /// sender-address read and write.
    /// </summary>
    public ExceptionHandlerBase(ILogger logger, ILocalization localization, IConfigurationStore configurationStore)
    {
      this.localization = localization;
      this.logger = logger;
      this.configurationStore = configurationStore;
    }
    #endregion

    #region Methods
    public virtual int DefaultExitCode
    {
      get { return defaultExitCode; }
      set
      {
        if (defaultExitCode == value)
        {
          return;
        }

        defaultExitCode = value;
      }
    }

    /// <summary>
    /// Substituted as {0} into each localized display text and as {1} into the email subject. Texts
    /// already cached keep the ProductName that was current when they were first read, so set it
    /// before any text is requested.
    /// </summary>
    public virtual string ProductName { get; set; }

    public ISendExceptionEmail SendExceptionEmail { get; set; }

    /// <summary>
    /// A subclass can override this to return false, which makes CanSendEmail return false whatever
    /// SendExceptionEmail holds.
    /// </summary>
    public virtual bool SupportsEmail
    {
      get { return true; }
    }

    public virtual bool UseExceptionHandlerDuringDebugging { get; set; }

    /// <summary>
    /// Attaches the event handlers.
    /// </summary>
    /// <param name="useExceptionHandlerDuringDebugging">Specifies if exception handler should be used during debugging.</param>
    public virtual void AttachEventHandlers(bool useExceptionHandlerDuringDebugging)
    {
      // With no debugger attached the handler is hooked whatever the argument is; with a debugger
      // attached it is hooked only when the argument is true. Each successful call adds another
      // subscription, so calling this twice makes Process run twice per unhandled exception.
      if (OkToAttachEventHandlers(useExceptionHandlerDuringDebugging))
      {
        AppDomain.CurrentDomain.UnhandledException += AppDomainUnhandledException;
      }
    }

    /// <summary>
    /// Returns some information about the exception including loaded assemblies.
    /// </summary>
    /// <param name="exception">Exception to process.</param>
    /// <returns>A string containing the details of the exception.</returns>
    public virtual string ExceptionDetails(Exception exception)
    {
      // The labels for the assembly section are looked up with the runtime type rather than this
      // base type.
      string strLoadedAssemblies = localization.Get<string>("exception.ExceptionHandlerBase.loadedAssemblies", GetType());
      string strLoadedAssemblyName = localization.Get<string>("exception.ExceptionHandlerBase.loadedAssemblyName", GetType());
      string strLoadedAssemblyLocation = localization.Get<string>("exception.ExceptionHandlerBase.loadedAssemblyLocation",
                                                           GetType());

      StringBuilder data = new StringBuilder();

      // The report is written in this order: local and UTC timestamps, a blank line, OS, processor
      // count, machine and user names taken through EnvironmentHelper, the command line, then the
      // exception's ToString output (which includes inner exceptions and stack traces), then the
      // assembly heading.
      data
        // General information
        .AppendLineFormat("Date: {0}", DateTime.Now)
        .AppendLineFormat("Date (UTC): {0}", DateTime.UtcNow)
        .AppendLineFormat("{0}", string.Empty)
        .AppendLineFormat("OS: {0}", Environment.OSVersion)
        .AppendLineFormat("Processors: {0}", Environment.ProcessorCount)
        .AppendLineFormat("Machine: {0}", EnvironmentHelper.MachineName)
        .AppendLineFormat("User name: {0}", EnvironmentHelper.UserName)
        .AppendLineFormat("Command line: {0}", Environment.CommandLine)
        .AppendLineFormat("{0}", string.Empty)

        // Exception Information
        .AppendLineFormat("{0}", exception.ToString())

        // Loaded assemblies
        .AppendLine(2)
        .AppendLineFormat("{0}", strLoadedAssemblies)
        .AppendLineFormat("{0}", string.Empty);

      Assembly assembly;
      AssemblyName name;

      // Each assembly loaded in the current app domain at the moment of the call gets two
      // label/value lines, its full name and its CodeBase, followed by a blank line.
      Assembly[] assemblies = AppDomain.CurrentDomain.GetAssemblies();
      for (int i = 0; i < assemblies.Length; i++)
      {
        assembly = assemblies[i];
        name = assembly.GetName();
        data
          .AppendLineFormat("{0}: {1}", strLoadedAssemblyName, name.FullName)
          .AppendLineFormat("{0}: {1}", strLoadedAssemblyLocation, name.CodeBase).AppendLine();
      }

      return data.ToString();
    }

    public string GetExceptionDisplayText(ExceptionHandlerDisplayText exceptionHandlerDisplayText)
    {
      // Each case resolves its text through the caching overload with its own localization key.
      // The subject has its own path because it is not formatted with ProductName here.
      switch (exceptionHandlerDisplayText)
      {
        case ExceptionHandlerDisplayText.Caption:
          return GetExceptionDisplayText(ref dialogCaption, "exception.ExceptionHandlerBase.caption");
        case ExceptionHandlerDisplayText.EmailInformationText:
          return GetExceptionDisplayText(ref emailInformationText, "exception.ExceptionHandlerBase.emailInformationText");
        case ExceptionHandlerDisplayText.HowAffectedFatalText:
          return GetExceptionDisplayText(ref howAffectedFatalText, "exception.ExceptionHandlerBase.howAffectedFatalText");
        case ExceptionHandlerDisplayText.HowAffectedNonFatalText:
          return GetExceptionDisplayText(ref howAffectedNonFatalText, "exception.ExceptionHandlerBase.howAffectedNonFatalText");
        case ExceptionHandlerDisplayText.WhatHappenedText:
          return GetExceptionDisplayText(ref whatHappenedText, "exception.ExceptionHandlerBase.whatHappenedText");
        case ExceptionHandlerDisplayText.WhatToDoText:
          return GetExceptionDisplayText(ref whatToDoText, "exception.ExceptionHandlerBase.whatToDoText");
        case ExceptionHandlerDisplayText.WhatToDoTextWithEmail:
          return GetExceptionDisplayText(ref whatToDoTextWithEmail, "exception.ExceptionHandlerBase.whatToDoTextWithEmail");
        case ExceptionHandlerDisplayText.EmailInformationCaption:
          return GetExceptionDisplayText(ref emailInformationCaption, "exception.ExceptionHandlerBase.emailInformationTitle");
        case ExceptionHandlerDisplayText.HowAffectedCaption:
          return GetExceptionDisplayText(ref howAffectedCaption, "exception.ExceptionHandlerBase.howAffectedTitle");
        case ExceptionHandlerDisplayText.WhatHappenedCaption:
          return GetExceptionDisplayText(ref whatHappenedCaption, "exception.ExceptionHandlerBase.whatHappenedTitle");
        case ExceptionHandlerDisplayText.WhatToDoCaption:
          return GetExceptionDisplayText(ref whatToDoCaption, "exception.ExceptionHandlerBase.whatToDoTitle");
        // The subject is loaded unformatted, so that SendEmail can later fill {0} with the
        // exception type name and {1} with ProductName.
        case ExceptionHandlerDisplayText.EmailSubjectText:
          return GetSubjectDisplayText();
        // Any value without a case above, such as an integer cast to the enum type, throws.
        default:
          throw new InvalidOperationException(string.Format("Unknown exceptionHandlerDisplayText: {0}",
                                                            exceptionHandlerDisplayText.ToString()));
      }
    }

    /// <summary>
    /// Processes an Exception.
    /// </summary>
    /// <param name="exception">Exception to process.</param>
    /// <returns>An ExceptionHandlerProcessResult value.</returns>
    public ExceptionHandlerProcessResult Process(Exception exception)
    {
      // Forwards to the abstract overload with a newly constructed ExceptionHandlerArgs.
      return Process(exception, new ExceptionHandlerArgs());
    }

    /// <summary>
    /// Processes an Exception.
    /// </summary>
    /// <param name="exception">Exception to process.</param>
    /// <param name="args">Additional arguments.</param>
    /// <returns>An ExceptionHandlerProcessResult value.</returns>
    public abstract ExceptionHandlerProcessResult Process(Exception exception, ExceptionHandlerArgs args);

    /// <summary>
    /// Setting null or empty makes the next GetExceptionDisplayText load the localized default
    /// again. Values set here are returned as they are, without ProductName formatting.
    /// </summary>
    public void SetExceptionDisplayText(ExceptionHandlerDisplayText exceptionHandlerDisplayText, string value)
    {
      switch (exceptionHandlerDisplayText)
      {
        case ExceptionHandlerDisplayText.Caption:
          dialogCaption = value;
          break;
        case ExceptionHandlerDisplayText.EmailInformationText:
          emailInformationText = value;
          break;
        case ExceptionHandlerDisplayText.HowAffectedFatalText:
          howAffectedFatalText = value;
          break;
        case ExceptionHandlerDisplayText.HowAffectedNonFatalText:
          howAffectedNonFatalText = value;
          break;
        case ExceptionHandlerDisplayText.WhatHappenedText:
          whatHappenedText = value;
          break;
        case ExceptionHandlerDisplayText.WhatToDoText:
          whatToDoText = value;
          break;
        case ExceptionHandlerDisplayText.WhatToDoTextWithEmail:
          whatToDoTextWithEmail = value;
          break;
        case ExceptionHandlerDisplayText.EmailInformationCaption:
          emailInformationCaption = value;
          break;
        case ExceptionHandlerDisplayText.HowAffectedCaption:
          howAffectedCaption = value;
          break;
        case ExceptionHandlerDisplayText.WhatHappenedCaption:
          whatHappenedCaption = value;
          break;
        case ExceptionHandlerDisplayText.WhatToDoCaption:
          whatToDoCaption = value;
          break;
        case ExceptionHandlerDisplayText.EmailSubjectText:
          emailSubjectText = value;
          break;
        default:
          throw new InvalidOperationException(string.Format("Unknown exceptionHandlerDisplayText: {0}",
                                                            exceptionHandlerDisplayText.ToString()));
      }
    }

    /// <summary>
    /// Hook to allow an email sending implementation to attach files to the email.
    /// </summary>
    protected virtual void AddAttachments()
    {
    }

    /// <summary>
    /// Checks whether we can send email.
    /// </summary>
    /// <returns><c>true</c> if we can, else <c>false</c>.</returns>
    protected virtual bool CanSendEmail()
    {
      // Both conditions must hold before the sender is asked: this handler supports email, and a
      // SendExceptionEmail is assigned. The sender's own check can be slow; SmtpExceptionEmail,
      // for example, pings its host.
      if (SupportsEmail)
      {
        if (SendExceptionEmail != null)
        {
          return SendExceptionEmail.CanSendEmail();
        }
      }

      return false;
    }

    /// <summary>
    /// Hook to set up the email body.
    /// </summary>
    /// <param name="exception">Exception to process.</param>
    /// <returns>A string for the email body.</returns>
    protected string GetEmailBody(Exception exception)
    {
      // The subclass writes its part first, and the ExceptionDetails report is appended after it,
      // so the report always ends the body.
      StringBuilder body = new StringBuilder();

      GetEmailBodyInternal(body, exception);

      StringBuilder sb = body.Append(ExceptionDetails(exception));

      return body.ToString();
    }

    /// <summary>
    /// Checks if it is OK to attach event handlers.
    /// </summary>
    /// <param name="useExceptionHandlerDuringDebugging">Specifies if exception handler should be used during debugging.</param>
    /// <returns><c>true</c> if it is OK, else <c>false</c>.</returns>
    protected bool OkToAttachEventHandlers(bool useExceptionHandlerDuringDebugging)
    {
      // Debugger.IsAttached is read only at this moment, so a debugger attached later has no
      // effect on a handler that is already hooked.
      if (!System.Diagnostics.Debugger.IsAttached)
      {
        return true;
      }

      return useExceptionHandlerDuringDebugging;
    }

    /// <summary>
    /// Reads the 'From' email address from the config file.
    /// </summary>
    /// <returns>The 'From' email address.</returns>
    protected string ReadFromEmailAddress()
    {
      // Returns an empty string when no value is stored; SendEmail then passes that on as the
      // sender address.
      return configurationStore.Read<string>(ConfigurationStoreType.File, GlobalExceptionHandlerFromEmailKey,
                                             GlobalExceptionHandlerFromEmailKey, string.Empty);
    }

    /// <summary>
    /// Sends error information.
    /// </summary>
    /// <param name="exception">Exception to process.</param>
    /// <param name="fromEmailAddress">The 'From' email address.</param>
    /// <returns><c>true</c> if send worked, else <c>false</c>.</returns>
    protected bool SendEmail(Exception exception, string fromEmailAddress)
    {
      bool isSent = false;

      // When CanSendEmail is false, nothing is set on the sender and false is returned. Subject
      // example: for an InvalidOperationException and ProductName Foo, the localized subject's {0}
      // becomes System.InvalidOperationException and {1} becomes Foo.
      if (CanSendEmail())
      {
        SendExceptionEmail.Subject = string.Format(GetExceptionDisplayText(ExceptionHandlerDisplayText.EmailSubjectText),
                                                   exception.GetType().ToString(), ProductName);
        SendExceptionEmail.Body = GetEmailBody(exception);
        // A null address becomes an empty string, which SmtpExceptionEmail treats as a request to
        // use the To address as sender.
        SendExceptionEmail.FromEmailAddress = (fromEmailAddress == null) ? string.Empty : fromEmailAddress;

        // Runs after subject, body and sender are set and before sending, so an override can add
        // files to the same SendExceptionEmail.
        AddAttachments();

        string errorMessage;
        // The sender repeats its own reachability check before sending; only the success flag is
        // returned to the caller.
        isSent = SendExceptionEmail.SendEmail(out errorMessage);
      }

      return isSent;
    }

    /// <summary>
    /// Hook to set default values.
    /// </summary>
    /// <param name="args">Additional arguments.</param>
    protected virtual void SetDefaultExceptionHandlerValues(ExceptionHandlerArgs args)
    {
      // Only empty fields are filled, so texts the caller placed in args take precedence over the
      // handler's texts.
      if (string.IsNullOrEmpty(args.Caption))
      {
        args.Caption = GetExceptionDisplayText(ExceptionHandlerDisplayText.Caption);
      }

      if (string.IsNullOrEmpty(args.WhatHappenedText))
      {
        args.WhatHappenedText = GetExceptionDisplayText(ExceptionHandlerDisplayText.WhatHappenedText);
      }

      if (string.IsNullOrEmpty(args.EmailInformationText))
      {
        args.EmailInformationText = GetExceptionDisplayText(ExceptionHandlerDisplayText.EmailInformationText);
      }

      if (string.IsNullOrEmpty(args.HowAffectedText))
      {
        // The choice follows args.IsFatal, so set IsFatal before this method runs.
        args.HowAffectedText = args.IsFatal
                                 ? GetExceptionDisplayText(ExceptionHandlerDisplayText.HowAffectedFatalText)
                                 : GetExceptionDisplayText(ExceptionHandlerDisplayText.HowAffectedNonFatalText);
      }

      if (string.IsNullOrEmpty(args.WhatToDoText))
      {
        // The wording depends on whether email can be sent right now, which may involve a network
        // check.
        if (CanSendEmail())
        {
          args.WhatToDoText = GetExceptionDisplayText(ExceptionHandlerDisplayText.WhatToDoTextWithEmail);
        }
        else
        {
          args.WhatToDoText = GetExceptionDisplayText(ExceptionHandlerDisplayText.WhatToDoText);
        }
      }

      if (string.IsNullOrEmpty(args.WhatHappenedCaption))
      {
        args.WhatHappenedCaption = GetExceptionDisplayText(ExceptionHandlerDisplayText.WhatHappenedCaption);
      }

      if (string.IsNullOrEmpty(args.EmailInformationCaption))
      {
        args.EmailInformationCaption = GetExceptionDisplayText(ExceptionHandlerDisplayText.EmailInformationCaption);
      }

      if (string.IsNullOrEmpty(args.HowAffectedCaption))
      {
        args.HowAffectedCaption = GetExceptionDisplayText(ExceptionHandlerDisplayText.HowAffectedCaption);
      }

      if (string.IsNullOrEmpty(args.WhatToDoCaption))
      {
        args.WhatToDoCaption = GetExceptionDisplayText(ExceptionHandlerDisplayText.WhatToDoCaption);
      }
    }

    /// <summary>
    /// Writes the 'From' email address to the config file.
    /// </summary>
    /// <param name="fromEmailAddress">The 'From' email address.</param>
    protected void WriteFromEmailAddress(string fromEmailAddress)
    {
      // Stores the address under the same section and key that ReadFromEmailAddress reads.
      bool result = configurationStore.Write<string>(ConfigurationStoreType.File, GlobalExceptionHandlerFromEmailKey,
                                                     GlobalExceptionHandlerFromEmailKey, fromEmailAddress);
    }

    /// <summary>
    /// Local exception handler for unhandled exceptions in any thread.
    /// </summary>
    /// <param name="sender">Event source.</param>
    /// <param name="e">Event arguments.</param>
    private void AppDomainUnhandledException(object sender, UnhandledExceptionEventArgs e)
    {
      // The event can carry an object that is not an Exception; such an object is wrapped in a new
      // Exception whose message is its ToString text, so Process always receives an Exception.
      if (e.ExceptionObject is Exception)
      {
        ExceptionHandlerProcessResult result = Process(e.ExceptionObject as Exception);
      }
      else
      {
        Process(new Exception(e.ExceptionObject.ToString()));
      }
    }

    /// <summary>
    /// On first use the localized text is formatted with ProductName as {0} and written back
    /// through the ref into the matching field. For example, '{0} has stopped' with ProductName Foo
    /// yields and caches 'Foo has stopped'; later changes to ProductName leave it as it is.
    /// </summary>
    private string GetExceptionDisplayText(ref string displayText, string defaultTextKey)
    {
      if (string.IsNullOrEmpty(displayText))
      {
        displayText = string.Format(localization.Get<string>(defaultTextKey, GetType()), ProductName);
      }

      return displayText;
    }

    /// <summary>
    /// Caches like the overload above but does not format, because the subject's placeholders are
    /// filled in SendEmail.
    /// </summary>
    private string GetSubjectDisplayText()
    {
      if (string.IsNullOrEmpty(emailSubjectText))
      {
        emailSubjectText = localization.Get<string>("exception.ExceptionHandlerBase.EmailSubjectText", GetType());
      }

      return emailSubjectText;
    }
    #endregion
  }
}
