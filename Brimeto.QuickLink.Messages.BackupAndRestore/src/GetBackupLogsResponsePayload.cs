/*
 * Answers a backup log request with a BackupLogItemList that exists from construction and cannot
 * be replaced from outside, since its setter is private.
 */
using DorsaVo.Common.Tools;
using DorsaVo.Common.Interface;
using Brimeto.QuickLink.Core;
using Newtonsoft.Json;

namespace Brimeto.QuickLink.Messages.BackupAndRestore
{
    public class GetBackupLogsResponsePayload : MessagePayloadBase
    {
        public GetBackupLogsResponsePayload()
            : base()
        {
            List = new BackupLogItemList();
        }

        [XmlPayload(RequiresSpecialProcessing = true)]
        public BackupLogItemList List
        {
            get;
            private set;
        }

        private Product product;
        public Product Product
        {
            get
            {
                return product;
            }
            set
            {
                // Pushes the product into the list as well, so the payload and its list report the
                // same product.
                product = value;
                List.Product = product;
            }
        }
    }
}
