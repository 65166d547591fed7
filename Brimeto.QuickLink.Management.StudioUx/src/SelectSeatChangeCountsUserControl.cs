using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using DorsaVo.Common.Interface;
using DorsaVo.Common.Interface.Security;
using Brimeto.QuickLink.Core;
using Brimeto.QuickLink.ManagementStudio.Core;
using Brimeto.QuickLink.Messages.Licensing;
using DorsaVo.Common.Services;
using DorsaVo.Common.Tools;
using SeatType = DorsaVo.Common.Interface.Security.SeatType;


namespace Brimeto.QuickLink.Management.StudioUx
{
  public class SelectSeatChangeCountsUserControl : XtraUserControl, ILicenseWizardPageUserControl
  {
    /// <summary>
    /// The default value for the width of the spin-edit control
    /// </summary>
    private const int defaultControlWidth = 100;

    /// <summary>
    /// To be used to get localized strings for this control.
    /// </summary>
    private readonly ILocalization localization;

    /// <summary>
    /// The ProductAvailableChanges instance that was chosen by the user from
    /// the page.
    /// </summary>
    private ProductAvailableChanges selectedChanges;

    /// <summary>
    /// A System.Data.DataSet instance containing seats in use information.
    /// </summary>
    private DataSet takenSeatsDataset;

    /// <summary>
    /// The constructor.
    /// </summary>
    /// <param name="localization">The ILocalization object for this control.</param>
    public SelectSeatChangeCountsUserControl(ILocalization localization)
      : base()
    {
      InitializeComponent();

      this.localization = localization;
    }

    #region ILicenseWizardPageUserControl Implementation

    /// <summary>
    /// Gets or sets the activation code of the seat.
    /// </summary>
    public string ActivationCode { get; set; }

    /// <summary>
    /// Gets or sets a flag indicating whether the page should be displayed in the wizard.
    /// 
    /// If set to true, the page id displayed; if set to false, it is not.  If it has no
    /// value, ShouldBeShown() is used to determine whether the page is displayed or not.
    /// </summary>
    public bool? ForcePageDisplay { get; set; }

    /// <summary>
    /// Gets the help context id for the user control.
    /// </summary>
    public int HelpContextID
    {
      get { return 319; }
    }

    /// <summary>
    /// Gets or sets whether to include licenses, or to include only devices.  If set
    /// to true, includes devices; if set false, includes licenses.
    /// </summary>
    public bool IncludDevices { get; set; }

    /// <summary>
    /// Gets or sets the ManageLicenseHelper instance to use.
    /// </summary>
    public ManageLicenseHelper ManageLicenseHelper { get; set; }

    /// <summary>
    /// Gets or sets the call-back delegate to get the ProductAvailableChanges
    /// object.
    /// </summary>
    public GetAvailableChanges OnGetAvailableChanges { get; set; }

    /// <summary>
    /// Gets or sets the Product being processed.
    /// </summary>
    public Product Product { get; set; }

    /// <summary>
    /// Gets or sets the change type for the seats/devices being changed.
    /// </summary>
    public SeatChangeType SeatChangeType { get; set; }

    /// <summary>
    /// Gets the selected changes for the page.
    /// </summary>
    public ProductAvailableChanges SelectedChanges
    {
      get { return selectedChanges; }
    }

    /// <summary>
    /// Called when the page is closed.
    /// </summary>
    public void Finalization()
    {
      // Setting the field to null makes a second call do nothing. Initialize must run again before
      // Return rows are built.
      if (takenSeatsDataset != null)
      {
        takenSeatsDataset.Dispose();
        takenSeatsDataset = null;
      }
    }


    /// <summary>
    /// Called when the page is initialized.
    /// </summary>
    public void Initialize()
    {
      takenSeatsDataset = ManageLicenseHelper.InitializeTakenSeatsDataset();
    }

