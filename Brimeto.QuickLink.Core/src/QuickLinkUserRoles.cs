/*
 * Role name constants: a hub-naming role added to UserRoleStrings, plus two product roles in a
 * separate class.
 */
namespace Brimeto.QuickLink.Core
{
	using DorsaVo.Common.Interface;

	public class QuickLinkUserRoles : UserRoleStrings
	{
		public const string CanSetQuickLinkHubName = "CanSetQuickLinkHubName";
	}

	public class QuickLinkProductUserRoles
	{
		public const string CanLicense = "CanLicenseProduct";

		public const string CanBorrowLicense = "CanBorrowProductLicense";
	}
}
