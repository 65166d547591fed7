/*
 * A DevExpress user control that shows one prompt with a single editor, picked by which Initialize
 * overload the caller runs: a text box (plain, masked, or letters and digits only), a combo box or
 * lookup over a list, or an integer spin box. Each of those overloads may first add a header
 * label, then puts the editor in a new layout item under the root group and attaches an optional
 * validation rule. Each change to the editor's value runs validation again. Value reads the result
 * back from whichever editor that item holds, and ContainsErrors reports what the last validation
 * found.
 */
using System;
using System.ComponentModel;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using DorsaVo.Common.Tools;
using DevExpress.XtraBars.Alerter;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors;
using System.Collections;
using System.Windows.Forms;
using DorsaVo.Common.Interface;
using System.Diagnostics.Contracts;

namespace DorsaVo.Common.Ux
{
    public class InputBoxUserControl : XtraUserControl, IUserControl
    {
        /// <summary>
        /// The one layout item holding the editor; set by the overloads taking InputBoxArgs and
        /// read by GetEditItemValue, and null until one of them runs.
        /// </summary>
        private LayoutControlItem editItem;

        public InputBoxUserControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The value entered or selected at the prompt.
        /// </summary>
        public Object Value
        {
            [Pure]
            get
            {
                // One of the overloads taking InputBoxArgs must have run first, since this reads
                // the control out of editItem.
                return GetEditItemValue();
            }
        }

        public void Finalization()
        {
        }

        /// <summary>
        /// Does nothing; the editor exists only after an overload taking InputBoxArgs runs.
        /// </summary>
        public void Initialize()
        {
        }

        /// <summary>
        /// The ref value is only read, to seed the editor; the entered text is returned through
        /// Value.
        /// </summary>
        public void Initialize(
            InputBoxArgs args,
            InputBoxStringType type,
            ref String value)
        {
            // A missing or empty prompt is rejected before any layout item is created.
            GuardAgainst.ArgumentIsNullOrEmpty(args.Prompt, "args.Prompt");

            CreateHeader(args.Header);

            editItem = new LayoutControlItem();
            editItem.Parent = (LayoutGroup) layoutControl.Root;
            editItem.Name = "edit";

            var editor = new TextEdit();
            // Password masks every character; AlphaNumericNoSpaces drops other keystrokes but lets
            // control characters such as backspace through; any other type gets a plain text box.
            if (type == InputBoxStringType.Password)
            {
                editor.Properties.PasswordChar = '●';
            }
            else if (type == InputBoxStringType.AlphaNumericNoSpaces)
            {
                // Typed characters other than letters and digits are dropped.
                editor.KeyPress += (sender, e) => e.Handled = !char.IsLetterOrDigit(e.KeyChar) && !char.IsControl(e.KeyChar);
            }
            editor.Name = "input_box";

            // A null value leaves the box empty.
            if (value != null)
            {
                editor.Text = value;
            }
                
            editor.Properties.MaxLength = args.MaxInputLength;
            // Subscribed after the initial text is set, so seeding the editor does not trigger
            // validation.
            editor.EditValueChanged += this.EditValueChanged;

            if (args.ValidationRule != null)
            {
                dxValidationProvider.SetValidationRule(editor, args.ValidationRule);
            }

            editItem.Text = args.Prompt;
            editItem.Control = editor;
        }

        internal bool ContainsErrors()
        {
            // With the provider in manual mode, this reflects the most recent Validate call made
            // in EditValueChanged; with no rule set, no control is invalid and this returns false.
            return dxValidationProvider.GetInvalidControls().Count > 0;
        }

        internal void Initialize(
            InputBoxArgs args,
            IList items,
            bool allowEdit,
            ref Object value)
        {
            GuardAgainst.ArgumentIsNullOrEmpty(args.Prompt, "args.Prompt");

            CreateHeader(args.Header);

            editItem = new LayoutControlItem();
            editItem.Parent = (LayoutGroup) layoutControl.Root;
            editItem.Name = "edit";

            // An empty ColumnFields gives a plain combo box of the items; one or more columns
            // gives a multi-column lookup, e.g. columns "Code" and "Name" display Code.
            BaseEdit editor = 
                args.ColumnFields.Count == 0 
                    ? InitializeComboBox(args, items, allowEdit, value)
                    : InitializeLookupEdit(args, items, value);

            editor.Name = "input_box";
            editor.EditValueChanged += this.EditValueChanged;

            if (args.ValidationRule != null)
            {
                dxValidationProvider.SetValidationRule(editor, args.ValidationRule);
            }

            editItem.Text = args.Prompt;
            editItem.Control = editor;
        }

        internal void Initialize(
            InputBoxArgs args,
            Int32 minValue,
            Int32 maxValue,
            ref Int32 value)
        {
            GuardAgainst.ArgumentIsNullOrEmpty(args.Prompt, "args.Prompt");

            CreateHeader(args.Header);

            editItem = new LayoutControlItem();
            editItem.Parent = (LayoutGroup) layoutControl.Root;
            editItem.Name = "edit";

            var editor = new SpinEdit();
            editor.Properties.MinValue = minValue;
            editor.Properties.MaxValue = maxValue;
            editor.Name = "input_box";
            // The seed value is set before EditValueChanged is hooked, so it is not validated at
            // setup.
            editor.Value = value;
            // Caps typing at the digit count of maxValue, e.g. maxValue 250 gives 3 characters.
            editor.Properties.MaxLength = maxValue.ToString().Length;
            editor.Properties.IsFloatValue = false;
            editor.EditValueChanged += this.EditValueChanged;

            if (args.ValidationRule != null)
            {
                dxValidationProvider.SetValidationRule(editor, args.ValidationRule);
            }

            editItem.Text = args.Prompt;
            editItem.Control = editor;
        }

