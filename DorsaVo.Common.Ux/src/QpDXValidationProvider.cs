using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors.DXErrorProvider;
using DorsaVo.Common.Tools;

namespace DorsaVo.Common.Ux
{
    /// <summary>
    /// Validation provider that keeps track of the rule assigned to each control.
    /// </summary>
    public class QpDXValidationProvider : DXValidationProvider
    {
        /// <summary>
        /// The components on which to perform validation
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// internal dictionary maintained for access to rules.  I do not consider the dictionary
        /// used by DevExpress to be acccessible as it is private to the class
        /// </summary>
        private Dictionary<Control, ValidationRuleBase> controlRulesDictionary = new Dictionary<Control, ValidationRuleBase>();

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="QpDXValidationProvider"/> class.
        /// </summary>
        /// <param name="container">The container.</param>
        public QpDXValidationProvider( System.ComponentModel.IContainer container )
            : base(container)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="QpDXValidationProvider"/> class.
        /// </summary>
        /// <param name="parentControl">The parent control.</param>
        public QpDXValidationProvider( System.Windows.Forms.ContainerControl parentControl )
            : base(parentControl)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="QpDXValidationProvider"/> class.
        /// </summary>
        public QpDXValidationProvider()
            : base()
        {
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Gets the count.
        /// </summary>
        /// <value>The count.</value>
        public int Count
        {
            // Counts the controls in the local dictionary, which changes only through
            // SetValidationRule.
            get { return controlRulesDictionary.Count; }
        }

        /// <summary>
        /// Gets the error text for the indicated control.
        /// </summary>
        /// <param name="control">The control.</param>
        /// <returns>The error text.</returns>
        public string GetErrorText( Control control )
        {
            // A null control, or one without a rule, gives an empty string instead of an
            // exception.
            if (control != null)
            {
                if (controlRulesDictionary.ContainsKey(control))
                {
                    return this.GetValidationRule(control).ErrorText;
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Gets the first error text that can be found, empty if no control has an error
        /// </summary>
        /// <returns>The error text.</returns>
        public string GetFirstErrorText()
        {
            string errorText = string.Empty;
            // Takes the first invalid control, in the order the base provider returns them, whose
            // rule has non-empty error text. Controls whose rule has no text are skipped.
            foreach (Control control in GetInvalidControls())
            {
                string temp = GetValidationRule(control).ErrorText;
                if (!string.IsNullOrEmpty(temp))
                {
                    errorText = temp;
                    break;
                }
            }
            return errorText;
        }

        /// <summary>
        /// Clears all control errors.
        /// </summary>
        public void ClearAllControlErrors()
        {
            // Keys can be enumerated directly because RemoveControlError does not change the local
            // dictionary.
            foreach (Control control in this.controlRulesDictionary.Keys)
            {
                this.RemoveControlError(control);
            } //end loop thru the controls
        }

        /// <summary>
        /// Controls the has rule.
        /// </summary>
        /// <param name="control">The control.</param>
        /// <returns></returns>
        public bool ControlHasRule( Control control )
        {
            // A null control throws, because Dictionary.ContainsKey rejects a null key.
            return controlRulesDictionary.ContainsKey(control);
        }

        /// <summary>
        /// Determines whether this instance is valid.
        /// </summary>
        /// <returns>
        /// 	<c>true</c> if this instance is valid; otherwise, <c>false</c>.
        /// </returns>
        public bool IsValid()
        {
            // Reflects the controls the base provider currently reports as invalid, so the result
            // depends on validation having run.
            return GetInvalidControls().Count == 0;
        }

        /// <summary>
        /// Removes all validation rules.
        /// </summary>
        public void RemoveAllValidationRules()
        {
            // Keys are copied first because SetValidationRule(key, null) removes them from the
            // dictionary, and changing a Dictionary while enumerating it throws.
            List<Control> keys = new List<Control>();
            foreach (Control key in controlRulesDictionary.Keys)
            {
                keys.Add(key);
            }
            foreach (Control key in keys)
            {
                SetValidationRule(key, null);
            }
        }

        /// <summary>
        /// Sets the control error.
        /// </summary>
        /// <param name="control">The control.</param>
        /// <param name="errorText">The error text.</param>
        /// <param name="errorType">Type of the error.</param>
        public new void SetControlError( Control control, string errorText, ErrorType errorType )
        {
            // Declared with new, so calls made through this type go straight to the base
            // implementation.
            base.SetControlError(control, errorText, errorType);
        }

        /// <summary>
        /// Sets the validation rule.
        /// </summary>
        /// <param name="control">The control.</param>
        /// <param name="rule">The rule.</param>
        public override void SetValidationRule( Control control, ValidationRuleBase rule )
        {
            // A null rule removes the control from the local dictionary. Remove on a control that
            // is not present does nothing.
            if (rule == null)
            {
                controlRulesDictionary.Remove(control);
            }
            else if (!controlRulesDictionary.ContainsKey(control))
            {
                // The ContainsKey check keeps Add from throwing on a control that is already
                // present.
                controlRulesDictionary.Add(control, rule);
            }
            // The base provider is always updated, so it stays the source of the rules used during
            // validation.
            base.SetValidationRule(control, rule);
        }

        /// <summary>
        /// Releases the unmanaged resources used by the <see cref="T:System.Windows.Forms.Control"/> and its child controls and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected override void Dispose( bool disposing )
        {
            // The components container is disposed only on the managed path. The base handles
            // everything else.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Initializes the component.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        #endregion
    }
}
