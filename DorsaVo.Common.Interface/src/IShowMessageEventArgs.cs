/*
 * Describes one message to show: caption, text, time, MessageType, parent, and an image given
 * directly or by name with an overlay name. GetImage and InitializeDataRow both take a
 * ButtonImageSize for the image.
 */
namespace DorsaVo.Common.Interface
{
    using System;
    using System.Data;
    using System.Drawing;

    /// <summary>
    /// Args for the notification to show a message
    /// </summary>
    public interface IShowMessageEventArgs
    {
        IButtonImages ButtonImages { get; set; }

        string Caption { get; set; }

        DateTime DateTime { get; set; }

        Image Image { get; set; }

        string ImageName { get; set; }

        string OverlayName { get; set; }

        object Parent { get; set; }

        MessageType Type { get; set; }

        string Text { get; set; }

        Image GetImage(ButtonImageSize size);

        void InitializeDataRow(DataRow row, ButtonImageSize size);
    }
}
