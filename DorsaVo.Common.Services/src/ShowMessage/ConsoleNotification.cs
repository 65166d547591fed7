/*
 * An INotification that writes each message to the console as its ToString text. Alerts print the
 * same way, and modal messages also print a localized prompt and block until a line is read from
 * standard input.
 */
using System;
using DorsaVo.Common.Interface;

namespace DorsaVo.Common.Services.ShowMessage
{
    public class ConsoleNotification : INotification
    {
        private ILocalization localization;

        public ConsoleNotification(ILocalization localization)
        {
            this.localization = localization;
        }

        public void Initialize(object displayContext, object alertControl)
        {
            // Purposely left blank
        }

        public void Show(IShowMessageEventArgs eventArgs)
        {
            Console.WriteLine(eventArgs.ToString());
        }

        public void ShowAlert(IShowMessageEventArgs eventArgs)
        {
            Show(eventArgs);
        }

        public void ShowModal(IShowMessageEventArgs eventArgs)
        {
            Show(eventArgs);
            Console.WriteLine(localization.Get<string>("<C<sсНKΜTrΚ\\ⅹ_sнoό >ο_\\ⅹ↲ς\\_", this.GetType()));
            // Blocks the calling thread until the user presses Enter.
            string input = Console.ReadLine();
        }

        public bool IsInitialized
        {
            get { return true; }
        }
    }
}
