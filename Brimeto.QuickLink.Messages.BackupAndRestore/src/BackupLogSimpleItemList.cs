/*
 * Mirrors BackupLogItemList for the lighter BackupLogSimpleItem. AddLogs copies each IBackupLog
 * into a new BackupLogSimpleItem, and ToXml writes the same Entries element with Type, Product and
 * count attributes and one BackupLog child per entry, so readers of either list see the same outer
 * shape.
 */
using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;
using DorsaVo.Common.Interface;
using DorsaVo.Common.Tools;

namespace Brimeto.QuickLink.Messages.BackupAndRestore
{
    public class BackupLogSimpleItemList : List<BackupLogSimpleItem>, IXmlPayloadRequiresSpecialProcessing
    {
        public BackupLogSimpleItemList() {}

        public void AddLogs(IEnumerable<IBackupLog> logs)
        {
            foreach (var log in logs)
            {
                var newBackupLogItem = new BackupLogSimpleItem();
                newBackupLogItem.Clone(log);
                this.Add(newBackupLogItem);
            }
        }

        public void FromXml(XElement payloadElement) {}

        public Product Product { get; set; }

        public void ToXml(XmlNode payloadNode)
        {
            var root = payloadNode.OwnerDocument.CreateElement(XMLNodeNames.Entries);
            // Type and Product both come from the Product property: Type gets Product.GetValue()
            // and Product gets the value itself. An empty list still writes the Entries element,
            // with a count of 0.
            root.AppendAttribute(BackupNames.Type, Product.GetValue());
            root.AppendAttribute(BackupNames.Product, Product);
            root.AppendAttribute(XMLNodeNames.Entries, Count);

            foreach (var log in this)
            {
                var innerNode = payloadNode.OwnerDocument.CreateElement(XMLNodeNames.BackupLog);
                innerNode.ConvertPayloadToXmlNode(log);
                root.AppendChild(innerNode);
            }

            payloadNode.AppendChild(root);
        }
    }
}
