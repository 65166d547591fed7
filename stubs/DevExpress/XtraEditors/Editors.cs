// Stand-in for the DevExpress.XtraEditors editors built on WinForms controls: ComboBoxEdit, ImageComboBoxEdit, LookUpEdit, DateEdit, TimeEdit, SpinEdit, MemoEdit, CheckEdit, RadioGroup, PictureEdit, ColorEdit, ProgressBarControl, PopupContainerEdit.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>A button editor with a drop-down: the action button, F4 or Alt+Down opens it.</summary>
    public class PopupBaseEdit : ButtonEdit
    {
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemPopupBase Properties { get { return (RepositoryItemPopupBase)base.Properties; } }

        public event EventHandler Popup;
        public event EventHandler Closed;

        /// <summary>
        /// This base class always reports the popup as closed. In DevExpress, IsPopupOpen tells
        /// whether the editor's drop-down is showing. Subclasses here that host a real drop-down
        /// override it.
        /// </summary>
        public virtual bool IsPopupOpen { get { return false; } }

        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemPopupBase(); }

        /// <summary>
        /// This base version shows nothing and only raises Popup. DevExpress's ShowPopup opens the
        /// editor's drop-down window before that event fires. ClosePopup and CancelPopup likewise
        /// only raise Closed.
        /// </summary>
        public virtual void ShowPopup() { OnPopup(); }
        public virtual void ClosePopup() { OnClosed(); }
        public virtual void CancelPopup() { ClosePopup(); }

        protected void OnPopup() { if (Popup != null) Popup(this, EventArgs.Empty); }
        protected void OnClosed() { if (Closed != null) Closed(this, EventArgs.Empty); }

        protected override void OnClickButton(EditorButton button)
        {
            base.OnClickButton(button);
            if (button.Index == Properties.ActionButtonIndex && !Properties.ReadOnly) ShowPopup();
        }

        protected override bool ShowsButton(EditorButton button)
        {
            return base.ShowsButton(button) && !(HostShowsDropDown && (button.Kind == ButtonPredefines.Combo || button.Kind == ButtonPredefines.DropDown));
        }

        /// <summary>True where the hosted control has its own drop-down arrow.</summary>
        protected virtual bool HostShowsDropDown { get { return false; } }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.Handled || Properties.ReadOnly) return;
            if ((Properties.CloseUpKey != null && e.KeyData == Properties.CloseUpKey.Key && e.KeyData != Keys.None) || e.KeyData == (Keys.Alt | Keys.Down))
            {
                ShowPopup();
                e.Handled = true;
            }
        }
    }

    /// <summary>A combo box: EditValue is the chosen item of Properties.Items (or the text typed when the text editor is on).</summary>
    public class ComboBoxEdit : PopupBaseEdit
    {
        private ComboBox combo;
        private int lastIndex = -1;

        public event EventHandler SelectedIndexChanged;
        public event EventHandler SelectedValueChanged;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemComboBox Properties { get { return (RepositoryItemComboBox)base.Properties; } }

        protected ComboBox ComboBox { get { return combo; } }

        public int SelectedIndex
        {
            get { return ValueToIndex(EditValue); }
            set { EditValue = value >= 0 && value < Properties.Items.Count ? ItemToValue(Properties.Items[value]) : null; }
        }

        public object SelectedItem
        {
            get
            {
                int index = SelectedIndex;
                return index >= 0 ? Properties.Items[index] : EditValue;
            }
            set { EditValue = value == null ? null : ItemToValue(value); }
        }

        public override bool IsPopupOpen { get { return combo.DroppedDown; } }
        public override void ShowPopup() { if (!combo.DroppedDown) combo.DroppedDown = true; base.ShowPopup(); }
        public override void ClosePopup() { if (combo.DroppedDown) combo.DroppedDown = false; base.ClosePopup(); }

        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemComboBox(); }

        protected override bool HostShowsDropDown { get { return true; } }

        protected override void OnClickButton(EditorButton button)
        {
            // The host's arrow opens the list; the other buttons only raise their events.
            ButtonPressedEventArgs e = new ButtonPressedEventArgs(button);
            Properties.RaiseButtonPressed(this, e);
            RaiseButtonPressed(e);
            Properties.RaiseButtonClick(this, e);
            RaiseButtonClick(e);
        }

        protected virtual object ItemToValue(object item) { return item; }
        protected virtual int ValueToIndex(object value) { return Properties.Items.IndexOf(value); }

        protected override Control CreateEditControl()
        {
            combo = new ComboBox { DropDownStyle = ComboBoxStyle.DropDown, IntegralHeight = false };
            combo.SelectedIndexChanged += Combo_SelectedIndexChanged;
            combo.TextChanged += Combo_TextChanged;
            combo.DropDown += delegate { OnPopup(); };
            combo.DropDownClosed += delegate { OnClosed(); };
            return combo;
        }

        private void Combo_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (IsUpdatingInner || combo.SelectedIndex < 0) return;
            SetEditValue(ItemToValue(Properties.Items[combo.SelectedIndex]), false);
        }

        private void Combo_TextChanged(object sender, EventArgs e)
        {
            if (IsUpdatingInner || combo.DropDownStyle != ComboBoxStyle.DropDown) return;
            if (combo.SelectedIndex >= 0 && combo.Text == combo.GetItemText(combo.SelectedItem))
                SetEditValue(ItemToValue(Properties.Items[combo.SelectedIndex]), false);
            else
                SetEditValue(combo.Text, false);
        }

        protected override void UpdateInnerControl()
        {
            if (combo == null) return;
            int index = ValueToIndex(EditValue);
            if (index >= 0 && index < combo.Items.Count)
            {
                if (combo.SelectedIndex != index) combo.SelectedIndex = index;
            }
            else
            {
                combo.SelectedIndex = -1;
                if (combo.DropDownStyle == ComboBoxStyle.DropDown) combo.Text = GetEditText();
            }
        }

        protected override void OnEditValueChanged()
        {
            base.OnEditValueChanged();
            int index = SelectedIndex;
            if (index != lastIndex)
            {
                lastIndex = index;
                Properties.RaiseSelectedIndexChanged(this, EventArgs.Empty);
                if (SelectedIndexChanged != null) SelectedIndexChanged(this, EventArgs.Empty);
                if (SelectedValueChanged != null) SelectedValueChanged(this, EventArgs.Empty);
            }
        }

        protected override void OnPropertiesChanged()
        {
            base.OnPropertiesChanged();
            if (combo == null) return;
            RepositoryItemComboBox p = Properties;
            if (p.Sorted) p.Items.SortByText();
            Guarded(delegate
            {
                combo.DropDownStyle = p.TextEditStyle == TextEditStyles.Standard && !p.ReadOnly ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList;
                combo.Enabled = !p.ReadOnly;
                combo.MaxDropDownItems = Math.Max(1, p.DropDownRows);
                if (combo.DropDownStyle == ComboBoxStyle.DropDown) combo.MaxLength = p.MaxLength;
                combo.BeginUpdate();
                combo.Items.Clear();
                foreach (object item in p.Items) combo.Items.Add(item ?? string.Empty);
                combo.EndUpdate();
            });
            UpdateInner();
        }
    }

    public class ImageComboBoxEdit : ComboBoxEdit
    {
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemImageComboBox Properties { get { return (RepositoryItemImageComboBox)base.Properties; } }

        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemImageComboBox(); }

        protected override object ItemToValue(object item)
        {
            ImageComboBoxItem imageItem = item as ImageComboBoxItem;
            return imageItem != null ? imageItem.Value : item;
        }

        protected override int ValueToIndex(object value)
        {
            ImageComboBoxItem item = Properties.Items.GetItem(value);
            return item == null ? -1 : Properties.Items.IndexOf(item);
        }
    }

    public class LookUpEditBase : PopupBaseEdit
    {
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemLookUpEditBase Properties { get { return (RepositoryItemLookUpEditBase)base.Properties; } }

        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemLookUpEditBase(); }
    }

    /// <summary>A look-up: lists the rows of Properties.DataSource by DisplayMember; EditValue is the chosen row's ValueMember.</summary>
    public class LookUpEdit : LookUpEditBase
    {
        private ComboBox combo;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemLookUpEdit Properties { get { return (RepositoryItemLookUpEdit)base.Properties; } }

        /// <summary>The index of the chosen row in the data source.</summary>
        public int ItemIndex
        {
            get { return Properties.GetDataSourceRowIndex(Properties.ValueMember, EditValue); }
            set { FillList(); EditValue = Properties.GetKeyValue(value); }
        }

        public object GetSelectedDataRow() { return Properties.GetDataSourceRowByKeyValue(EditValue); }

        public override bool IsPopupOpen { get { return combo.DroppedDown; } }
        public override void ShowPopup() { if (!combo.DroppedDown) combo.DroppedDown = true; base.ShowPopup(); }
        public override void ClosePopup() { if (combo.DroppedDown) combo.DroppedDown = false; base.ClosePopup(); }

        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemLookUpEdit(); }

        protected override bool HostShowsDropDown { get { return true; } }

        /// <summary>
        /// The drop-down is a plain ComboBox that lists each row's DisplayMember text in a single
        /// column. DevExpress's LookUpEdit shows a drop-down grid with the columns of
        /// Properties.Columns, column headers and its own search and sizing options. None of those
        /// options reach this list.
        /// </summary>
        protected override Control CreateEditControl()
        {
            combo = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, IntegralHeight = false };
            combo.SelectedIndexChanged += delegate
            {
                if (IsUpdatingInner) return;
                SetEditValue(combo.SelectedIndex < 0 ? null : Properties.GetKeyValue(combo.SelectedIndex), false);
            };
            combo.DropDown += delegate { FillList(); OnPopup(); };
            combo.DropDownClosed += delegate { OnClosed(); };
            return combo;
        }

        /// <summary>Shows the current rows of the data source (it may have changed since the last look).</summary>
        private void FillList()
        {
            if (combo == null) return;
            Guarded(delegate
            {
                IList rows = Properties.Rows;
                combo.BeginUpdate();
                combo.Items.Clear();
                foreach (object row in rows)
                    combo.Items.Add(Convert.ToString(RepositoryItemLookUpEditBase.GetMemberValue(row, Properties.DisplayMember)) ?? string.Empty);
                combo.EndUpdate();
                int index = ItemIndex;
                combo.SelectedIndex = index < combo.Items.Count ? index : -1;
            });
        }

        protected override void UpdateInnerControl()
        {
            if (combo == null) return;
            int index = ItemIndex;
            if (index >= combo.Items.Count || combo.Items.Count != Properties.Rows.Count) FillList();
            else combo.SelectedIndex = index;
        }

        protected override void OnPropertiesChanged()
        {
            base.OnPropertiesChanged();
            if (combo == null) return;
            combo.Enabled = !Properties.ReadOnly;
            FillList();
        }
    }

    /// <summary>A date editor on a DateTimePicker; EditValue is a DateTime or null (shown empty).</summary>
    public class DateEdit : PopupBaseEdit
    {
        private static readonly DateTime PickerMin = new DateTime(1753, 1, 1);
        private DateTimePicker picker;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemDateEdit Properties { get { return (RepositoryItemDateEdit)base.Properties; } }

        public DateTime DateTime
        {
            get { return EditValue is DateTime ? (DateTime)EditValue : DateTime.MinValue; }
            set { EditValue = value; }
        }

        /// <summary>
        /// The calendar is opened by focusing the hosted DateTimePicker and sending it Alt+Down as
        /// a keystroke. DevExpress's DateEdit shows its own calendar popup instead. So here the
        /// drop-down appears only once the key message is processed, and only while this window has
        /// input focus.
        /// </summary>
        public override void ShowPopup() { picker.Focus(); SendKeys.Send("%{DOWN}"); base.ShowPopup(); }

        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemDateEdit(); }

        protected override bool HostShowsDropDown { get { return true; } }

        protected virtual DateTimePicker CreatePicker() { return new DateTimePicker { Format = DateTimePickerFormat.Short }; }

        protected override Control CreateEditControl()
        {
            picker = CreatePicker();
            picker.ValueChanged += delegate
            {
                if (IsUpdatingInner) return;
                SetEditValue(picker.Value, false);
                ShowValue();
            };
            return picker;
        }

        protected DateTimePicker Picker { get { return picker; } }

        protected virtual string ValueFormat { get { return null; } }

        private void ShowValue()
        {
            if (EditValue is DateTime)
            {
                string format = ValueFormat;
                if (format == null) picker.Format = DefaultPickerFormat;
                else { picker.Format = DateTimePickerFormat.Custom; picker.CustomFormat = format; }
            }
            else
            {
                picker.Format = DateTimePickerFormat.Custom;
                picker.CustomFormat = " ";
            }
        }

        protected virtual DateTimePickerFormat DefaultPickerFormat { get { return DateTimePickerFormat.Short; } }

        protected override void UpdateInnerControl()
        {
            if (picker == null) return;
            if (EditValue is DateTime)
            {
                DateTime value = (DateTime)EditValue;
                // The WinForms DateTimePicker cannot show dates before 1753-01-01 or past its
                // MaxDate, so an EditValue outside that range is displayed as the nearest limit.
                // EditValue itself keeps the date as set. DevExpress's DateEdit displays any
                // DateTime it holds.
                if (value < picker.MinDate) value = picker.MinDate;
                if (value > picker.MaxDate) value = picker.MaxDate;
                picker.Value = value;
            }
            ShowValue();
        }

        protected override void OnPropertiesChanged()
        {
            base.OnPropertiesChanged();
            if (picker == null) return;
            RepositoryItemDateEdit p = Properties;
            Guarded(delegate
            {
                picker.MinDate = p.MinValue > PickerMin ? p.MinValue : PickerMin;
                picker.MaxDate = p.MaxValue > PickerMin && p.MaxValue >= picker.MinDate ? p.MaxValue : DateTimePicker.MaximumDateTime;
                picker.Enabled = !p.ReadOnly;
            });
            UpdateInner();
        }
    }

    public class BaseSpinEdit : ButtonEdit
    {
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemBaseSpinEdit Properties { get { return (RepositoryItemBaseSpinEdit)base.Properties; } }

        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemBaseSpinEdit(); }

        // The first button is the spin button, which the hosted control shows itself.
        protected override bool ShowsButton(EditorButton button) { return base.ShowsButton(button) && button.Index != 0; }
    }

    /// <summary>A number editor on a NumericUpDown; EditValue and Value are decimals.</summary>
    public class SpinEdit : BaseSpinEdit
    {
        private const decimal Unlimited = 999999999999m;
        private NumericUpDown numeric;

        public SpinEdit() { SetEditValue(0m, true); }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemSpinEdit Properties { get { return (RepositoryItemSpinEdit)base.Properties; } }

        public decimal Value
        {
            get
            {
                object value = EditValue;
                if (value == null || value is DBNull) return 0m;
                try { return Convert.ToDecimal(value, CultureInfo.CurrentCulture); }
                catch (FormatException) { return 0m; }
            }
            set { EditValue = value; }
        }

        public override string Text
        {
            get { return numeric == null ? base.Text : numeric.Text; }
            set { EditValue = value; }
        }

        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemSpinEdit(); }

        protected override Control CreateEditControl()
        {
            numeric = new NumericUpDown { Minimum = -Unlimited, Maximum = Unlimited, ThousandsSeparator = false };
            numeric.ValueChanged += delegate
            {
                if (IsUpdatingInner) return;
                SetEditValue(numeric.Value, false);
            };
            // A typed number is the value at once (Mono's NumericUpDown keeps it as text until it validates).
            numeric.TextChanged += delegate
            {
                decimal typed;
                if (IsUpdatingInner || !decimal.TryParse(numeric.Text, NumberStyles.Number, CultureInfo.CurrentCulture, out typed)) return;
                if (typed >= numeric.Minimum && typed <= numeric.Maximum) SetEditValue(typed, false);
            };
            return numeric;
        }

        protected override void OnEditValueChanged()
        {
            base.OnEditValueChanged();
            Properties.RaiseValueChanged(this, EventArgs.Empty);
        }

        protected override void UpdateInnerControl()
        {
            if (numeric == null) return;
            decimal value = Value;
            if (value < numeric.Minimum) value = numeric.Minimum;
            if (value > numeric.Maximum) value = numeric.Maximum;
            numeric.Value = value;
        }

        protected override void OnPropertiesChanged()
        {
            base.OnPropertiesChanged();
            if (numeric == null) return;
            RepositoryItemSpinEdit p = Properties;
            Guarded(delegate
            {
                // MinValue and MaxValue both zero means no range limit, as in DevExpress. The
                // hosted NumericUpDown still needs finite bounds, though, so values are held to
                // plus or minus 999999999999. For example, setting Value to 1e13 shows and reports
                // 999999999999 once the inner control pushes its value back. DevExpress does not
                // cap the value in this case.
                bool unlimited = p.MinValue == 0m && p.MaxValue == 0m;
                numeric.Minimum = unlimited ? -Unlimited : Math.Min(p.MinValue, p.MaxValue);
                numeric.Maximum = unlimited ? Unlimited : Math.Max(p.MinValue, p.MaxValue);
                numeric.Increment = p.Increment;
                numeric.DecimalPlaces = p.IsFloatValue ? MaskDecimals(p.Mask.EditMask) : 0;
                numeric.ReadOnly = p.ReadOnly;
                numeric.InterceptArrowKeys = !p.ReadOnly;
                // Mono draws right-aligned NumericUpDown text under its spin buttons, so the number shows from the left.
                numeric.TextAlign = HorizontalAlignment.Left;
            });
            UpdateInner();
        }

        private static int MaskDecimals(string mask)
        {
            Match match = Regex.Match(mask ?? string.Empty, @"^[nNfFcCpP](\d+)$");
            return match.Success ? Math.Min(10, int.Parse(match.Groups[1].Value, CultureInfo.InvariantCulture)) : 2;
        }
    }

    /// <summary>A time editor on an up-down DateTimePicker; EditValue and Time are DateTimes.</summary>
    public class TimeEdit : BaseSpinEdit
    {
        private DateTimePicker picker;

        public TimeEdit() { SetEditValue(DateTime.Today, true); }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemTimeEdit Properties { get { return (RepositoryItemTimeEdit)base.Properties; } }

        public DateTime Time
        {
            get { return EditValue is DateTime ? (DateTime)EditValue : DateTime.MinValue; }
            set { EditValue = value; }
        }

        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemTimeEdit(); }

        protected override Control CreateEditControl()
        {
            picker = new DateTimePicker { Format = DateTimePickerFormat.Time, ShowUpDown = true };
            picker.ValueChanged += delegate
            {
                if (IsUpdatingInner) return;
                SetEditValue(picker.Value, false);
                ShowFormat();
            };
            return picker;
        }

        private void ShowFormat()
        {
            string mask = Properties.Mask.EditMask;
            if (!(EditValue is DateTime)) { picker.Format = DateTimePickerFormat.Custom; picker.CustomFormat = " "; }
            else if (string.IsNullOrEmpty(mask) || mask.Length == 1) picker.Format = DateTimePickerFormat.Time;
            else { picker.Format = DateTimePickerFormat.Custom; picker.CustomFormat = mask; }
        }

        protected override void UpdateInnerControl()
        {
            if (picker == null) return;
            if (EditValue is DateTime)
            {
                DateTime value = (DateTime)EditValue;
                if (value < picker.MinDate) value = picker.MinDate;
                picker.Value = value;
            }
            ShowFormat();
        }

        protected override void OnPropertiesChanged()
        {
            base.OnPropertiesChanged();
            if (picker == null) return;
            picker.Enabled = !Properties.ReadOnly;
            UpdateInner();
        }
    }

    /// <summary>A multi-line text editor.</summary>
    public class MemoEdit : TextEdit
    {
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemMemoEdit Properties { get { return (RepositoryItemMemoEdit)base.Properties; } }

        public string[] Lines
        {
            get { return TextBox.Lines; }
            set { EditValue = value == null ? string.Empty : string.Join(Environment.NewLine, value); }
        }

        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemMemoEdit(); }

        protected override TextBox CreateTextBox()
        {
            TextBox textBox = base.CreateTextBox();
            textBox.Multiline = true;
            textBox.AcceptsReturn = true;
            textBox.AutoSize = false;
            return textBox;
        }

        protected override void OnPropertiesChanged()
        {
            base.OnPropertiesChanged();
            if (TextBox == null) return;
            TextBox.ScrollBars = Properties.ScrollBars;
            TextBox.WordWrap = Properties.WordWrap;
            TextBox.AcceptsTab = Properties.AcceptsTab;
        }

        protected override Size DefaultSize { get { return new Size(100, 96); } }
    }

    /// <summary>A check box (or radio button, with CheckStyle Radio); EditValue is Properties.ValueChecked/ValueUnchecked.</summary>
    public class CheckEdit : BaseEdit
    {
        private CheckState lastState = CheckState.Unchecked;

        public CheckEdit()
        {
            SetInnerControl(CreateButton(false));
            SetEditValue(Properties.ValueUnchecked, true);
            OnPropertiesChanged();
        }

        public event EventHandler CheckedChanged;
        public event EventHandler CheckStateChanged;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemCheckEdit Properties { get { return (RepositoryItemCheckEdit)base.Properties; } }

        public bool Checked
        {
            get { return CheckState == CheckState.Checked; }
            set { EditValue = Properties.GetValueByState(value ? CheckState.Checked : CheckState.Unchecked); }
        }

        public CheckState CheckState
        {
            get { return Properties.GetStateByValue(EditValue); }
            set { EditValue = Properties.GetValueByState(value); }
        }

        public override string Text
        {
            get { return Properties.Caption; }
            set { Properties.Caption = value; }
        }

        public override Size CalcBestSize()
        {
            Size size = InnerControl.GetPreferredSize(Size.Empty);
            return new Size(size.Width + 4, Math.Max(size.Height, 19));
        }

        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemCheckEdit(); }

        private bool IsRadio { get { return Properties.CheckStyle == CheckStyles.Radio; } }

        private ButtonBase CreateButton(bool radio)
        {
            ButtonBase button;
            if (radio) button = new InnerRadioButton { AutoCheck = false, Owner = this };
            else button = new InnerCheckBox { AutoCheck = false, Owner = this };
            return button;
        }

        /// <summary>A click on the hosted box: radio items check, check boxes toggle; before Click is raised.</summary>
        internal void OnUserClick()
        {
            if (Properties.ReadOnly || !Enabled) return;
            if (IsRadio || Properties.RadioGroupIndex >= 0) Checked = true;
            else if (Properties.AllowGrayed)
                CheckState = CheckState == CheckState.Unchecked ? CheckState.Checked : CheckState == CheckState.Checked ? CheckState.Indeterminate : CheckState.Unchecked;
            else Checked = !Checked;
        }

        protected override void UpdateInnerControl()
        {
            CheckState state = CheckState;
            CheckBox checkBox = InnerControl as CheckBox;
            if (checkBox != null) checkBox.CheckState = state;
            RadioButton radio = InnerControl as RadioButton;
            if (radio != null) radio.Checked = state == CheckState.Checked;
        }

        protected override void OnEditValueChanged()
        {
            CheckState state = CheckState;
            if (state != lastState)
            {
                bool wasChecked = lastState == CheckState.Checked;
                lastState = state;
                if (state == CheckState.Checked && Properties.RadioGroupIndex >= 0) UncheckGroup();
                if (wasChecked != (state == CheckState.Checked))
                {
                    Properties.RaiseCheckedChanged(this, EventArgs.Empty);
                    if (CheckedChanged != null) CheckedChanged(this, EventArgs.Empty);
                }
                Properties.RaiseCheckStateChanged(this, EventArgs.Empty);
                if (CheckStateChanged != null) CheckStateChanged(this, EventArgs.Empty);
            }
            base.OnEditValueChanged();
        }

        // Check edits with the same RadioGroupIndex in one container act as one group of radio buttons.
        private void UncheckGroup()
        {
            if (Parent == null) return;
            foreach (Control control in Parent.Controls)
            {
                CheckEdit other = control as CheckEdit;
                if (other != null && other != this && other.Properties.RadioGroupIndex == Properties.RadioGroupIndex && other.Checked)
                    other.Checked = false;
            }
        }

        protected override void OnPropertiesChanged()
        {
            base.OnPropertiesChanged();
            if (InnerControl == null) return;
            if (IsRadio != (InnerControl is RadioButton)) ReplaceInnerControl(CreateButton(IsRadio));
            if (InnerControl.Text != Properties.Caption) InnerControl.Text = Properties.Caption;
            Properties.Appearance.ApplyTo(InnerControl);
            UpdateInner();
            if (Properties.AutoWidth) Width = CalcBestSize().Width;
        }

        protected override Size DefaultSize { get { return new Size(75, 19); } }

        private class InnerCheckBox : CheckBox
        {
            public CheckEdit Owner;
            protected override void OnClick(EventArgs e) { Owner.OnUserClick(); base.OnClick(e); }
        }

        private class InnerRadioButton : RadioButton
        {
            public CheckEdit Owner;
            protected override void OnClick(EventArgs e) { Owner.OnUserClick(); base.OnClick(e); }
        }
    }

    /// <summary>A group of radio buttons, one per item of Properties.Items; EditValue is the chosen item's Value.</summary>
    public class RadioGroup : BaseEdit
    {
        private readonly TableLayoutPanel panel;
        private int selectedIndex = -1;
        private int lastIndex = -1;

        public RadioGroup()
        {
            panel = new TableLayoutPanel { AutoScroll = true };
            SetInnerControl(panel);
            OnPropertiesChanged();
        }

        public event EventHandler SelectedIndexChanged;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemRadioGroup Properties { get { return (RepositoryItemRadioGroup)base.Properties; } }

        public int SelectedIndex
        {
            get
            {
                if (selectedIndex >= 0 && selectedIndex < Properties.Items.Count && Equals(Properties.Items[selectedIndex].Value, EditValue)) return selectedIndex;
                return Properties.Items.GetItemIndexByValue(EditValue);
            }
            set
            {
                selectedIndex = value;
                object newValue = value >= 0 && value < Properties.Items.Count ? Properties.Items[value].Value : null;
                if (Equals(newValue, EditValue)) { UpdateInner(); CheckIndexChanged(); }
                else EditValue = newValue;
            }
        }

        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemRadioGroup(); }

        private void CheckIndexChanged()
        {
            int index = SelectedIndex;
            if (index == lastIndex) return;
            lastIndex = index;
            if (SelectedIndexChanged != null) SelectedIndexChanged(this, EventArgs.Empty);
        }

        protected override void OnEditValueChanged()
        {
            if (selectedIndex >= 0 && selectedIndex < Properties.Items.Count && !Equals(Properties.Items[selectedIndex].Value, EditValue)) selectedIndex = -1;
            base.OnEditValueChanged();
            CheckIndexChanged();
        }

        protected override void UpdateInnerControl()
        {
            if (panel == null) return;
            int index = SelectedIndex;
            for (int i = 0; i < panel.Controls.Count; i++)
                ((RadioButton)panel.Controls[i]).Checked = i == index;
        }

        protected override void OnPropertiesChanged()
        {
            base.OnPropertiesChanged();
            if (panel == null) return;
            RadioGroupItemCollection items = Properties.Items;
            Guarded(delegate
            {
                panel.SuspendLayout();
                foreach (Control c in panel.Controls) c.Dispose();
                panel.Controls.Clear();
                int columns = Properties.Columns > 0 ? Properties.Columns : Math.Max(1, items.Count);
                panel.ColumnCount = columns;
                panel.RowCount = Math.Max(1, (items.Count + columns - 1) / columns);
                panel.ColumnStyles.Clear();
                for (int c = 0; c < columns; c++) panel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f / columns));
                for (int i = 0; i < items.Count; i++)
                {
                    int index = i;
                    RadioButton radio = new RadioButton { Text = items[i].Description, AutoCheck = false, Enabled = items[i].Enabled && !Properties.ReadOnly, AutoSize = true };
                    radio.Click += delegate { SelectedIndex = index; };
                    panel.Controls.Add(radio, i % columns, i / columns);
                }
                panel.ResumeLayout();
            });
            UpdateInner();
        }

        protected override Size DefaultSize { get { return new Size(100, 96); } }
    }

    public class PictureEdit : BaseEdit
    {
        private readonly PictureBox pictureBox;

        public PictureEdit()
        {
            pictureBox = new PictureBox();
            SetInnerControl(pictureBox);
            OnPropertiesChanged();
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemPictureEdit Properties { get { return (RepositoryItemPictureEdit)base.Properties; } }

        public Image Image
        {
            get { return EditValue as Image; }
            set { EditValue = value; }
        }

        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemPictureEdit(); }

        protected override void UpdateInnerControl()
        {
            if (pictureBox == null) return;
            Image image = EditValue as Image;
            if (image == null && EditValue is byte[])
            {
                try { image = Image.FromStream(new System.IO.MemoryStream((byte[])EditValue)); }
                catch (ArgumentException) { image = null; }
            }
            pictureBox.Image = image;
        }

        protected override void OnPropertiesChanged()
        {
            base.OnPropertiesChanged();
            if (pictureBox == null) return;
            // The DevExpress size modes map onto the fewer PictureBox modes. StretchHorizontal and
            // StretchVertical stretch along both axes here, while in DevExpress each stretches
            // along one axis only. Squeeze zooms every image to fit, so even small images are
            // enlarged, whereas DevExpress only shrinks images that do not fit. The remaining
            // modes centre the image only for MiddleCenter alignment and otherwise draw it at the
            // top left, ignoring the other alignments DevExpress honours.
            switch (Properties.SizeMode)
            {
                case PictureSizeMode.Stretch:
                case PictureSizeMode.StretchHorizontal:
                case PictureSizeMode.StretchVertical: pictureBox.SizeMode = PictureBoxSizeMode.StretchImage; break;
                case PictureSizeMode.Zoom:
                case PictureSizeMode.Squeeze: pictureBox.SizeMode = PictureBoxSizeMode.Zoom; break;
                default: pictureBox.SizeMode = Properties.PictureAlignment == ContentAlignment.MiddleCenter ? PictureBoxSizeMode.CenterImage : PictureBoxSizeMode.Normal; break;
            }
            UpdateInner();
        }
    }

    /// <summary>A colour editor: shows the colour's name and opens a ColorDialog; EditValue is a Color.</summary>
    public class ColorEdit : PopupBaseEdit
    {
        public ColorEdit() { SetEditValue(Color.Empty, true); }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemColorEdit Properties { get { return (RepositoryItemColorEdit)base.Properties; } }

        public Color Color
        {
            get { return EditValue is Color ? (Color)EditValue : EditValue is int ? Color.FromArgb((int)EditValue) : Color.Empty; }
            set { EditValue = value; }
        }

        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemColorEdit(); }

        /// <summary>
        /// The popup is a modal WinForms ColorDialog opened with its custom-colour panel expanded.
        /// DevExpress's ColorEdit shows a drop-down colour palette instead. Because the dialog
        /// blocks, Popup, the colour choice and Closed all happen within this one call. The colour
        /// changes only when the dialog ends with OK.
        /// </summary>
        public override void ShowPopup()
        {
            base.ShowPopup();
            using (ColorDialog dialog = new ColorDialog { Color = Color, FullOpen = true })
            {
                if (dialog.ShowDialog(FindForm()) == DialogResult.OK) Color = dialog.Color;
            }
            ClosePopup();
        }

        protected override void UpdateInnerControl()
        {
            base.UpdateInnerControl();
            if (TextBox == null) return;
            Color color = Color;
            TextBox.BackColor = color.IsEmpty ? SystemColors.Window : Color.FromArgb(255, color);
            TextBox.ForeColor = color.IsEmpty || color.GetBrightness() > 0.5f ? Color.Black : Color.White;
        }
    }

    public class ProgressBarControl : BaseEdit
    {
        private readonly ProgressBar progressBar;

        public ProgressBarControl()
        {
            progressBar = new ProgressBar();
            SetInnerControl(progressBar);
            SetEditValue(0, true);
            OnPropertiesChanged();
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemProgressBar Properties { get { return (RepositoryItemProgressBar)base.Properties; } }

        public int Position
        {
            get { return EditValue == null || EditValue is DBNull ? 0 : Convert.ToInt32(EditValue, CultureInfo.InvariantCulture); }
            set { EditValue = Math.Max(Properties.Minimum, Math.Min(Properties.Maximum, value)); }
        }

        public void Increment(int value) { Position += value; }
        public void PerformStep() { Position += Properties.Step; }
        public void Decrement(int value) { Position -= value; }
        public void ResetProgress() { Position = Properties.Minimum; }

        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemProgressBar(); }

        protected override void UpdateInnerControl()
        {
            if (progressBar == null) return;
            progressBar.Value = Math.Max(progressBar.Minimum, Math.Min(progressBar.Maximum, Position));
        }

        protected override void OnPropertiesChanged()
        {
            base.OnPropertiesChanged();
            if (progressBar == null) return;
            progressBar.Minimum = Math.Min(Properties.Minimum, Properties.Maximum);
            progressBar.Maximum = Math.Max(Properties.Minimum, Properties.Maximum);
            progressBar.Step = Properties.Step;
            UpdateInner();
        }

        protected override Size DefaultSize { get { return new Size(100, 18); } }
    }

    /// <summary>An editor whose drop-down shows a PopupContainerControl.</summary>
    public class PopupContainerEdit : PopupBaseEdit
    {
        private ToolStripDropDown dropDown;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemPopupContainerEdit Properties { get { return (RepositoryItemPopupContainerEdit)base.Properties; } }

        public override bool IsPopupOpen { get { return dropDown != null && dropDown.Visible; } }

        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemPopupContainerEdit(); }

        public override void ShowPopup()
        {
            PopupContainerControl control = Properties.PopupControl;
            if (control == null || IsPopupOpen) return;
            control.OwnerEdit = this;
            if (control.Width < Width) control.Width = Width;
            ToolStripControlHost host = new ToolStripControlHost(control) { AutoSize = false, Size = control.Size, Margin = Padding.Empty, Padding = Padding.Empty };
            dropDown = new ToolStripDropDown { Padding = Padding.Empty };
            dropDown.Items.Add(host);
            dropDown.Closed += delegate
            {
                host.Dispose();
                OnClosed();
            };
            control.Visible = true;
            base.ShowPopup();
            dropDown.Show(this, new Point(0, Height));
        }

        public override void ClosePopup()
        {
            if (dropDown != null && dropDown.Visible) dropDown.Close();
        }
    }

    public class PopupContainerControl : PanelControl
    {
        public PopupContainerControl() { Visible = false; }

        public PopupContainerEdit OwnerEdit { get; internal set; }
    }
}
