using System;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;

namespace DorsaVo.Common.Ux
{


    /// <summary>
    /// Contains static methods used to prompt the user for input
    /// in a modal dialog.
    /// </summary>
	public static class InputBox
	{
        /// <summary>
        /// Displays a text input and prompts the user for a string.
        /// </summary>
        /// <param name="args">A reference to an InputBoxArgs object that
        /// was previously instantiated.</param>
        /// <param name="stringType">An enum indicating the kind of string
        /// input that is requested.</param>
        /// <param name="value">The reference to a string primitive used to
        /// store the user's input</param>
        /// <returns>A standard dialog result object</returns>
        public static DialogResult ShowDialog(InputBoxArgs args, 
            InputBoxStringType stringType, ref string value)
        {
            DialogResult result = DialogResult.Cancel;

            // The form is disposed when this block exits, so Value has to be read before the
            // return.
            using (InputBoxForm f = new InputBoxForm())
            {
                //If a form caption is available, set the text property.
                if (!string.IsNullOrEmpty(args.FormCaption))
                {
                    f.Text = args.FormCaption;
                }

                //Initialize the form and grab the dialog result.
                f.InitializeInput(args, stringType, ref value);
                result = ShowTheDialog(args, f);

                // The caller's value is replaced only on OK. On Cancel or any other result, the
                // ref argument keeps what was passed in.
                if (result == DialogResult.OK)
                {
                    // The form's Value is converted to text, because this overload hands back a
                    // string.
                    value = f.Value.ToString();
                }

                return result;
            }
        }

        /// <summary>
        /// Displays a list that lets the user search based on the ValueMember for
        /// the operation and the DisplayMember setting on the value object.  This 
        /// method is used in two scenarios:
        /// 1)  When the user is selecting a custom object from the list.
        /// 2)  When the user is selecting a custom object from the list and 
        /// allowing for a custom value.
        /// </summary>
        /// <param name="args">A definition for the InputBox's different
        /// parameters that were previously instantiated.</param>
        /// <param name="items">The list of objects that will can be searched from.</param>
        /// <param name="allowEdit">A boolean indicating whether the user can
        /// enter a custom value.</param>
        /// <param name="value">The reference to an object felt used to
        /// store the user's input</param>
        /// <returns>A standard dialog result object</returns>
        public static DialogResult ShowDialog(InputBoxArgs args,
            System.Collections.IList items, bool allowEdit, ref object value)
        {
            DialogResult result = DialogResult.Cancel;

            using (InputBoxForm f = new InputBoxForm())
            {
                //If a form caption is available, set the text property.
                if (!string.IsNullOrEmpty(args.FormCaption))
                {
                    f.Text = args.FormCaption;
                }

                //Initialize the form and grab the dialog result.
                f.InitializeInput(args, items, allowEdit, ref value);
                result = ShowTheDialog(args, f);

                if (result == DialogResult.OK)
                {
                    // The selected object is passed back as is. When allowEdit is true, it may be
                    // the user's own entry instead of one of the items.
                    value = f.Value;
                }

                return result;
            }
        }

        /// <summary>
        /// Displays a numeric text box to the user.
        /// </summary>
        /// <param name="args">A definition for the InputBox's different
        /// parameters that were previously instantiated.</param>
        /// <param name="minValue">The smallest numeric value that the user can enter.</param>
        /// <param name="maxValue">The largest numeric value that the user can enter.</param>
        /// <param name="value">The integer that will the contain the 
        /// numeric value the user entered.</param>
        /// <returns>A standard dialog result object</returns>
        public static DialogResult ShowDialog(InputBoxArgs args, int minValue, 
            int maxValue, ref int value)
        {
            using (InputBoxForm f = new InputBoxForm())
            {
                //If a form caption is available, set the text property.
                if (!string.IsNullOrEmpty(args.FormCaption))
                {
                    f.Text = args.FormCaption;
                }

                //Initialize the form and grab the dialog result.
                f.InitializeInput(args, minValue, maxValue, ref value);
                DialogResult result = ShowTheDialog(args, f);

                if (result == DialogResult.OK)
                {
                    // Value is converted to int only after OK, so a cancelled dialog leaves the
                    // caller's number unchanged.
                    value = System.Convert.ToInt32(f.Value);
                }

                return result;
            }
        }

