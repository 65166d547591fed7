/*
 * Integer help topic IDs for client screens, Quick Start wizard pages and backup and restore
 * views. Because they are const, their values are compiled into calling assemblies, so any change
 * needs those callers rebuilt.
 */
namespace Brimeto.QuickLink.Core
{
	using DorsaVo.Common.Interface;

	public class QuickLinkClientHelpIDs
	{
		/// <summary>
		/// 100 is the default, and AboutBox, TechSupportPage, ForcePing and ManageBorrowedSeats
		/// share it. An ID therefore cannot be mapped back to a single screen.
		/// </summary>
		public const int DefaultHelpID = 100;

		public const int AboutBoxHelpID = 100;

		public const int EmployeeHelpID = 312;

		public const int TechSupportPageHelpID = 100;

		public const int StartPageHelpID = 289;

		public const int ConnectToHubHelpID = 291;

		public const int ViewLicenseHelpID = 294;

		public const int ForcePingHelpID = 100;

		public const int SetHubNameHelpID = 296;

		public const int MessagesReceivedUserControl = 298;

		public const int ManageDesignLinkLicensesHelpID = 303;

		public const int ManageLentSeatsHelpID = 320;

		public const int QuickStartWizardWelcomeHelpID = 290;

		public const int QuickStartWizardSetQuickLinkHubNameHelpID = 300;

		public const int QuickStartWizardEnterActivationCodeHelpID = 301;

		public const int QuickStartWizardSelectProductHelpID = 302;

		/// <summary>
		/// Shares 290 with QuickStartWizardWelcomeHelpID, so both pages open the same topic.
		/// </summary>
		public const int QuickStartWizardSelectLicenseChangeTypeHelpID = 290;

		public const int QuickStartWizardSelectSeatChangeCountsHelpID = 319;

		public const int QuickStartWizardChangeSummaryHelpID = 308;

		public const int ManageBorrowedSeatsHelpID = 100;

		public const int LockLicensingHelpID = 324;

		public const int BackupAndRestoreManualBackup = 325;

		public const int BackupAndRestoreReviewBackupLogs = 326;

		public const int BackupAndRestoreReviewRestoreLogs = 327;

		public const int BackupAndRestoreSetup = 328;

		public const int BackupAndRestoreViewActivityProgress = 329;
	}
}
