// Stand-in for DevExpress.XtraEditors.Repository.RepositoryItem, RepositoryItemTextEdit, RepositoryItemButtonEdit and RepositoryItemCollection.
using System;
using System.Collections;
using System.ComponentModel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>
    /// The settings and events of an editor (an editor's Properties); a grid column or tree list can hold one
    /// as its in-place editor and make an editor from it with CreateEditor().
    /// </summary>
    public class RepositoryItem : Component, ISupportInitialize
    {
        private bool readOnly;
        private int updateCount;

        public RepositoryItem()
        {
            Appearance = new AppearanceObject();
            AppearanceReadOnly = new AppearanceObject();
            AppearanceDisabled = new AppearanceObject();
            AppearanceFocused = new AppearanceObject();
            Appearance.Changed += delegate { OnPropertiesChanged(); };
            AllowFocused = true;
            AutoHeight = true;
            NullText = string.Empty;
        }

        /// <summary>Raised when a setting changes that the owning editor shows.</summary>
        public event EventHandler PropertiesChanged;
        public event EventHandler EditValueChanged;
        public event ChangingEventHandler EditValueChanging;
        public event EventHandler Enter;
        public event EventHandler Leave;

        /// <summary>The editor whose Properties this is (null for a grid column's in-place editor item).</summary>
        public BaseEdit OwnerEdit { get; internal set; }

        public AppearanceObject Appearance { get; private set; }
        public AppearanceObject AppearanceReadOnly { get; private set; }
        public AppearanceObject AppearanceDisabled { get; private set; }
        public AppearanceObject AppearanceFocused { get; private set; }
        public bool AllowFocused { get; set; }
        public bool AutoHeight { get; set; }
        public BorderStyles BorderStyle { get; set; }
        public EditValueChangedFiringMode EditValueChangedFiringMode { get; set; }
        public string Name { get; set; }
        public string NullText { get; set; }
        public object Tag { get; set; }
        public bool UseParentBackground { get; set; }
        public bool IsLoading { get; private set; }
        public bool IsLockUpdate { get { return updateCount > 0; } }

        public bool ReadOnly
        {
            get { return readOnly; }
            set { readOnly = value; OnPropertiesChanged(); }
        }

        /// <summary>The editor type this item makes (the stand-in editor class named like the item).</summary>
        public virtual string EditorTypeName { get { return "TextEdit"; } }

        /// <summary>Makes an editor that uses this item as its Properties.</summary>
        public virtual BaseEdit CreateEditor()
        {
            Type type = typeof(BaseEdit).Assembly.GetType("DevExpress.XtraEditors." + EditorTypeName) ?? typeof(TextEdit);
            BaseEdit edit = (BaseEdit)Activator.CreateInstance(type);
            edit.AssignProperties(this);
            return edit;
        }

        /// <summary>The text an editor of this item shows for the value.</summary>
        public virtual string GetDisplayText(object editValue)
        {
            if (editValue == null || editValue is DBNull) return NullText ?? string.Empty;
            return Convert.ToString(editValue);
        }

        public virtual void BeginInit() { IsLoading = true; }
        public virtual void EndInit() { IsLoading = false; OnPropertiesChanged(); }
        public virtual void BeginUpdate() { updateCount++; }
        public virtual void EndUpdate() { if (updateCount > 0) updateCount--; if (updateCount == 0) OnPropertiesChanged(); }
        public virtual void CancelUpdate() { if (updateCount > 0) updateCount--; }

        protected internal virtual void OnPropertiesChanged()
        {
            if (updateCount == 0 && PropertiesChanged != null) PropertiesChanged(this, EventArgs.Empty);
        }

        protected internal virtual void RaiseEditValueChanged(object sender, EventArgs e)
        {
            if (EditValueChanged != null) EditValueChanged(sender, e);
        }

        protected internal virtual void RaiseEditValueChanging(object sender, ChangingEventArgs e)
        {
            if (EditValueChanging != null) EditValueChanging(sender, e);
        }

        protected internal virtual void RaiseEnter(object sender, EventArgs e) { if (Enter != null) Enter(sender, e); }
        protected internal virtual void RaiseLeave(object sender, EventArgs e) { if (Leave != null) Leave(sender, e); }
    }

    public class RepositoryItemTextEdit : RepositoryItem
    {
        private int maxLength;
        private char passwordChar;
        private bool useSystemPasswordChar;

        public RepositoryItemTextEdit() { Mask = new MaskProperties(); }

        public MaskProperties Mask { get; private set; }
        public System.Windows.Forms.CharacterCasing CharacterCasing { get; set; }
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
        public FormatInfo EditFormat { get; } = new FormatInfo();
        public int MaxLength { get { return maxLength; } set { maxLength = value; OnPropertiesChanged(); } }
        public char PasswordChar { get { return passwordChar; } set { passwordChar = value; OnPropertiesChanged(); } }
        public bool UseSystemPasswordChar { get { return useSystemPasswordChar; } set { useSystemPasswordChar = value; OnPropertiesChanged(); } }

        public override string GetDisplayText(object editValue)
        {
            if (editValue == null || editValue is DBNull) return NullText ?? string.Empty;
            return DisplayFormat.Format(editValue);
        }
    }

    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        private TextEditStyles textEditStyle;

        public RepositoryItemButtonEdit()
        {
            Buttons = new EditorButtonCollection();
            Buttons.Changed += delegate { OnPropertiesChanged(); };
            EditorButton button = CreateDefaultButton();
            if (button != null)
            {
                button.IsDefaultButton = true;
                Buttons.Add(button);
            }
        }

        public event ButtonPressedEventHandler ButtonClick;
        public event ButtonPressedEventHandler ButtonPressed;

        public override string EditorTypeName { get { return "ButtonEdit"; } }
        public EditorButtonCollection Buttons { get; private set; }
        public TextEditStyles TextEditStyle { get { return textEditStyle; } set { textEditStyle = value; OnPropertiesChanged(); } }

        protected virtual EditorButton CreateDefaultButton() { return new EditorButton(ButtonPredefines.Ellipsis); }

        public override void BeginInit() { base.BeginInit(); Buttons.Initializing = true; }
        public override void EndInit() { Buttons.Initializing = false; base.EndInit(); }

        protected internal virtual void RaiseButtonPressed(object sender, ButtonPressedEventArgs e) { if (ButtonPressed != null) ButtonPressed(sender, e); }
        protected internal virtual void RaiseButtonClick(object sender, ButtonPressedEventArgs e) { if (ButtonClick != null) ButtonClick(sender, e); }
    }

    /// <summary>The repository items of a grid or tree list.</summary>
    public class RepositoryItemCollection : CollectionBase
    {
        public RepositoryItem this[int index] { get { return (RepositoryItem)List[index]; } }
        public int Add(RepositoryItem item) { return List.Add(item); }
        public void AddRange(RepositoryItem[] items) { foreach (RepositoryItem item in items) List.Add(item); }
        public void Remove(RepositoryItem item) { List.Remove(item); }
        public bool Contains(RepositoryItem item) { return List.Contains(item); }
        public int IndexOf(RepositoryItem item) { return List.IndexOf(item); }
    }
}
