/*
 * Converts AccessType values to display, XML and parsed forms, and decides which values cycle and
 * which count for licensing.
 */
namespace DorsaVo.Common.Interface.Security
{
	using System;




	public static class AccessTypeHelper
	{
		public static string DisplayName(this AccessType accessType)
		{
			return accessType.ToString();
		}

		/// <summary>
		/// Toggles between Enterprise and Management; every other value starts the cycle at
		/// Enterprise.
		/// </summary>
		public static AccessType GetNextAccessType(AccessType accessType)
		{
			switch ( accessType )
			{
				case AccessType.Enterprise:
					return AccessType.Management;

				case AccessType.Management:
					return AccessType.Enterprise;

				case AccessType.DatabaseAccessOnly:
				case AccessType.None:
				default:
					return AccessType.Enterprise;
			}
		}

		/// <summary>
		/// Management is written as "Administration"; every other value uses its enum name.
		/// </summary>
		public static string XmlName(AccessType accessType)
		{
			switch ( accessType )
			{
				case AccessType.Management:
					return "Administration";

				case AccessType.None:
				case AccessType.DatabaseAccessOnly:
				default:
					return accessType.ToString();
			}
		}

		/// <summary>
		/// Matches enum names ignoring case and returns None when nothing matches, so
		/// "Administration" from XmlName yields None.
		/// </summary>
		public static AccessType ConvertToAccessTypeFromString(string accessTypeString)
		{
			AccessType resultAccessType = AccessType.None;

			foreach ( AccessType accessType in Enum.GetValues(typeof(AccessType)) )
			{
				if ( false == accessTypeString.Equals(accessType.ToString(), StringComparison.OrdinalIgnoreCase) )
				{
					continue;
				}

				resultAccessType = accessType;
				break;
			}

			return resultAccessType;
		}

		public static bool IsAccessTypeForLicensing(AccessType accessType)
		{
			if ( accessType == AccessType.Enterprise || accessType == AccessType.Management )
			{
				return true;
			}

			return false;
		}
	}
}
