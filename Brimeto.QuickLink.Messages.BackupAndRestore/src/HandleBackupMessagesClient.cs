/*
 * Turns the JSON text of an incoming message payload into a BackupItemList.
 */
using Brimeto.QuickLink.Core;
using Newtonsoft.Json;

namespace Brimeto.QuickLink.Messages.BackupAndRestore
{
    public static class HandleBackupMessagesClient
    {
        public static BackupItemList HandleBackupList(QuickLinkMessage<JsonPayload> incomingMessage)
        {
            JsonPayload payload = incomingMessage.Payload;
            // JSON text that is the literal null yields a null list rather than an empty one.
            return JsonConvert.DeserializeObject<BackupItemList>(payload.Json);
        }
    }
}
