/*
 * Shows IShowMessageEventArgs messages modally, normally or as an alert. Initialize takes a
 * display context and an alert control, and IsInitialized reports whether it has run.
 */
namespace DorsaVo.Common.Interface
{
    public interface INotification
    {
        void Initialize(object displayContext, object alertControl);

        bool IsInitialized { get; }

        void ShowModal(IShowMessageEventArgs eventArgs);

        void Show(IShowMessageEventArgs eventArgs);

        void ShowAlert(IShowMessageEventArgs eventArgs);
    }
}
