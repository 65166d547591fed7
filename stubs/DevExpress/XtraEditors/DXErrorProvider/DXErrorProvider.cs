// Stand-in for DevExpress.XtraEditors.DXErrorProvider: DXValidationProvider, validation rules, ValidationHelper and their enums.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace DevExpress.XtraEditors.DXErrorProvider
{
    /// <summary>
    /// The error types differ here only in the icon each one gets. Warning and Information show the
    /// Windows warning and information icons through plain WinForms ErrorProviders. Default,
    /// Critical and all the User types share the WinForms default error icon. DevExpress's
    /// DXValidationProvider draws its own icons for these types instead.
    /// </summary>
    public enum ErrorType { None, Default, Information, Warning, Critical, User1, User2, User3, User4, User5, User6, User7, User8, User9 }
    public enum ValidationMode { Manual, Auto }
    public enum ConditionOperator { None, Equals, NotEquals, Between, NotBetween, Less, Greater, GreaterOrEqual, LessOrEqual, BeginsWith, EndsWith, Contains, NotContains, Like, NotLike, IsBlank, IsNotBlank, AnyOf, NotAnyOf }
    public enum CompareControlOperator { None, Equals, NotEquals, Less, Greater, GreaterOrEqual, LessOrEqual }

    public abstract class ValidationRuleBase
    {
        protected ValidationRuleBase()
        {
            ErrorText = string.Empty;
            ErrorType = ErrorType.Default;
        }

        public string ErrorText { get; set; }
        public ErrorType ErrorType { get; set; }
        public bool CaseSensitive { get; set; }

        /// <summary>True when the control's value passes the rule.</summary>
        public abstract bool Validate(Control control, object value);
    }

    public class ValidationRule : ValidationRuleBase
    {
        public override bool Validate(Control control, object value) { return true; }
    }

    /// <summary>A rule comparing the value with Value1/Value2/Values by ConditionOperator.</summary>
    public class ConditionValidationRule : ValidationRule
    {
        public ConditionValidationRule() { }

        public ConditionValidationRule(string name, ConditionOperator conditionOperator) : this(name, conditionOperator, null, null) { }

        public ConditionValidationRule(string name, ConditionOperator conditionOperator, object value1) : this(name, conditionOperator, value1, null) { }

        public ConditionValidationRule(string name, ConditionOperator conditionOperator, object value1, object value2)
        {
            Name = name;
            ConditionOperator = conditionOperator;
            Value1 = value1;
            Value2 = value2;
        }

        public string Name { get; set; }
        public ConditionOperator ConditionOperator { get; set; }
        public object Value1 { get; set; }
        public object Value2 { get; set; }
        public ICollection Values { get; set; }

        public override bool Validate(Control control, object value)
        {
            return ValidationHelper.Validate(value, ConditionOperator, Value1, Value2, Values, CaseSensitive);
        }
    }

    /// <summary>A rule comparing the value with the value of another control.</summary>
    public class CompareAgainstControlValidationRule : ValidationRule
    {
        public Control Control { get; set; }
        public CompareControlOperator CompareControlOperator { get; set; }

        public override bool Validate(Control control, object value)
        {
            if (Control == null) return true;
            return ValidationHelper.Validate(value, CompareControlOperator, DXValidationProvider.GetValue(Control), null, null, CaseSensitive);
        }
    }

    /// <summary>The comparisons behind the condition rules.</summary>
    public static class ValidationHelper
    {
        public static bool Validate(object value, ConditionOperator conditionOperator, object value1, object value2, ICollection values, bool caseSensitive)
        {
            switch (conditionOperator)
            {
                case ConditionOperator.None: return true;
                case ConditionOperator.IsBlank: return IsBlank(value);
                case ConditionOperator.IsNotBlank: return !IsBlank(value);
                case ConditionOperator.Equals: return Compare(value, value1, caseSensitive) == 0;
                case ConditionOperator.NotEquals: return Compare(value, value1, caseSensitive) != 0;
                case ConditionOperator.Less: return Compare(value, value1, caseSensitive) < 0;
                case ConditionOperator.LessOrEqual: return Compare(value, value1, caseSensitive) <= 0;
                case ConditionOperator.Greater: return Compare(value, value1, caseSensitive) > 0;
                case ConditionOperator.GreaterOrEqual: return Compare(value, value1, caseSensitive) >= 0;
                case ConditionOperator.Between: return Compare(value, value1, caseSensitive) >= 0 && Compare(value, value2, caseSensitive) <= 0;
                case ConditionOperator.NotBetween: return !(Compare(value, value1, caseSensitive) >= 0 && Compare(value, value2, caseSensitive) <= 0);
                case ConditionOperator.BeginsWith: return Text(value, caseSensitive).StartsWith(Text(value1, caseSensitive), StringComparison.Ordinal);
                case ConditionOperator.EndsWith: return Text(value, caseSensitive).EndsWith(Text(value1, caseSensitive), StringComparison.Ordinal);
                case ConditionOperator.Contains: return Text(value, caseSensitive).Contains(Text(value1, caseSensitive));
                case ConditionOperator.NotContains: return !Text(value, caseSensitive).Contains(Text(value1, caseSensitive));
                case ConditionOperator.Like: return IsLike(value, value1, caseSensitive);
                case ConditionOperator.NotLike: return !IsLike(value, value1, caseSensitive);
                case ConditionOperator.AnyOf: return IsAnyOf(value, values, caseSensitive);
                case ConditionOperator.NotAnyOf: return !IsAnyOf(value, values, caseSensitive);
                default: return true;
            }
        }

        public static bool Validate(object value, CompareControlOperator compareOperator, object compareValue, object unused1, object unused2, bool caseSensitive)
        {
            switch (compareOperator)
            {
                case CompareControlOperator.Equals: return Compare(value, compareValue, caseSensitive) == 0;
                case CompareControlOperator.NotEquals: return Compare(value, compareValue, caseSensitive) != 0;
                case CompareControlOperator.Less: return Compare(value, compareValue, caseSensitive) < 0;
                case CompareControlOperator.LessOrEqual: return Compare(value, compareValue, caseSensitive) <= 0;
                case CompareControlOperator.Greater: return Compare(value, compareValue, caseSensitive) > 0;
                case CompareControlOperator.GreaterOrEqual: return Compare(value, compareValue, caseSensitive) >= 0;
                default: return true;
            }
        }

        /// <summary>Null, DBNull and text of only white space are blank.</summary>
        public static bool IsBlank(object value)
        {
            if (value == null || value is DBNull) return true;
            return string.IsNullOrWhiteSpace(Convert.ToString(value, CultureInfo.CurrentCulture));
        }

        /// <summary>Orders two values: numbers as numbers, dates as dates, text as text (ignoring case unless caseSensitive).</summary>
        public static int Compare(object a, object b, bool caseSensitive)
        {
            bool aNull = a == null || a is DBNull, bNull = b == null || b is DBNull;
            if (aNull || bNull) return aNull && bNull ? 0 : aNull ? -1 : 1;
            if (a is string || b is string)
            {
                decimal da, db;
                if (IsNumber(a) || IsNumber(b))
                {
                    if (TryNumber(a, out da) && TryNumber(b, out db)) return da.CompareTo(db);
                }
                return string.Compare(Convert.ToString(a, CultureInfo.CurrentCulture), Convert.ToString(b, CultureInfo.CurrentCulture), !caseSensitive, CultureInfo.CurrentCulture);
            }
            if (IsNumber(a) && IsNumber(b))
            {
                decimal da, db;
                if (TryNumber(a, out da) && TryNumber(b, out db)) return da.CompareTo(db);
                return Convert.ToDouble(a, CultureInfo.InvariantCulture).CompareTo(Convert.ToDouble(b, CultureInfo.InvariantCulture));
            }
            if (a.GetType() == b.GetType() && a is IComparable) return ((IComparable)a).CompareTo(b);
            if (a is IComparable)
            {
                try { return ((IComparable)a).CompareTo(Convert.ChangeType(b, a.GetType(), CultureInfo.CurrentCulture)); }
                catch (Exception) { }
            }
            return a.Equals(b) ? 0 : string.Compare(a.ToString(), b.ToString(), !caseSensitive, CultureInfo.CurrentCulture);
        }

        private static bool IsNumber(object value)
        {
            return value is byte || value is sbyte || value is short || value is ushort || value is int || value is uint
                || value is long || value is ulong || value is float || value is double || value is decimal;
        }

        private static bool TryNumber(object value, out decimal result)
        {
            if (value is string) return decimal.TryParse((string)value, NumberStyles.Any, CultureInfo.CurrentCulture, out result);
            try { result = Convert.ToDecimal(value, CultureInfo.InvariantCulture); return true; }
            catch (Exception) { result = 0; return false; }
        }

        private static string Text(object value, bool caseSensitive)
        {
            string text = value == null || value is DBNull ? string.Empty : Convert.ToString(value, CultureInfo.CurrentCulture);
            return caseSensitive ? text : text.ToUpper(CultureInfo.CurrentCulture);
        }

        // SQL LIKE: % is any text, _ is one character.
        private static bool IsLike(object value, object pattern, bool caseSensitive)
        {
            StringBuilder regex = new StringBuilder("^");
            foreach (char c in Convert.ToString(pattern, CultureInfo.CurrentCulture) ?? string.Empty)
            {
                if (c == '%') regex.Append(".*");
                else if (c == '_') regex.Append('.');
                else regex.Append(Regex.Escape(c.ToString()));
            }
            regex.Append('$');
            RegexOptions options = RegexOptions.Singleline | (caseSensitive ? RegexOptions.None : RegexOptions.IgnoreCase);
            return Regex.IsMatch(Convert.ToString(value, CultureInfo.CurrentCulture) ?? string.Empty, regex.ToString(), options);
        }

        private static bool IsAnyOf(object value, ICollection values, bool caseSensitive)
        {
            if (values == null) return false;
            foreach (object item in values)
                if (Compare(value, item, caseSensitive) == 0) return true;
            return false;
        }
    }

    public class ValidationFailedEventArgs : EventArgs
    {
        public ValidationFailedEventArgs(Control control, string errorText, ErrorType errorType) { InvalidControl = control; ErrorText = errorText; ErrorType = errorType; }
        public Control InvalidControl { get; private set; }
        public string ErrorText { get; set; }
        public ErrorType ErrorType { get; set; }
    }

    public delegate void ValidationFailedEventHandler(object sender, ValidationFailedEventArgs e);

    public class ValidationSucceededEventArgs : EventArgs
    {
        public ValidationSucceededEventArgs(Control control) { ValidControl = control; }
        public Control ValidControl { get; private set; }
    }

    public delegate void ValidationSucceededEventHandler(object sender, ValidationSucceededEventArgs e);

    /// <summary>
    /// Keeps a rule per control, runs the rules (on Validate(), or when a control validates in Auto mode),
    /// shows the failures as error icons and reports the controls that failed.
    /// </summary>
    public class DXValidationProvider : Component, ISupportInitialize
    {
        // Control -> ValidationRuleBase (read by reflection under this name).
        private Hashtable validate = new Hashtable();
        private readonly List<Control> invalidControls = new List<Control>();
        private ErrorProvider criticalProvider;
        private ErrorProvider warningProvider;
        private ErrorProvider informationProvider;

        public DXValidationProvider() { ValidationMode = ValidationMode.Manual; }

        public DXValidationProvider(IContainer container) : this()
        {
            if (container != null) container.Add(this);
        }

        public DXValidationProvider(ContainerControl parentControl) : this() { ParentContainer = parentControl; }

        public event ValidationFailedEventHandler ValidationFailed;
        public event ValidationSucceededEventHandler ValidationSucceeded;

        public ContainerControl ParentContainer { get; set; }
        public ValidationMode ValidationMode { get; set; }

        public virtual void SetValidationRule(Control control, ValidationRuleBase rule)
        {
            if (control == null) return;
            if (rule == null)
            {
                if (validate.ContainsKey(control))
                {
                    validate.Remove(control);
                    control.Validating -= Control_Validating;
                }
                RemoveControlError(control);
                return;
            }
            if (!validate.ContainsKey(control)) control.Validating += Control_Validating;
            validate[control] = rule;
        }

        public ValidationRuleBase GetValidationRule(Control control)
        {
            return control == null ? null : validate[control] as ValidationRuleBase;
        }

        /// <summary>Runs every rule; true when all pass.</summary>
        public bool Validate()
        {
            bool valid = true;
            foreach (Control control in new ArrayList(validate.Keys))
                valid &= Validate(control);
            return valid;
        }

        /// <summary>Runs the control's rule; true when it passes or has none.</summary>
        public bool Validate(Control control)
        {
            ValidationRuleBase rule = GetValidationRule(control);
            if (rule == null) return true;
            bool valid = rule.Validate(control, GetValue(control));
            if (valid)
            {
                RemoveControlError(control);
                if (ValidationSucceeded != null) ValidationSucceeded(this, new ValidationSucceededEventArgs(control));
            }
            else
            {
                ValidationFailedEventArgs e = new ValidationFailedEventArgs(control, rule.ErrorText, rule.ErrorType);
                if (ValidationFailed != null) ValidationFailed(this, e);
                ShowError(control, e.ErrorText, e.ErrorType);
                if (!invalidControls.Contains(control)) invalidControls.Add(control);
            }
            return valid;
        }

        public IList<Control> GetInvalidControls()
        {
            invalidControls.RemoveAll(c => c.IsDisposed);
            return new List<Control>(invalidControls);
        }

        /// <summary>Shows an error at the control and counts it as invalid (an empty text or ErrorType.None clears it).</summary>
        public void SetControlError(Control control, string errorText, ErrorType errorType)
        {
            if (control == null) return;
            if (string.IsNullOrEmpty(errorText) || errorType == ErrorType.None)
            {
                RemoveControlError(control);
                return;
            }
            ShowError(control, errorText, errorType);
            if (!invalidControls.Contains(control)) invalidControls.Add(control);
        }

        public void RemoveControlError(Control control)
        {
            if (control == null) return;
            invalidControls.Remove(control);
            ShowError(control, string.Empty, ErrorType.None);
        }

        public string GetError(Control control)
        {
            if (control == null) return string.Empty;
            foreach (ErrorProvider provider in new[] { criticalProvider, warningProvider, informationProvider })
                if (provider != null && !string.IsNullOrEmpty(provider.GetError(control))) return provider.GetError(control);
            return string.Empty;
        }

        public void BeginInit() { }
        public void EndInit() { }

        /// <summary>The value a rule checks: an editor's EditValue, else the control's text.</summary>
        internal static object GetValue(Control control)
        {
            BaseEdit edit = control as BaseEdit;
            return edit != null ? edit.EditValue : control.Text;
        }

        private void Control_Validating(object sender, CancelEventArgs e)
        {
            if (ValidationMode == ValidationMode.Auto) Validate((Control)sender);
        }

        private void ShowError(Control control, string errorText, ErrorType errorType)
        {
            if (criticalProvider == null)
            {
                criticalProvider = new ErrorProvider { BlinkStyle = ErrorBlinkStyle.NeverBlink };
                warningProvider = new ErrorProvider { BlinkStyle = ErrorBlinkStyle.NeverBlink, Icon = SystemIcons.Warning };
                informationProvider = new ErrorProvider { BlinkStyle = ErrorBlinkStyle.NeverBlink, Icon = SystemIcons.Information };
            }
            criticalProvider.SetError(control, string.Empty);
            warningProvider.SetError(control, string.Empty);
            informationProvider.SetError(control, string.Empty);
            if (string.IsNullOrEmpty(errorText) && errorType == ErrorType.None) return;
            // Warning and Information each have their own WinForms ErrorProvider. Every other
            // type, including Critical, Default and User1 to User9, goes to the one provider with
            // the standard WinForms error icon. DevExpress shows its own skinned icon per error
            // type instead.
            ErrorProvider target = errorType == ErrorType.Warning ? warningProvider : errorType == ErrorType.Information ? informationProvider : criticalProvider;
            target.SetError(control, string.IsNullOrEmpty(errorText) ? " " : errorText);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                foreach (Control control in validate.Keys) control.Validating -= Control_Validating;
                validate.Clear();
                invalidControls.Clear();
                if (criticalProvider != null)
                {
                    criticalProvider.Dispose();
                    warningProvider.Dispose();
                    informationProvider.Dispose();
                }
            }
            base.Dispose(disposing);
        }
    }
}
