/*
 * Carries one backup or restore progress update as a payload whose properties are tagged for XML.
 * Product, its abbreviation and the hub event are attributes of a Backup element, and the two
 * percentages, the label and the done flag are attributes of a Progress element. SourceLocation,
 * InitiatedBy and ID each get an element of their own. The class derives from SuccessfulPayload
 * and holds a progress item's fields except UniqueId.
 */
using System;
using DorsaVo.Common.Interface;
using DorsaVo.Common.Tools;
using Brimeto.QuickLink.Core;

namespace Brimeto.QuickLink.Messages.BackupAndRestore
{
    public class SendProgressResponsePayload : SuccessfulPayload
    {
        public SendProgressResponsePayload()
        {
        }

        /// <summary>
        /// One static instance shared by every caller, with each field set to none, empty, zero or
        /// false. Its properties stay settable, so a change made through it is seen wherever it is
        /// used.
        /// </summary>
        public static SendProgressResponsePayload Empty = new SendProgressResponsePayload() { Product = Product.NONE, HubEvent = HubEvent.OffHubInformationNotification, SourceLocation = string.Empty, InitiatedBy = string.Empty, ID = 0, Percent = 0, Label = string.Empty, SecondaryPercent = 0, Done = false };


 
        /// <summary>
        /// Written as the integer value of the enum under the Backup element. ProductName writes
        /// its text beside it, under its own attribute name.
        /// </summary>
        [XmlPayload(ElementName = "Backup", AttributeName = "Product", XmlType = typeof(Int32))]
        public Product Product
        {
            get;
            set;
        }

        [XmlPayload(ElementName = "Backup", AttributeName = "ProductName")]
        public string ProductName
        {
            // Has no setter and is recomputed from Product on each read, so it always matches the
            // Product attribute.
            get
            {
                return Product.Abbreviation();
            }
        }

        [XmlPayload(ElementName = "Backup", AttributeName = "HubEvent")]
        public HubEvent HubEvent
        {
            get;
            set;
        }

        [XmlPayload(ElementName = "SourceLocation")]
        public string SourceLocation
        {
            get;
            set;
        }

        [XmlPayload(ElementName = "InitiatedBy")]
        public string InitiatedBy
        {
            get;
            set;
        }

        [XmlPayload(ElementName = "ID")]
        public int ID
        {
            get;
            set;
        }

        [XmlPayload(ElementName = "Progress", AttributeName = "Percent")]
        public int Percent
        {
            get;
            set;
        }

         
 
        [XmlPayload(ElementName = "Progress", AttributeName = "Label")]
        public String Label
        {
            get;
            set;
        }

       
        [XmlPayload(ElementName = "Progress", AttributeName = "SecondaryPercent")]
        public int SecondaryPercent
        {
            get;
            set;
        }

        
        [XmlPayload(ElementName = "Progress", AttributeName = "Done")]
        public Boolean Done
        {
            get;
            set;
        }
    }
}
