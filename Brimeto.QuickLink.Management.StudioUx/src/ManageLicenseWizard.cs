/*
 * Hosts a DevExpress wizard that walks the user through a license seat change: hub name,
 * activation code, product, change type, seat counts, then a review page. Each wizard page holds a
 * page user control built by the CreationFactory, and all of them share the same
 * ManageLicenseHelper. On every page move, the page being left validates itself (forward moves
 * only). The wizard then steps past pages whose control declines to be shown, filling each forward
 * candidate from earlier pages' selections. Finish can ask for confirmation, then hands the
 * selected changes and activation code to the helper.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using DevExpress.XtraWizard;
using DorsaVo.Common.Interface;
using CreationFactory = DorsaVo.Common.Services.CreationFactory;
using DorsaVo.Common.Tools.Ux.Extensions;
using DorsaVo.Common.Ux;
using Brimeto.QuickLink.Core.Ux;
using Brimeto.QuickLink.ManagementStudio.Core;
using Brimeto.QuickLink.Messages.Licensing;

namespace Brimeto.QuickLink.Management.StudioUx
{
	/// <summary>
	/// ManageLicenseHelper and CloseWizard must be assigned before Initialize, because their values
	/// are copied into the page controls at that point.
	/// </summary>
	public class ManageLicenseWizard : StudioUxUserControlBase
	{
		private readonly IButtonImages buttonImages;
		private readonly CursorStack cursorStack;
		private EnterActivationCodeUserControl enterActivationCodePage;
		/// <summary>
		/// Makes the parameterless Initialize build the page controls only once per instance.
		/// </summary>
		private bool isInitialized;
		private readonly ILocalization localization;
		private readonly IState state;
		/// <summary>
		/// The wizard's original Next caption, captured in Initialize so
		/// SetNextButtonToFinish(false) can restore it.
		/// </summary>
		private string nextButtonText;
		/// <summary>
		/// Backing value for Product, used whenever the product page still reports Any.
		/// </summary>
		private DorsaVo.Common.Interface.Product product;
		private SeatChangeReviewUserControl seatChangeReviewPage;
		private SelectLicenseChangeTypeUserControl selectLicenseChangeTypePage;
		private SelectProductUserControl selectProductPage;
		private SelectSeatChangeCountsUserControl selectSeatChangeCountsPage;
		private SetQuickLinkHubNameUserControl setHubNamePage;
		private IContainer components;
		private LayoutControl licensingLayoutControl;
		private LayoutControlGroup rootLayoutGroup;
		private WizardControl changeSeatWizard;
		private WelcomeWizardPage welcomeWizardPage;
		private WizardPage selectSeatChangeCountsWizardPage;
		private CompletionWizardPage seatChangeReviewWizardPage;
		private LayoutControlItem wizardLayoutItem;
		private WizardPage selectLicenseChangeTypeWizardPage;
		private WizardPage setHubNameWizardPage;
		private WizardPage enterActivationCodeWizardPage;
		private WizardPage selectProductWizardPage;
		private LabelControl welcomeText;

		public Action CloseWizard { get; set; }
		/// <summary>
		/// When true, every page change is cancelled, even after the page being left has processed
		/// successfully.
		/// </summary>
		public bool Halting { get; set; }
		public ManageLicenseHelper ManageLicenseHelper { get; set; }
		/// <summary>
		/// Set to true only after ProcessChanges succeeds at Finish, and reset to false by the
		/// first Initialize.
		/// </summary>
		public bool ModifiedLicense { get; private set; }

		public DorsaVo.Common.Interface.Product Product
		{
			get
			{
				// The product page's choice overrides the stored value once it is not Any. This
				// getter reads selectProductPage, so it needs Initialize to have run first.
				if (selectProductPage.SelectedProduct != DorsaVo.Common.Interface.Product.Any)
					product = selectProductPage.SelectedProduct;
				return product;
			}
			set { product = value; }
		}

		public ManageLicenseWizard(ILocalization localization, IButtonImages buttonImages, IState state)
		{
			InitializeComponent();
			
			this.localization = localization;
			this.buttonImages = buttonImages;
			this.state = state;

			Product = DorsaVo.Common.Interface.Product.Any;
			cursorStack = new CursorStack(this);
		}

		public override void Initialize()
		{
			// The wait cursor is pushed before the guard so that the early return still pops it in
			// the finally block.
			cursorStack.PushWait();

			try
			{
				if (isInitialized)
					return;

				// Captured before any page code can replace NextText with the Finish caption.
				nextButtonText = changeSeatWizard.NextText;
				base.Initialize();
				welcomeText.Text = localization.GetFormatedString("ManageLicenseWizardWelcomeDescription", GetType());
				// Pages are built in this order; the product page copies the current Product as
				// its initial product.
				InitializePageSetQuickLinkHubName();
				InitializePageEnterActivationCode();
				InitializePageSelectProduct();
				InitializePageSelectLicenseChangeType();
				InitializePageSelectSeatChangeCounts();
				InitializePageChangeSummary();
				SetWizardPageHelpContextID(welcomeWizardPage);
				ModifiedLicense = false;
				isInitialized = true;
			}
			finally
			{
				cursorStack.Pop();
			}
		}

		public void Initialize(DorsaVo.Common.Interface.Product product)
		{
			// Set first so that a first-time Initialize seeds the product page with it. On later
			// calls, a non-Any selection already made on the product page still takes precedence
			// through the getter.
			Product = product;

			if (!isInitialized)
				Initialize();

			SetWizardText(product);
		}

		private void changeSeatWizard_CustomizeCommandButtons(object sender, CustomizeCommandButtonsEventArgs e)
		{
			e.CancelButton.Visible = false;
			// Right-aligns Next to the page's right edge and puts Finish in the same spot, so
			// whichever button is shown sits in one place.
			e.NextButton.Location = new Point(e.Page.Right - e.NextButton.Size.Width, e.NextButton.Location.Y);
			e.FinishButton.Location = e.NextButton.Location;
		}

		private void changeSeatWizard_FinishClick(object sender, CancelEventArgs e)
		{
			cursorStack.PushWait();

			try
			{
				// If the change would return all seats, the user must answer Yes; any other answer
				// leaves without applying anything.
				if (ManageLicenseHelper.TransactionWillReturnAllLicenseSeats(enterActivationCodePage.ActivationCode, selectSeatChangeCountsPage.SelectedChanges))
				{
					if (QpMessageBox.AskQuestionYesNo(null,
							string.Format("ChangingToNoModalSeatsWarning", Environment.NewLine,
								localization.Get<string>("QuickLinkNoModalMessage", GetType()),
								localization.Get<string>("QuickLinkNoModalModuleName", GetType()))) !=
							DialogResult.Yes)
					{
						return;
					}
				}

				// On failure, ModifiedLicense keeps its value and no event is fired.
				if (!ManageLicenseHelper.ProcessChanges(selectSeatChangeCountsPage.SelectedChanges, enterActivationCodePage.ActivationCode))
					return;

				ModifiedLicense = true;
				EventBroker.Fire(this, "SetHardLinkStatusHealthMessages", new EventBrokerArgs("LicenseChange"));

			}
			finally
			{
				cursorStack.Pop();
			}
		}

		private void changeSeatWizard_SelectedPageChanging(object sender, WizardPageChangingEventArgs e)
		{
			cursorStack.PushWait();

			try
			{
				// Process on the page being left may set Cancel, and Halting forces it.
				ProcessPageChanging(e);

				if (Halting)
					e.Cancel = true;

				if (e.Cancel)
					return;

				// The requested page is replaced by the first page in the move's direction whose
				// control agrees to be shown, and help follows that page.
				var targetPage = GetNextValidPage(e);
				e.Page = targetPage;
				SetWizardPageHelpContextID(targetPage);
			}
			finally
			{
				cursorStack.Pop();
			}
		}

		/// <summary>
		/// Sets the help context ID based on the matching ILicenseWizardPageUserControl of the given page.
		/// </summary>
		private void SetWizardPageHelpContextID(BaseWizardPage page)
		{
			// Does nothing unless the state holds the feature. A page without a license-page
			// control, such as the welcome page holding only its label, gets the fixed fallback
			// ID.
			var feature = state.GetState<IStudioUxFeature>("LicenseWizardFeature");

			if (feature != null)
			{
				var candidateUc = page.Controls.FirstOfType<ILicenseWizardPageUserControl>();

				if (candidateUc != null)
				{
					feature.HelpContextID = candidateUc.HelpContextID;
					return;
				}
				else
				{
					feature.HelpContextID = 290;
				}
			}
		}

		/// <summary>
		/// Given as a delegate to the activation code, change type and seat count pages so they can
		/// query the helper under a wait cursor.
		/// </summary>
		private ProductAvailableChangesList GetAvailableChanges(out bool successful)
		{
			cursorStack.PushWait();

			try
			{
				return ManageLicenseHelper.GetAvailableChanges(enterActivationCodePage.ActivationCode, out successful);
			}
			finally
			{
				cursorStack.Pop();
			}
		}

		private BaseWizardPage GetNextValidPage(WizardPageChangingEventArgs pageChangingInfo)
		{
			if(pageChangingInfo.Direction == Direction.Forward)
				return GetValidTargetPage(pageChangingInfo.Page, pageChangingInfo.Direction, (index) => index + 1);
			return GetValidTargetPage(pageChangingInfo.Page, pageChangingInfo.Direction, (index) => index - 1);
		}

		private BaseWizardPage GetValidTargetPage(BaseWizardPage targetPage, Direction direction, Func<int, int> targetPageFunction)
		{
			// A page with no IWizardPageUserControl, like the welcome page, is accepted at once
			// without asking.
			IWizardPageUserControl targetPageControl = targetPage.Controls.FirstOfType<IWizardPageUserControl>();

			// ShouldShowPage also prepares pages, so every forward candidate is preprocessed,
			// skipped ones included. For example, moving forward to the product page (index 3)
			// when it declines goes on to index 4.
			while (targetPageControl != null && !ShouldShowPage(targetPage, targetPageControl, direction))
			{
				int nextPageIndex = targetPageFunction(changeSeatWizard.Pages.IndexOf(targetPage));
				// Stepping past either end (index 7 of 7 pages, or -1) stops the walk, and the
				// last page examined is returned even though it declined.
				if (nextPageIndex >= changeSeatWizard.Pages.Count ||
					nextPageIndex < 0)
				{
					// do not set an invalid value to targetPage
					break;
				}

				targetPage = changeSeatWizard.Pages[nextPageIndex];
				targetPageControl = targetPage.Controls.FirstOfType<IWizardPageUserControl>();
			}

			return targetPage;
		}

		private void InitializePageChangeSummary()
		{
			seatChangeReviewPage = CreationFactory.Factory.Get<SeatChangeReviewUserControl>();
			InitializePageWizardUserControl(seatChangeReviewPage, seatChangeReviewWizardPage);
		}

		private void InitializePageEnterActivationCode()
		{
			enterActivationCodePage = CreationFactory.Factory.Get<EnterActivationCodeUserControl>();
			enterActivationCodePage.OnGetAvailableChanges = GetAvailableChanges;
			enterActivationCodePage.OnCloseWizard = CloseWizard;
			enterActivationCodePage.OnSetNextButtonToFinish = SetNextButtonToFinish;
			InitializePageWizardUserControl(enterActivationCodePage, enterActivationCodeWizardPage);
		}

		private void InitializePageSelectLicenseChangeType()
		{
			selectLicenseChangeTypePage = CreationFactory.Factory.Get<SelectLicenseChangeTypeUserControl>();
			selectLicenseChangeTypePage.OnGetAvailableChanges = GetAvailableChanges;
			InitializePageWizardUserControl(selectLicenseChangeTypePage, selectLicenseChangeTypeWizardPage);
		}

		private void InitializePageSelectProduct()
		{
			selectProductPage = CreationFactory.Factory.Get<SelectProductUserControl>();
			selectProductPage.InitialProduct = Product;
			InitializePageWizardUserControl(selectProductPage, selectProductWizardPage);
		}

		private void InitializePageSelectSeatChangeCounts()
		{
			selectSeatChangeCountsPage = CreationFactory.Factory.Get<SelectSeatChangeCountsUserControl>();
			selectSeatChangeCountsPage.OnGetAvailableChanges = GetAvailableChanges;
			InitializePageWizardUserControl(selectSeatChangeCountsPage, selectSeatChangeCountsWizardPage);
		}

		private void InitializePageSetQuickLinkHubName()
		{
			setHubNamePage = CreationFactory.Factory.Get<SetQuickLinkHubNameUserControl>();
			InitializePageWizardUserControl(setHubNamePage, setHubNameWizardPage);
		}

		private void InitializePageWizardUserControl(ILicenseWizardPageUserControl wizardPageUserControl, BaseWizardPage wizardPage)
		{
			wizardPageUserControl.ManageLicenseHelper = ManageLicenseHelper;
			wizardPageUserControl.Initialize();
			// Every page control must be an XtraUserControl or this cast throws. Parenting it to
			// the wizard page is what lets FirstOfType find it later.
			var xtraUserControl = (XtraUserControl)wizardPageUserControl;
			xtraUserControl.Parent = wizardPage;
			xtraUserControl.Dock = DockStyle.Fill;
		}

		private void PreProcessPage(BaseWizardPage page)
		{
			if (page == enterActivationCodeWizardPage)
			{
				// Only do something for SKU Seat Suite license state
				if (ManageLicenseHelper.LicenseState == LicenseState.SKU)
					SetNextButtonToFinish(true);
			}
			else if (page == selectLicenseChangeTypeWizardPage)
			{
				selectLicenseChangeTypePage.Product = Product;
			}
			else if (page == selectSeatChangeCountsWizardPage)
			{
				selectSeatChangeCountsPage.Product = Product;
				selectSeatChangeCountsPage.ActivationCode = enterActivationCodePage.ActivationCode;
				// Reads selections from the change type page, which comes earlier in Pages order.
				selectSeatChangeCountsPage.IncludDevices = selectLicenseChangeTypePage.IsDeviceRadioButtonSelected;

				// All is passed on as Add, since the count page only looks at added and removed
				// counts.
				if (selectLicenseChangeTypePage.SeatChangeType == SeatChangeType.All)
				{
					// The seat count page doesn't care about "All" - it just looks at the
					// added & removed counts of the product.
					selectSeatChangeCountsPage.SeatChangeType = SeatChangeType.Add;
				}
				else
				{
					selectSeatChangeCountsPage.SeatChangeType = selectLicenseChangeTypePage.SeatChangeType;
				}

				// Runs after every input above is set, so the seat count UI is built from the
				// current selections.
				selectSeatChangeCountsPage.InitializeChangeSeatUx();
				// Do not show a change type in the title.
				if (selectLicenseChangeTypePage.SeatChangeType == SeatChangeType.None)
				{
					selectSeatChangeCountsWizardPage.Text = localization.Get<string>("SelectSeatChangeCountsTitle", GetType());
				}
				else
				{
					selectSeatChangeCountsWizardPage.Text = string.Format(localization.Get<string>("SelectSeatChangeCountsTitleWithChangeType", GetType()),
						          SeatChangeTypeHelper.DisplayName(selectSeatChangeCountsPage.SeatChangeType, localization).ToLower());
				}
			}
			else if (page == seatChangeReviewWizardPage)
			{
				// The review page is rebuilt from the current seat selections on every forward
				// arrival.
				seatChangeReviewPage.ShowDataSet(ManageLicenseHelper.LicenseChangeSummary(selectSeatChangeCountsPage.SelectedChanges));
			}
		}

		private void ProcessPageChanging(WizardPageChangingEventArgs pageChangingInfo)
		{
			if (pageChangingInfo.Direction == Direction.Forward)
			{
				// PrevPage is the page being left. Backward moves skip validation, so leaving a
				// page backward never cancels.
				var pageUx = pageChangingInfo.PrevPage.Controls.FirstOfType<IWizardPageUserControl>();

				if (pageUx != null && !pageUx.Process())
					pageChangingInfo.Cancel = true;

				// The title follows the chosen product even when Process cancelled the move.
				if (pageUx == selectProductPage)
					SetWizardText(selectProductPage.SelectedProduct);
			}
		}

		private void SetNextButtonToFinish(bool setToFinish)
		{
			if (setToFinish)
			{
				// Only the caption changes; the button keeps acting as Next.
				changeSeatWizard.NextText = changeSeatWizard.FinishText;
				return;
			}

			changeSeatWizard.NextText = nextButtonText;
		}

		private void SetWizardText(DorsaVo.Common.Interface.Product product)
		{
			// Any gives the generic title; otherwise the product's display name is formatted into
			// it.
			if (product == DorsaVo.Common.Interface.Product.Any)
				changeSeatWizard.Text = localization.Get<string>("ManageLicenses", GetType());
			else
				changeSeatWizard.Text = string.Format(localization.Get<string>("ManageLicenseWithProduct", GetType()),
					DorsaVoProductHelper.DisplayName(product));
		}

		private bool ShouldShowPage(BaseWizardPage targetPage, IWizardPageUserControl targetPageControl, Direction direction)
		{
			// Backward moves do no preprocessing. Landing back on the hub name page restores the
			// Next caption that the SKU case may have replaced.
			if (direction == Direction.Forward)
			{
				PreProcessPage(targetPage);
			}
			else if (targetPageControl == setHubNamePage)
			{
				SetNextButtonToFinish(false);
			}

			// The page control's own decision is final once the direction-specific preparation is
			// done.
			return targetPageControl.ShouldBeShown();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				if (components != null)
					components.Dispose();

			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout. The Pages.AddRange order, not the Controls.Add order, defines the
		/// indices the navigation walks: welcome, hub name, activation code, product, change type,
		/// seat counts, review.
		/// </summary>
		private void InitializeComponent()
		{
			licensingLayoutControl = new LayoutControl();
			changeSeatWizard = new WizardControl();
			welcomeWizardPage = new WelcomeWizardPage();
			welcomeText = new LabelControl();
			selectSeatChangeCountsWizardPage = new WizardPage();
			seatChangeReviewWizardPage = new CompletionWizardPage();
			selectLicenseChangeTypeWizardPage = new WizardPage();
			setHubNameWizardPage = new WizardPage();
			enterActivationCodeWizardPage = new WizardPage();
			selectProductWizardPage = new WizardPage();
			rootLayoutGroup = new DevExpress.XtraLayout.LayoutControlGroup();
			wizardLayoutItem = new DevExpress.XtraLayout.LayoutControlItem();
			((System.ComponentModel.ISupportInitialize)(licensingLayoutControl)).BeginInit();
			licensingLayoutControl.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(changeSeatWizard)).BeginInit();
			changeSeatWizard.SuspendLayout();
			welcomeWizardPage.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(rootLayoutGroup)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(wizardLayoutItem)).BeginInit();
			SuspendLayout();
			// 
			// licensingLayoutControl
			// 
			licensingLayoutControl.AllowCustomizationMenu = false;
			licensingLayoutControl.Controls.Add(changeSeatWizard);
			licensingLayoutControl.Dock = DockStyle.Fill;
			licensingLayoutControl.Location = new Point(0, 0);
			licensingLayoutControl.Name = "licensingLayoutControl";
			licensingLayoutControl.Root = rootLayoutGroup;
			licensingLayoutControl.Size = new Size(800, 500);
			licensingLayoutControl.TabIndex = 0;
			licensingLayoutControl.Text = "layoutControl1";
			// 
			// changeSeatWizard
			// 
			changeSeatWizard.Controls.Add(welcomeWizardPage);
			changeSeatWizard.Controls.Add(selectSeatChangeCountsWizardPage);
			changeSeatWizard.Controls.Add(seatChangeReviewWizardPage);
			changeSeatWizard.Controls.Add(selectLicenseChangeTypeWizardPage);
			changeSeatWizard.Controls.Add(setHubNameWizardPage);
			changeSeatWizard.Controls.Add(enterActivationCodeWizardPage);
			changeSeatWizard.Controls.Add(selectProductWizardPage);
			changeSeatWizard.Dock = DockStyle.Fill;
			changeSeatWizard.Location = new Point(12, 12);
			changeSeatWizard.Name = "changeSeatWizard";
			changeSeatWizard.Pages.AddRange(new BaseWizardPage[] {
            welcomeWizardPage,
            setHubNameWizardPage,
            enterActivationCodeWizardPage,
            selectProductWizardPage,
            selectLicenseChangeTypeWizardPage,
            selectSeatChangeCountsWizardPage,
            seatChangeReviewWizardPage});
			changeSeatWizard.Size = new Size(776, 476);
			changeSeatWizard.Text = "wizardControl1";
			changeSeatWizard.UseCancelButton = false;
			changeSeatWizard.WizardStyle = WizardStyle.WizardAero;
			changeSeatWizard.SelectedPageChanging += changeSeatWizard_SelectedPageChanging;
			changeSeatWizard.FinishClick += changeSeatWizard_FinishClick;
			changeSeatWizard.CustomizeCommandButtons += changeSeatWizard_CustomizeCommandButtons;
			// 
			// welcomeWizardPage
			// 
			welcomeWizardPage.Controls.Add(welcomeText);
			welcomeWizardPage.Name = "welcomeWizardPage";
			welcomeWizardPage.Size = new Size(716, 314);
			welcomeWizardPage.Text = "OOBE Wizard Page Title";
			// 
			// welcomeText
			// 
			welcomeText.AllowHtmlString = true;
			welcomeText.Appearance.TextOptions.VAlignment = VertAlignment.Top;
			welcomeText.Appearance.TextOptions.WordWrap = WordWrap.NoWrap;
			welcomeText.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			welcomeText.Dock = DockStyle.Fill;
			welcomeText.Location = new Point(0, 0);
			welcomeText.Name = "welcomeText";
			welcomeText.Padding = new Padding(10);
			welcomeText.Size = new Size(716, 314);
			welcomeText.TabIndex = 1;
			welcomeText.Text = "Welcome text";
			// 
			// selectSeatChangeCountsWizardPage
			// 
			selectSeatChangeCountsWizardPage.Name = "selectSeatChangeCountsWizardPage";
			selectSeatChangeCountsWizardPage.Size = new Size(716, 314);
			selectSeatChangeCountsWizardPage.Text = "Wizard Page Title";
			// 
			// seatChangeReviewWizardPage
			// 
			seatChangeReviewWizardPage.Name = "seatChangeReviewWizardPage";
			seatChangeReviewWizardPage.Size = new Size(716, 314);
			seatChangeReviewWizardPage.Text = "Wizard Page Title";
			// 
			// selectLicenseChangeTypeWizardPage
			// 
			selectLicenseChangeTypeWizardPage.Name = "selectLicenseChangeTypeWizardPage";
			selectLicenseChangeTypeWizardPage.Size = new Size(716, 314);
			selectLicenseChangeTypeWizardPage.Text = "Wizard Page Title";
			// 
			// setHubNameWizardPage
			// 
			setHubNameWizardPage.Name = "setHubNameWizardPage";
			setHubNameWizardPage.Size = new Size(716, 314);
			setHubNameWizardPage.Text = "Wizard Page Title";
			// 
			// enterActivationCodeWizardPage
			// 
			enterActivationCodeWizardPage.Name = "enterActivationCodeWizardPage";
			enterActivationCodeWizardPage.Size = new Size(716, 314);
			enterActivationCodeWizardPage.Text = "Step 1";
			// 
			// selectProductWizardPage
			// 
			selectProductWizardPage.Name = "selectProductWizardPage";
			selectProductWizardPage.Size = new Size(716, 314);
			selectProductWizardPage.Text = "Wizard Page Title";
			// 
			// rootLayoutGroup
			// 
			((DevExpress.XtraLayout.BaseLayoutItem)(rootLayoutGroup)).CustomizationFormText = "Root";
			rootLayoutGroup.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
			rootLayoutGroup.GroupBordersVisible = false;
			(rootLayoutGroup.Items).AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            wizardLayoutItem});
			((DevExpress.XtraLayout.BaseLayoutItem)(rootLayoutGroup)).Location = new Point(0, 0);
			((DevExpress.XtraLayout.BaseLayoutItem)(rootLayoutGroup)).Name = "Root";
			rootLayoutGroup.OptionsItemText.TextToControlDistance = 5;
			((DevExpress.XtraLayout.BaseLayoutItem)(rootLayoutGroup)).Size = new Size(800, 500);
			((DevExpress.XtraLayout.BaseLayoutItem)(rootLayoutGroup)).Text = "Root";
			((DevExpress.XtraLayout.BaseLayoutItem)(rootLayoutGroup)).TextVisible = false;
			// 
			// wizardLayoutItem
			// 
			wizardLayoutItem.Control = changeSeatWizard;
			((DevExpress.XtraLayout.BaseLayoutItem)(wizardLayoutItem)).CustomizationFormText = "wizardLayoutItem";
			((DevExpress.XtraLayout.BaseLayoutItem)(wizardLayoutItem)).Location = new Point(0, 0);
			((DevExpress.XtraLayout.BaseLayoutItem)(wizardLayoutItem)).MaxSize = new Size(800, 600);
			((DevExpress.XtraLayout.BaseLayoutItem)(wizardLayoutItem)).MinSize = new Size(600, 400);
			((DevExpress.XtraLayout.BaseLayoutItem)(wizardLayoutItem)).Name = "wizardLayoutItem";
			((DevExpress.XtraLayout.BaseLayoutItem)(wizardLayoutItem)).Size = new Size(780, 480);
			wizardLayoutItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
			((DevExpress.XtraLayout.BaseLayoutItem)(wizardLayoutItem)).Text = "wizardLayoutItem";
			((DevExpress.XtraLayout.BaseLayoutItem)(wizardLayoutItem)).TextSize = new Size(0, 0);
			((DevExpress.XtraLayout.BaseLayoutItem)(wizardLayoutItem)).TextToControlDistance = 0;
			((DevExpress.XtraLayout.BaseLayoutItem)(wizardLayoutItem)).TextVisible = false;
			// 
			// ManageLicenseWizard
			// 
			AutoScaleDimensions = new SizeF(6F, 13F);
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(licensingLayoutControl);
			MinimumSize = new Size(800, 500);
			Name = "ManageLicenseWizard";
			Size = new Size(800, 500);
			((System.ComponentModel.ISupportInitialize)(licensingLayoutControl)).EndInit();
			licensingLayoutControl.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(changeSeatWizard)).EndInit();
			changeSeatWizard.ResumeLayout(false);
			welcomeWizardPage.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(rootLayoutGroup)).EndInit();
			((System.ComponentModel.ISupportInitialize)(wizardLayoutItem)).EndInit();
			ResumeLayout(false);
		}
	}
}