    /// <summary>
    /// Sets up the controls for the specified product.
    /// </summary>
    public void InitializeChangeSeatUx()
    {
      GuardAgainst.ArgumentIsNull(OnGetAvailableChanges, "OnGetAvailableChanges");

      // The page starts with the all-seats-returned signal off. Only spin edit changes fire it
      // again; checkbox rows have no handler that does.
      EventBroker.Fire(this, EventBrokerEvents.ActivationCodeFetched,
                       new EventBrokerArgs(false));

      bool isCached;
      // isCached is ignored here, so the page is built even from an uncached list.
      // SetSelectedChanges will still refuse such a list.
      ProductAvailableChangesList productAvailableChangesList = OnGetAvailableChanges(out isCached);
      // Returning early skips ClearControls, so rows from an earlier build stay on the page.
      if (productAvailableChangesList == null)
        return;

      // Build the user interface
      List<ChangeItemBase> productAvailableChanges = productAvailableChangesList.GetAvailableProductChanges(Product);
      if (productAvailableChanges == null)
        return;

      ClearControls();

      // ClearControls nests its own BeginUpdate and EndUpdate inside this pair.
      changeLicenseSeatsLayoutControl.BeginUpdate();
      try
      {
        LayoutControlItem lastLayoutItem = null;

        // Get a list of only the seats with the appropriate seat change type
        SeatChangeType changeType = SeatChangeType;
        IEnumerable<ChangeItemBase> sortedSeats = productAvailableChanges.Where(seat => MatchesChangeType(seat, changeType));

        foreach (ChangeItemBase seat in sortedSeats)
        {
          // All-or-nothing items always get a checkbox, even when no seats are available.
          if (seat.AllOrNothing)
          {
            LayoutControlItem checkboxItem = CreateCheckboxLayoutItem(seat, changeType);
            PositionLayoutItem(checkboxItem, ref lastLayoutItem);
            continue;
          }

          uint deltaSeatCount = GetAvaibleDeltaSeatCount(seat);
          // The count is unsigned, so only zero matches. Items with nothing to change get no row.
          if (deltaSeatCount <= 0)
            continue;

          LayoutControlItem layoutItem = CreateSpinEditLayoutItem(seat, deltaSeatCount, changeType);
          PositionLayoutItem(layoutItem, ref lastLayoutItem);
        }

        // This should reset the min size of the change seat layout control, 
        // so it's contents can be positioned as expected.
        (changeSeatCountsLayoutRoot as BaseLayoutItem).Size = new Size(0, (changeSeatCountsLayoutRoot as BaseLayoutItem).MinSize.Height);

        // Add the warning indicator if needed
        if (lastLayoutItem != null) 
          AddWarningIndicator(lastLayoutItem);
      }
      finally
      {
        // Called in finally so the layout control is not left in update mode if building a row
        // throws.
        changeLicenseSeatsLayoutControl.EndUpdate();
      }
    }


    /// <summary>
    /// Called when the user completed the page and hits the Next/Finish button on the wizard.
    /// </summary>
    /// <returns></returns>
    public bool Process()
    {
      // Fetch the values from the spin edit controls and set the deltas
      // we'll need later.
      return SetSelectedChanges();
    }

    /// <summary>
    /// Determines if wthe page should be displayed in the wizard.
    /// </summary>
    /// <returns>
    /// Always returns true.
    /// </returns>
    /// <remarks>
    /// This page is always displayed.
    /// </remarks>
    public bool ShouldBeShown()
    {
      return true;
    }

    #endregion


    #region Private Methods

    /// <summary>
    /// Adds a warning indicator after the last control
    /// element in the layout root of the usercontrol.
    /// </summary>
    /// <param name="lastLayoutItem">The most recently added control item
    /// in the group.</param>
    private void AddWarningIndicator(LayoutControlItem lastLayoutItem)
    {
      ReturningAllSeatsWarningUserControl warning = CreationFactory.Factory.Get<ReturningAllSeatsWarningUserControl>();
      warning.InsertIntoLayout(changeSeatCountsLayoutRoot, lastLayoutItem, InsertType.Bottom, true);
    }

    /// <summary>
    /// Called when the button within the spin edit control is pressed to set the
    /// spin edit control to the maximum value possible for the seat.
    /// </summary>
    /// <param name="sender">The ButtonEdit instance that was clicked.</param>
    /// <param name="e">Event details for the click.</param>
    private void changeSeatSpinEdit_ButtonClick(object sender, ButtonPressedEventArgs e)
    {
      // The Tag chain was set in CreateSpinEditLayoutItem: the editor points to its layout item,
      // and that item points to its ChangeItemBase.
      ButtonEdit spinEditControl = (ButtonEdit) sender;
      LayoutControlItem layoutControlItem = spinEditControl.Tag as LayoutControlItem;
      ChangeItemBase licenseChangeItem = layoutControlItem.Tag as ChangeItemBase;

      // The value is set directly before the control is restyled, preventing a defect in control rendering.
      spinEditControl.EditValue = GetAvaibleDeltaSeatCount(licenseChangeItem);
    }

