namespace Brimeto.QuickLink.Core
{
   using DorsaVo.Common.Interface;
   using DorsaVo.Common.Services;
   using DorsaVo.Common.Tools;

   /// <summary>
   /// A Helper class for showing message boxes based on information a message.
   /// </summary>
   public static class UnexpectedResponseAlertHelper
   {
      /// <overloads>Creates a log entry based on the Unexpected Response data payload.</overloads>
      /// <summary>
      /// Creates a log entry based on the Unexpected Response data contained in a message payload.
      /// </summary>
      /// <param name="messageXml">
      /// The message string. 
      /// </param>
      public static void LogMessage(string messageXml)
      {
         // Wraps the XML in a GenericPayload message and hands it to the IMessage overload.
         var message = new QuickLinkMessage<GenericPayload>(messageXml);

         LogMessage(message);
      }

      /// <summary>
      /// Creates a log entry based on the Unexpected Response data contained in a message payload.
      /// </summary>
      /// <param name="message">
      /// The message object.
      /// </param>
      public static void LogMessage(IMessage message)
      {
         GuardAgainst.ArgumentIsNull(message, "message");

         // The log gets the en-US text, at a level mapped from the response level. The message
         // store gets the localized text built below.
         if (message.UnexpectedResponse != null)
         {
            var loggerLevel = MessageTypeHelper.GetAppropriateLoggerLevel(message.UnexpectedResponse.Level);

            EventBroker.Log(message.UnexpectedResponse.TextEnUS, loggerLevel);
         }

         // Null when the message has no unexpected response, so nothing is added to the store in
         // that case.
         var showMessageEventArgs = GetShowMessageEventArgs(message);
         if (showMessageEventArgs != null)
         {
            LogMessage(showMessageEventArgs);
         }
      }

      /// <overloads>Shows the user an Alert based on the Unexpected Response Data.</overloads>
      /// <summary>
      /// Displays an alert to the user based on the Unexpected Response data contained in a message xml.
      /// </summary>
      /// <param name="messageXml">
      /// The message string. 
      /// </param>
      public static void ShowAlert(string messageXml)
      {
         var message = new QuickLinkMessage<GenericPayload>(messageXml);

         ShowAlert(message);
      }

      /// <summary>
      /// Displays an alert to the user based on the Unexpected Response data contained in a message.
      /// </summary>
      /// <param name="message">
      /// The message object.
      /// </param>
      public static void ShowAlert(IMessage message)
      {
         GuardAgainst.ArgumentIsNull(message, "message");

         var showMessageEventArgs = GetShowMessageEventArgs(message);
         var state = CreationFactory.Factory.GetInterfacedInstance<IState>();
         // A dialog is shown only when IsMainThread is false. On the main thread the problem is
         // only logged.
         if (!state.GetState<bool>(CommonStateNames.IsMainThread))
         {
            if (showMessageEventArgs != null)
            {
               // If no INotification is registered, falls back to the "ShowMessageAlert" broker
               // topic.
               var notification = CreationFactory.Factory.GetInterfacedInstance<INotification>();
               if (notification != null)
               {
                  notification.ShowModal(showMessageEventArgs);
               }
               else
               {
                  EventBroker.Fire(null, "ShowMessageAlert", new EventBrokerArgs(showMessageEventArgs));
               }
            }
         }
         else if (showMessageEventArgs != null)
         {
            // UnexpectedResponse is non-null here, because the event args exist only when it is
            // present.
            EventBroker.Log(
               string.Format("Need to show user via dispatcher what the problem is. {0}", showMessageEventArgs.Text),
               MessageTypeHelperSimple.GetAppropriateLoggerLevel(message.UnexpectedResponse.Level));
         }
      }

