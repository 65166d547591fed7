/*
 * Collects backup log entries and writes them into an XML payload by hand instead of through the
 * attribute mapping. AddLogs turns each IBackupLog into a new BackupLogItem copy. ToXml then emits
 * one Entries element with Type, Product and count attributes and one BackupLog child per item.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;
using DorsaVo.Common.Interface;
using DorsaVo.Common.Tools;

namespace Brimeto.QuickLink.Messages.BackupAndRestore
{
    public class BackupLogItemList : List<BackupLogItem>, IXmlPayloadRequiresSpecialProcessing
    {
        public BackupLogItemList() {}

        public void AddLogs(IEnumerable<IBackupLog> logs)
        {
            foreach (var log in logs)
            {
                var newBackupLogItem = new BackupLogItem();
                newBackupLogItem.Clone(log);
                this.Add(newBackupLogItem);
            }
        }

        public void FromXml(XElement payloadElement) {}

        public Product Product { get; set; }

        /// <summary>
        /// payloadNode must sit inside a document, because elements are created from its
        /// OwnerDocument, which is null for an XmlDocument itself. The Entries element is attached
        /// only after all of its children are built.
        /// </summary>
        public void ToXml(XmlNode payloadNode)
        {
            var root = payloadNode.OwnerDocument.CreateElement(XMLNodeNames.Entries);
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
