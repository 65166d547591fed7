/*
 * Wraps XtraMessageBox with question, error, fatal, information and warning overloads, each of
 * which ends in the private ShowMessage with a fixed button set and icon. Overloads without a
 * caption take it from MessageTypeHelper.GetDisplayText for the matching message type. The private
 * ShowMessage picks the first open form as owner when none is given. When the caller is not on the
 * owner's thread, it marshals the call onto that thread and returns the result from there.
 */
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DorsaVo.Common.Interface;
using DorsaVo.Common.Services;

namespace DorsaVo.Common.Ux
{
    public static class QpMessageBox
    {
        public static DialogResult AskQuestion(Control owner, string message, MessageBoxButtons buttons)
        {
            return AskQuestion(owner, message, MessageTypeHelper.GetDisplayText(MessageType.Question), buttons);
        }

        public static DialogResult AskQuestion(Control owner, string message, string caption, MessageBoxButtons buttons)
        {
            return ShowMessage(owner, message, caption, buttons, MessageBoxIcon.Question);
        }

        public static DialogResult AskQuestionOkCancel(Control owner, string message)
        {
            return AskQuestionOkCancel(owner, message, MessageTypeHelper.GetDisplayText(MessageType.Question));
        }

        public static DialogResult AskQuestionOkCancel(Control owner, string message, string caption)
        {
            return AskQuestion(owner, message, caption, MessageBoxButtons.OKCancel);
        }

        public static DialogResult AskQuestionYesNo(Control owner, string message)
        {
            return AskQuestionYesNo(owner, message, MessageTypeHelper.GetDisplayText(MessageType.Question));
        }

        public static DialogResult AskQuestionYesNo(Control owner, string message, string caption)
        {
            return AskQuestion(owner, message, caption, MessageBoxButtons.YesNo);
        }

        public static void ShowError(Control owner, string message)
        {
            ShowError(owner, message, MessageTypeHelper.GetDisplayText(MessageType.Error));
        }

        public static void ShowError(Control owner, string message, string caption)
        {
            ShowMessage(owner, message, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// A fatal message is shown exactly like an error, with an OK button and the error icon.
        /// </summary>
        public static void ShowFatal(Control owner, string message, string caption)
        {
            ShowError(owner, message, caption);
        }

        public static void ShowInformation(Control owner, string message)
        {
            ShowInformation(owner, message, MessageTypeHelper.GetDisplayText(MessageType.Information));
        }

        public static void ShowInformation(Control owner, string message, string caption)
        {
            ShowMessage(owner, message, caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public static DialogResult ShowMessage(Control owner, string message, string caption, MessageType type)
        {
            // Preset to OK because only the Question branch overwrites it, so every other type
            // returns OK however the user closed the box.
            DialogResult dr = DialogResult.OK;

            switch (type)
            {
                case MessageType.Fatal:
                    ShowFatal(owner, message, caption);
                    break;

                case MessageType.Information:
                    ShowInformation(owner, message, caption);
                    break;

                case MessageType.Warning:
                    ShowWarning(owner, message, caption);
                    break;

                case MessageType.Error:
                    ShowError(owner, message, caption);
                    break;

                case MessageType.Question:
                    // The question case of this dispatcher offers OK and Cancel, not Yes and No,
                    // and its result is the only one passed back to the caller.
                    dr = AskQuestionOkCancel(owner, message, caption);
                    break;

                // Enum values without their own case are displayed as information messages.
                default:
                    ShowInformation(owner, message, caption);
                    break;
            }

            return dr;
        }

        public static void ShowWarning(Control owner, string message)
        {
            ShowWarning(owner, message, MessageTypeHelper.GetDisplayText(MessageType.Warning));
        }

        public static void ShowWarning(Control owner, string message, string caption)
        {
            ShowMessage(owner, message, caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        private static DialogResult ShowMessage(Control owner, string message, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            // With no owner given, the first entry of Application.OpenForms becomes the owner; if
            // no form is open, owner stays null and the box is shown unowned on the calling
            // thread.
            if (owner == null && Application.OpenForms.Count > 0)
            {
                owner = Application.OpenForms[0];
            }

            // InvokeRequired is true when the caller runs on a thread other than the one that
            // created the owner's handle. Invoke blocks until the delegate has run on that thread
            // and returns its result as an object, hence the cast back to DialogResult.
            if (owner != null && owner.InvokeRequired)
            {
                var showMessageBox = new ShowMessageBox((dOwner, dMessage, dCaption, dButtons, dIcon) => XtraMessageBox.Show(dOwner, dMessage, dCaption, dButtons, dIcon));
                object dialogResult = owner.Invoke(showMessageBox, owner, message, caption, buttons, icon);

                return (DialogResult)dialogResult;
            }

            return XtraMessageBox.Show(owner, message, caption, buttons, icon);
        }

        /// <summary>
        /// Control.Invoke takes a Delegate plus an argument array, so this typed delegate gives the
        /// lambda its five parameters in the same order as the arguments passed to Invoke.
        /// </summary>
        private delegate DialogResult ShowMessageBox(Control owner, string message, string caption, MessageBoxButtons buttons, MessageBoxIcon icon);
    }
}
