/*
 * Defines string keys for QuickLink state values, added to the key set inherited from
 * CommonStateNames. Keys of this kind are passed to IState.GetState, as in
 * GetState<bool>(CommonStateNames.IsMainThread). Each key is a dotted name grouped by a prefix
 * such as QuickLink.Client or QuickLink.LicenseWizard.
 */
namespace Brimeto.QuickLink.Core
{
   using DorsaVo.Common.Interface;

   /// <summary>
   /// Inheriting CommonStateNames lets its inherited constants be reached through this class's name
   /// as well.
   /// </summary>
   public class QuickLinkStateNames : CommonStateNames
   {
      public const string ActivationCode = "QuickLink.LicenseWizard.ActivationCode";

      public const string AvailableProductLicenseChanges = "QuickLink.AvailableProductLicenseChanges";

      public const string HubCanAttachToQuickLinkCentral = "QuickLink.Client.HubCanAttachToQuickLinkCentral";

      public const string HubIsOnline = "QuickLink.Client.HubIsOnline";

      public const string MyListenerEndPoint = "QuickLink.Mine.ListenerEndPoint";

      public const string LentSeatUserName = "QuickLink.LicenseWizard.LentSeatUserName";

      public const string MessagesToCentralCount = "QuickLink.MessagesToCentralCount";

      public const string ProductListWhichUseQuickLink = "QuickLink.ProductListWhichUseQuickLink";

      public const string QuickLinkHubName = "QuickLink.Hub.Name";

      public const string ReceivedMessageCount = "QuickLink.ReceivedMessageCount";

      public const string ResyncLicenseStatusList = "QuickLink.ResyncLicenseStatusList";

      public const string ShowSimpleUxView = "QuickLink.Ux.ShowSimpleView";

      /// <summary>
      /// These four keys share the exact prefix QuickLink.Licenseing. Editing that text changes the
      /// keys themselves, so any reader or writer still using the old strings would stop matching.
      /// </summary>
      public const string UniLicenseNumber = "QuickLink.Licenseing.UniLicenseNumber";

      public const string UniLicenseOwnerID = "QuickLink.Licenseing.UniLicenseOwnerID";

      public const string UniLicenseType = "QuickLink.Licenseing.UniLicenseType";

      public const string UniLicense = "QuickLink.Licenseing.UniLicense";

      public const string UniLicenseXml = "QuickLink.Licenseing.UniLicenseXml";

      public const string UserDataSetModeIsFull = "QuickLink.UserDataSetModeIsFull";

      public const string WriteDebugCommunicationsMessages = "QuickLink.WriteDebugCommunicationsMessages";

      public const string HasComboSeats = "QuickLink.HasComboSeats";

      public const string QuickLinkProductSettings = "QuickLink.QuickLinkProductSettings";
   }
}