    /// <summary>
    /// Clears the controls contained within the change seat layout control.
    /// </summary>
    private void ClearControls()
    {
      changeLicenseSeatsLayoutControl.BeginUpdate();
      try
      {
        // The loop walks backwards because Remove shrinks the collection; a forward index would
        // skip every other item. This also removes the warning indicator, since it was inserted
        // into the same root.
        for (int index = changeSeatCountsLayoutRoot.Count - 1; index >= 0; --index)
        {
          BaseLayoutItem item = changeSeatCountsLayoutRoot.Items[index];
          changeSeatCountsLayoutRoot.Remove(item);
          var layoutItem = item as LayoutControlItem;
          if (layoutItem != null && layoutItem.Control != null)
          {
            // The hosted editor and the layout item are both disposed, so repeated rebuilds do not
            // pile up old editors.
            layoutItem.Control.Dispose();
            layoutItem.Control = null;
          }

          item.Parent = null;
          item.Dispose();
          item = null;
        }
      }
      finally
      {
        changeLicenseSeatsLayoutControl.EndUpdate();
      }
    }

    /// <summary>
    /// Dynamically creates a layout control item group for the add/remove seats checkbox
    /// field.
    /// </summary>
    /// <param name="item">The license or device type for this layout control item.</param>
    /// <param name="changeType">The managment studio change type.</param>
    /// <returns>A LayoutControlItem with the necessary controls.</returns>
    private LayoutControlItem CreateCheckboxLayoutItem(ChangeItemBase item, SeatChangeType changeType)
    {
      LayoutControlItem layoutItem = new LayoutControlItem();
      layoutItem = new LayoutControlItem();
      layoutItem.Tag = item;
      layoutItem.TextVisible = false;

      var checkbox = new CheckEdit();
      // Built with delta 0 and never updated afterwards, because checkboxes have no change
      // handler.
      checkbox.Text = GetChangeText(item, 0, changeType);
      checkbox.Tag = layoutItem;

      layoutItem.Control = checkbox;
      
      return layoutItem;
    }

    /// <summary>
    /// Dynamically creates a layout control item group for the change seats
    /// numeric box field.
    /// </summary>
    /// <param name="item">The license or device type for this layout control item.</param>
    /// <param name="seatCount">The number of seats available for change.</param>
    /// <param name="changeType">The managment studio change type.</param>
    /// <returns>A LayoutControlItem with the necessary controls.</returns>
    private LayoutControlItem CreateSpinEditLayoutItem(ChangeItemBase item, uint seatCount, SeatChangeType changeType)
    {
      LayoutControlItem layoutItem = new LayoutControlItem();
      layoutItem.Tag = item;
      layoutItem.AppearanceItemCaption.TextOptions.HAlignment = HorzAlignment.Far;
      layoutItem.AllowHtmlStringInCaption = true;
      // The caption is built with delta 0 and is rewritten by SpinEdit_ValueChanged as the value
      // changes.
      layoutItem.Text = GetChangeText(item, 0, changeType);

      var changeSeatSpinEdit = new SpinEdit();
      // The upper bound is the count of seats available for change. IsFloatValue false keeps
      // values whole, which GetChangeCount relies on.
      changeSeatSpinEdit.Properties.MaxValue = seatCount;
      // Equal minimum and maximum sizes fix the width at defaultControlWidth. A height of 0 leaves
      // the height unconstrained.
      changeSeatSpinEdit.MaximumSize = new Size(defaultControlWidth, 0);
      changeSeatSpinEdit.MinimumSize = changeSeatSpinEdit.MaximumSize;
      changeSeatSpinEdit.Properties.IsFloatValue = false;

      int maximumButtonIndex =
        changeSeatSpinEdit.Properties.Buttons.Add(new EditorButton(ButtonPredefines.Up,
                                                                   localization.Get<string>(LocalizationKeys.ChangeByMaximum,
                                                                                            GetType())));

      changeSeatSpinEdit.Properties.ValueChanged += SpinEdit_ValueChanged;
      changeSeatSpinEdit.Properties.ButtonClick += changeSeatSpinEdit_ButtonClick;

      changeSeatSpinEdit.Tag = layoutItem;
      // The only caller skips zero counts, so this is always true.
      changeSeatSpinEdit.Enabled = seatCount != 0;

      layoutItem.Control = changeSeatSpinEdit;
      layoutItem.ControlMaxSize = new Size(defaultControlWidth, 0);
      layoutItem.ControlMinSize = layoutItem.ControlMaxSize;

      return layoutItem;
    }

