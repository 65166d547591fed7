/*
 * Carries a product, a source location and a BackupRestoreAgentSubscriberOption, with the product
 * written as an int beside its abbreviation.
 */
using DorsaVo.Common.Tools;
using DorsaVo.Common.Interface;
using Brimeto.QuickLink.Core;
using Brimeto.QuickLink.Core.Constants;

namespace Brimeto.QuickLink.Messages.BackupAndRestore
{
    public class ProgressRequestPayload : MessagePayloadBase
    {
        public ProgressRequestPayload()
            : base()
        {
        }

        [XmlPayload(ElementName = "Backup", AttributeName = "Product", XmlType = typeof(int))]
        public Product Product
        {
            get;
            set;
        }

        [XmlPayload(ElementName = "Backup", AttributeName = "ProductName")]
        public string ProductName
        {
            get
            {
                // Recomputed from Product on every read.
                return DorsaVoProductHelper.Abbreviation(Product);
            }
        }

        /// <summary>
        /// A plain XmlPayload with no element or attribute name given, like Option below.
        /// </summary>
        [XmlPayload]
        public string SourceLocation
        {
            get;
            set;
        }

        [XmlPayload]
        public BackupRestoreAgentSubscriberOption Option
        {
            get;
            set;
        }
    }
}
