/*
 * Holds the integer message IDs of the licensing group, tagged with an AgentMessageIds attribute
 * that carries 150 and the name "Licensing".
 */
using Brimeto.QuickLink.Core;

namespace Brimeto.QuickLink.Messages.Licensing
{
	[AgentMessageIds(150, "Licensing")]
	public class LicensingMessageIds
	{
		/// <summary>
		/// The values run from 101 to 133 and are all distinct but not contiguous: 107, 121, 122,
		/// 129 and 130 do not appear here. Some names end in ID and some don't, but every constant
		/// is a message ID of the same kind.
		/// </summary>
		public const int GetAvailableChangesID = 101;
		public const int MessageAcknowlegementID = 102;
		public const int ResyncLicenseID = 103;
		public const int RequestChangeLicenseID = 104;
		public const int RequestNewLicenseID = 105;
		public const int RequestLendSeatID = 106;
		public const int RequestBorrowLentSeatID = 108;
		public const int ReturnBorrowedSeatID = 109;
		public const int ConvertLegacyLicense = 110;
		public const int ListOfUsersForProduct = 111;
		public const int IsLicenseValid = 112;
		public const int RequestAvailableDeviceCount = 113;
		public const int IsCompanyWideFeatureEnabled = 114;
		public const int DoesLicenseSupportProductID = 115;
		public const int RequestUserSeatID = 116; 
		public const int ReleaseUserSeatID = 117; 
		public const int UserHasASeatID = 118;
		public const int ValidationCheckID = 119;
		public const int GetBasicLicenseInfoID = 120;
        public const int GetLicensedForProductListID = 123;
		public const int ViewLicenseID = 124;
		public const int ReloadLicenseID = 125;
		public const int KillLicenseForNoBorrowedSeatsID = 126;
		public const int RequestTemporaryLicenseID = 127;
        public const int RequestUserSeatV2ID = 128;
        public const int GetNonLicensedSeatID = 131;
        public const int ReleaseNonLicencedSeatID = 132;
        public const int SeatReturnedSinceSyncID = 133;
	}
}