        private void CreateHeader(String header)
        {
            // A null or empty header adds no item, leaving only the editor.
            if (String.IsNullOrEmpty(header) == false)
            {
                var item = layoutControl.Root.AddItem();
                item.Name = "header";

                var htmlLabel = new LabelControl();
                htmlLabel.AutoSizeMode = LabelAutoSizeMode.Horizontal;
                htmlLabel.Name = "header_html";
                htmlLabel.Text = header;
                item.Control = htmlLabel;

                // Hides the item caption so only the label's text shows.
                item.TextVisible = false;
            }
        }
        
        private void EditValueChanged(object sender, EventArgs e)
        {
            // The result is discarded; the invalid state stays in the provider for ContainsErrors
            // to read.
            var result = dxValidationProvider.Validate();
        }

        private Object GetEditItemValue()
        {
            Object result = null;
            var editor = editItem.Control;

            // ComboBoxEdit and LookUpEdit both derive from TextEdit, so they must be tested before
            // the TextEdit branch, which would otherwise catch them.
            if (editor is ComboBoxEdit)
            {
                result = (editor as ComboBoxEdit).SelectedItem;
            }
            else if (editor is LookUpEdit)
            {
                var lookupEditor = (editor as LookUpEdit);

                // Returns the whole source row whose key matches the selected value, not the key
                // itself.
                result = lookupEditor.Properties.GetDataSourceRowByKeyValue(lookupEditor.EditValue);
            }
            else if (editor is TextEdit)
            {
                // SpinEdit also derives from TextEdit, so the integer editor's value comes back
                // here as its text.
                result = editor.Text;
            }
            else
            {
                throw new InvalidOperationException("editor");
            }

            return result;
        }

        private static ComboBoxEdit InitializeComboBox(
            InputBoxArgs args,
            IList items,
            Boolean allowEdit,
            Object value)
        {
            var result = new ComboBoxEdit();
            result.Properties.Items.AddRange(items);

            // Standard lets the user type a value not in the list; DisableTextEditor restricts
            // input to picking an item.
            if (allowEdit)
            {
                result.Properties.TextEditStyle = TextEditStyles.Standard;
            }
            else
            {
                result.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            }

            if (value != null)
            {
                // Only applied when non-null, so a null value leaves nothing selected.
                result.SelectedItem = value;
            }

            result.Properties.MaxLength = args.MaxInputLength;

            return result;
        }

        private BaseEdit InitializeLookupEdit(
            InputBoxArgs args,
            IList items,
            object value)
        {
            var result = new LookUpEdit();
            result.Properties.DataSource = items;
            // The first column is always the displayed field, and it is also the key unless
            // LookupValueMember names another property.
            result.Properties.DisplayMember = args.ColumnFields[0].FieldName;

            if (String.IsNullOrEmpty(args.LookupValueMember))
            {
                result.Properties.ValueMember = args.ColumnFields[0].FieldName;
            }
            else
            {
                result.Properties.ValueMember = args.LookupValueMember;
            }

            LookUpColumnInfoCollection columns = result.Properties.Columns;

            foreach (LookUpColumnInfo column in args.ColumnFields)
            {
                Int32 addIndex = columns.Add(column);
            }

            if (value != null)
            {
                // The value is a row object; the key is read from its ValueMember property by
                // reflection, e.g. with ValueMember "Id" this reads value.Id.
                result.EditValue =
                    ReflectionHelper.GetPropertyValue(value, result.Properties.ValueMember, recursive: false);
            }

            result.Properties.BestFitMode = BestFitMode.BestFit;
            result.Properties.SearchMode = SearchMode.AutoFilter;
            // Typed text filters the list by the first column.
            result.Properties.AutoSearchColumnIndex = 0;

            return result;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components owns the validation provider, so disposing it releases the provider too.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.layoutControl = new LayoutControl();
            this.layoutControlGroup1 = new LayoutControlGroup();
            this.dxValidationProvider = new DXValidationProvider(components);
            ((ISupportInitialize) (this.layoutControl)).BeginInit();
            ((ISupportInitialize) (this.layoutControlGroup1)).BeginInit();
            ((ISupportInitialize) (this.dxValidationProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControl
            // 
            this.layoutControl.AllowCustomizationMenu = false;
            this.layoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl.Location = new System.Drawing.Point(0, 0);
            this.layoutControl.Name = "layoutControl";
            this.layoutControl.Root = this.layoutControlGroup1;
            this.layoutControl.Size = new System.Drawing.Size(349, 59);
            this.layoutControl.TabIndex = 0;
            this.layoutControl.Text = "layoutControl1";
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Size = new System.Drawing.Size(349, 59);
            this.layoutControlGroup1.Spacing = new DevExpress.XtraLayout.Utils.Padding(0);
            this.layoutControlGroup1.Text = "layoutControlGroup1";
            this.layoutControlGroup1.TextVisible = false;
            // 
            // dxValidationProvider
            // 
            this.dxValidationProvider.ValidationMode = ValidationMode.Manual;
            // 
            // InputBoxUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.layoutControl);
            this.Name = "InputBoxUserControl";
            this.Size = new System.Drawing.Size(349, 59);
            ((ISupportInitialize) (this.layoutControl)).EndInit();
            ((ISupportInitialize) (this.layoutControlGroup1)).EndInit();
            ((ISupportInitialize) (this.dxValidationProvider)).EndInit();
            this.ResumeLayout(false);
        }


        #endregion

        private IContainer components;
        /// <summary>
        /// Manual mode: rules run only when Validate is called, which happens on each edit value
        /// change.
        /// </summary>
        private DXValidationProvider dxValidationProvider;
        private LayoutControl layoutControl;
        private LayoutControlGroup layoutControlGroup1;

    }

}
