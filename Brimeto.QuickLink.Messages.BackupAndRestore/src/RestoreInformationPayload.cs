/*
 * Carries a restore request. The Restore element says which backup to restore and from where:
 * BackupID, ID, Name, FromDefault, FromFolder and FromSource. The Backup element holds the
 * backup's type, product and IsEncrypted flag, and the Version element holds the oldest and newest
 * version numbers, alongside the destination and mail target. ErrorMessage, IPAddress,
 * ComputerName and DomainName carry no XmlPayload attribute. AppendInformation writes a short text
 * or HTML summary of the source, destination, mail target and any error into a StringBuilder the
 * caller supplies.
 */
using Newtonsoft.Json;
using DorsaVo.Common.Tools;
using DorsaVo.Common.Interface;
using System;
using System.Net;
using System.Text;
using Brimeto.QuickLink.Core;
using DorsaVo.Common.Tools.Extensions;

namespace Brimeto.QuickLink.Messages.BackupAndRestore
{
    public class RestoreInformationPayload : MessagePayloadBase
    {
        public RestoreInformationPayload()
            : base()
        {
        }

        [XmlPayload(ElementName = "Restore", AttributeName = "BackupID")]
        public int BackupID
        {
            get;
            set;
        }

        [XmlPayload(ElementName = "Backup", AttributeName = "Type", XmlType = typeof(int))]
        public BackupTypes BackupType
        {
            get;
            set;
        }

        /// <summary>
        /// A read-only enum name written beside the int value of BackupType.
        /// </summary>
        [XmlPayload(ElementName = "Backup", AttributeName = "TypeName")]
        public string BackupTypeName
        {
            get
            {
                return BackupType.ToString();
            }
        }

        /// <summary>
        /// Written as its own DestinationLocation element, the same name BackupInformationPayload
        /// uses for DestinationPath.
        /// </summary>
        [XmlPayload(ElementName = "DestinationLocation")]
        public string Destination
        {
            get;
            set;
        }

        [XmlPayload]
        public string EmailInfoTo
        {
            get;
            set;
        }

        public string ErrorMessage
        {
            get;
            set;
        }

        [XmlPayload(IgnoreIfDefault = true, ElementName = "Restore", AttributeName = "FromDefault")]
        public bool FromDefault
        {
            get;
            set;
        }

        [XmlPayload(IgnoreIfDefault = true, ElementName = "Restore", AttributeName = "FromFolder")]
        public string FromFolder
        {
            get;
            set;
        }

        [XmlPayload(ElementName = "Restore", AttributeName = "ID")]
        public int ID
        {
            get;
            set;
        }

        public IPAddress IPAddress
        {
            get;
            set;
        }

        public string ComputerName
        {
            get;
            set;
        }

        public string DomainName
        {
            get;
            set;
        }
        
        [XmlPayload(IgnoreIfDefault = true, ElementName = "Backup", AttributeName = "IsEncrypted")]
        public bool IsEncrypted
        {
            get;
            set;
        }

        [XmlPayload(ElementName = "Restore", AttributeName = "Name")]
        public string Name
        {
            get;
            set;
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
                return DorsaVoProductHelper.Abbreviation(Product);
            }
        }

        /// <summary>
        /// Despite the property name, the XML attribute is FromSource on the Restore element.
        /// </summary>
        [XmlPayload(ElementName = "Restore", AttributeName="FromSource")]
        public string Source
        {
            get;
            set;
        }

        /// <summary>
        /// Four ints give the version range, newest and oldest, each split into major and minor,
        /// all on the Version element.
        /// </summary>
        [XmlPayload(ElementName = "Version", AttributeName = "NewestMajor")]
        public int VersionNewestMajor
        {
            get;
            set;
        }

        [XmlPayload(ElementName = "Version", AttributeName = "NewestMinor")]
        public int VersionNewestMinor
        {
            get;
            set;
        }

        [XmlPayload(ElementName = "Version", AttributeName = "OldestMajor")]
        public int VersionOldestMajor
        {
            get;
            set;
        }

        [XmlPayload(ElementName = "Version", AttributeName = "OldestMinor")]
        public int VersionOldestMinor
        {
            get;
            set;
        }

        /// <summary>
        /// Appends one formatted line per item to builder, which the caller owns and which may
        /// already contain text; nothing is cleared first.
        /// </summary>
        public void AppendInformation(StringBuilder builder, bool useHTML)
        {
            string formatString;
            if (useHTML)
            {
                // HTML and plain text share the same header and value arguments; only the format
                // string taken from Constants differs.
                formatString = Constants.HTMLStringFormat;
            }
            else
            {
                formatString = Constants.NormalStringFormat;
            }
            // Source, destination and mail target are always written, even when they are null or
            // empty.
            builder.AppendLineFormat(formatString, Constants.SrcDirHeader, Source);
            builder.AppendLineFormat(formatString, Constants.DstDirHeader, Destination);
            builder.AppendLineFormat(formatString, Constants.EMailDirHeader, EmailInfoTo);
            // The error line is added only for non-blank text, so with an ErrorMessage of spaces
            // and useHTML false, exactly three lines are appended.
            if (!string.IsNullOrWhiteSpace(ErrorMessage))
            {
                builder.AppendLineFormat(formatString, Constants.ErrorHeader, ErrorMessage);
            }
        }
    }
}