    /// <summary>
    /// Gets the number of unavailable seats for the product and type.
    /// </summary>
    /// <param name="item">The LicenseChangeItem instance.</param>
    /// <returns>The number of unavailable seats.</returns>
    private uint GetAvaibleDeltaSeatCount(ChangeItemBase item)
    {
      if (item.SeatChangeType == SeatChangeType.Return)
      {
        // Return rows can only hand back seats that are neither unavailable nor in use. For
        // example, AvailableDelta 10, UnavailableCount 2 and 3 seats in use give 5. The in-use
        // count comes from takenSeatsDataset, so Initialize must have run first.
        return item.AvailableDelta - item.UnavailableCount - ManageLicenseHelper.SeatsInUse(item, takenSeatsDataset);
      }

      return item.AvailableDelta;
    }

    /// <summary>
    /// Gets the number of seats to be changed.
    /// </summary>
    /// <param name="licenseChangeItem">The LicenseChangeItem instance.</param>
    /// <returns>The number of seats to be changed.</returns>
    private uint GetChangeCount(ChangeItemBase licenseChangeItem)
    {
      // A checked box changes the full AvailableDelta, not the reduced count used for Return spin
      // edits. An unchecked or missing box gives 0.
      if (licenseChangeItem.AllOrNothing)
      {
        LayoutControlItem checkedLayoutItem = GetLicenseChangeItemLayoutControl<CheckEdit>(licenseChangeItem);
        if ((checkedLayoutItem == null) || (checkedLayoutItem.Control == null) || !(checkedLayoutItem.Control is CheckEdit))
          return 0;

        var checkbox = (CheckEdit) checkedLayoutItem.Control;
        if (checkbox.Checked)
          return licenseChangeItem.AvailableDelta;

        return 0;
      }

      // Items without a spin edit row give 0, for example rows filtered out or skipped for a zero
      // count.
      LayoutControlItem valueLayoutItem = GetLicenseChangeItemLayoutControl<SpinEdit>(licenseChangeItem);
      if (valueLayoutItem == null)
        return 0;

      var spinEditControl = (SpinEdit) valueLayoutItem.Control;
      // Zero or negative values give 0, because Convert.ToUInt32 throws OverflowException on a
      // negative decimal.
      if (spinEditControl.Value <= 0)
        return 0;

      return Convert.ToUInt32(spinEditControl.Value);
    }

    /// <summary>
    /// Gets the localized change text to display for the current item, delta and SeatChangeType.
    /// </summary>
    /// <param name="item">The license or device type for this layout control item.</param>
    /// <param name="delta">The number of seats to add or remove.</param>
    /// <param name="changeType">The managment studio change type.</param>
    /// <returns>The change text based on the delta and SeatChangeType.</returns>
    private string GetChangeText(ChangeItemBase item, long delta, SeatChangeType changeType)
    {
      // The arithmetic is done in long, so it cannot wrap. For example, AvailableDelta 10 and
      // delta 3 show 7 remaining.
      long availableCount = item.AvailableDelta - delta;
      long targetSeatCount = ManageLicenseHelper.GetTargetSeatCount(item, delta, changeType);
      string changeText;
      var seatType = SeatType.Generic;
      var accessType = AccessType.Exclusive;

      // Device items keep the Generic seat type and the Exclusive access type.
      if (item is LicenseChangeItem)
      {
        seatType = (item as LicenseChangeItem).SeatType;
        accessType = (item as LicenseChangeItem).AccessType;
      }
      switch (changeType)
      {
        case SeatChangeType.Add:
          changeText = GetChangeTextForAdd(item, accessType, targetSeatCount, availableCount);
          break;
        case SeatChangeType.Return:
          // The Return remaining count starts from the reduced count. For example, 5 returnable
          // with 3 chosen shows 2.
          changeText = GetChangeTextForReturn(item, accessType, targetSeatCount, GetAvaibleDeltaSeatCount(item) - delta);
          break;
        case SeatChangeType.Transfer:
          changeText = string.Format(localization.Get<string>(LocalizationKeys.TransferSeats, GetType()),
                                     targetSeatCount, AccessTypeHelper.DisplayName(accessType),
                                     SeatTypeHelper.DisplayName(seatType, localization));
          break;
        case SeatChangeType.UpgradeType:
          changeText = string.Format(localization.Get<string>(LocalizationKeys.AllOrNothingChangeText, GetType()),
                                     AccessTypeHelper.DisplayName(accessType), targetSeatCount, availableCount);
          break;
        default:
          changeText = string.Format("{0} {1} ({2} {3})",
                                     SeatChangeTypeHelper.DisplayName(changeType, localization),
                                     AccessTypeHelper.DisplayName(accessType), availableCount);
          break;
      }

      return changeText;
    }

