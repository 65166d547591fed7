/*
 * Answers a simple backup log request with a BackupLogSimpleItemList created in the constructor;
 * the private setter keeps that instance in place for the payload's lifetime.
 */
using DorsaVo.Common.Tools;
using DorsaVo.Common.Interface;
using Brimeto.QuickLink.Core;

namespace Brimeto.QuickLink.Messages.BackupAndRestore
{
    public class GetBackupLogsSimpleResponsePayload : MessagePayloadBase
    {
        public GetBackupLogsSimpleResponsePayload()
            : base()
        {
            List = new BackupLogSimpleItemList();
        }

        [XmlPayload(RequiresSpecialProcessing = true)]
        public BackupLogSimpleItemList List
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
                // Setting Product here also sets it on the list, keeping the two in step.
                product = value;
                List.Product = product;
            }
        }
    }
}
