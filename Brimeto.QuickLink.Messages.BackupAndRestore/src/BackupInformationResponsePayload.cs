using Brimeto.QuickLink.Core;
using DorsaVo.Common.Interface;
using DorsaVo.Common.Tools;

namespace Brimeto.QuickLink.Messages.BackupAndRestore
{
    /// <summary>
    ///     supplies a successful message. Of course, if message generates correctly does not necessarily mean successful operations,
    ///     just that the server handled it at all
    ///     for various business reasons the backup might not have occurred. caveat emptor
    /// </summary>
    public class BackupInformationResponsePayload : SuccessfulPayload
    {
        /// <summary>
        /// A parameterless constructor kept for creating the payload without arguments.
        /// </summary>
        public BackupInformationResponsePayload() {}

        /// <summary>
        /// Name and ID are left out of the XML when they hold default values. Type and product are
        /// always written, as integers.
        /// </summary>
        [XmlPayload(IgnoreIfDefault = true, ElementName = "Backup", AttributeName = "Name")]
        public string BackupName { get; set; }

        [XmlPayload(IgnoreIfDefault = true, ElementName = "Backup", AttributeName = "ID")]
        public int ID { get; set; }

        [XmlPayload(ElementName = "Backup", AttributeName = "Type", XmlType = typeof (int))]
        public BackupTypes BackupType { get; set; }

        [XmlPayload(ElementName = "Backup", AttributeName = "Product", XmlType = typeof (int))]
        public Product Product { get; set; }

        /// <summary>
        /// Read-only value derived from Product and written next to the numeric product value in
        /// the XML.
        /// </summary>
        [XmlPayload(ElementName = "Backup", AttributeName = "ProductName")]
        public string ProductName
        {
            get
            {
                return Product.Abbreviation();
            }
        }

        [XmlPayload(ElementName = "SourceLocation")]
        public string Source { get; set; }

        /// <summary>
        /// The enum name for the type, written alongside the numeric Type attribute.
        /// </summary>
        [XmlPayload(ElementName = "Backup", AttributeName = "TypeName")]
        public string TypeName
        {
            get
            {
                return BackupType.ToString();
            }
        }

        /// <summary>
        /// Copies only the fields this payload carries. The other backup settings are dropped.
        /// </summary>
        public void Clone(IBackupReadOnly objectToClone)
        {
            ID = objectToClone.ID;
            Product = objectToClone.Product;
            BackupName = objectToClone.BackupName;
            BackupType = objectToClone.BackupType;
            Source = objectToClone.Source;
        }
    }
}
