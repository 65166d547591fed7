/*
 * Turns LoadLicenseStatus values into user-facing text and decides which failures force the
 * license to be deleted. GetDisplayString maps one status to a localized Texts message and appends
 * a deletion notice when StatusRequiresLicenseDeletion says so. GetListDisplayString joins the
 * messages for a whole list, one per line. AddLoadLicenseStatusToList records a failure in a
 * status list held in the shared IState store. The list overload of StatusRequiresLicenseDeletion
 * checks the statuses gathered during a resync and logs each one.
 */
namespace Brimeto.QuickLink.Core
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Text;
	using DorsaVo.Common.Interface;
	using DorsaVo.Common.Services;
	using DorsaVo.Common.Tools;

	public static class LoadLicenseStatusHelper
	{
		/// <summary>
		/// Builds the message in two steps: a switch picks the base text, then the deletion suffix
		/// is appended with no separator between the two.
		/// </summary>
		public static string GetDisplayString(LoadLicenseStatus status)
		{
			string returnString;
			switch (status)
			{
				case LoadLicenseStatus.Okay:
					// Okay maps to an empty string, which GetListDisplayString relies on to detect
					// a list with no real errors.
					returnString = string.Empty;
					break;

				case LoadLicenseStatus.FailureUnregisteredCustomerID:
					returnString = Texts.LoadLicenseStatusFailureUnregisteredCustomerID;
					break;

				case LoadLicenseStatus.FailureCouldNotRouteMessageToCentral:
					returnString = Texts.LoadLicenseStatusFailureCouldNotSendToCentral;
					break;

				case LoadLicenseStatus.FailureCouldNotSaveLicenseFile:
					returnString = Texts.LoadLicenseStatusFailureCouldNoteImportLicense;
					break;

				case LoadLicenseStatus.FailureCouldNotSendAcknowledgment:
					returnString = Texts.LoadLicenseStatusFailureCouldNotSendAcknowledgement;
					break;

				case LoadLicenseStatus.FailureLicenseFileIsNotValidXml:
					returnString = Texts.LoadLicenseStatusFailureLicenseFileIsNotValidXml;
					break;

				case LoadLicenseStatus.FailureLicenseCouldNotBeLoadedFromTheXml:
					returnString = Texts.LoadLicenseStatusFailureLicenseCouldNotBeLoadedFromXml;
					break;

				case LoadLicenseStatus.FailureComputerNameMismatch:
					returnString = Texts.LoadLicenseStatusFailureLicenseModuleMisMatch;
					break;

				case LoadLicenseStatus.FailureDomainNameMismatch:
					returnString = Texts.LoadLicenseStatusFailureModuleDomainNameMismatch;
					break;

				case LoadLicenseStatus.FailureIpAddressMismatch:
					returnString = Texts.LoadLicenseStatusFailureLicenseIpAddressMismatch;
					break;

				case LoadLicenseStatus.FailureOwnerIdMismatch:
					returnString = Texts.LoadLicenseStatusFailureOwnerIdMisMatch;
					break;

				case LoadLicenseStatus.FailureCouldNotLoadLentSeats:
					returnString = Texts.LoadLicenseStatusFailureCouldNotLoadLentSeats;
					break;

				case LoadLicenseStatus.FailureCouldNotConvertLegacyLicense:
					returnString = Texts.LoadLicenseStatusFailureCouldNotConvertLegacyLicense;
					break;

				case LoadLicenseStatus.FailureCouldNotGetLicenseFromQuickLinkCentral:
					returnString = Texts.LoadLicenseStatusFailureCouldNotGetLicenseFromQuickLinkCentral;
					break;

				case LoadLicenseStatus.FailureQuickLinkCentralReturnedErrorMessage:
					returnString = Texts.LoadLicenseStatusFailureServerHadAnError;
					break;

				case LoadLicenseStatus.FailureLicenseFileIsEmptyXml:
					returnString = Texts.LoadLicenseStatusFailureEmptyLicenseFile;
					break;

				case LoadLicenseStatus.FailureLicenseSignatureCouldNotBeVerified:
					returnString = Texts.LoadLicenseStatusFailureLicenseSignatureVerification;
					break;

				case LoadLicenseStatus.FailureLicenseSecurityMismatch:
					returnString = Texts.LoadLicenseStatusFailureLicenseSecurityMismatch;
					break;

				case LoadLicenseStatus.FailureLicenseFileNotFormedCorrectly:
					returnString = Texts.LoadLicenseStatusFailureNotFormedCorrectly;
					break;

				case LoadLicenseStatus.FailureLicenseFileNotFormedCorrectlyBasicInformation:
					returnString = Texts.LoadLicenseStatusFailureNotFormedCorrectlyBasicInfo;
					break;

				case LoadLicenseStatus.FailureLicenseFileNotFormedCorrectlyCompanyInformation:
					returnString = Texts.LoadLicenseStatusFailureNotFormedCorrectlyCompanyInfo;
					break;

				case LoadLicenseStatus.FailureLicenseFileNotFormedCorrectlyCompanWideOptions:
					returnString = Texts.LoadLicenseStatusFailureNotFormedCorrectlyCompanyOptions;
					break;

				case LoadLicenseStatus.FailureLicenseFileNotFormedCorrectlyDeviceInformation:
					returnString = Texts.LoadLicenseStatusFailureNotFormedCorrectlyDevice;
					break;

				case LoadLicenseStatus.FailureLicenseFileNotFormedCorrectlySeatInformation:
					returnString = Texts.LoadLicenseStatusFailureNotFormedCorrectlySeat;
					break;

				case LoadLicenseStatus.FailureLicenseFileNotFormedCorrectlyLentSeatInformation:
					returnString = Texts.LoadLicenseStatusFailureNotFormedCorrectlyLentSeatInfo;
					break;

				case LoadLicenseStatus.FailureLicenseCouldNotBeResynced:
					returnString = Texts.LoadLicenseStatusFailureLicenseCouldNotBeResynced;
					break;

				default:
					// For any status not listed above, the enum name is split from camel caps into
					// words and put into the unknown-status text, so a new status still gets a
					// readable message; it is also logged as an Error each time it is displayed.
					string msg = string.Format(Texts.LoadLicenseStatusFailureUnknownEncoutered, status.ToString().SentenceFromCamelCapped());
					EventBroker.Log(msg, LoggerLevel.Error);
					returnString = msg;
					break;
			}

			// For FailureOwnerIdMismatch, for example, the result is the owner-id text followed
			// directly by the delete-license text.
			if (StatusRequiresLicenseDeletion(status))
			{
				returnString += Texts.LoadLicenseStatusFailureRequiresLicenseDelete;
			}

			return returnString;
		}

		public static string GetListDisplayString(List<LoadLicenseStatus> list)
		{
			StringBuilder sb = new StringBuilder();
			foreach (LoadLicenseStatus status in list)
			{
				sb.AppendLine(GetDisplayString(status));
			}

			// Okay adds only a line break, so a list of Okay values (or an empty list) leaves only
			// whitespace. For example, [Okay, Okay] gives two newlines and then the
			// no-specific-error text.
			if (string.IsNullOrWhiteSpace(sb.ToString()))
			{
				sb.AppendLine(Texts.LoadLicenseStatusFailureNoSpecificErrorEncountered);
			}

			return sb.ToString();
		}

		/// <summary>
		/// Does nothing unless an IState instance exists and already holds the list under its key;
		/// it never creates the list. Statuses already in the list are skipped, so each failure is
		/// added and logged as Fatal only once.
		/// </summary>
		public static void AddLoadLicenseStatusToList(LoadLicenseStatus status)
		{
			var stateIF = CreationFactory.Factory.GetInterfacedInstance<IState>();
			if (stateIF != null)
			{
				if (stateIF.Contains(Texts.StateKeyForLoadLicenseFailureStatusList))
				{
					List<LoadLicenseStatus> statusList = stateIF.GetState<List<LoadLicenseStatus>>(Texts.StateKeyForLoadLicenseFailureStatusList);
					if (!statusList.Contains(status))
					{
						statusList.Add(status);
						EventBroker.Log(GetDisplayString(status), LoggerLevel.Fatal);
					}
				}
			}
		}

		/// <summary>
		/// Exactly six failures require deletion: computer name, domain name, IP address and owner
		/// ID mismatches, a failed signature check, and a security mismatch.
		/// </summary>
		public static bool StatusRequiresLicenseDeletion(LoadLicenseStatus status)
		{
			if ((status == LoadLicenseStatus.FailureComputerNameMismatch) ||
				(status == LoadLicenseStatus.FailureDomainNameMismatch) ||
				(status == LoadLicenseStatus.FailureIpAddressMismatch) ||
				(status == LoadLicenseStatus.FailureOwnerIdMismatch) ||
				(status == LoadLicenseStatus.FailureLicenseSignatureCouldNotBeVerified) ||
				(status == LoadLicenseStatus.FailureLicenseSecurityMismatch))
			{
				return true;
			}

			return false;
		}

		/// <summary>
		/// Does not stop at the first match. Every status is checked and its display text logged as
		/// a Warning, so the log shows the full resync result. Returns true if any status requires
		/// deletion and false for an empty list.
		/// </summary>
		public static bool StatusRequiresLicenseDeletion(List<LoadLicenseStatus> resyncLicenseStatusList)
		{
			bool statusRequiresDelete = false;
			EventBroker.Log("Checking if any resyns license status requires us to delete the license", LoggerLevel.Warning);
			foreach (LoadLicenseStatus resyncStatus in resyncLicenseStatusList)
			{
				if (StatusRequiresLicenseDeletion(resyncStatus))
				{
					statusRequiresDelete = true;
				}

				EventBroker.Log(string.Format("ResyncStatus '{0}'.", GetDisplayString(resyncStatus)), LoggerLevel.Warning, false);
			}

			return statusRequiresDelete;
		}
	}
}
