/*
 * An INotification that discards every message: all display methods do nothing and IsInitialized
 * reports true. It can stand in wherever a notification target is required but no output is
 * wanted.
 */
using DorsaVo.Common.Interface;

namespace DorsaVo.Common.Services
{
    public class NoNotification : INotification
    {
        public void Initialize(object displayContext, object alertControl)
        {
            // Purposely left blank
        }

        public void Show(IShowMessageEventArgs eventArgs)
        {
            // Purposely left blank
        }

        public void ShowAlert(IShowMessageEventArgs eventArgs)
        {
            // Purposely left blank
        }

        public void ShowModal(IShowMessageEventArgs eventArgs)
        {
            // Purposely left blank
        }

        public bool IsInitialized
        {
            get { return true; }
        }
    }
}