    /// <summary>
    /// Gets the localized change text for the ADD change type.
    /// 
    /// The usage count is updated to 0 as a result of the switch to a new license key.
    /// To display the correct available count, the available count should be equivalent to the target usage count.
    /// </summary>
    /// <param name="item">The license or device type for this layout control item.</param>
    /// <param name="accessType">The access type for this add seat operation.</param>
    /// <param name="targetSeatCount">The number of seats added.</param>
    /// <param name="availableCount">The numbre of seats available.</param>
    /// <returns>The change text.</returns>
    private string GetChangeTextForAdd(ChangeItemBase item, AccessType accessType, long targetSeatCount, long availableCount)
    {
      string displayText = localization.Get<string>(LocalizationKeys.AddSeatsText, GetType());
      if (item is LicenseChangeItem)
      {
        return string.Format(displayText, AccessTypeHelper.DisplayName(accessType), targetSeatCount, availableCount); 
      }

      // Any item that is not a LicenseChangeItem must be a DeviceChangeItem; any other subclass
      // makes this cast null.
      return string.Format(displayText, DeviceHelper.DisplayName((item as DeviceChangeItem).DeviceType, localization), targetSeatCount, availableCount);
    }

    /// <summary>
    /// Gets the localized change text for the RETURN change type.
    /// </summary>
    /// <param name="item">The license or device type for this layout control item.</param>
    /// <param name="accessType">The access type for this add seat operation.</param>
    /// <param name="targetSeatCount">The number of seats available for change.</param>
    /// <param name="availableCount">The numbre of seats available.</param>
    /// <returns>The change text.</returns>
    private string GetChangeTextForReturn(ChangeItemBase item, AccessType accessType, long targetSeatCount, long availableCount)
    {
      string displayText = localization.Get<string>(LocalizationKeys.ReturnSeatsText, GetType());
      if (item is LicenseChangeItem)
      {
        return string.Format(displayText, AccessTypeHelper.DisplayName(accessType), targetSeatCount, availableCount);  
      }

      return string.Format(displayText, DeviceHelper.DisplayName((item as DeviceChangeItem).DeviceType, localization), targetSeatCount, availableCount); 
    }

    /// <summary>
    /// Gets the layout control item that contains the official change value type for the product.
    /// </summary>
    /// <typeparam name="T">The control item to search for.</typeparam>
    /// <param name="licenseChangeItem">The LicenseChangeItem instance for the search.</param>
    /// <returns>The LayoutControlItem that contains the change value for the product, or null.</returns>
    private LayoutControlItem GetLicenseChangeItemLayoutControl<T>(ChangeItemBase licenseChangeItem) where T : Control
    {
      // This is a linear search over the root's rows. A row matches by control type,
      // SeatChangeType and Product, plus AccessType and SeatType for licences or DeviceType for
      // devices. The first match wins, so two items with equal keys share one row.
      foreach (BaseLayoutItem tempLayoutControl in changeSeatCountsLayoutRoot.Items)
      {
        var foundLayoutControl = tempLayoutControl as LayoutControlItem;
        if (foundLayoutControl == null || foundLayoutControl.Control == null || !(foundLayoutControl.Control is T))
          continue;

        var seatItem = (ChangeItemBase) foundLayoutControl.Tag;
        if (!(foundLayoutControl.Control is T)
            || seatItem.SeatChangeType != licenseChangeItem.SeatChangeType
            || seatItem.Product != licenseChangeItem.Product)
          continue;

        if (licenseChangeItem is LicenseChangeItem && seatItem is LicenseChangeItem 
          && ((seatItem as LicenseChangeItem).AccessType == (licenseChangeItem as LicenseChangeItem).AccessType) 
          && ((seatItem as LicenseChangeItem).SeatType == (licenseChangeItem as LicenseChangeItem).SeatType))
            return foundLayoutControl;

        if (licenseChangeItem is DeviceChangeItem && seatItem is DeviceChangeItem 
          && (seatItem as DeviceChangeItem).DeviceType == (licenseChangeItem as DeviceChangeItem).DeviceType)
            return foundLayoutControl;
      }

      return null;
    }

