// Stand-in for DevExpress.XtraEditors.BaseControl, BaseStyleControl, BaseEdit, TextEdit and ButtonEdit: editors hosting a WinForms control.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public enum ImageLocation { Default, TopCenter, TopLeft, TopRight, MiddleCenter, MiddleLeft, MiddleRight, BottomCenter, BottomLeft, BottomRight }

    public class BaseControl : Control
    {
        private SuperToolTip superTip;

        public BaseControl()
        {
            LookAndFeel = new UserLookAndFeel(this);
        }

        public UserLookAndFeel LookAndFeel { get; private set; }

        /// <summary>The layout control whose look the control takes; the stand-in only keeps it.</summary>
        public object StyleController { get; set; }

        public SuperToolTip SuperTip
        {
            get { return superTip; }
            set { superTip = value; SuperToolTip.Attach(this, value); }
        }

        public virtual Size CalcBestSize() { return GetPreferredSize(Size.Empty); }
    }

    public class BaseStyleControl : BaseControl
    {
        public BaseStyleControl()
        {
            Appearance = new AppearanceObject();
            Appearance.Changed += delegate { OnAppearanceChanged(); };
        }

        public AppearanceObject Appearance { get; private set; }

        protected virtual void OnAppearanceChanged()
        {
            Appearance.ApplyTo(this);
            Invalidate();
        }
    }

    /// <summary>
    /// An editor: holds EditValue, shows it in a hosted WinForms control and raises EditValueChanging/EditValueChanged
    /// (also through Properties) when the value changes from code or from the user.
    /// </summary>
    public class BaseEdit : BaseControl
    {
        private static ErrorProvider errorProvider;
        private RepositoryItem properties;
        private object editValue;
        private int innerUpdate;
        private Control innerControl;
        private string errorText = string.Empty;

        public BaseEdit()
        {
            AssignProperties(CreateRepositoryItem());
            TabStop = true;
        }

        public event EventHandler EditValueChanged;
        public event ChangingEventHandler EditValueChanging;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public RepositoryItem Properties { get { return properties; } }

        public virtual string EditorTypeName { get { return GetType().Name; } }
        public bool AutoSizeInLayoutControl { get; set; }
        public bool IsModified { get; set; }
        /// <summary>
        /// EnterMoveNextControl is only stored here, and nothing moves focus on Enter. DevExpress
        /// editors go to the next control when it is true.
        /// </summary>
        public virtual bool EnterMoveNextControl { get; set; }

        public virtual object EditValue
        {
            get { return editValue; }
            set { SetEditValue(value, true); }
        }

        public object OldEditValue { get; private set; }

        public override string Text
        {
            get { return GetEditText(); }
            set { EditValue = value; }
        }

        /// <summary>
        /// The error is shown through one WinForms ErrorProvider shared by all editors, with its
        /// icon beside the control. DevExpress editors draw the error icon inside themselves.
        /// </summary>
        public string ErrorText
        {
            get { return errorText; }
            set
            {
                errorText = value ?? string.Empty;
                if (errorProvider == null) errorProvider = new ErrorProvider { BlinkStyle = ErrorBlinkStyle.NeverBlink };
                errorProvider.SetError(this, errorText);
            }
        }

        /// <summary>Raises Validating and Validated as leaving the editor would; false when a handler cancels.</summary>
        public virtual bool DoValidate()
        {
            CancelEventArgs e = new CancelEventArgs();
            OnValidating(e);
            if (e.Cancel) return false;
            OnValidated(EventArgs.Empty);
            return true;
        }

        public virtual void Reset() { EditValue = null; }

        public virtual void SelectAll() { }

        internal void AssignProperties(RepositoryItem item)
        {
            if (properties != null) properties.PropertiesChanged -= Properties_PropertiesChanged;
            properties = item;
            if (item.OwnerEdit == null) item.OwnerEdit = this;
            item.PropertiesChanged += Properties_PropertiesChanged;
            if (innerControl != null) OnPropertiesChanged();
        }

        private void Properties_PropertiesChanged(object sender, EventArgs e) { OnPropertiesChanged(); }

        protected virtual RepositoryItem CreateRepositoryItem() { return new RepositoryItem(); }

        protected Control InnerControl { get { return innerControl; } }

        protected bool IsUpdatingInner { get { return innerUpdate > 0; } }

        /// <summary>Hosts the WinForms control that shows the value; its text, keys and clicks are the editor's.</summary>
        protected void SetInnerControl(Control control)
        {
            innerControl = control;
            control.Dock = DockStyle.Fill;
            Controls.Add(control);
            control.TextChanged += delegate { OnTextChanged(EventArgs.Empty); };
            // Mono sizes some hosted controls again when their handle is made; lay them out anew.
            control.HandleCreated += delegate { if (IsHandleCreated) BeginInvoke(new MethodInvoker(PerformLayout)); };
            control.KeyDown += delegate(object s, KeyEventArgs e) { OnKeyDown(e); };
            control.KeyUp += delegate(object s, KeyEventArgs e) { OnKeyUp(e); };
            control.KeyPress += delegate(object s, KeyPressEventArgs e) { OnKeyPress(e); };
            control.Click += delegate(object s, EventArgs e) { OnClick(e); };
            control.DoubleClick += delegate(object s, EventArgs e) { OnDoubleClick(e); };
            control.MouseDown += delegate(object s, MouseEventArgs e) { OnMouseDown(e); };
            control.MouseUp += delegate(object s, MouseEventArgs e) { OnMouseUp(e); };
        }

        /// <summary>Puts another hosted control in place of the current one.</summary>
        protected void ReplaceInnerControl(Control control)
        {
            Control old = innerControl;
            if (old != null)
            {
                Controls.Remove(old);
                old.Dispose();
            }
            SetInnerControl(control);
            control.BringToFront();
        }

        /// <summary>Sets the value; updateInner is false when the hosted control already shows it (the user changed it).</summary>
        protected bool SetEditValue(object value, bool updateInner)
        {
            if (Equals(editValue, value))
            {
                if (updateInner) UpdateInner();
                return true;
            }
            ChangingEventArgs args = new ChangingEventArgs(editValue, value);
            OnEditValueChanging(args);
            if (args.Cancel)
            {
                UpdateInner();
                return false;
            }
            OldEditValue = editValue;
            editValue = args.NewValue;
            IsModified = true;
            if (updateInner || !Equals(args.NewValue, value)) UpdateInner();
            OnEditValueChanged();
            return true;
        }

        /// <summary>Runs an action on the hosted control without taking its change events for the user's.</summary>
        protected void Guarded(Action action)
        {
            innerUpdate++;
            try { action(); }
            finally { innerUpdate--; }
        }

        protected void UpdateInner()
        {
            if (innerControl == null) return;
            innerUpdate++;
            try { UpdateInnerControl(); }
            finally { innerUpdate--; }
        }

        /// <summary>Shows EditValue in the hosted control.</summary>
        protected virtual void UpdateInnerControl() { }

        protected virtual string GetEditText()
        {
            if (editValue == null || editValue is DBNull) return string.Empty;
            return properties.GetDisplayText(editValue);
        }

        protected virtual void OnEditValueChanging(ChangingEventArgs e)
        {
            properties.RaiseEditValueChanging(this, e);
            if (EditValueChanging != null) EditValueChanging(this, e);
        }

        protected virtual void OnEditValueChanged()
        {
            properties.RaiseEditValueChanged(this, EventArgs.Empty);
            if (EditValueChanged != null) EditValueChanged(this, EventArgs.Empty);
        }

        /// <summary>Shows the settings of Properties in the hosted control.</summary>
        protected virtual void OnPropertiesChanged()
        {
            if (innerControl == null) return;
            properties.Appearance.ApplyTo(innerControl);
        }

        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);
            properties.RaiseEnter(this, e);
        }

        protected override void OnLeave(EventArgs e)
        {
            base.OnLeave(e);
            properties.RaiseLeave(this, e);
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            if (innerControl != null && innerControl.CanFocus) innerControl.Focus();
        }

        protected override Size DefaultSize { get { return new Size(100, 20); } }
    }

    public class TextEdit : BaseEdit
    {
        public TextEdit()
        {
            Control edit = CreateEditControl();
            TextBox = edit as TextBox;
            SetInnerControl(edit);
            if (TextBox != null) TextBox.TextChanged += TextBox_TextChanged;
            OnPropertiesChanged();
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemTextEdit Properties { get { return (RepositoryItemTextEdit)base.Properties; } }

        /// <summary>The hosted text box (the stand-in's MaskBox).</summary>
        [Browsable(false)]
        public TextBox TextBox { get; private set; }

        public TextBox MaskBox { get { return TextBox; } }
        public int SelectionStart { get { return TextBox == null ? 0 : TextBox.SelectionStart; } set { if (TextBox != null) TextBox.SelectionStart = value; } }
        public int SelectionLength { get { return TextBox == null ? 0 : TextBox.SelectionLength; } set { if (TextBox != null) TextBox.SelectionLength = value; } }
        public string SelectedText { get { return TextBox == null ? string.Empty : TextBox.SelectedText; } set { if (TextBox != null) TextBox.SelectedText = value; } }

        public void Undo() { if (TextBox != null) TextBox.Undo(); }
        public override void SelectAll() { if (TextBox != null) TextBox.SelectAll(); }
        public void DeselectAll() { if (TextBox != null) TextBox.DeselectAll(); }
        public void Copy() { if (TextBox != null) TextBox.Copy(); }
        public void Paste() { if (TextBox != null) TextBox.Paste(); }
        public void Cut() { if (TextBox != null) TextBox.Cut(); }

        public override string Text
        {
            get { return TextBox != null ? TextBox.Text : GetEditText(); }
            set { EditValue = value; }
        }

        /// <summary>The control that shows the value: a text box, or a combo box, picker or up-down in the editors built on those.</summary>
        protected virtual Control CreateEditControl() { return CreateTextBox(); }

        protected virtual TextBox CreateTextBox() { return new TextBoxMaskBox { BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle }; }

        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemTextEdit(); }

        protected virtual bool TextEditable { get { return true; } }

        private void TextBox_TextChanged(object sender, EventArgs e)
        {
            if (IsUpdatingInner) return;
            // What the user types becomes the value.
            SetEditValue(TextBox.Text, false);
        }

        protected override void UpdateInnerControl()
        {
            if (TextBox == null) return;
            string text = GetEditText();
            if (TextBox.Text != text) TextBox.Text = text;
        }

        protected override void OnPropertiesChanged()
        {
            base.OnPropertiesChanged();
            if (TextBox == null) return;
            RepositoryItemTextEdit p = Properties;
            // A MaxLength of zero caps the text at 32767 characters here, the WinForms text box
            // default. In DevExpress, zero means no limit.
            TextBox.MaxLength = p.MaxLength > 0 ? p.MaxLength : 32767;
            TextBox.PasswordChar = p.PasswordChar;
            TextBox.UseSystemPasswordChar = p.UseSystemPasswordChar;
            TextBox.ReadOnly = p.ReadOnly || !TextEditable;
            TextBox.CharacterCasing = p.CharacterCasing;
            switch (p.Appearance.TextOptions.HAlignment)
            {
                case HorzAlignment.Far: TextBox.TextAlign = HorizontalAlignment.Right; break;
                case HorzAlignment.Center: TextBox.TextAlign = HorizontalAlignment.Center; break;
                default: TextBox.TextAlign = HorizontalAlignment.Left; break;
            }
        }
    }

    /// <summary>A text editor with buttons at its side; a click on one raises ButtonPressed and ButtonClick.</summary>
    public class ButtonEdit : TextEdit
    {
        private readonly FlowLayoutPanel buttonPanel;

        public ButtonEdit()
        {
            buttonPanel = new FlowLayoutPanel { Dock = DockStyle.Right, AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink, WrapContents = false, Margin = Padding.Empty, Padding = Padding.Empty };
            Controls.Add(buttonPanel);
            BuildButtons();
        }

        public event ButtonPressedEventHandler ButtonClick;
        public event ButtonPressedEventHandler ButtonPressed;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemButtonEdit Properties { get { return (RepositoryItemButtonEdit)base.Properties; } }

        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemButtonEdit(); }

        protected override bool TextEditable { get { return Properties.TextEditStyle == TextEditStyles.Standard; } }

        /// <summary>Clicks the button as a user would.</summary>
        public void PerformClick(EditorButton button)
        {
            if (button == null || !button.Enabled) return;
            OnClickButton(button);
        }

        protected virtual void OnClickButton(EditorButton button)
        {
            ButtonPressedEventArgs e = new ButtonPressedEventArgs(button);
            Properties.RaiseButtonPressed(this, e);
            RaiseButtonPressed(e);
            Properties.RaiseButtonClick(this, e);
            RaiseButtonClick(e);
        }

        protected void RaiseButtonPressed(ButtonPressedEventArgs e) { if (ButtonPressed != null) ButtonPressed(this, e); }
        protected void RaiseButtonClick(ButtonPressedEventArgs e) { if (ButtonClick != null) ButtonClick(this, e); }

        /// <summary>False for buttons the hosted control shows itself (a combo box's drop-down arrow).</summary>
        protected virtual bool ShowsButton(EditorButton button) { return button.Visible; }

        protected override void OnPropertiesChanged()
        {
            base.OnPropertiesChanged();
            BuildButtons();
        }

        private void BuildButtons()
        {
            if (buttonPanel == null) return;
            buttonPanel.SuspendLayout();
            foreach (Control c in buttonPanel.Controls) c.Dispose();
            buttonPanel.Controls.Clear();
            int height = Math.Max(16, Height - 2);
            foreach (EditorButton editorButton in Properties.Buttons)
            {
                if (!ShowsButton(editorButton)) continue;
                EditorButton current = editorButton;
                Button button = new SideButton
                {
                    Caption = current.DisplayText,
                    Image = current.Image,
                    Enabled = current.Enabled && !Properties.ReadOnly,
                    Margin = Padding.Empty,
                    Padding = Padding.Empty,
                    FlatStyle = FlatStyle.Standard,
                    Size = new Size(current.Width > 0 ? current.Width : Math.Max(height, current.Image == null ? TextRenderer.MeasureText(current.DisplayText, Font).Width + 8 : current.Image.Width + 6), height),
                    TabStop = false,
                    Tag = current
                };
                button.Click += delegate { PerformClick(current); };
                SuperToolTip.Attach(button, current.SuperTip);
                buttonPanel.Controls.Add(button);
            }
            buttonPanel.Visible = buttonPanel.Controls.Count > 0;
            buttonPanel.ResumeLayout();
        }

        /// <summary>A small side button that draws its caption itself (it stays readable when the button is low).</summary>
        private class SideButton : Button
        {
            public string Caption { get; set; }

            protected override void OnPaint(PaintEventArgs e)
            {
                base.OnPaint(e);
                if (Image == null && !string.IsNullOrEmpty(Caption))
                    TextRenderer.DrawText(e.Graphics, Caption, Font, ClientRectangle, Enabled ? ForeColor : SystemColors.GrayText,
                        TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.NoPrefix | TextFormatFlags.NoPadding);
            }
        }
    }
}
