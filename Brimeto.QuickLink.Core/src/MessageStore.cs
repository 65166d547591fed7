/*
 * Collects user-facing messages in a list and turns them into a DataSet on request. Static helpers
 * publish a message on the event broker under the add-to-store topic. The subscribing instance
 * handles that topic and the broadcast topic in the background, turns missing or non-message
 * payloads into error text, and appends each entry while holding a lock on the list itself.
 * GetDataSet takes the same lock while copying entries into rows, so a copy and an append never
 * overlap.
 */
namespace Brimeto.QuickLink.Core
{
   using System.Data;
   using System.Collections.Generic;

   using DorsaVo.Common.Interface;
   using DorsaVo.Common.Services;

   public class MessageStore : List<ShowMessageEventArgs>
   {
      private ILocalization localization;

      public MessageStore(ILocalization localization)
      {
         this.localization = localization;
      }

      public static void AddToMessageStore(ShowMessageEventArgs args)
      {
         EventBroker.Fire(null, "QuickLink.AddToMessageStore", new EventBrokerArgs(args));
      }

      [EventSubscriber("QuickLink.AddToMessageStore", IsBackground = true)]
      public bool AddToMessageStore(object sender, string eventTopic, EventBrokerArgs e)
      {
         // A null event or null data still produces an entry, using localized error text, rather
         // than being dropped.
         if ((e == null) || (e.Data == null))
         {
            AddMessage(this.localization.Get<string>("CantProcessAddToMessages", this.GetType()), "Error");
         }
         else
         {
            if (e.Data is ShowMessageEventArgs)
            {
               AddMessage(e.Data as ShowMessageEventArgs);
            }
            else
            {
               // Any other payload is stored as its ToString text with the "Error" image.
               AddMessage(e.Data.ToString(), "Error");
            }
         }

         // Returns true on every path, including the error ones.
         return true;

      }

      [EventSubscriber("QuickLink.BroadcastMessageReceived", IsBackground = true)]
      public bool BroadcastMessageReceived(object sender, string eventTopic, EventBrokerArgs e)
      {
         if ((e == null) || (e.Data == null))
         {
            AddMessage(this.localization.Get<string>("EventHasNoData", this.GetType()), "Error");
         }
         else
         {
            if (e.Data is ShowMessageEventArgs)
            {
               AddMessage(e.Data as ShowMessageEventArgs);
            }
            else
            {
               AddMessage(e.Data.ToString(), "Error");
            }
         }

         return true;
      }

      public DataSet GetDataSet()
      {
         var dataset = new DataSet("ExpectedResponses");
         var table = new DataTable("ExpectedResponse");
         dataset.Tables.Add(table);
         // Columns are defined before any NewRow call, because NewRow builds each row from the
         // table's current schema.
         ShowMessageEventArgs.InitializeDataTable(table);
         lock (this)
         {
            foreach (ShowMessageEventArgs message in this)
            {
               var row = table.NewRow();
               message.InitializeDataRow(row, ButtonImageSize.Medium);
               table.Rows.Add(row);
            }
         }

         return dataset;
      }

      public static void ShowMessageAlert(ShowMessageEventArgs args)
      {
         // The message is stored through the broker rather than through a direct instance call,
         // and the display topic is then fired with the same arguments.
         AddToMessageStore(args);
         EventBroker.Fire(null, "ShowMessageAlert", new EventBrokerArgs(args));
      }

      public static void ShowMessageBox(ShowMessageEventArgs args)
      {
         AddToMessageStore(args);
         EventBroker.Fire(null, "ShowMessageBox", new EventBrokerArgs(args));
      }

      private void AddMessage(ShowMessageEventArgs showMessageEventArgs)
      {
         lock (this)
         {
            this.Add(showMessageEventArgs);
         }

         // Subscribers are notified only after the lock is released, so their handlers never run
         // while the lock is held.
         EventBroker.Fire(this, QuickLinkEventTopicNames.MessageStoreChange, new EventBrokerArgs());

      }

      private void AddMessage(string text, string imageName)
      {
         // Text-only entries are wrapped in message arguments that carry the given image name.
         var showMessageEventArgs = new ShowMessageEventArgs(text) { ImageName = imageName };
         this.AddMessage(showMessageEventArgs);
      }

   }

}