        /// <summary>
        /// Invokes the form's ShowDialog method with the appropriate arguments.
        /// </summary>
        /// <param name="args">The arguments that have been passed by the user
        /// to the ShowDialog method.</param>
        /// <param name="form">The InputBoxForm instance whose method is called.</param>
        /// <returns>The dialog result button pushed by the user.</returns>
        private static DialogResult ShowTheDialog(InputBoxArgs args, InputBoxForm form)
        {
            DialogResult result = DialogResult.Cancel;

            //create an own window from the handle                                
            //Own the window to the top level process that owns the window
            //Show the dialog modal

            if (args.Owner != null)
            {
                // A non-null Owner always wins, even when an OwnerHandle was also set; the handle
                // is used only when no Form owner is available.
                result = form.ShowDialog(args.Owner);
            }
            else
            {
                // ShowDialog takes an IWin32Window, so the raw handle goes through
                // HwndToIWin32Wrapper. This path is also taken when a Form-based constructor found
                // no open form: Owner is then null and OwnerHandle keeps its default value.
                result = form.ShowDialog(new HwndToIWin32Wrapper(args.OwnerHandle));
            }

            return result;
        }

	}

    /// <summary>
    /// Contains all of the objects that are used to display the
    /// input box to the user.
    /// </summary>
    public class InputBoxArgs
    {
        /// <summary>
        /// This length is used by every constructor that takes no maxInputLength.
        /// </summary>
        private const int defaultMaxLength = 50;
        private LookUpColumnInfoCollection columnFields;

        /// <summary>
        /// Constructor used when you have the owning form and a validation rule.
        /// </summary>
        /// <param name="owner">The form that owns this form</param>
        /// <param name="formCaption">The text displayed in the title bar of the form.</param>
        /// <param name="header">The text for the stack panel header label </param>
        /// <param name="prompt">The text of the optional stack panel prompt </param>
        /// <param name="validationRule">The rule used to validate the user's input.</param>
        /// <param name="maxInputLength">The maximum length of the user's input.</param>
        public InputBoxArgs(System.Windows.Forms.Form owner, string formCaption, 
            string header, string prompt, 
            DevExpress.XtraEditors.DXErrorProvider.ValidationRule validationRule, int maxInputLength)
            :this(owner, formCaption, header, prompt, maxInputLength)
        {
            // The chained constructor body runs first, so the rule is applied after owner,
            // caption, header, prompt and length are set.
            ValidationRule = validationRule;
        }
        public InputBoxArgs(System.Windows.Forms.Form owner, string formCaption, 
            string header, string prompt, int maxInputLength)
        {
            // The prompt is required for every Form-based constructor, because they all end here.
            // The handle-based constructor does not run this check.
            DorsaVo.Common.Tools.GuardAgainst.ArgumentIsNullOrEmpty(prompt, Helper.GetCaptionLabelText(23417));

            // A null owner falls back to the first entry in Application.OpenForms. If no form is
            // open, Owner stays null and the dialog later goes down the handle path.
            if (owner == null)
            {
                if (System.Windows.Forms.Application.OpenForms.Count > 0)
                {
                    Owner = System.Windows.Forms.Application.OpenForms[0];
                }
            }
            else
            {
                Owner = owner;
            }

            FormCaption = formCaption;
            Header = header;
            Prompt = prompt;
            MaxInputLength = maxInputLength;
            // SkinName starts as an empty string rather than null.
            SkinName = string.Empty;
        }

