/*
 * Configures DevExpress grid views from per-property column metadata: for each grid column it
 * looks up metadata by the column's Name and sets its editor, visibility, caption, read-only
 * state, freezing, display format, filter entry and validation rules. InitializeGrid creates the
 * DxValidateColumnProvider that IsValid, ValidateRow and DataStateChanged use, and every public
 * entry calls FillColumnInformation before any per-column lookup. Columns found read-only during
 * InitializeGrid are kept so ClearWorkspaceCaptions can recolor them, and column errors are
 * cleared after a save or rollback event. Nullable editors get a clear button whose clicks within
 * 250 ms of entering the cell are ignored, and which asks for confirmation before writing null or
 * -1. Dispose releases the factory-created metadata manager and disposes the lookup session.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.Xpo;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DorsaVo.Common.Data.Ux;
using DorsaVo.Common.Interface;
using DorsaVo.Common.Interface.Ux;
using DorsaVo.Common.Services;
using DorsaVo.Common.Tools;

namespace DorsaVo.Common.Ux
{
  /// <summary>
  /// T is the metadata manager resolved from the creation factory, D is the per-column info it
  /// returns, and A is the attribute type it is constrained with.
  /// </summary>
  public class UxColumnDisplayManager<T, D, A> : IDisposable where T : ColumnInformationManager<D, A> where D : DataPropertyInfo where A : XpoDataPropertyUxAttribute
  {
    /// <summary>
    /// The same key names the setting in the debug testing manager and the value published through
    /// IState.
    /// </summary>
    private const string ShowDebugColumnsStateName = "ShowDebugColumns";
    private readonly IButtonImages buttonImages;
    /// <summary>
    /// Environment.TickCount taken when an editor with a clear button gains focus, read by
    /// DoDelayedClearCellValue.
    /// </summary>
    private int cellEnterTicks;
    private readonly T columnInformationManager;
    private readonly ILocalization localization;
    private readonly ILogger logger;
    /// <summary>
    /// Opened on the persistence layer's data layer at construction and disposed in Dispose.
    /// </summary>
    private readonly Session lookupSession;
    /// <summary>
    /// Null until InitializeGrid calls ResetColumnValidationProvider; IsValid and DataStateChanged
    /// skip their work while it is null.
    /// </summary>
    protected DxValidateColumnProvider ColumnValidationProvider { get; private set; }
    /// <summary>
    /// Holds the columns marked read-only by the latest InitializeGrid; it is cleared at the start
    /// of each call.
    /// </summary>
    private readonly List<GridColumn> readOnlyColumns;
    private readonly IState state;
    private readonly ISuperTip superTip;

    /// <summary>
    /// The metadata manager comes from the creation factory rather than from injection, and
    /// InitializeState needs an IDebugTestingManager bound in that factory at construction time.
    /// </summary>
    [InjectAttribute]
    public UxColumnDisplayManager(ILocalization localization, ILogger logger, IState state,
                                  IButtonImages buttonImages, ISuperTip superTip)
    {
      this.localization = localization;
      this.logger = logger;
      this.state = state;
      this.buttonImages = buttonImages;
      this.superTip = superTip;

      this.columnInformationManager = CreationFactory.Factory.Get<T>();

      this.readOnlyColumns = new List<GridColumn>();
      this.lookupSession = new Session(DataAccess.Singleton.PersistenceLayer().DataLayer);
      this.ColumnValidationProvider = null;

      this.InitializeState();
    }
    public bool IsDisposed { get; set; }

    /// <summary>
    /// Despite its name, this handler reapplies the read-only color to every column in
    /// readOnlyColumns, so those columns take the read-only color again after the skin color
    /// changes.
    /// </summary>
    [EventSubscriberAttribute("Common.Application.Ux.SkinColorChanged", IsBackground = false)]
    public bool ClearWorkspaceCaptions(Object sender, String eventTopic, EventBrokerArgs e)
    {
      foreach (var i in this.readOnlyColumns)
      {
        this.SetReadOnlyColumnColor(i);
      }

      // Return true if the local subscriber handled this event
      return true;
    }
    /// <summary>
    /// Drops column errors left from an earlier validation once a unit of work is saved or rolled
    /// back; before InitializeGrid there is no provider and nothing happens.
    /// </summary>
    [EventSubscriberAttribute("Common.Data.UnitOfWorkRolledBack", IsBackground = false)]
    [EventSubscriberAttribute("Common.Data.UnitOfWorkObjectsSaved", IsBackground = false)]
    public bool DataStateChanged(object sender, String eventTopic, EventBrokerArgs e)
    {
      if (this.ColumnValidationProvider != null)
      {
        this.ColumnValidationProvider.ClearColumnErrors();
      }

      // Return true if the local subscriber handled this event
      return true;
    }

    /// <summary>
    /// When IsDisposed is already true the manager is not released again; the session and the flag
    /// are handled on every call.
    /// </summary>
    public void Dispose()
    {
      if (this.columnInformationManager != null)
      {
        if (this.IsDisposed == false)
        {
          Boolean b = CreationFactory.Factory.Release(this.columnInformationManager);
        }
      }
      this.lookupSession.Dispose();
      this.IsDisposed = true;
    }

    /// <summary>
    /// Order matters: the provider is reset first because both SetValidationRule overloads fail on
    /// a null provider, and FillColumnInformation must run before GetColumnInfo. Columns with no
    /// metadata are only logged as warnings and keep their current settings.
    /// </summary>
    public void InitializeGrid(Type type, GridView gridView)
    {
      this.ResetColumnValidationProvider(gridView);
      this.readOnlyColumns.Clear();

      this.columnInformationManager.FillColumnInformation(type);

      this.SetValidationRule(type, gridView);

      foreach (GridColumn column in gridView.Columns)
      {
        D info = this.columnInformationManager.GetColumnInfo(column.Name);
        if (info != null)
        {
          // Up to four of these calls may assign column.ColumnEdit, and the last that applies
          // wins; e.g. metadata with an EnumLookupType and an ImageNameIDLookupType ends with the
          // image combo box.
          this.InitializeLookupEnum(column, info, gridView);
          this.InitializeEditorType(column, info, gridView);
          this.InitializeNameIDLookup(column, info, gridView);
          this.InitializeImageNameIDLookup(column, info, gridView);
          this.SetColumnVisibility(column, info);
          this.SetColumnDisplayCaption(column, info);
          this.SetColumnReadOnly(column, info);
          this.SetColumnFixedLeftInGrid(column, info);
          this.InitializeDisplayFormat(column, info);
          this.InitializeFilterColumns(column, info, gridView);
          this.SetValidationRule(type, column, gridView);
          column.AppearanceHeader.TextOptions.HAlignment = info.HeaderAlignment;
        }
        else
        {
          this.logger.Log(String.Format("Não existe {0} na classe {1}", column.Name, type.Name), LoggerLevel.Warning);
        }
      }
    }

    /// <summary>
    /// Only the focused row is checked, after its open editor is posted; with no provider yet the
    /// grid counts as valid.
    /// </summary>
    public bool IsValid(GridView gridView)
    {
      Boolean lRetflag = true;

      if (this.ColumnValidationProvider != null)
      {
        this.ColumnValidationProvider.ClearColumnErrors();
        this.ValidateRow(gridView, gridView.FocusedRowHandle);
        lRetflag = !this.ColumnValidationProvider.HasColumnErrors(gridView);
      }

      return lRetflag;
    }
    /// <summary>
    /// Refreshes captions alone; editors, visibility and validation rules set by InitializeGrid are
    /// left as they are.
    /// </summary>
    public void SetGridColumnDisplayCaption(Type type, GridView gridView)
    {
      this.columnInformationManager.FillColumnInformation(type);
      foreach (GridColumn column in gridView.Columns)
      {
        D info = this.columnInformationManager.GetColumnInfo(column.Name);
        if (info != null)
        {
          this.SetColumnDisplayCaption(column, info);
        }
        else
        {
          this.logger.Log(String.Format("Não existe {0} na classe {1}", column.Name, type.Name), LoggerLevel.Warning);
        }
      }
    }

    /// <summary>
    /// SetColumnOrder reads each column's Fixed and Visible settings, so the result depends on
    /// InitializeGrid having set them.
    /// </summary>
    public void SortColumns(Type type, GridView gridView)
    {
      this.columnInformationManager.FillColumnInformation(type);
      this.SetColumnOrder(gridView);
    }
    /// <summary>
    /// The open editor is posted first so its pending value is in the row before validation. The
    /// provider must exist, so InitializeGrid has to run first.
    /// </summary>
    public void ValidateRow(BaseView view, Int32 rowHandle)
    {
      XtraGridHelper.PostViewEditor(view);
      this.ColumnValidationProvider.ValidateRow(view, rowHandle);
    }

    /// <summary>
    /// Inserting the clear button at index 0 moves the lookup's existing first button to index 1,
    /// which ActionButtonIndex then names; lookupEdit_ButtonClick depends on this layout.
    /// </summary>
    private void AddNullableButton(RepositoryItemLookUpEdit lookupEdit)
    {
      lookupEdit.Buttons.Insert(0, this.CreateNullableButton());
      lookupEdit.ActionButtonIndex = 1;
      lookupEdit.ButtonClick += this.lookupEdit_ButtonClick;
      lookupEdit.ProcessNewValue += this.lookupEdit_ProcessNewValue;
      lookupEdit.Enter += this.cellEdit_Enter;
    }
    /// <summary>
    /// A nullable button edit has only the clear button because InitializeButtonEdit empties
    /// Buttons first, so any index other than 0 throws.
    /// </summary>
    private void buttonEdit_ButtonClick(object sender, ButtonPressedEventArgs e)
    {
      switch (e.Button.Index)
      {
        case 0:
          this.DoDelayedClearCellValue(sender as BaseEdit);
          break;
        default:
          throw new InvalidOperationException(string.Format("O inidce de botão {0} não é tratado pelo UxColumnDisplayManager", e.Button.Index));
      }
    }
    /// <summary>
    /// BeginInvoke queues ButtonEditValueHasChanged so it runs after the current change event has
    /// returned.
    /// </summary>
    private void ButtonEditValueChangeEvent(object sender, EventArgs e)
    {
      if (sender is BaseEdit)
      {
        (sender as BaseEdit).BeginInvoke(new EventHandlerCallback(ButtonEditValueHasChanged), new[] { sender });
      }
    }
    private void ButtonEditValueHasChanged(object sender)
    {
    }
    /// <summary>
    /// Entering the cell restarts the 250 ms window in which clicks on the clear button are
    /// ignored.
    /// </summary>
    private void cellEdit_Enter(object sender, EventArgs e)
    {
      this.cellEnterTicks = Environment.TickCount;
    }
    /// <summary>
    /// Picks the cleared value by type: null for a double or string value, -1 for an int in an
    /// editor whose exact type is LookUpEdit, and throws for anything else. The value is changed
    /// only after the user answers Yes.
    /// </summary>
    private void ClearCellValue(BaseEdit editor)
    {
      if (editor.EditValue == null)
      {
        return;
      }

      Object lRetvalue = null;
      // A boxed double matches "is double?", so plain double values take this branch too.
      if (editor.EditValue is double?
        || editor.EditValue is string)
      {
        lRetvalue = null;
      }
      else if (editor.EditValue.GetType() == typeof(int)
        && editor.GetType() == typeof(LookUpEdit))
      {
        // A negative int already counts as empty, e.g. -1, so the method returns without asking.
        if (Convert.ToInt32(editor.EditValue) < 0)
        {
          return;
        }
        lRetvalue = -1;
      }
      else
      {
        throw new InvalidOperationException(string.Format("O valor {0} do EditValue não é suportado em UxColumnDisplayManager", editor.EditValue.GetType().ToString()));
      }

      if (QpMessageBox.AskQuestionYesNo(editor, string.Format(this.localization.Get<String>(
                                                        "Deseja limpar o valor presente em '{0}'? A operação não poderá ser desfeita!", this.GetType()),
                                                        editor.Text), this.localization.Get<String>("Aviso", this.GetType())) == DialogResult.Yes)
      {
        if (editor is LookUpEdit)
        {
          // ClosePopup is called through reflection so an open dropdown is closed before the value
          // is replaced.
          var wait = editor.GetType().GetMethod("ClosePopup").Invoke(editor, null);
        }
        editor.EditValue = lRetvalue;
      }
    }
    /// <summary>
    /// Each call builds a new Glyph button with the "NullableColumn" image and a localized super
    /// tip, so every editor gets its own instance.
    /// </summary>
    private EditorButton CreateNullableButton()
    {
      return new DevExpress.XtraEditors.Controls.EditorButton(
        ButtonPredefines.Glyph,
        this.buttonImages.GetImage("NullableColumn", ButtonImageSize.Medium),
             this.superTip.GetButtonSuperTip("NullableColumn",
                     this.localization.Get<string>("Limpa o valor da Coluna", this.GetType()),
                     this.localization.Get<string>("Deleta o valor presente no campo correspondente a esta coluna...", this.GetType()),
                     SuperTipCommonFooter.None));
    }
    /// <summary>
    /// E.g. entering at tick 10,000 and clicking at 10,200 gives 200, which is not over 250, so the
    /// click is ignored; a click at 10,300 proceeds to ClearCellValue.
    /// </summary>
    private void DoDelayedClearCellValue(BaseEdit editor)
    {
      if ((Environment.TickCount - this.cellEnterTicks) > 250)
      {
        this.ClearCellValue(editor);
      }
    }
    /// <summary>
    /// The repository item is registered with the grid control before the column uses it. For
    /// nullable columns Buttons is emptied so the clear button is the only one, at index 0.
    /// </summary>
    private void InitializeButtonEdit(GridColumn column, D info, GridView gridView)
    {
      RepositoryItemButtonEdit lRepositoryItem = new RepositoryItemButtonEdit();

      gridView.GridControl.RepositoryItems.Add(lRepositoryItem);
      column.ColumnEdit = lRepositoryItem;
      lRepositoryItem.EditValueChanged += this.ButtonEditValueChangeEvent;
      if (info.Nullable == true)
      {
        lRepositoryItem.Buttons.Clear();
        lRepositoryItem.Buttons.Insert(0, this.CreateNullableButton());
        lRepositoryItem.ButtonClick += this.buttonEdit_ButtonClick;
        lRepositoryItem.Enter += this.cellEdit_Enter;
      }
    }
    /// <summary>
    /// An explicit DisplayFormat wins, and its format type is set only for DateTime and double
    /// columns. Without one, doubles get "n" plus the precision, e.g. DisplayPrecision 2 gives
    /// "n2".
    /// </summary>
    private void InitializeDisplayFormat(GridColumn column, D info)
    {
      if (!String.IsNullOrEmpty(info.DisplayFormat))
      {
        if (column.ColumnType == typeof(DateTime))
        {
          column.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
        }
        else if (TypeHelper.IsDouble(column.ColumnType))
        {
          column.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
        }

        column.DisplayFormat.FormatString = info.DisplayFormat;
      }
      else if (TypeHelper.IsDouble(column.ColumnType))
      {
        column.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
        String lDisplayFormat = string.Format("n{0}", info.DisplayPrecision.ToString());
        column.DisplayFormat.FormatString = lDisplayFormat;
      }
    }
    /// <summary>
    /// Other EditorType values leave ColumnEdit as InitializeLookupEnum set it.
    /// </summary>
    private void InitializeEditorType(GridColumn column, D info, GridView gridView)
    {
      switch (info.EditorType)
      {
        case EditorType.ButtonEdit:
          InitializeButtonEdit(column, info, gridView);
          break;
        case EditorType.TextEdit:
          InitializeTextEdit(column, info, gridView);
          break;
        case EditorType.ColorEdit:
          InitializeColorEdit(column, info, gridView);
          break;
      }
    }
    /// <summary>
    /// Color edits share the change handler used by button edits.
    /// </summary>
    private void InitializeColorEdit(GridColumn column, D info, GridView gridView)
    {
      RepositoryItemColorEdit lRepositoryItem = new RepositoryItemColorEdit();
      gridView.GridControl.RepositoryItems.Add(lRepositoryItem);
      column.ColumnEdit = lRepositoryItem;
      lRepositoryItem.EditValueChanged += this.ButtonEditValueChangeEvent;
    }
    private void InitializeFilterColumns(GridColumn column, D info, GridView gridView)
    {
      // Filter columns apply only to GridViewDxDorsaVo views and are keyed by the column's
      // FieldName.
      if (!String.IsNullOrEmpty(info.FilterColumnName))
      {
        if (gridView is GridViewDxDorsaVo)
        {
          FilterColumnProperty columnFilterProperty;
          columnFilterProperty = new FilterColumnProperty();
          columnFilterProperty.FilterEditorType = info.FilterColumnType;
          columnFilterProperty.FieldName = info.FilterColumnName;
          // The entry is keyed by column.FieldName, whereas the metadata was found by column.Name.
          FilterColumnProperty rColumnFilter = (gridView as GridViewDxDorsaVo).FilterColumnProperties.Add(column.FieldName, columnFilterProperty);
        }
      }
    }
    /// <summary>
    /// Builds a single popup column with no header, and HideTextEditor limits the user to picking
    /// from the list. AutoSearchColumnIndex 0 refers to that single column. The clear button is
    /// added only for nullable columns.
    /// </summary>
    private void InitializeLookupColumn(RepositoryItemLookUpEdit lookupEdit, GridView gridView, String valueMember,
                                        String displayMember, String lookupColumnName, Boolean nullable)
    {
      lookupEdit.ValueMember = valueMember;
      lookupEdit.DisplayMember = displayMember;

      var column = new LookUpColumnInfo(lookupColumnName);
      lookupEdit.Columns.Add(column);
      lookupEdit.ShowHeader = false;
      lookupEdit.TextEditStyle = TextEditStyles.HideTextEditor;
      lookupEdit.SearchMode = SearchMode.AutoComplete;

      lookupEdit.EditValueChanged += this.LookupEditValueChangeEvent;

      if (nullable)
      {
        this.AddNullableButton(lookupEdit);
      }

      lookupEdit.AutoSearchColumnIndex = 0;
      lookupEdit.ThrowExceptionOnInvalidLookUpEditValueType = true;
    }
    /// <summary>
    /// The enum lookup type is created through its parameterless constructor. Its items are bound
    /// with "Value" as the stored value and Text as both the display member and the only popup
    /// column.
    /// </summary>
    private void InitializeLookupEnum(GridColumn column, D info, GridView gridView)
    {
      if (info.EnumLookupType != null)
      {
        var cInstanceLookup = (IEnumLookup)Activator.CreateInstance(info.EnumLookupType);

        var gridCombo = new RepositoryItemLookUpEdit();

        var itens = cInstanceLookup.GetLookupItems();

        gridCombo.DataSource = itens;
        this.InitializeLookupColumn(gridCombo, gridView, "Value", nameof(EnumLookupItem.Text), nameof(EnumLookupItem.Text),info.Nullable);

        gridCombo.EditValueChanged += this.LookupEditValueChangeEvent;

        gridView.GridControl.RepositoryItems.Add(gridCombo);
        column.ColumnEdit = gridCombo;
      }
    }

    /// <summary>
    /// The lookup type supplies the popup columns, data source, display member and value member.
    /// Search and sort both use the first supplied column.
    /// </summary>
    private void InitializeNameIDLookup(GridColumn column, D info, GridView gridView)
    {
      if (info.NameIDLookupType != null)
      {
        RepositoryItemLookUpEdit lCombobox = new RepositoryItemLookUpEdit();

        var lookup = (ILookup)Activator.CreateInstance(info.NameIDLookupType);
        foreach (LookUpColumnInfo c in lookup.Columns)
        {
          lCombobox.Columns.Add(c);
        }

        lCombobox.DataSource = lookup.GetData();
        lCombobox.DisplayMember = lookup.DisplayMember;
        lCombobox.ValueMember = lookup.ValueMember;
        lCombobox.BestFitMode = BestFitMode.BestFitResizePopup;
        lCombobox.SearchMode = SearchMode.AutoComplete;
        lCombobox.AutoSearchColumnIndex = 0;
        lCombobox.SortColumnIndex = 0;
        lCombobox.TextEditStyle = TextEditStyles.HideTextEditor;
        lCombobox.ThrowExceptionOnInvalidLookUpEditValueType = true;
        lCombobox.EditValueChanged += this.LookupEditValueChangeEvent;

        gridView.GridControl.RepositoryItems.Add(lCombobox);

        // The clear button is added after registration, which only means the same item object is
        // changed later.
        if (info.Nullable)
        {
          this.AddNullableButton(lCombobox);
        }

        column.ColumnEdit = lCombobox;
      }
    }
    /// <summary>
    /// Images and items come from the IImageLookup type; this editor gets no clear button even when
    /// the column is nullable.
    /// </summary>
    private void InitializeImageNameIDLookup(GridColumn column, D info, GridView gridView)
    {
      if (info.ImageNameIDLookupType != null)
      {
        RepositoryItemImageComboBox lImageCombobox = new RepositoryItemImageComboBox();

        var cExtendedLookUp = (IImageLookup)Activator.CreateInstance(info.ImageNameIDLookupType);

        lImageCombobox.LargeImages = cExtendedLookUp.GetLargeImages();
        lImageCombobox.SmallImages = cExtendedLookUp.GetSmallImages();
        lImageCombobox.Items.AddRange(cExtendedLookUp.GetData());
        lImageCombobox.TextEditStyle = TextEditStyles.HideTextEditor;
        lImageCombobox.EditValueChanged += this.LookupEditValueChangeEvent;

        gridView.GridControl.RepositoryItems.Add(lImageCombobox);
        column.ColumnEdit = lImageCombobox;
      }
    }
    /// <summary>
    /// Registers the setting with a default of false, reads a stored value if there is one, and
    /// copies the result into IState; e.g. a stored true makes the state true.
    /// </summary>
    private void InitializeState()
    {
      var debugManager = CreationFactory.Factory.GetInterfacedInstance<IDebugTestingManager>();

      var lBoolValue = false;

      debugManager.Register<Boolean>(ShowDebugColumnsStateName, false);

      if (debugManager.ValueStored(ShowDebugColumnsStateName))
      {
        lBoolValue = debugManager.Get<Boolean>(ShowDebugColumnsStateName);
      }

      this.state.SetState(ShowDebugColumnsStateName, lBoolValue);
    }
    /// <summary>
    /// Only a positive MaxLength creates an editor; with 0 the column keeps its current editor.
    /// </summary>
    private void InitializeTextEdit(GridColumn column, D info, GridView gridView)
    {
      if (info.MaxLength > 0)
      {
        RepositoryItemTextEdit lRepositoryItem = new RepositoryItemTextEdit();
        lRepositoryItem.MaxLength = info.MaxLength;
        gridView.GridControl.RepositoryItems.Add(lRepositoryItem);
        column.ColumnEdit = lRepositoryItem;
      }
    }
    /// <summary>
    /// Index 0 is the clear button inserted by AddNullableButton. Index 1 is the lookup's own
    /// button, which needs nothing here, and any other index throws.
    /// </summary>
    private void lookupEdit_ButtonClick(object sender, ButtonPressedEventArgs e)
    {
      switch (e.Button.Index)
      {
        case 0:
          this.DoDelayedClearCellValue(sender as BaseEdit);
          break;
        case 1:
          break;
        default:
          throw new InvalidOperationException(string.Format("O inidce de botão {0} não é tratado pelo UxColumnDisplayManager", e.Button.Index));
      }
    }
    /// <summary>
    /// When the typed display text is null or empty, the value is set to null and the event is
    /// marked handled; any other text is left to the default handling.
    /// </summary>
    private void lookupEdit_ProcessNewValue(object sender, ProcessNewValueEventArgs e)
    {
      if (!string.IsNullOrEmpty(e.DisplayValue as String))
      {
        return;
      }

      var lEditor = sender as LookUpEdit;
      lEditor.EditValue = null;
      e.Handled = true;
    }
    /// <summary>
    /// The deferred call runs LookupEditValueHasChanged after the change event has finished.
    /// </summary>
    private void LookupEditValueChangeEvent(object sender, EventArgs e)
    {
      if (sender is BaseEdit)
      {
        (sender as BaseEdit).BeginInvoke(new EventHandlerCallback(LookupEditValueHasChanged), new[] { sender });
      }
    }
    /// <summary>
    /// CloseEditor posts the chosen value to the row, and the deferred call lets the editor's
    /// change event finish first. Editors not hosted in a GridControlDxDorsaVo stay open.
    /// </summary>
    private void LookupEditValueHasChanged(object sender)
    {
      if (sender is BaseEdit
        && (sender as BaseEdit).Parent is GridControlDxDorsaVo)
      {
        ((sender as BaseEdit).Parent as GridControlDxDorsaVo).MainView.CloseEditor();
      }
    }
    /// <summary>
    /// The old provider's row validator is detached and the provider disposed before a new one is
    /// built for this grid view, so rules from an earlier InitializeGrid do not carry over.
    /// </summary>
    private void ResetColumnValidationProvider(GridView gridView)
    {
      if (this.ColumnValidationProvider != null)
      {
        this.ColumnValidationProvider.RowValidator = null;
        this.ColumnValidationProvider.Dispose();
        this.ColumnValidationProvider = null;
      }

      this.ColumnValidationProvider = new DxValidateColumnProvider(true, gridView);
    }
    private void SetColumnDisplayCaption(GridColumn column, D info)
    {
      column.Caption = info.DisplayCaption;
    }
    /// <summary>
    /// A column is frozen left only when an ISettingManager is bound, the metadata asks for it and
    /// "AllowFreezeFirstColumns" is true; in every other case Fixed is set to None, undoing an
    /// earlier freeze.
    /// </summary>
    private void SetColumnFixedLeftInGrid(GridColumn column, D info)
    {
      ISettingManager lSettingManager = null;
      if (CreationFactory.Factory.IsInterfaceBound<ISettingManager>())
      {
        lSettingManager = CreationFactory.Factory.GetInterfacedInstance<ISettingManager>();
      }
      if (lSettingManager != null)
      {
        if (info.FixedLeftInGrid && lSettingManager.Get<Boolean>("AllowFreezeFirstColumns"))
        {
          column.Fixed = FixedStyle.Left;
          return;
        }
      }

      column.Fixed = FixedStyle.None;
    }
    private void SetColumnOrder(GridView gridView)
    {
      // General columns are organised in VisualIndex relative to GroupSortOrder and only visible ones
      // We need a two pass algorithm, first to get the number of fixed columns and set their visible index.
      // Then we get a Dictionary of ordered columns and set VisibleIndex to those that are visible and not fixed.
      if (this.columnInformationManager.Count > 0)
      {
        // counting only visible and fixed columns
        Int32 columnCount = 0;
        foreach (GridColumn column in gridView.Columns)
        {
          if (column.Fixed == FixedStyle.Left && column.Visible)
          {
            columnCount += 1;
          }
        }

        // E.g. with two visible left-fixed columns, the visible non-fixed columns get VisibleIndex
        // 2, 3, and so on, in ColumnOrder order.
        Int32 lOffset = columnCount;

        // Ordering only those that are informed in the classes and only visible ones
        // Maybe we have not yet organised all columns and indexes with DevEx will be out of place

        SortedDictionary<ColumnOrder, GridColumn> sortedColumns = new SortedDictionary<ColumnOrder, GridColumn>();

        foreach (GridColumn column in gridView.Columns)
        {

          D columnInfo;
          columnInfo = this.columnInformationManager.GetColumnInfo(column.Name);

          if (columnInfo != null)
          {
            // SortedDictionary.Add throws ArgumentException if two ColumnOrder keys compare equal.
            sortedColumns.Add(new ColumnOrder(columnInfo.GroupSortOrder, column.Name), column);
          }

        }


        foreach (GridColumn column in sortedColumns.Values)
        {
          // A negative VisibleIndex marks a hidden column, and fixed columns keep the positions
          // counted in the offset.
          if (column.Visible && column.VisibleIndex >= 0 && column.Fixed == FixedStyle.None)
          {
            column.VisibleIndex = lOffset;

            lOffset += 1;
          }
        }
      }
    }
    private void SetColumnReadOnly(GridColumn column, D info)
    {
      // Read-only columns are also recorded so ClearWorkspaceCaptions can recolor them.
      if (info.ReadOnly)
      {
        this.readOnlyColumns.Add(column);
        this.SetColumnReadOnly(column);
      }
    }
    public void SetColumnReadOnly(GridColumn column)
    {
      XtraGridHelper.SetColumnReadOnly(column);
    }
    /// <summary>
    /// Only Always shows the column. Debug columns stay hidden but can still be chosen from the
    /// customization form, and any other visibility value hides the column from both.
    /// </summary>
    private void SetColumnVisibility(GridColumn column, D info)
    {
      column.Visible = info.Visibility == ColumnVisibility.Always;
      column.OptionsColumn.ShowInCustomizationForm = info.Visibility == ColumnVisibility.Debug
                                                         || info.Visibility == ColumnVisibility.Always;
    }
    public void SetEditableColumnColor(GridColumn column)
    {
      XtraGridHelper.SetEditableColumnColor(column);
    }
    public void SetReadOnlyColumnColor(GridColumn column)
    {
      XtraGridHelper.SetReadOnlyColumnColor(column);
    }
    /// <summary>
    /// Reads the type's first XpoDataValidationRuleAttribute and, unless its usage is
    /// DataPropertyInfo, creates its rule as the row validator; the rule type needs a parameterless
    /// constructor and must be a ColumnValidationRule.
    /// </summary>
    private void SetValidationRule(Type type, GridView gridView)
    {
      GuardAgainst.ValueIsNull(this.ColumnValidationProvider, "this.ColumnValidationProvider");
      XpoDataValidationRuleAttribute attribute = ReflectionHelper.GetFirstAttribute<XpoDataValidationRuleAttribute>(type);

      if ((attribute != null) && (attribute.Usage != XpoValidationRuleUsage.DataPropertyInfo))
      {
        ColumnValidationRule lRule = (ColumnValidationRule)Activator.CreateInstance(attribute.Rule);
        this.ColumnValidationProvider.RowValidator = lRule;
      }
    }
    /// <summary>
    /// Finds the property by the column's FieldName; columns without such a property get no rules.
    /// Each attribute not meant for DataPropertyInfo adds a rule, which must be a
    /// QPColumnValidationRule or the cast throws, labeled with the property's display name.
    /// </summary>
    private void SetValidationRule(Type type, GridColumn column, GridView gridView)
    {
      GuardAgainst.ValueIsNull(this.ColumnValidationProvider, "this.ColumnValidationProvider");
      var prop = type.GetProperty(column.FieldName);
      if (prop != null)
      {
        var attributes = ReflectionHelper.GetAllAttributes<XpoDataValidationRuleAttribute>(prop);

        foreach (var attribute in attributes)
        {
          if (attribute.Usage == XpoValidationRuleUsage.DataPropertyInfo)
            continue;

          var rule = attribute.Rule;
          var instance = Activator.CreateInstance(rule);
          var lRule = (QPColumnValidationRule)instance;
          lRule.ColumnDisplayName = this.columnInformationManager.GetPropertyDisplayName(column.FieldName, attribute);
          this.ColumnValidationProvider.SetValidationRule(column.FieldName, lRule, gridView);
        }
      }
    }
    /// <summary>
    /// Callback signature for the BeginInvoke calls, which pass the editor as the only argument.
    /// </summary>
    protected delegate void EventHandlerCallback(object sender);
  }
}
