/*
 * Connects the management studio to the hub through a Ninject-based factory module and a
 * communications manager derived from the client one. The module binds each interface only when
 * nothing has bound it yet, so an existing binding always wins over these defaults.
 * IQuickLinkCommunicationsManager resolves through the factory to whatever
 * IQuickLinkClientCommunicationsManager is bound, so with the defaults both names give the one
 * singleton manager. After connecting, the manager subscribes to four hub events and adds the
 * backup-and-restore agent to the agents it requires. The file also defines enums for licence
 * states and lent-seat results, with alias names sharing values, and a delegate for fetching
 * available product changes.
 */
using System;
using Ninject.Infrastructure.Language;
using Ninject.Modules;
using Ninject.Activation;
using Brimeto.QuickLink.Core;
using Brimeto.QuickLink.Messages.Licensing;
using Brimeto.QuickLink.Messages.Management;
using Brimeto.QuickLink.Messages.BackupAndRestore;
using Brimeto.QuickLink.Client;
using DorsaVo.Common.Interface;
using DorsaVo.Common.Services;
using DorsaVo.Common.Ux;
using DorsaVo.Common.Security;
using DorsaVo.Common.Tools;

namespace Brimeto.QuickLink.ManagementStudio.Core
{
   [CreationFactoryModuleAttribute]
   public class QuickLinkManagementStudioFactory : FactoryCore
   {
      public override void Load()
      {
         base.Load();

         if (!CreationFactory.Factory.IsInterfaceBound<IQuickLinkClientCommunicationsManager>())
         {
            Bind<IQuickLinkClientCommunicationsManager>().To<QuickLinkManagementStudioCommunicationsManager>().InSingletonScope();
         }
         if (!CreationFactory.Factory.IsInterfaceBound<IQuickLinkCommunicationsManager>())
         {
            // No scope is set here, so each request asks the factory again; the shared instance
            // comes from the singleton scope of the client manager binding.
            Bind<IQuickLinkCommunicationsManager>().ToMethod(x => CreationFactory.Factory.GetInterfacedInstance<IQuickLinkClientCommunicationsManager>());
         }

         if (!CreationFactory.Factory.IsInterfaceBound<INotification>())
         {
            Bind<INotification>().To<Notification>().InSingletonScope();
         }
      }
   }

   public enum LicenseState
   {
      Temporary,
      Normal,
      BorrowedHub,
      Unlicensed,
      SKU,
      AlreadyAccepted,
      ExpiredTrial,

      // Other names the licence screens use for the states ManageLicenseHelper gives: no licence
      // file or a temporary one, a normal licence, a hub holding borrowed seats.
      CompleteTrial = Temporary,
      Licensed = Normal,
      BorrowedSeats = BorrowedHub
   }

   /// <summary>
   /// Whether the fetch worked comes back through successful, separately from the returned list.
   /// </summary>
   public delegate ProductAvailableChangesList GetAvailableChanges(out bool successful);

   public enum ReturnLentSeatStatus
   {
      Successful,
      Failed,
      Handled,
      SeatAlreadyReplaced,

      // Other names callers use for the same results.
      Success = Successful,
      Failure = Failed
   }

   public class QuickLinkManagementStudioCommunicationsManager : QuickLinkClientCommunicationsManager, IQuickLinkClientCommunicationsManager
   {
      public QuickLinkManagementStudioCommunicationsManager(IState state, ILocalization localization, IProductInformation productInformation)
         : base(state, localization, productInformation)
      { }

      protected override bool AdditionalInitialization()
      {
         // Tells the hub where this client listens so that it can push the subscribed events;
         // Listener must already have an endpoint when this runs.
         RegisterHubEventPayload registerHubEventPayload = new RegisterHubEventPayload
         {
            ListenerAddress = Listener.ListenerEndPoint.Address.ToString(),
            ListenerPort = Listener.ListenerEndPoint.Port
         };

         registerHubEventPayload.HubEvents.Add(HubEvent.ProductSeatsUpdated);
         registerHubEventPayload.HubEvents.Add(HubEvent.ProductUpdateExpirationChanged);
         registerHubEventPayload.HubEvents.Add(HubEvent.ProductGroupsUpdated);
         registerHubEventPayload.HubEvents.Add(HubEvent.ProductInformationChanged);


         QuickLinkMessage<RegisterHubEventPayload> registerForEventMessage =
            new QuickLinkMessage<RegisterHubEventPayload>(registerHubEventPayload, ManagementMessageIds.RegisterForHubEventID, (int)QuickLinkManagerTypes.Management, MustRespondType.Yes, new MessageVector(MessageVectorEnum.Remote));

         string responseMessage;
         // Initialization succeeds only when the send succeeds and the hub's reply reports
         // Success; a failed send returns false without parsing anything.
         if (SendMessage(registerForEventMessage, out responseMessage))
         {
            QuickLinkMessage<SuccessfulPayload> responsePayload = new QuickLinkMessage<SuccessfulPayload>(responseMessage);
            return responsePayload.Payload.Success;
         }
         return false;
      }

      protected override void AddRequiredAgents(RequiredAgents requiredAgents)
      {
         base.AddRequiredAgents(requiredAgents);

         // Keeps the base requirements and adds the backup-and-restore agent, keyed by its agent
         // type as an integer and versioned from the BackupAndRestoreMessageIds type.
         requiredAgents.Add(Convert.ToInt32(TypeOfAgent.BackupRestoreAgent), MessageHelper.GetMessageAgentVersion(typeof(BackupAndRestoreMessageIds)));
      }

      /// <summary>
      /// These explicit interface members only forward to the base class, so calls through
      /// IQuickLinkClientCommunicationsManager reach the inherited implementations.
      /// </summary>
      void IQuickLinkClientCommunicationsManager.GetBasicLicenseInformation()
      {
         base.GetBasicLicenseInformation();
      }

      BasicLicenseInfoPayload IQuickLinkClientCommunicationsManager.GetBasicLicenseInformationPayload()
      {
         return base.GetBasicLicenseInformationPayload();
      }

      string IQuickLinkClientCommunicationsManager.GetHubName(out bool e)
      {
         return base.GetHubName(out e);
      }
      string IQuickLinkClientCommunicationsManager.GetHubName()
      {
         return base.GetHubName();
      }

      QuickLinkProductList IQuickLinkClientCommunicationsManager.GetProductListWhichUseQuickLink()
      {
         return base.GetProductListWhichUseQuickLink();
      }
      EnumList<Product> IQuickLinkClientCommunicationsManager.GetProductsLicensedInQuickLink()
      {
         return base.GetProductsLicensedInQuickLink();
      }
      string IQuickLinkClientCommunicationsManager.ProductsWhichUseQuickLinkFileName
      {
         get { return base.ProductsWhichUseQuickLinkFileName; }
      }
      System.Net.IPEndPoint IQuickLinkClientCommunicationsManager.ServerEndPoint
      {
         get { return base.ServerEndPoint; }
      }
   }
}