    /// <summary>
    /// Returns whether the product seat in the list matches the UX seat change type.
    /// </summary>
    /// <param name="seat">The LicenseChangeItem seat to check.</param>
    /// <param name="changeType">The UX seat change type.</param>
    /// <returns>true if the seat and UX seat change types match, otherwise false.</returns>
    private bool MatchesChangeType(ChangeItemBase seat, SeatChangeType changeType)
    {
      // Checked first. IncludDevices true keeps only non-licence items, and false keeps only
      // LicenseChangeItem instances.
      if (IncludDevices == (seat is LicenseChangeItem))
      {
        return false;
      }

      // Return lists every Return item, including all-or-nothing ones, which then get a checkbox.
      if (changeType == SeatChangeType.Return)
      {
        return (seat.SeatChangeType == SeatChangeType.Return);
      }

      // Add keeps only licence items that are not all-or-nothing and not Add_On. Device items are
      // never listed for Add.
      if (changeType == SeatChangeType.Add)
      {
        if (seat.SeatChangeType == SeatChangeType.Add)
        {
          if (seat.AllOrNothing)
            return false;

          if (seat is LicenseChangeItem)
            return ((seat as LicenseChangeItem).SeatType != SeatType.Add_On);

          return false;
        }

        return false;
      }

      // UpgradeType keeps only licence Add items that are Add_On and not all-or-nothing.
      if (changeType == SeatChangeType.UpgradeType)
      {
        if (seat.SeatChangeType == SeatChangeType.Add)
        {
          if (!seat.AllOrNothing)
          {
            if (seat is LicenseChangeItem)
              return ((seat as LicenseChangeItem).SeatType == SeatType.Add_On);
          }

          return false;
        }

        return false;
      }

      // Transfer keeps all-or-nothing Add items, whether licence or device.
      if (changeType == SeatChangeType.Transfer)
      {
        if (seat.SeatChangeType == SeatChangeType.Add)
          return seat.AllOrNothing;

        return false;
      }

      // Any other change type lists nothing.
      return false;
    }

    /// <summary>
    /// Positions the LayoutControlItem within the change seat layout control.
    /// </summary>
    /// <param name="layoutItem">The LayoutControlItem to position.</param>
    /// <param name="lastLayoutItem">The LayoutControlItem previous to the current</param>
    private void PositionLayoutItem(LayoutControlItem layoutItem, ref LayoutControlItem lastLayoutItem)
    {
      changeSeatCountsLayoutRoot.Add(layoutItem);
      // The first row keeps its default position, and each later row is moved below the previous
      // one.
      if (lastLayoutItem != null)
        layoutItem.Move(lastLayoutItem, InsertType.Bottom);

      lastLayoutItem = layoutItem;
    }

    private bool SetSelectedChanges()
    {
      bool isCached;
      ProductAvailableChangesList productAvailableChangesList = OnGetAvailableChanges(out isCached);
      // This method needs the list to be cached. Without it, DeltaValue and selectedChanges are
      // left as they were and the page reports false.
      if (!isCached || productAvailableChangesList == null)
        return false;

      List<ChangeItemBase> productAvailableChanges = productAvailableChangesList.GetAvailableProductChanges(Product);
      if (productAvailableChanges == null)
        return false;


      // DeltaValue is written onto every item the callback returns for Product, not only the rows
      // shown. Items with no matching row get 0, so any earlier delta on them is overwritten.
      foreach (ChangeItemBase seat in productAvailableChanges)
      {
        uint changeCount = GetChangeCount(seat);
        seat.DeltaValue = changeCount;
      }

      return productAvailableChangesList.TryGetValue(Product, out selectedChanges);
    }

