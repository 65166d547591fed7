/*
 * Holds one message to show (text, caption, kind, owner object, time) with an optional picture,
 * and turns it into a row of a message table. Every constructor overload ends in the four-argument
 * constructor, which stamps the local time and gets an image provider from the creation factory.
 * GetImage prefers the provider's picture over the Image property. InitializeDataRow writes by
 * column name, so InitializeDataTable must have built the table first.
 */
using System;
using System.Data;
using System.Drawing;
using DorsaVo.Common.Interface;

namespace DorsaVo.Common.Services
{
    public class ShowMessageEventArgs : IShowMessageEventArgs
    {
        /// <summary>
        /// Empty ImageName and OverlayName defaults mean GetImage never passes null names to the
        /// provider.
        /// </summary>
        public ShowMessageEventArgs(object parent, string text, string caption, MessageType type)
        {
            Parent = parent;
            Text = text;
            Caption = caption;
            Type = type;
            Image = null;
            ImageName = string.Empty;
            OverlayName = string.Empty;
            DateTime = DateTime.Now;
            ButtonImages = CreationFactory.Factory.GetInterfacedInstance<IButtonImages>();
        }

        public ShowMessageEventArgs(object parent, string text, MessageType type)
            : this(parent, text, string.Empty, type)
        {
        }

        public ShowMessageEventArgs(string text, string caption, MessageType type)
            : this(null, text, caption, type)
        {
        }

        /// <summary>
        /// The shorter overloads default the caption to empty, the parent to null and the type to
        /// Info.
        /// </summary>
        public ShowMessageEventArgs(object parent, string text)
            : this(parent, text, string.Empty, MessageType.Info)
        {
        }

        public ShowMessageEventArgs(string text, MessageType type)
            : this(text, string.Empty, type)
        {
        }

        public ShowMessageEventArgs(string text)
            : this(text, MessageType.Info)
        {
        }

        public string Caption { get; set; }

        public DateTime DateTime { get; set; }

        public Image Image { get; set; }

        public IButtonImages ButtonImages { get; set; }

        public string ImageName { get; set; }
        public string OverlayName { get; set; }

        public object Parent { get; set; }

        public string Text { get; set; }

        public MessageType Type { get; set; }

        /// <summary>
        /// If there is no provider, or the provider returns null, the Image property is returned as
        /// is (null unless set). A provider image always wins.
        /// </summary>
        public Image GetImage(ButtonImageSize size)
        {
            var result = Image;
            if (ButtonImages != null)
            {
                // Assigning the fallback here changes ImageName itself, so later calls reuse the
                // information image name.
                if (string.IsNullOrWhiteSpace(ImageName))
                {
                    ImageName = CommonImage.information;
                }

                var image = ButtonImages.GetImage(ImageName, OverlayName, size);

                if (image != null)
                {
                    result = image;
                }
            }

            return result;
        }

        /// <summary>
        /// The row must come from a table set up by InitializeDataTable. An unknown column name
        /// makes the row indexer throw.
        /// </summary>
        public void InitializeDataRow(DataRow row, ButtonImageSize size)
        {
            row["DateTime"] = this.DateTime;
            row["Text"] = this.Text;
            row["Caption"] = this.Caption;
            row["Type"] = this.Type;
            row["Image"] = this.GetImage(size);
        }

        public static void InitializeDataTable(DataTable table)
        {

            table.Columns.Add(new DataColumn("Image", typeof(System.Drawing.Image)));
            var column = new DataColumn("DateTime", typeof(System.DateTime));
            // Local mode matches the DateTime.Now value that the constructor stores.
            column.DateTimeMode = DataSetDateTime.Local;
            table.Columns.Add(column);
            table.Columns.Add(new DataColumn("Type", typeof(string)));
            table.Columns.Add(new DataColumn("Caption", typeof(string)));
            table.Columns.Add(new DataColumn("Text", typeof(string)));
        }
    }
}
