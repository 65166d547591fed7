/*
 * Collects a technical support request with contact details, a message, the client's machine
 * details and an optional screenshot. The constructor fills the machine fields from the
 * environment, and ProductVersion falls back to the entry assembly's version. The screenshot
 * travels as a Base64 string in a CDATA section, and SetScreenShot keeps that string below a fixed
 * length before it is sent.
 */
using System.Reflection;
using DorsaVo.Common.Interface;
using DorsaVo.Common.Services;
using DorsaVo.Common.Tools;
using Brimeto.QuickLink.Core;
using System.Drawing;
using System.Drawing.Imaging;

namespace Brimeto.QuickLink.Messages.Management
{
    public class RequestTechSupportPayload : ProductPayloadBase
    {
        private string productVersion;

        /// <summary>
        /// Product is set only when the creation factory returns an IProductInformation; otherwise
        /// it keeps the base class value.
        /// </summary>
        public RequestTechSupportPayload()
        {
            var productInformation = CreationFactory.Factory.GetInterfacedInstance<IProductInformation>();
            if (productInformation != null)
                Product = productInformation.Product;

            this.ClientComputerName = EnvironmentHelper.MachineName;
            this.ClientDomainName = EnvironmentHelper.UserDomainName;
            this.ClientTcpIpAddress = IPSocketHelper.GetDefaultIPAddress().ToString();
            this.TimeZoneName = DateTimeHelper.GetLocalTimeZoneName();
        }

        [XmlPayload()]
        public string ClientComputerName { get; set; }

        [XmlPayload()]
        public string ClientDomainName { get; set; }

        [XmlPayload(ElementName = "ClientAddress")]
        public string ClientTcpIpAddress { get; set; }

        [XmlPayload()]
        public string ContactEMail { get; set; }

        [XmlPayload()]
        public string ContactName { get; set; }

        [XmlPayload()]
        public string ContactPhone { get; set; }

        /// <summary>
        /// The flag is written as an integer in a LicenseIssue element.
        /// </summary>
        [XmlPayload(ElementName = "LicenseIssue", XmlType = typeof(int))]
        public bool IsLicenseIssue { get; set; }

        [XmlPayload(CData = true)]
        public string Message { get; set; }

        [XmlPayload(ElementName = "Product", AttributeName = "Version")]
        public string ProductVersion
        {
            get
            {
                // A null or empty value is replaced by the entry assembly's version on first read,
                // so a sender need not set it.
                if (string.IsNullOrEmpty(productVersion))
                {
                    productVersion = Assembly.GetEntryAssembly().GetName().Version.ToString();
                }
                return productVersion;
            }
            set
            {
                productVersion = value;
            }
        }

        [XmlPayload(CData = true)]
        public string ScreenShotBase64 { get; set; }

        [XmlPayload()]
        public string TimeZoneName { get; set; }

        /// <summary>
        /// Returns null when no screenshot is stored; otherwise the Base64 text is decoded back to
        /// an Image.
        /// </summary>
        public Image GetScreenShot()
        {
            if (string.IsNullOrEmpty(this.ScreenShotBase64))
                return null;
            return ImageHelper.Base64ToImage(this.ScreenShotBase64);
        }

        /// <summary>
        /// A null image clears the field. An image whose encoding fits within 3,500,000 characters,
        /// which is about 2.6 MB of image bytes in Base64, is kept at its full size.
        /// </summary>
        public void SetScreenShot(Image screenshot, ImageFormat imageFormat)
        {
            if (screenshot == null) // if there is no image clear the field
            {
                this.ScreenShotBase64 = string.Empty;
                return;
            }

            var quality = 80; // 0-100 0 being low, 100 being highest
            this.ScreenShotBase64 = ImageHelper.ImageToBase64(screenshot, imageFormat);

            // Need to guarantee that we don't pass the max size which is 4MB
            while (this.ScreenShotBase64.Length > 3500000)
            {
                // Each pass resizes the original screenshot rather than the previous result,
                // passing the current quality to ImageHelper.Resize.
                var resizedImage = ImageHelper.Resize(screenshot, quality);
                this.ScreenShotBase64 = ImageHelper.ImageToBase64(resizedImage, imageFormat);

                // Passes run at 80, 60 and then 40. After the pass at 40 the quality falls to 20,
                // the field is cleared and the method returns, so no more than three resized
                // encodings are made.
                quality = quality - 20;  // Decrease the quality a bit each time so to make it a little bit more efficient
                if (quality <= 20)
                {
                    this.ScreenShotBase64 = string.Empty;  // If we are unable to resize it efficiently, then just clear out the string
                    return;
                }
            }
        }
    }
}