    /// <summary>
    /// Called when the value of a spin edit control changes.
    /// </summary>
    /// <param name="sender">The SpinEdit control firing the event.</param>
    /// <param name="e">The event args.</param>
    private void SpinEdit_ValueChanged(object sender, EventArgs e)
    {
      // Throws if any other control type raises this event.
      GuardAgainst.ArgumentIsNotAssignableFrom(typeof (SpinEdit), sender.GetType(), "sender");
      SpinEdit tempControl = (SpinEdit) sender;

      SeatChangeType changeType = SeatChangeType;
      var layoutItem = (LayoutControlItem) tempControl.Tag;
      var tempItem = (ChangeItemBase)layoutItem.Tag;
      // Rows without an item are ignored.
      if (tempItem == null)
        return;

      layoutItem.Text = GetChangeText(tempItem, (long) tempControl.Value, changeType);
      // selectedChanges must be refreshed before the event below, because
      // TransactionWillReturnAllLicenseSeats reads it. Swapping these two lines would base the
      // warning on the previous value.
      SetSelectedChanges();

      EventBroker.Fire(this, EventBrokerEvents.ActivationCodeFetched,
                       new EventBrokerArgs(ManageLicenseHelper.TransactionWillReturnAllLicenseSeats(ActivationCode, selectedChanges)));
    }

  #endregion

    #region DevExpress generated code
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }
    #endregion

    #region InitializeComponent

    private void InitializeComponent()
    {
      this.changeLicenseSeatsLayoutControl = new DevExpress.XtraLayout.LayoutControl();
      this.changeSeatCountsLayoutRoot = new DevExpress.XtraLayout.LayoutControlGroup();
      ((System.ComponentModel.ISupportInitialize)(this.changeLicenseSeatsLayoutControl)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.changeSeatCountsLayoutRoot)).BeginInit();
      this.SuspendLayout();
      // 
      // changeLicenseSeatsLayoutControl
      // 
      this.changeLicenseSeatsLayoutControl.AllowCustomizationMenu = false;
      this.changeLicenseSeatsLayoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
      this.changeLicenseSeatsLayoutControl.Location = new System.Drawing.Point(0, 0);
      this.changeLicenseSeatsLayoutControl.Name = "changeLicenseSeatsLayoutControl";
      this.changeLicenseSeatsLayoutControl.Root = this.changeSeatCountsLayoutRoot;
      this.changeLicenseSeatsLayoutControl.Size = new System.Drawing.Size(683, 285);
      this.changeLicenseSeatsLayoutControl.TabIndex = 1;
      this.changeLicenseSeatsLayoutControl.Text = "";
      // 
      // changeSeatCountsLayoutRoot
      // 
      this.changeSeatCountsLayoutRoot.CustomizationFormText = "changeSeatCountsLayoutRoot";
      this.changeSeatCountsLayoutRoot.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
      this.changeSeatCountsLayoutRoot.GroupBordersVisible = false;
      this.changeSeatCountsLayoutRoot.Location = new System.Drawing.Point(0, 0);
      this.changeSeatCountsLayoutRoot.Name = "Root";
      this.changeSeatCountsLayoutRoot.Size = new System.Drawing.Size(683, 285);
      this.changeSeatCountsLayoutRoot.Text = "Root";
      this.changeSeatCountsLayoutRoot.TextVisible = false;
      // 
      // SelectSeatChangeCountsUserControl
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.changeLicenseSeatsLayoutControl);
      this.Name = "SelectSeatChangeCountsUserControl";
      this.Size = new System.Drawing.Size(683, 285);
      ((System.ComponentModel.ISupportInitialize)(this.changeLicenseSeatsLayoutControl)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.changeSeatCountsLayoutRoot)).EndInit();
      this.ResumeLayout(false);

    }
    private DevExpress.XtraLayout.LayoutControl changeLicenseSeatsLayoutControl;
    private DevExpress.XtraLayout.LayoutControlGroup changeSeatCountsLayoutRoot;
    #endregion
  }
}
