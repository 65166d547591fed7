/*
 * Builds and arranges a DevExpress DataLayoutControl for one data type, driven by per-property
 * display info that the column information manager looks up by bound field name. InitializeLayout
 * runs a fixed sequence inside BeginUpdate/EndUpdate: it retrieves the fields, fills the column
 * info, and inserts injected user controls into empty groups. It then moves bound items into
 * groups or tab pages, swaps editors according to EditorType, and sets captions, padding, sizes
 * and, optionally, validation rules. The methods share the column information manager,
 * dataTypeToDisplay (set by InitializeLayout) and a tabbed group created lazily on the first tab.
 * Handlers attached to replacement controls are recorded so that Release can detach them and hand
 * the manager back to the factory.
 */
namespace DorsaVo.Common.Ux
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Linq;
    using System.Reflection;
    using System.Windows.Forms;
    using DevExpress.Data.Filtering;
    using DevExpress.Utils;
    using DevExpress.XtraDataLayout;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraEditors.DXErrorProvider;
    using DevExpress.XtraLayout;
    using DevExpress.XtraLayout.Customization;
    using DevExpress.XtraLayout.Utils;
    using DevExpress.Xpo;
    using Interface;
    using Interface.Ux;
    using Data.Ux;
    using Services;
    using Tools;
    using Padding = DevExpress.XtraLayout.Utils.Padding;
    // ReSharper disable CSharpWarnings::CS1591
    public class UxLayoutDisplayManager<T, D, A> where T : ColumnInformationManager<D, A>
                                                 where D : DataPropertyInfo
                                                 where A : XpoDataPropertyUxAttribute
    {
        /// <summary>
        /// A single space, used in two places: it is appended after explicit captions, and it is
        /// the whole caption of CheckEdit items, whose real caption is moved onto the control
        /// itself.
        /// </summary>
        private const string spaceString = " ";
        /// <summary>
        /// Holds the display info for each property, keyed by field name and filled by
        /// InitializeLayout through FillColumnInformation; GetFieldMaxLength(string) returns 0
        /// while it holds no entries.
        /// </summary>
        private T columnInformationManager;
        private ILocalization localization;
        /// <summary>
        /// Created only when the persistence layer exposes a data layer, and stays null otherwise;
        /// lookup data loading and the lookup Add button both use it.
        /// </summary>
        private Session lookupSession;
        /// <summary>
        /// Set by InitializeLayout; tab and group captions are localized in the scope of this type,
        /// and required-field rules are looked up for it.
        /// </summary>
        private Type dataTypeToDisplay;
        /// <summary>
        /// Created by GetLayoutTab the first time a property names a tab, then reused for every
        /// later tab page; it stays null when no property is tabbed.
        /// </summary>
        private TabbedControlGroup tabbedGroup;

        /// <summary>
        /// Takes the column information manager from the creation factory; Release hands that same
        /// instance back, so the two calls pair up over the manager's lifetime.
        /// </summary>
        [Inject]
        public UxLayoutDisplayManager(ILocalization localization)
        {
            this.localization = localization;

            this.UseDimensionNameForCaptions = false;

            // The same data-layer check is repeated in GetReplacementControl, so lookup editors
            // are only built when this session exists.
            if (Services.DataAccess.Singleton.PersistenceLayer().DataLayer != null)
            {
                this.lookupSession = new Session(Services.DataAccess.Singleton.PersistenceLayer().DataLayer);
            }

            this.columnInformationManager = CreationFactory.Factory.Get<T>();
            this.EventHandlers = new List<UxLayoutDisplayManagerEventHandlerInfo>();
        }

        /// <summary>
        /// Null until a tabbed property has been placed during InitializeLayout.
        /// </summary>
        public TabbedControlGroup TabbedGroup
        {
            get
            {
                return this.tabbedGroup;
            }
        }

        /// <summary>
        /// When true, SetSpecialItemCaptions takes captions from a DimensionName property of the
        /// display info, and SetLayoutControlSizes stops overwriting captions with the plain
        /// caption text.
        /// </summary>
        public bool UseDimensionNameForCaptions { get; set; }

        /// <summary>
        /// Every event attachment this manager makes or is asked to make, kept so that Release can
        /// undo them in reverse order.
        /// </summary>
        private List<UxLayoutDisplayManagerEventHandlerInfo> EventHandlers { get; set; }

        /// <summary>
        /// Attaches a caller's delegate to the named event of the control bound to fieldName, and
        /// records the attachment so Release detaches it. If no control is bound to that field, it
        /// returns without doing anything. The event is found by reflection on the control's
        /// runtime type, so eventName must match a public event name exactly.
        /// </summary>
        public void AddEventHandler(string fieldName, string eventName, DataLayoutControl dataLayoutControl, Delegate eventMethodInfo)
        {
            Control targetControl = XtraLayoutHelper.GetControlByFieldName(fieldName, dataLayoutControl);
            if (targetControl == null)
            {
                return;
            }

            EventInfo eventInfo = targetControl.GetType().GetEvent(eventName);
            if (targetControl != null)
            {
                eventInfo.AddEventHandler(targetControl, eventMethodInfo);
            }

            // The recorded handler type is the delegate's own runtime type, not the event's
            // declared handler type.
            Type eventHandlerType = eventMethodInfo.GetType();
            AddEventHandler(targetControl, eventInfo, eventHandlerType, eventMethodInfo);
        }

        /// <summary>
        /// Stores one attachment; the entry keeps references to the control and the delegate until
        /// Release removes it.
        /// </summary>
        private void AddEventHandler(Control control, EventInfo eventInfo, Type eventHandlerType, Delegate eventHandler)
        {
            this.EventHandlers.Add(new UxLayoutDisplayManagerEventHandlerInfo(control, eventInfo, eventHandlerType, eventHandler));
        }

        /// <summary>
        /// Detaches every recorded handler and then returns the column information manager to the
        /// factory. Walking from the last index down lets RemoveAt drop each entry without shifting
        /// the entries still to be visited.
        /// </summary>
        public void Release()
        {
            for(int i = this.EventHandlers.Count - 1; i >= 0; i--)
            {
                UxLayoutDisplayManagerEventHandlerInfo eventHandlerInfo = this.EventHandlers[i];
               eventHandlerInfo.EventInfo.RemoveEventHandler(eventHandlerInfo.Control, eventHandlerInfo.EventHandler);
                this.EventHandlers.RemoveAt(i);
            }

            CreationFactory.Factory.Release(this.columnInformationManager);
        }


        /// <summary>
        /// Same pipeline with no validation provider, so the validation step is skipped.
        /// </summary>
        public void InitializeLayout(Type type, DataLayoutControl layoutControl)
        {
            this.InitializeLayout(type, layoutControl, null);
        }

        /// <summary>
        /// Main entry point; type and layoutControl must not be null. The steps below depend on
        /// each other's results, so their order matters.
        /// </summary>
        public void InitializeLayout(Type type, DataLayoutControl layoutControl, QpDXValidationProvider dxValidationProvider)
        {
            GuardAgainst.ArgumentIsNull(type, "type");
            GuardAgainst.ArgumentIsNull(layoutControl, "layoutControl");

            this.dataTypeToDisplay = type;

            // Suspends layout recalculation while items are moved, replaced and resized; the
            // finally block ensures EndUpdate runs even if a step throws.
            layoutControl.BeginUpdate();
            try
            {
                // ForceInitialize followed by RetrieveFields creates one layout item per bindable
                // field of the data source, and each later step walks those items.
                layoutControl.ForceInitialize();
                layoutControl.RetrieveFields();

                // Must run before everything below, because every later step looks up display info
                // by field name.
                columnInformationManager.FillColumnInformation(type);
                // Runs before bound items are moved, so freshly created groups are still empty.
                // With two injected properties aimed at the same group, only the first one
                // processed is added, because the group then already has an item.
                AddTypeSpecificLayoutGroupControls(type, layoutControl);
                this.SetItemLayoutGroup(layoutControl);
                // Sets "Caption:" texts and replaces editors. The size step afterwards may rewrite
                // those captions again, for example "Name:" becomes "Name " when the display
                // caption is "Name".
                this.SetLayoutControlTypes(layoutControl);
                this.SetLayoutPadding(layoutControl);
                this.SetLayoutControlSizes(layoutControl, type);

                // Validation comes last so that rules attach to the replacement controls rather
                // than to the disposed originals.
                if (dxValidationProvider != null)
                {
                    this.SetValidationRules(layoutControl, dxValidationProvider);
                }

                // Selects the first tab after pages may have been inserted and reordered by
                // GetLayoutTab.
                if (this.tabbedGroup != null && this.tabbedGroup.TabPages.Count > 0)
                {
                    this.tabbedGroup.SelectedTabPageIndex = 0;
                }
            }
            finally
            {
                layoutControl.EndUpdate();
            }

        }

        /// <summary>
        /// For each public property whose display info names an InjectUserControlType, it creates
        /// that user control and places it, with its caption hidden, in the property's group or tab
        /// page. A property with no group and no real tab (blank or the details tab) is skipped, as
        /// is a target group that already contains items.
        /// </summary>
        private void AddTypeSpecificLayoutGroupControls(Type type, DataLayoutControl layoutControl)
        {
            PropertyInfo[] infos = type.GetProperties();
            foreach (var info in infos)
            {
                D dataPropDisplayInfo;
                // The boolean result is unused; the null check on the out value decides whether
                // display info exists.
                bool r = columnInformationManager.TryGetColumnDisplayInfo(info.Name, out dataPropDisplayInfo);
                if (dataPropDisplayInfo != null && dataPropDisplayInfo.InjectUserControlType != null)
                {
                    if (string.IsNullOrEmpty(dataPropDisplayInfo.LayoutGroup))
                    {
                        if (!IsTabbed(dataPropDisplayInfo.LayoutTab)) continue;
                    }

                    var layoutGroup = GetLayoutControlGroup(layoutControl, dataPropDisplayInfo.LayoutTab, dataPropDisplayInfo.LayoutGroup, dataPropDisplayInfo.LayoutTabIndex);
                    if (layoutGroup == null || layoutGroup.Items.Count > 0) continue;

                    XtraUserControl ucItem = this.GetInjectUserControl(dataPropDisplayInfo);
                    if (ucItem == null) continue;
                    LayoutControlItem ucContainer = new LayoutControlItem(layoutGroup);
                    ucContainer.TextVisible = false;
                    ucContainer.Control = ucItem;
                    // Copies the root's caption alignment so the injected item matches the rest of
                    // the layout.
                    ucContainer.AppearanceItemCaption.TextOptions.HAlignment = layoutControl.Root.AppearanceItemCaption.TextOptions.HAlignment;
                    LayoutControlItem addedItem = layoutGroup.AddItem(ucContainer);
                }
            }
        }

        /// <summary>
        /// Standalone item setup: applies padding and a maximum size from maxLength, and leaves the
        /// caption untouched because the caption text is empty.
        /// </summary>
        public void InitializeLayoutControlItem(LayoutControlItem item, int maxLength)
        {
            this.InitializeLayoutControlItem(item, maxLength, string.Empty);
        }

        public void InitializeLayoutControlItem(LayoutControlItem item, Type dataType, string propertyName)
        {
            this.InitializeLayoutControlItem(item, dataType, propertyName, string.Empty);
        }

        public void InitializeLayoutControlItem(LayoutControlItem item, int maxLength, string captionText)
        {
            this.SetLayoutPadding(item);
            this.SetLayoutControlSizes(item, maxLength, captionText);
        }

        /// <summary>
        /// dataType must derive from XPBaseObject. The display info's MaxLength wins; a result of 0
        /// falls back to reflection on dataType. For example, display info MaxLength 0 with a
        /// property marked Size(50) gives 50.
        /// </summary>
        public void InitializeLayoutControlItem(LayoutControlItem item, Type dataType, string propertyName, string captionText)
        {
            GuardAgainst.ArgumentIsNotDescendantOfType(dataType, typeof (XPBaseObject), "dataType");
            int maxLength = this.GetFieldMaxLength(propertyName);
            if (maxLength == 0)
            {
                maxLength = this.GetFieldMaxLength(dataType, propertyName);
            }
            this.InitializeLayoutControlItem(item, maxLength, captionText);
        }

        /// <summary>
        /// Returns the XPO SizeAttribute size if present, otherwise a default width for numeric
        /// property types, otherwise 0; it also returns 0 when no such property exists. Size takes
        /// precedence even for numeric properties.
        /// </summary>
        private int GetFieldMaxLength(Type dataType, string propertyName)
        {
            int result = 0;
            PropertyInfo property = dataType.GetProperty(propertyName);
            if (property != null)
            {
                var xpoSize = ReflectionHelper.GetFirstAttribute<SizeAttribute>(property);

                if (xpoSize != null)
                {
                    result = xpoSize.Size;
                }
                else if (TypeHelper.IsNumeric(property.PropertyType))
                {
                    result = TypeHelper.GetDefaultNumericFieldWidth(property.PropertyType);
                }
            }
            return result;
        }

        /// <summary>
        /// Returns the display info's MaxLength, or 0 when the manager is empty or has no entry for
        /// the name.
        /// </summary>
        private int GetFieldMaxLength(string propertyName)
        {
            int result = 0;
            if (this.columnInformationManager.Count == 0)
            {
                return result;
            }

            D dataPropDisplayInfo;
            bool r = columnInformationManager.TryGetColumnDisplayInfo(propertyName, out dataPropDisplayInfo);
            if (dataPropDisplayInfo != null)
            {
                result = dataPropDisplayInfo.MaxLength;
            }
            return result;
        }

        /// <summary>
        /// Instantiates the helper type through its parameterless constructor and asks it for the
        /// control. The type must implement IInjectableUserControlHelper or the cast throws
        /// InvalidCastException.
        /// </summary>
        private XtraUserControl GetInjectUserControl(D columnDisplayInfo)
        {
            XtraUserControl ucItem = null;
            IInjectableUserControlHelper helper = (IInjectableUserControlHelper)Activator.CreateInstance(columnDisplayInfo.InjectUserControlType);
            if (helper != null) ucItem = helper.GetUserControl();
            return ucItem;
        }


        /// <summary>
        /// Fills the combo from a new instance of EnumLookupType and disables free text entry, so
        /// only the listed items can be chosen.
        /// </summary>
        private void AddComboBoxEditHelperToControl(ComboBoxEdit comboBoxEdit, D columnDisplayInfo)
        {
            // ReSharper disable UseObjectOrCollectionInitializer
            // Collection initializer breaks no-reflection
            IEnumLookup enumLookup = (IEnumLookup)Activator.CreateInstance(columnDisplayInfo.EnumLookupType);

            comboBoxEdit.Properties.Items.AddRange(enumLookup.GetLookupItems());
            comboBoxEdit.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            // ReSharper restore UseObjectOrCollectionInitializer
        }

        /// <summary>
        /// If the helper type implements ILookup, its GetData result becomes the source; because of
        /// "as", a result that is not an IList becomes null. Otherwise the helper is cast through
        /// ILookupEditHelper to INameIDLookup and loads its objects through the lookup session.
        /// </summary>
        private void AddLookupEditHelperToControl(LookUpEdit lookupEdit, D columnDisplayInfo)
        {
            var lookupEditDataSource = typeof(ILookup).IsAssignableFrom(columnDisplayInfo.LookupEditHelper.LookupEditHelperType)
                ? ((ILookup)Activator.CreateInstance(columnDisplayInfo.LookupEditHelper.LookupEditHelperType)).GetData() as IList
                : ((INameIDLookup<BaseLookupItem>)(ILookupEditHelper<BaseLookupItem>)Activator.CreateInstance(columnDisplayInfo.LookupEditHelper.LookupEditHelperType)).GetLookupObjects(this.lookupSession);

            // ReSharper disable UseObjectOrCollectionInitializer
            // Collection initializer breaks no-reflection
            lookupEdit.Properties.DataSource = lookupEditDataSource;
            // DisplayMember and ValueMember must name properties of the source items; a single
            // column shows the display member.
            lookupEdit.Properties.DisplayMember = columnDisplayInfo.LookupEditHelper.LookupEditDisplayMember;
            lookupEdit.Properties.ValueMember = columnDisplayInfo.LookupEditHelper.LookupEditValueMember;
            LookUpColumnInfoCollection lookupLookupColumnInfoItems = lookupEdit.Properties.Columns;
            lookupLookupColumnInfoItems.Add(new LookUpColumnInfo(columnDisplayInfo.LookupEditHelper.LookupEditDisplayMember));
            lookupEdit.Properties.ShowHeader = false;
            lookupEdit.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            // With typing disabled and header hidden, autocomplete searches column 0, which is the
            // display member column added above. Null input is refused, and a value of the wrong
            // type raises an exception instead of being ignored.
            lookupEdit.Properties.SearchMode = SearchMode.AutoComplete;
            lookupEdit.Properties.ThrowExceptionOnInvalidLookUpEditValueType = true;
            lookupEdit.Properties.AutoSearchColumnIndex = 0;
            lookupEdit.Properties.AllowNullInput = DefaultBoolean.False;
            // ReSharper restore UseObjectOrCollectionInitializer
        }

        /// <summary>
        /// Only items with a binding and non-injected display info are sized. The length comes from
        /// the display info, or from the XPO Size attribute or numeric default on the type when
        /// that is 0; the display caption is then applied.
        /// </summary>
        private void InitializeDataLayoutControlItem(LayoutControlItem item, Type type)
        {
            if (item.Control.DataBindings.Count > 0)
            {
                string fieldName = item.Control.DataBindings[0].BindingMemberInfo.BindingField;
                D dataPropDisplayInfo;
                columnInformationManager.TryGetColumnDisplayInfo(fieldName, out dataPropDisplayInfo);
                if (dataPropDisplayInfo != null && dataPropDisplayInfo.InjectUserControlType == null)
                {
                    int maxLength = dataPropDisplayInfo.MaxLength;
                    if (maxLength == 0)
                    {
                        maxLength = this.GetFieldMaxLength(type, fieldName);
                    }
                    this.InitializeLayoutControlItem(item, maxLength, dataPropDisplayInfo.Caption);
                }
            }



        }

        /// <summary>
        /// Lets the helper create a new item through the lookup session; when it returns null
        /// nothing changes. Otherwise the item is appended to the editor's source, which must be a
        /// List&lt;BaseLookupItem&gt; for the cast to succeed, located by its "ID" row, and
        /// selected.
        /// </summary>
        private void LookupEditButtonAddNew(LookUpEdit lookupEdit, D columnDisplayInfo)
        {
            var i = (ILookupEditHelper<BaseLookupItem>)Activator.CreateInstance(columnDisplayInfo.LookupEditHelper.LookupEditHelperType);

            BaseLookupItem addedItem = i.AddNewLookupEditItem(this.lookupSession, this.localization);
            if (addedItem != null)
            {
                // add item to list
                ((List<BaseLookupItem>)lookupEdit.Properties.DataSource).Add(addedItem);

                // find inserted item
                int addedIndex = lookupEdit.Properties.GetDataSourceRowIndex("ID", addedItem.ID);

                // set control to display 
                lookupEdit.ItemIndex = addedIndex;
            }
        }

        /// <summary>
        /// sender must be a ButtonEdit. Shows a file dialog and writes the chosen path into the
        /// editor; cancelling leaves the text unchanged, and the dialog is disposed in every case.
        /// </summary>
        private void BrowseFileButtonClick(object sender, ButtonPressedEventArgs e)
        {
            GuardAgainst.ArgumentIsNotTypeOf(sender, typeof(ButtonEdit), "sender");
            GuardAgainst.ArgumentIsNull(e.Button, "e.Button");

            ButtonEdit t = sender as ButtonEdit;
            OpenFileDialog dialog = new OpenFileDialog();

            try
            {
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    t.Text = dialog.FileName;
                }
            }
            finally
            {
                if (dialog != null)
                {
                    dialog.Dispose();
                }
            }
        }
        /// <summary>
        /// Same flow as the file browser, but with a folder dialog; the selected folder path
        /// replaces the editor text.
        /// </summary>
        private void BrowsePathButtonClick(object sender, ButtonPressedEventArgs e)
        {
            GuardAgainst.ArgumentIsNotTypeOf(sender, typeof(ButtonEdit), "sender");
            GuardAgainst.ArgumentIsNull(e.Button, "e.Button");

            ButtonEdit t = sender as ButtonEdit;
            FolderBrowserDialog dialog = new FolderBrowserDialog();
            try
            {
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    t.Text = dialog.SelectedPath;
                }
            }
            finally
            {
                if (dialog != null)
                {
                    dialog.Dispose();
                }
            }
        }

        /// <summary>
        /// Requires a LookUpEdit sender and an existing lookup session. It acts only when the
        /// editor is bound, the pressed button's Tag is a LookupEditButtonTypes and display info
        /// exists for the bound field; only the Add type is handled.
        /// </summary>
        private void LookupEditButtonClick(object sender, ButtonPressedEventArgs e)
        {
            GuardAgainst.ArgumentIsNotTypeOf(sender, typeof(LookUpEdit), "sender");
            GuardAgainst.ArgumentIsNull(e.Button, "e.Button");
            GuardAgainst.ValueIsNull(lookupSession, "this.lookupSession");

            LookUpEdit t = sender as LookUpEdit;
            if (t.DataBindings.Count > 0 && e.Button.Tag != null && e.Button.Tag is LookupEditButtonTypes)
            {
                LookupEditButtonTypes buttonType  = (LookupEditButtonTypes)e.Button.Tag;
                string fieldName = t.DataBindings[0].BindingMemberInfo.BindingField;
                D columnDisplayInfo;
                var r = columnInformationManager.TryGetColumnDisplayInfo(fieldName, out columnDisplayInfo);
                if (columnDisplayInfo != null)
                {
                    switch (buttonType)
                    {
                        case LookupEditButtonTypes.Add:
                            {
                                this.LookupEditButtonAddNew(t, columnDisplayInfo);
                                break;
                            }

                    }
                }
            }
        }

        /// <summary>
        /// Empty NullText makes an unset value show as blank instead of a placeholder.
        /// </summary>
        private ComboBoxEdit ReplacementItemForEnumLookup(D columnDisplayInfo)
        {
            ComboBoxEdit comboBoxEdit = new ComboBoxEdit();
            comboBoxEdit.Properties.NullText = string.Empty;
            this.AddComboBoxEditHelperToControl(comboBoxEdit, columnDisplayInfo);
            return comboBoxEdit;
        }

        private BaseControl GetReplacementControl(LayoutControlItem item, D columnDisplayInfo, out string bindingPropertyName)
        {
            BaseControl c = null;

            // default to Caption property of replacement control
            bindingPropertyName = "Caption";

            // Only the Readonly case changes the bound property to the label's Text; every other
            // replacement binds to Caption. Editor types with no case here, and Lookup when there
            // is no data layer, yield null, and the original control is kept.
            switch (columnDisplayInfo.EditorType)
            {
                case EditorType.EnumLookup:
                    {
                        c = this.ReplacementItemForEnumLookup(columnDisplayInfo);
                        break;
                    }
                case EditorType.Lookup:
                    {
                        if (Services.DataAccess.Singleton.PersistenceLayer().DataLayer != null)
                        {
                            c = this.ReplacementItemForLookup(item, columnDisplayInfo);
                        }
                        break;
                    }
                case EditorType.Readonly:
                    {
                        c = new LabelControl();
                        bindingPropertyName = "Text";
                        break;
                    }
                case EditorType.Browse:
                case EditorType.BrowsePath:
                    {
                        c = this.ReplacementItemForBrowse(columnDisplayInfo);
                        break;
                    }
                case EditorType.Color:
                    {
                        c = this.ReplaceItemForColorEdit(item, columnDisplayInfo);
                        break;
                    }
            }
            return c;
        }

        /// <summary>
        /// Returns a ColorEdit with default properties; neither argument affects it.
        /// </summary>
        private BaseControl ReplaceItemForColorEdit(LayoutControlItem item, D columnDisplayInfo)
        {
            ColorEdit colorEdit = new ColorEdit();
            return colorEdit;
        }

        /// <summary>
        /// Swaps the item's control for a replacement built from the display info. The first
        /// binding of the old control is reused (callers only pass bound items), and the
        /// replacement is rebound to the same source and member on bindingPropertyName. The
        /// replacement is named after the field, and the old control is disposed once the item
        /// points at the new one.
        /// </summary>
        private void ReplaceLayoutItem(DataLayoutControl layoutControl, LayoutControlItem item, string fieldName, D columnDisplayInfo)
        {
            string bindingPropertyName;
            BaseControl replacementControl = this.GetReplacementControl(item, columnDisplayInfo, out bindingPropertyName);
            if (replacementControl != null)
            {
                layoutControl.BeginUpdate();
                try
                {
                    // remove items from list and databinding for original control
                    Control oldControl = item.Control;
                    Binding oldBinding = oldControl.DataBindings[0];
                    // Clearing the bindings before removal stops the old control from reading or
                    // writing the data source while it still exists.
                    oldControl.DataBindings.Clear();
                    layoutControl.Controls.Remove(oldControl);

                    // initialize replacement control and add it
                    replacementControl.Name = fieldName;
                    replacementControl.DataBindings.Add(new Binding(bindingPropertyName, oldBinding.DataSource, oldBinding.BindingMemberInfo.BindingField, oldBinding.FormattingEnabled));
                    layoutControl.Controls.Add(replacementControl);

                    // link replacement control to item
                    item.Control = replacementControl;
                    // A new control gets the root's caption alignment, matching other items.
                    item.AppearanceItemCaption.TextOptions.HAlignment = layoutControl.Root.AppearanceItemCaption.TextOptions.HAlignment;
                    oldControl.Dispose();
                }
                finally
                {
                    layoutControl.EndUpdate();
                }
            }
        }

        /// <summary>
        /// Builds a ButtonEdit with a single ellipsis glyph button. Browse opens a file dialog and
        /// BrowsePath a folder dialog; the handler is recorded so Release detaches it.
        /// </summary>
        private BaseControl ReplacementItemForBrowse(D columnDisplayInfo)
        {
            ButtonEdit buttonEdit = new ButtonEdit();
            buttonEdit.Properties.Buttons.Clear();

            IButtonImages buttonImages = CreationFactory.Factory.GetInterfacedInstance<IButtonImages>();

            EditorButton button = new EditorButton(LookupEditButtonTypes.Add, ButtonPredefines.Glyph);

            button.Image = buttonImages.GetImage(ImageName.MiscButtonEllipsesGlyph10x4, ButtonImageSize.SmallSize);

            int index = buttonEdit.Properties.Buttons.Add(button);
            buttonEdit.Properties.NullText = string.Empty;

            Delegate buttonClickDelegate;

            if (columnDisplayInfo.EditorType == EditorType.Browse)
            {
                buttonClickDelegate = new ButtonPressedEventHandler(this.BrowseFileButtonClick);
                buttonEdit.ButtonClick += buttonClickDelegate as ButtonPressedEventHandler;
            }
            else
            {
                buttonClickDelegate = new ButtonPressedEventHandler(this.BrowsePathButtonClick);
                buttonEdit.ButtonClick += buttonClickDelegate as ButtonPressedEventHandler;
            }

            // The handler is already attached at this point; the reflected event is needed only to
            // record the attachment. If it cannot be found, the failure is logged and the handler
            // is left untracked.
            EventInfo eventInfo = buttonEdit.GetType().GetEvent("ButtonClick");
            if (eventInfo == null)
            {
                EventBroker.Log("Unable to get info to track event!", LoggerLevel.Error);
            }
            else
            {
                this.AddEventHandler(buttonEdit, eventInfo, typeof(ButtonPressedEventHandler), buttonClickDelegate);
            }

            return buttonEdit;
        }

        /// <summary>
        /// Builds a lookup editor from the helper's data. An Add button appears only when the
        /// lookup is not simple and new items are allowed; its handler is recorded for Release.
        /// </summary>
        private LookUpEdit ReplacementItemForLookup(LayoutControlItem item, D columnDisplayInfo)
        {
            LookUpEdit lookupEdit = new LookUpEdit();
            lookupEdit.Properties.NullText = "";
            this.AddLookupEditHelperToControl(lookupEdit, columnDisplayInfo);

            if (!columnDisplayInfo.LookupEditHelper.SimpleLookup && columnDisplayInfo.LookupEditHelper.CanAddNewLookupItem)
            {
                IButtonImages buttonImages = CreationFactory.Factory.GetInterfacedInstance<IButtonImages>();
                EditorButton addButton = new EditorButton(LookupEditButtonTypes.Add, ButtonPredefines.Glyph);
                addButton.Image = buttonImages.GetImage(ImageName.EditAddImage16x16, ButtonImageSize.SmallSize);

                ISuperTip superTip = CreationFactory.Factory.GetInterfacedInstance<ISuperTip>();
                // The content text is a localized format string whose {0} is filled with the
                // column caption, so the tip names the field being added to.
                addButton.SuperTip = superTip.GetButtonSuperTip("EditAddImage16x16", this.localization.Get<string>(LocalizationResources.SuperTipAddHeaderText, this.GetType()), string.Format(this.localization.Get<string>(LocalizationResources.SuperTipAddContentText, this.GetType()), columnDisplayInfo.Caption), SuperTipCommonFooter.None);

                lookupEdit.Properties.Buttons.Add(addButton);

                Delegate buttonClickDelegate;
                buttonClickDelegate = new ButtonPressedEventHandler(this.LookupEditButtonClick);
                lookupEdit.ButtonClick += buttonClickDelegate as ButtonPressedEventHandler;


                EventInfo eventInfo = lookupEdit.GetType().GetEvent("ButtonClick");
                if (eventInfo == null)
                {
                    EventBroker.Log("Unable to get info to track event!", LoggerLevel.Error);
                }
                else
                {
                    this.AddEventHandler(lookupEdit, eventInfo, typeof(ButtonPressedEventHandler), buttonClickDelegate);
                }

            }
            return lookupEdit;
        }

        /// <summary>
        /// Copies a positive MaxLength onto the editor; with 0, the editor's own limit is left as
        /// is. ButtonEdit derives from TextEdit in DevExpress, so the first branch already covers
        /// it.
        /// </summary>
        private void SetControlLength(Control control, D columnDisplayInfo)
        {
            if (control is TextEdit)
            {
                if (columnDisplayInfo.MaxLength > 0)
                {
                    (control as TextEdit).Properties.MaxLength = columnDisplayInfo.MaxLength;
                    return;
                }
            }

            if (control is ButtonEdit)
            {
                if (columnDisplayInfo.MaxLength > 0)
                {
                    (control as ButtonEdit).Properties.MaxLength = columnDisplayInfo.MaxLength;
                }
            }
        }

        /// <summary>
        /// EmptySpaceItem derives from LayoutControlItem, hence the explicit exclusion; every other
        /// control item is passed on for sizing.
        /// </summary>
        private void SetLayoutControlSizes(DataLayoutControl layoutControl, Type type)
        {
            foreach (BaseLayoutItem item in layoutControl.Items)
            {
                if (item is LayoutControlItem && (!(item is EmptySpaceItem)))
                {
                    this.InitializeDataLayoutControlItem(item as LayoutControlItem, type);
                }
            }
        }

        /// <summary>
        /// The caption is replaced only when a caption is given, the item text is not blank, and
        /// dimension captions are off. For example, caption "Name" turns item text "Name:" into
        /// "Name "; a CheckEdit item's text " " trims to blank and stays. The maximum size is then
        /// set from maxLength.
        /// </summary>
        private void SetLayoutControlSizes(LayoutControlItem item, int maxLength, string captionText)
        {
            if (!string.IsNullOrEmpty(captionText) && !item.Text.Trim().Equals("") && !this.UseDimensionNameForCaptions)
            {
                item.Text = string.Format("{0}{1}", captionText, spaceString);
            }
            UxLayoutDisplayManagerHelper.SetLayoutControlMaxSize(item, maxLength);
        }

        /// <summary>
        /// Moves each bound item into the group or tab page named by its display info; AddItem
        /// reparents the item. Items with neither a group nor a real tab stay where RetrieveFields
        /// put them.
        /// </summary>
        private void SetItemLayoutGroup(DataLayoutControl layoutControl)
        {
            foreach (BaseLayoutItem baseItem in layoutControl.Items)
            {
                LayoutControlItem layoutControlItem = baseItem as LayoutControlItem;
                if (layoutControlItem == null || (layoutControlItem is EmptySpaceItem) || layoutControlItem.Control == null || layoutControlItem.Control.DataBindings == null)
                {
                    continue;
                }

                if (layoutControlItem.Control.DataBindings.Count > 0)
                {
                    string fieldName = layoutControlItem.Control.DataBindings[0].BindingMemberInfo.BindingField;
                    D columnDisplayInfo;
                    var r = columnInformationManager.TryGetColumnDisplayInfo(fieldName, out columnDisplayInfo);
                    // ReSharper disable UseNullPropagation
                    // no-reflection incompatibility
                    if (columnDisplayInfo != null)
                    {
                        if (string.IsNullOrEmpty(columnDisplayInfo.LayoutGroup))
                        {
                            // A property without a group is moved only when it names a real tab,
                            // in which case it goes directly onto that tab page.
                            if (!this.IsTabbed(columnDisplayInfo.LayoutTab)) continue;
                        }

                        var layoutGroup = GetLayoutControlGroup(layoutControl, columnDisplayInfo.LayoutTab, columnDisplayInfo.LayoutGroup,
                                                                columnDisplayInfo.LayoutTabIndex);
                        if (layoutGroup == null) continue;
                        layoutGroup.AddItem(layoutControlItem);


                    }
                    // ReSharper restore UseNullPropagation
                }
            }

        }

        /// <summary>
        /// Returns the tab page called tabName, creating it on first use. The tab set itself is
        /// created once under the root and named "TABBED_GROUPS". The details tab is captioned in
        /// TabbedLayoutAttribute's scope, and all others in dataTypeToDisplay's scope.
        /// </summary>
        private LayoutControlGroup GetLayoutTab(DataLayoutControl layoutControl, string tabName, int tabIndex)
        {
            if (tabbedGroup == null)
            {
                tabbedGroup = layoutControl.Root.AddTabbedGroup();
                tabbedGroup.Name = "TABBED_GROUPS";
            }
            LayoutControlGroup tab = layoutControl.Items.FindByName(tabName) as LayoutControlGroup;

            if (tab == null)
            {
                tab = tabbedGroup.AddTabPage();
                tab.Name = tabName;
                tab.Text = (tabName == "TABBED_GROUP_DETAILS"
                                ? localization.Get<string>(tabName, typeof (TabbedLayoutAttribute))
                                : localization.Get<string>(tabName, this.dataTypeToDisplay));

                // tabIndex is 1-based. With tabIndex 2 and three pages after the add, the new page
                // moves before page 1 and becomes second. With tabIndex 5 and three pages, it
                // stays last.
                if (tabbedGroup.TabPages.Count > tabIndex - 1)
                {
                    LayoutItemDragController controller = new LayoutItemDragController(
                        tab,
                        tabbedGroup.TabPages[tabIndex - 1],
                        InsertLocation.Before,
                        LayoutType.Horizontal);
                    bool dragSucceeded = tabbedGroup.MoveTabPage(controller);
                }
            }
            return tab;
        }

        /// <summary>
        /// True only for a non-empty name other than "TABBED_GROUP_DETAILS", so blank names and the
        /// details tab both mean untabbed.
        /// </summary>
        private bool IsTabbed(string tabName)
        {
            if (!string.IsNullOrEmpty(tabName))
            {
                return tabName != "TABBED_GROUP_DETAILS";
            }
            return false;
        }
        /// <summary>
        /// An existing item named groupName is returned first. With no group name, a real tab
        /// returns the tab page itself and anything else returns null. Otherwise a new group
        /// captioned for dataTypeToDisplay is created, either under the root or, when tabbed, under
        /// the tab page.
        /// </summary>
        private LayoutControlGroup GetLayoutControlGroup(DataLayoutControl layoutControl, string tabName, string groupName, int tabIndex)
        {
            LayoutControlGroup group = layoutControl.Items.FindByName(groupName) as LayoutControlGroup;
            if (group != null)
            {
                return group;
            }

            if (string.IsNullOrEmpty(groupName) && this.IsTabbed(tabName))
            {
                return this.GetLayoutTab(layoutControl, tabName, tabIndex);
            }

            if (string.IsNullOrEmpty(groupName))
            {
                return null;
            }

            // when UI is tabbed, the parent group is (TABBED CONTROL=>LayoutControlGroup).Root
            LayoutControlGroup parentGroup = layoutControl.Root;
            if (this.IsTabbed(tabName))
            {
                parentGroup = this.GetLayoutTab(layoutControl, tabName, tabIndex);
            }

            group = new LayoutControlGroup();
            group.Name = groupName;
            group.Text = this.localization.Get<string>(groupName, this.dataTypeToDisplay);
            LayoutControlGroup resultGroup = parentGroup.AddGroup(group);

            return group;
        }

        /// <summary>
        /// For each bound item with display info, this sets a "Caption:" caption, swaps non-Normal
        /// editors, adjusts CheckEdit and password editors, applies special captions and MaxLength,
        /// and marks required fields. Items whose binding has no display info are left untouched.
        /// </summary>
        private void SetLayoutControlTypes(DataLayoutControl layoutControl)
        {
            foreach (BaseLayoutItem baseItem in layoutControl.Items)
            {
                LayoutControlItem layoutControlItem = baseItem as LayoutControlItem;

                if (layoutControlItem != null &&
                    (!(layoutControlItem is EmptySpaceItem)) &&
                    layoutControlItem.Control != null &&
                    layoutControlItem.Control.DataBindings != null &&
                    layoutControlItem.Control.DataBindings.Count > 0)
                {
                    string fieldName = layoutControlItem.Control.DataBindings[0].BindingMemberInfo.BindingField;
                    D columnDisplayInfo;
                    var r = columnInformationManager.TryGetColumnDisplayInfo(fieldName, out columnDisplayInfo);

                    if (columnDisplayInfo != null)
                    {
                        layoutControlItem.Text = string.Format("{0}:", columnDisplayInfo.Caption);

                        if (columnDisplayInfo.ReadOnly)
                        {
                            // Overwrites the display info's editor type, so a read-only field is
                            // replaced by a label even if it declared another editor.
                            columnDisplayInfo.EditorType = EditorType.Readonly;
                        }

                        if (columnDisplayInfo.EditorType != EditorType.Normal)
                        {
                            this.ReplaceLayoutItem(layoutControl, layoutControlItem, fieldName, columnDisplayInfo);
                        }

                        // Specialized treatment for CheckEdit
                        if (layoutControlItem.Control is CheckEdit)
                        {
                            layoutControlItem.Control.Text = columnDisplayInfo.Caption;
                            // The caption moves onto the check box itself; the single-space item
                            // text keeps the later size step from rewriting it.
                            layoutControlItem.Text = spaceString;
                        }

                        if (layoutControlItem.Control is TextEdit)
                        {
                            if (columnDisplayInfo.EditorType == EditorType.Password)
                            {
                                ((TextEdit)layoutControlItem.Control).Properties.UseSystemPasswordChar = true;
                            }
                        }

                        this.SetSpecialItemCaptions(layoutControlItem, columnDisplayInfo);
                        this.SetControlLength(layoutControlItem.Control, columnDisplayInfo);

                        // Setting RequiredIndicator adds a validation callback to control so place this 
                        // call prior to SetValidationRule
                        this.SetRequiredOptions(layoutControl, layoutControlItem, fieldName);

                    }
                }
            }
        }

        /// <summary>
        /// Looks up the Layout-usage validation attribute for this field on dataTypeToDisplay; an
        /// indicator is added only when it exists and marks the field as required.
        /// </summary>
        private void SetRequiredOptions(DataLayoutControl layoutControl, LayoutControlItem item, string fieldName)
        {
            XpoDataValidationRuleAttribute validationRuleAttrib = this.columnInformationManager.GetValidationRuleAttribute(this.dataTypeToDisplay, fieldName, XpoValidationRuleUsage.Layout);
            if (validationRuleAttrib != null)
            {
                if (validationRuleAttrib.Required)
                {
                    RequiredInputIndicator.Add(layoutControl, item.Control);
                }
            }
        }


        /// <summary>
        /// Lookup items take their caption from the helper's label resource, localized in the scope
        /// of the display info's runtime type. With dimension captions on, a DimensionName property
        /// found by reflection overrides that; a null value gives the caption ":", because
        /// Convert.ToString returns an empty string.
        /// </summary>
        private void SetSpecialItemCaptions(LayoutControlItem item, D columnDisplayInfo)
        {
            if (columnDisplayInfo.EditorType == EditorType.Lookup)
            {
                item.Text = string.Format("{0}:", this.localization.Get<string>(columnDisplayInfo.LookupEditHelper.LookupEditLabelResourceIdentifier, columnDisplayInfo.GetType()));
            }

            if (this.UseDimensionNameForCaptions)
            {
                if (columnDisplayInfo.GetType().GetProperty("DimensionName") != null)
                {
                    item.Text = string.Format("{0}:", Convert.ToString(columnDisplayInfo.GetType().GetProperty("DimensionName").GetValue(columnDisplayInfo, null)));
                }
            }
        }

        /// <summary>
        /// Applies to every control item, including empty space items, since those derive from
        /// LayoutControlItem.
        /// </summary>
        private void SetLayoutPadding(DataLayoutControl layoutControl)
        {
            foreach (BaseLayoutItem item in layoutControl.Items)
            {
                if (item is LayoutControlItem)
                {
                    this.SetLayoutPadding(item as LayoutControlItem);
                }
            }
        }

        /// <summary>
        /// The DevExpress Padding arguments are left, right, top and bottom, so items get 4 pixels
        /// on each side horizontally, 1 pixel vertically and no spacing. Multi-line editors
        /// top-align their caption; all others centre it, and captions are right-aligned.
        /// </summary>
        private void SetLayoutPadding(LayoutControlItem item)
        {
            const int MARGIN_VERT = 1;
            const int MARGIN_LEFT = 4;

            item.Spacing = new Padding(0);
            item.Padding = new Padding(MARGIN_LEFT, MARGIN_LEFT, MARGIN_VERT, MARGIN_VERT);

            if (item.Control is MemoEdit || item.Control is PictureEdit)
            {
                item.AppearanceItemCaption.TextOptions.VAlignment = VertAlignment.Top;
            }
            else
            {
                item.AppearanceItemCaption.TextOptions.VAlignment = VertAlignment.Center;
            }

            item.AppearanceItemCaption.TextOptions.HAlignment = HorzAlignment.Far;
        }

        /// <summary>
        /// For a bound item, fetches the layout rule for the type and field and returns if there is
        /// none. The rule receives the layout control and is registered on the item's control. A
        /// SpinEdit gets the rule's range when either bound is non-zero, for example min 1 and max
        /// 10 give a 1 to 10 range; if both are 0 the range is left unchanged.
        /// </summary>
        private void SetValidationRules(LayoutControlItem item, DataLayoutControl layoutControl, Type type, QpDXValidationProvider dxValidationProvider)
        {
            GuardAgainst.ArgumentIsNull(dxValidationProvider, "dxValidationProvider");

            if (item != null && (!(item is EmptySpaceItem)) && item.Control != null && item.Control.DataBindings != null && item.Control.DataBindings.Count > 0)
            {

                // injected controls such as Address may not have a target fieldname
                string fieldName = item.Control.DataBindings[0].BindingMemberInfo.BindingField;

                LayoutValidationRuleBase layoutValidationRule = columnInformationManager.GetLayoutValidationRule(type, fieldName);
                if (layoutValidationRule == null)
                {
                    return;
                }

                layoutValidationRule.LayoutControl = layoutControl;
                // ReSharper disable once UseNullPropagation
                // no-reflection incompatibility
                dxValidationProvider.SetValidationRule(item.Control, layoutValidationRule);

                int maxValue = columnInformationManager.GetLayoutValidationRuleMaxValue(type, fieldName);
                int minValue = columnInformationManager.GetLayoutValidationRuleMinValue(type, fieldName);
                if ((item.Control is SpinEdit) && ((maxValue != 0) || (minValue != 0)))
                {
                    (item.Control as SpinEdit).Properties.MinValue = minValue;
                    (item.Control as SpinEdit).Properties.MaxValue = maxValue;
                }
            }
        }

        /// <summary>
        /// Clears previously registered rules first, so a repeated initialization does not keep
        /// rules for disposed controls; then each control item is processed with dataTypeToDisplay.
        /// </summary>
        private void SetValidationRules(DataLayoutControl layoutControl, QpDXValidationProvider dxValidationProvider)
        {
            DxValidationProviderExtensions.DxValidationProviderExtensions.Clear(dxValidationProvider);

            foreach (BaseLayoutItem item in layoutControl.Items)
            {
                if (item is LayoutControlItem)
                {
                    this.SetValidationRules(item as LayoutControlItem, layoutControl, this.dataTypeToDisplay, dxValidationProvider);
                }
            }
        }
    }
}