      /// <overloads>Shows the user a MessageBox based on the Unexpected Response Data.</overloads>
      /// <summary>
      /// Displays a MessageBox to the user based on the Unexpected Response data contained in a message.
      /// </summary>
      /// <param name="message">
      /// The message object.
      /// </param>
      public static void ShowMessageBox(IMessage message)
      {
         GuardAgainst.ArgumentIsNull(message, "message");

         var showMessageEventArgs = GetShowMessageEventArgs(message);
         var state = CreationFactory.Factory.GetInterfacedInstance<IState>();
         // Same thread rule as ShowAlert; the two differ only in the fallback topic.
         if (!state.GetState<bool>(CommonStateNames.IsMainThread))
         {
            if (showMessageEventArgs != null)
            {
               var notification = CreationFactory.Factory.GetInterfacedInstance<INotification>();
               if (notification != null)
               {
                  notification.ShowModal(showMessageEventArgs);
               }
               else
               {
                  // Fallback when no INotification is registered.
                  EventBroker.Fire(null, "ShowMessageBox", new EventBrokerArgs(showMessageEventArgs));
               }
            }
         }
         else if (showMessageEventArgs != null)
         {
            EventBroker.Log(
               string.Format("Need to show user via dispatcher what the problem is. {0}", showMessageEventArgs.Text),
               MessageTypeHelperSimple.GetAppropriateLoggerLevel(message.UnexpectedResponse.Level));
         }
      }

      /// <summary>
      /// Displays a MessageBox to the user based on the Unexpected Response data contained in a message xml.
      /// </summary>
      /// <param name="messageXml">
      /// The message string. 
      /// </param>
      public static void ShowMessageBox(string messageXml)
      {
         // Wraps the XML in a GenericPayload message and hands it to the IMessage overload.
         var message = new QuickLinkMessage<GenericPayload>(messageXml);

         ShowMessageBox(message);
      }

      /// <summary>
      /// Gets the ShowMessageEventArgs from the Unexpected Response data contained in a message.
      /// </summary>
      /// <param name="message">
      /// The message object.
      /// </param>
      /// <returns>
      /// An IShowMessageEventArgs class
      /// </returns>
      private static IShowMessageEventArgs GetShowMessageEventArgs(IMessage message)
      {
         // Caption comes from the localized "UnexpectedResponse" resource, and the image is chosen
         // by the response level.
         if (message.UnexpectedResponse != null)
         {
            ILocalization localization = CreationFactory.Factory.GetInterfacedInstance<ILocalization>();
            var showMessageEventArgs = new ShowMessageEventArgs(
                                          message.UnexpectedResponse.Text, 
                                          localization.GetFormatedString("UnexpectedResponse", typeof(UnexpectedResponseAlertHelper)), 
                                          message.UnexpectedResponse.Level);
            showMessageEventArgs.ImageName = MessageTypeHelper.GetStandardImageName(message.UnexpectedResponse.Level);

            return showMessageEventArgs;
         }

         return null;
      }

      /// <summary>
      /// Creates a log entry based on the Unexpected Response data contained in a ShowMessageEventArgs.
      /// </summary>
      /// <param name="showMessageEventArgs">
      /// The message object.
      /// </param>
      private static void LogMessage(IShowMessageEventArgs showMessageEventArgs)
      {
         GuardAgainst.ArgumentIsNull(showMessageEventArgs, "showMessageEventArgs");

         // Goes through the same topic as MessageStore.AddToMessageStore, so the subscribed store
         // records it and raises its change event.
         EventBroker.Fire(null, "QuickLink.AddToMessageStore", new EventBrokerArgs(showMessageEventArgs));
      }

      public static void ShowUser(IMessage message)
      {
         // Logging always happens first. Its guard rejects a null message before the level check
         // reads it.
         LogMessage(message);
         // The comparison relies on the numeric order of MessageType. Information and above get a
         // message box. Lower levels go to ShowAlert, and so does a missing response, in which
         // case nothing is shown.
         if (message.UnexpectedResponse != null && message.UnexpectedResponse.Level >= MessageType.Information)
         {
            ShowMessageBox(message);
         }
         else
         {
            ShowAlert(message);
         }
      }
   }
}
