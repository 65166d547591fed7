/*
 * Sets up a single process-wide exception handler resolved from CreationFactory. A static field
 * builds the one instance. Its constructor attaches the handler's events and gives it the product
 * name and user-defined data. When valid exception e-mail settings exist, it also gives the
 * handler an SMTP sender. Every switch and e-mail setting is read from IDebugTestingManager, which
 * registers a default first and uses the stored value only where one exists.
 */
using System.Windows.Forms;
using DorsaVo.Common.Interface;
using DorsaVo.Common.Interface.Ux;
using DorsaVo.Common.Services;
using DorsaVo.Common.Tools;

namespace DorsaVo.Common.Ux
{
    internal partial class GlobalExceptionHandler
    {
        /// <summary>
        /// The field is static, though it is assigned in the instance constructor, which the static
        /// singleton field runs.
        /// </summary>
        private static IExceptionHandlerUx exceptionHandler;
        private ShowMessageTools showMessageTools;

        // Defaults of the exception e-mail: the mail server is this machine, and no recipient
        // or password ships, so the e-mail controls stay hidden until the settings are stored.
        private const string DefaultEmailHost = "127.0.0.1";
        private const string DefaultToEmailAddress = "";
        private const string DefaultEmailPassword = "";
        private static bool GetUseExceptionHandlerDuringDebugging()
        {
            bool useExceptionHandler;

            var debugTestingManager = CreationFactory.Factory.GetInterfacedInstance<IDebugTestingManager>();
            // The default is registered before the stored value is checked, so without a stored
            // value this returns false.
            debugTestingManager.Register(DebugTestingKey.UseGlobalExceptionHandler, false);

            if (debugTestingManager.ValueStored(DebugTestingKey.UseGlobalExceptionHandler))
                useExceptionHandler = debugTestingManager.Get<bool>(DebugTestingKey.UseGlobalExceptionHandler);
            else
                useExceptionHandler = false;

            return useExceptionHandler;
        }

        private GlobalExceptionHandler()
        {
            exceptionHandler = CreationFactory.Factory.GetInterfacedInstance<IExceptionHandlerUx>();

            if (exceptionHandler == null)
            {
                EventBroker.Log(GEHMessages.ExceptionHandlerIsNull, LoggerLevel.Exit);

                Application.Exit();
            }

            // setup the events
            exceptionHandler.AttachEventHandlers(GetUseExceptionHandlerDuringDebugging());

            // setup the product name to be displayed to the user
            var productInformation = CreationFactory.Factory.GetInterfacedInstance<IProductInformation>();
            exceptionHandler.ProductName = productInformation.FullName;

            // setup the sender of the email exception report if an email address is provided
            var emailInformation = new EmailInformation();
            // E-mail controls are shown only when a host is set and the recipient address is well
            // formed.
            exceptionHandler.ShowEmailControls = emailInformation.IsValid();

            if (exceptionHandler.ShowEmailControls)
            {
                // The sender takes the host, recipient, user name and password, then the port and
                // SSL setting, all from the same settings.
                var smtpExceptionEmail = new SmtpExceptionEmail(emailInformation.Host, emailInformation.ToEmailAddress, emailInformation.Username, emailInformation.Password);
                smtpExceptionEmail.Port = emailInformation.Port;
                smtpExceptionEmail.EnableSsl = emailInformation.EnableSsl;

                exceptionHandler.SendExceptionEmail = smtpExceptionEmail;
            }

            exceptionHandler.UserDefined = CreationFactory.Factory.Get<ExceptionDataUserDefined>();

            // provides helper methods for more robust messages with icons and such
            showMessageTools = CreationFactory.Factory.Get<ShowMessageTools>(CreationFactoryTrackReference.None);
        }

        /// <summary>
        /// The single instance, built by the static field initializer.
        /// </summary>
        private static GlobalExceptionHandler globalExceptionHandler = new GlobalExceptionHandler();

        internal static void Initialize()
        {
            // this static method is required, for the Initializing to happen                  
            // above and beyond the method with a singleton
        }

        #region CLASSES SUPPORTING THIS CLASS

        private class EmailInformation
        {
            internal EmailInformation()
            {
                // Must be set first, because every GetEmailAttribute call below reads settings
                // through it.
                debugTestingManager = CreationFactory.Factory.GetInterfacedInstance<IDebugTestingManager>();

                // Port falls back to 587 and SSL to true when nothing is stored.
                Port = GetEmailAttribute<int>(DebugTestingKey.ExceptionEmailPort, 587);
                Host = GetEmailAttribute(DebugTestingKey.ExceptionEmailHost, DefaultEmailHost);

                // Read before Username, whose default is this recipient address.
                ToEmailAddress = GetEmailAttribute(DebugTestingKey.ExceptionEmailToEmailAddress, DefaultToEmailAddress);

                // the user name and password are not required to create a valid email address
                Username = GetEmailAttribute(DebugTestingKey.ExceptionEmailUsername, ToEmailAddress);
                Password = GetEmailAttribute(DebugTestingKey.ExceptionEmailPassword, string.Empty);

                // An empty or missing stored password falls back to GetDefaultPassword.
                if (string.IsNullOrEmpty(Password))
                    Password = GetDefaultPassword();

                EnableSsl = GetEmailAttribute(DebugTestingKey.ExceptionEmailEnableSsl, true);
            }

            internal string Host { get; set; }

            public IDebugTestingManager debugTestingManager;

            /// <summary>
            /// Builds the password from DefaultEmailPassword by keeping each character that
            /// directly precedes a '/'. A '/' at the very start adds the '\0' that lastCharacter
            /// starts with.
            /// </summary>
            private string GetDefaultPassword()
            {
                var result = string.Empty;
                var lastCharacter = '\0';

                foreach (var c in DefaultEmailPassword)
                {
                    if (c == '/')
                        result += lastCharacter;

                    lastCharacter = c;
                }

                return result;
            }

            internal string Password { get; set; }

            internal int Port { get; set; }

            internal bool EnableSsl { get; set; }

            internal string ToEmailAddress { get; set; }

            internal string Username { get; set; }

            /// <summary>
            /// Only the host and recipient are checked; user name, password and port do not affect
            /// validity.
            /// </summary>
            internal bool IsValid()
            {
                if (string.IsNullOrEmpty(Host) == false)
                    return EmailHelper.IsEmailAddressWellFormed(ToEmailAddress);
                else
                    return false;
            }

            private T GetEmailAttribute<T>(string name, T defaultValue)
            {
                // Each setting is stored under a key built from ExceptionEmailSettingValueFormat
                // and its name.
                var key = string.Format(DebugTestingKey.ExceptionEmailSettingValueFormat, name);

                var result = defaultValue;
                // Registering the default first makes the setting known even when nothing is
                // stored for it. The stored value, if any, then replaces the default.
                debugTestingManager.Register(key, defaultValue);

                if (debugTestingManager.ValueStored(key))
                    result = debugTestingManager.Get<T>(key);

                return result;
            }
        }

        #endregion CLASSES SUPPORTING THIS CLASS
    }
}
