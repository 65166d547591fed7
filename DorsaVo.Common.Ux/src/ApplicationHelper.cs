/*
 * Startup and shutdown helpers for a WinForms DevExpress application. Initialize resolves a logger
 * from CreationFactory and hands it to EventBroker. It then sets up the global exception handler
 * if asked to, and sets the DevExpress default font from SystemFonts.DialogFont or a stored
 * setting. Exit and Halt log through EventBroker before ending the program. InitializeWinForms
 * holds the standard WinForms calls, which must run before the first window is created.
 */
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraGrid;
using DorsaVo.Common.Interface;
using DorsaVo.Common.Interface.Ux;
using DorsaVo.Common.Services;
using DorsaVo.Common.Tools;
using DorsaVo.Common.Tools.Ux;

namespace DorsaVo.Common.Ux
{
    public static class ApplicationHelper
    {
        public static void Exit(string message)
        {
            Log(message, LoggerLevel.Fatal);
            // Application.Exit only asks the message loops to stop and the forms to close, unlike
            // Halt, which ends the process at once.
            Application.Exit();
        }

        public static void Halt(string message)
        {
            Halt(message, 86);
        }

        public static void Halt(string message, int exitCode)
        {
            Log(message, LoggerLevel.Exit);

            // Environment.Exit ends the process immediately with exitCode, without waiting for
            // forms to close.
            System.Environment.Exit(exitCode);
        }

        public static void Initialize(bool useGlobalExceptionHandler)
        {
            var logger = CreationFactory.Factory.GetInterfacedInstance<ILogger>();
            logger.Initialize();
            // The logger is placed on EventBroker before the exception handler is set up, because
            // that setup logs through EventBroker.
            EventBroker.Events.Logger = logger;

            if (useGlobalExceptionHandler)
            {
                GlobalExceptionHandler.Initialize();
            }

            SetApplicationFont();
        }

        public static void Initialize()
        {
            Initialize(true);
        }

        public static void InitializeWinForms()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
        }

        public static void SetApplicationFont()
        {
            SetApplicationFont(false);
        }

        public static void SetApplicationFont(bool mustContainFigureSpace)
        {
            var font = SystemFonts.DialogFont;

            // a settings manager is not always used
            if (CreationFactory.Factory.IsInterfaceBound<ISettingManager>())
            {
                var settingManager = CreationFactory.Factory.GetInterfacedInstance<ISettingManager>();

                // SettingManger is not required, but if it does exist then continue
                if (settingManager != null && settingManager.Contains(DevExpressSettings.DevExpressAppearenceFontKey))
                {
                    var settingFont = settingManager.Get<Font>(DevExpressSettings.DevExpressAppearenceFontKey);

                    // With the flag off, any stored font is taken as it is; with it on, the font
                    // must contain U+2007 to be used.
                    if (mustContainFigureSpace)
                    {
                        // check if the selection contains a figure space (2007), if not then use the system font and log
                        if (FontHelper.FontContainsCharacter(settingFont, '\u2007'))
                            font = settingFont;
                        else
                        {
                            // {0} is the rejected setting font and {1} is the system font used
                            // instead.
                            Log(string.Format(DevExpressSettings.DoesNotContainFigureSpaceLogFormat, settingFont.Name, font.Name), LoggerLevel.Debug);

                            // Replaces the stored font with the system font and saves it locally,
                            // so the next start finds a font that passes this check.
                            settingManager.Set(DevExpressSettings.DevExpressAppearenceFontKey, font);
                            settingManager.Save(SettingType.Local);
                        }
                    }
                    else
                        font = settingFont;
                }
            }

            // In every branch the chosen font becomes the DevExpress default appearance font; with
            // no setting manager or no stored key it is the dialog font.
            AppearanceObject.DefaultFont = font;
        }

        private static void Log(string message, LoggerLevel loggerLevel)
        {
            EventBroker.Log(message, loggerLevel);
        }
    }
}