        public InputBoxArgs(Form owner, string formCaption,
            string header, string prompt, DevExpress.XtraEditors.DXErrorProvider.ValidationRule validationRule) :
            this(owner, formCaption, header, prompt, validationRule, defaultMaxLength)
        { }

        public InputBoxArgs(Form owner, string header,
            string prompt, DevExpress.XtraEditors.DXErrorProvider.ValidationRule validationRule, int maxInputLength) :
            this(owner, string.Empty, header, prompt, validationRule, maxInputLength)
        { }

        /// <summary>
        /// Constructor used when you only have the parent's handle.
        /// </summary>
        /// <param name="ownerHandle">The handle of the object that owns this form</param>
        /// <param name="formCaption">The text displayed in the title bar of the form.</param>
        /// <param name="header">The text for the stack panel header label </param>
        /// <param name="prompt">The text in the prompt displayed in the stack panel </param>
        public InputBoxArgs(IntPtr ownerHandle, string formCaption, string header, string prompt)
        {
            Owner = null;
            OwnerHandle = ownerHandle;
            FormCaption = formCaption;
            Header = header;
            Prompt = prompt;
            MaxInputLength = defaultMaxLength;
            SkinName = string.Empty;
        }

        public InputBoxArgs(Form owner, string formCaption,
            string header, string prompt) :
            this(owner, formCaption, header, prompt, null, defaultMaxLength)
        { }

        public InputBoxArgs(Form owner, string header,
            string prompt, int maxInputLength) :
            this(owner, string.Empty, header, prompt, null, maxInputLength)
        { }

        /// <summary>
        /// The argument named prompt stays the prompt, and the header becomes empty, because
        /// string.Empty fills the header position of the next overload.
        /// </summary>
        public InputBoxArgs(Form owner, string prompt,
    DevExpress.XtraEditors.DXErrorProvider.ValidationRule validationRule, int maxInputLength) :
            this(owner, string.Empty, prompt, validationRule, maxInputLength)
        { }

        public InputBoxArgs(Form owner, string header,
            string prompt, DevExpress.XtraEditors.DXErrorProvider.ValidationRule validationRule) :
            this(owner, header, prompt, validationRule, defaultMaxLength)
        { }

        public InputBoxArgs(IntPtr ownerHandle, string header, string prompt) :
            this(ownerHandle, string.Empty, header, prompt)
        { }

         public InputBoxArgs(Form owner, string prompt, int maxInputLength) :
            this(owner, string.Empty, prompt, maxInputLength)
        { }

        public InputBoxArgs(Form owner, string header, string prompt) :
            this(owner, header, prompt, defaultMaxLength)
        { }

        public InputBoxArgs(Form owner, string prompt,
            DevExpress.XtraEditors.DXErrorProvider.ValidationRule validationRule) :
            this(owner, string.Empty, prompt, validationRule)
        { }

        /// <summary>
        /// The shortest form chains down to the full constructor. For example, (form, "Name?") ends
        /// with FormCaption "", Header "", Prompt "Name?", MaxInputLength 50 and ValidationRule
        /// null.
        /// </summary>
        public InputBoxArgs(Form owner, string prompt) :
            this(owner, string.Empty, prompt)
        { }

        public LookUpColumnInfoCollection ColumnFields
        {
            // The collection is created on first access, so the getter never returns null. Every
            // call returns the same instance, so callers add their columns to it directly.
            get
            {
                if (columnFields == null)
                {
                    columnFields = new LookUpColumnInfoCollection();
                }

                return columnFields;
            }
        }
        public string FormCaption { get; set; }
        public string Header { get; set; }
        public string LookupValueMember { get; set; }
        public int MaxInputLength { get; set; }
        public Form Owner { get; set; }
        public IntPtr OwnerHandle { get; set; }
        public string Prompt { get; set; }
        public string SkinName { get; set; }
        public DevExpress.XtraEditors.DXErrorProvider.ValidationRule ValidationRule { get; set; }
    }
}
