/*
 * Carries the settings of one backup job as a message payload. Each property's XmlPayload
 * attribute names the element, and often the attribute, that the property maps to. The Options
 * element collects the boolean switches and the scheduled time, while the Backup element holds the
 * name, ID, type and product. ComputerName, DestinationFileName, DomainName, ErrorMessage,
 * IPAddress and Time carry no XmlPayload attribute. The schedule is kept in Time as a DateTime and
 * travels as the ScheduledTime string, whose getter formats it and whose setter parses it.
 * ProductName and TypeName are read-only and recomputed on each read, and the methods hand this
 * object to BackupInformationHelper.
 */
using Newtonsoft.Json;
using DorsaVo.Common.Interface;
using DorsaVo.Common.Tools;
using System;
using System.Net;
using System.Text;
using Brimeto.QuickLink.Core;

namespace Brimeto.QuickLink.Messages.BackupAndRestore
{
    public class BackupInformationPayload : MessagePayloadBase, IBackupReadOnly, IBackup
    {
        public BackupInformationPayload()
            : base()
        {
        }

        [XmlPayload(IgnoreIfDefault = true, ElementName = "Options", AttributeName = "AllUsersOutForBackup")]
        public bool AllUsersOutForBackup
        {
            get;
            set;
        }

        [XmlPayload(IgnoreIfDefault = true, ElementName = "Backup", AttributeName = "Name")]
        public string BackupName
        {
            get;
            set;
        }

        [XmlPayload(IgnoreIfDefault = true, ElementName = "Options", AttributeName = "BackupToDefault")]
        public bool BackupToDefault
        {
            get;
            set;
        }

        /// <summary>
        /// Marked to be written as an int; TypeName below puts the enum member's name on the same
        /// Backup element, so the element carries both the number and the name.
        /// </summary>
        [XmlPayload(ElementName = "Backup", AttributeName = "Type", XmlType = typeof(int))]
        public BackupTypes BackupType
        {
            get;
            set;
        }

        public string ComputerName
        {
            get;
            set;
        }

        public string DestinationFileName
        {
            get;
            set;
        }

        [XmlPayload(ElementName = "DestinationLocation")]
        public string DestinationPath
        {
            get;
            set;
        }

        public string DomainName
        {
            get;
            set;
        }

        [XmlPayload(IgnoreIfDefault = true, ElementName = "EMailInfoTo")]
        public string EmailBackupInfo
        {
            get;
            set;
        }

        [XmlPayload(IgnoreIfDefault = true, ElementName = "Options", AttributeName = "Encrypt")]
        public bool Encrypt
        {
            get;
            set;
        }

        public string ErrorMessage
        {
            get;
            set;
        }

        [XmlPayload(IgnoreIfDefault = true, ElementName = "Backup", AttributeName = "ID")]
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

        [XmlPayload(IgnoreIfDefault = true, ElementName = "Options", AttributeName = "Overwrite")]
        public bool Overwrite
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

        /// <summary>
        /// Has no setter: the abbreviation is recomputed from Product on every read, so it changes
        /// whenever Product does.
        /// </summary>
        [XmlPayload(ElementName = "Backup", AttributeName = "ProductName")]
        public string ProductName
        {
            get
            {
                return DorsaVoProductHelper.Abbreviation(Product);
            }
        }

        [XmlPayload(ElementName = "SourceLocation")]
        public string Source
        {
            get;
            set;
        }

        /// <summary>
        /// Only the hour and minute matter here; the ScheduledTime setter always builds it on the
        /// date of DateTime.MinValue, and an unparsable value leaves it at the default, midnight.
        /// </summary>
        public DateTime Time
        {
            get;
            set;
        }        
        
        [XmlPayload(IgnoreIfDefault = true, ElementName = "Options", AttributeName = "Time")]
        public string ScheduledTime
        {
            get
            {
                // Uses 24-hour HH:mm, so 2:30 pm comes out as 14:30 and a default Time as 00:00.
                return Time.ToString("HH:mm") + "";
            }
            set
            {
                // Lower-cases first so that both PM and pm match the EndsWith check and the pm
                // token below.
                string valueString = value.ToLower();
                // The text before the colon is used as the hour, and the remainder left in
                // valueString as the minutes with an optional pm suffix.
                var astring = StringHelper.StrTok( ref valueString, ":");
                string mstring; 
                bool isPm = valueString.EndsWith("pm");
                if (isPm)
                {
                    // Takes the part before pm as the minutes, so 30pm gives 30.
                    mstring = StringHelper.StrTok(ref valueString, "pm");
                }
                else
                {
                    mstring = valueString;
                }
                if (StringHelper.IsAllDigits(astring) && StringHelper.IsAllDigits(mstring))
                {
                    int hourOfDay = Convert.ToInt32(astring);
                    // Converts to 24-hour time: 2:30pm gives 14:30, while 12:05pm keeps hour 12
                    // because only hours below 12 are shifted.
                    if (isPm && hourOfDay < 12)
                    {
                        hourOfDay += 12;
                    }
                    int minute = Convert.ToInt32(mstring);
                    // An hour above 23 or a minute above 59 makes the DateTime constructor throw
                    // ArgumentOutOfRangeException.
                    Time = new DateTime(1, 1, 1, hourOfDay, minute, 0);
                }
                else
                {
                    // Any non-digit part resets Time to the default, which the getter then reports
                    // as 00:00.
                    Time = new DateTime();
                }
            }
        }

        [XmlPayload(ElementName = "Backup", AttributeName = "TypeName")]
        public string TypeName
        {
            get
            {
                return BackupType.ToString();
            }
        }

        [XmlPayload(IgnoreIfDefault = true, ElementName = "Backup", AttributeName = "UniqueBackupId")]
        public string UniqueBackupId
        {
            get;
            set;
        }

        public void AppendInformation(StringBuilder builder, bool useHTML, bool fullInformation)
        {
            BackupInformationHelper.AppendInformation(this, builder, useHTML, fullInformation);
        }

        public void Clone(IBackupReadOnly objectToClone)
        {
            BackupInformationHelper.Clone(this, objectToClone);
        }

        public string GetBackupFileName()
        {
            // Passes a null time, so BackupInformationHelper receives no explicit time; the
            // overload below passes the caller's time instead.
            DateTime? time = null;
            return BackupInformationHelper.GetBackupFileName(this, time);
        }

        public string GetBackupFileName(DateTime time)
        {
            return BackupInformationHelper.GetBackupFileName(this, time);
        }

        public void WeakClone(IBackupReadOnly objectToClone)
        {
            BackupInformationHelper.WeakClone(this, objectToClone);
        }
	}
}
