/*
 * Converts System.Drawing images to and from byte arrays and Base64 strings, re-encodes images in
 * another format, scales them and joins them side by side. Base64 goes through the byte-array
 * helpers, and format conversion is an encode into bytes followed by a decode. Null or empty input
 * gives null, an empty string or an empty array, depending on the method. Every new image returned
 * belongs to the caller to dispose.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace DorsaVo.Common.Tools
{
    public static class ImageHelper
    {
        public static Image Base64ToImage(string base64EncodedImage)
        {
            if (string.IsNullOrEmpty(base64EncodedImage))
            {
                return null;
            }

            // Convert.FromBase64String throws FormatException for text that is not valid Base64.
            byte[] temporaryByteArray = System.Convert.FromBase64String(base64EncodedImage);
            return ByteArrayToImage(temporaryByteArray);
        }

        public static Image ByteArrayToImage(byte[] byteArrayIn)
        {
            if (byteArrayIn == null || byteArrayIn.Length == 0)
            {
                return null;
            }

            // The stream stays open for the lifetime of the image, as GDI+ requires.
            return Image.FromStream(new MemoryStream(byteArrayIn));
        }

        public static string ImageToBase64(Image image)
        {
            if (image == null)
            {
                return string.Empty;
            }
            byte[] imageByteArray = ImageToByteArray(image);
            return System.Convert.ToBase64String(imageByteArray);
        }

        public static string ImageToBase64(Image image, System.Drawing.Imaging.ImageFormat imageFormat)
        {
            // The result may be a new image decoded from re-encoded bytes, which ImageToBase64
            // then encodes again.
            var temporaryImage = ConvertImageFormat(image, imageFormat);
            return ImageToBase64(temporaryImage);
        }

        public static byte[] ImageToByteArray(Image image)
        {
            // image.RawFormat is read before the null check in the two-argument overload, so image
            // must not be null here.
            return ImageToByteArray(image, image.RawFormat);
        }

        public static byte[] ImageToByteArray(Image image, ImageFormat format)
        {
            if (image == null)
            {
                return new byte[]{};
            }

            // image.Save writes the encoded bytes to the stream, and ToArray copies them out
            // before the stream is disposed.
            using (var memoryStream = new MemoryStream())
            {
                image.Save(memoryStream, format);
                return memoryStream.ToArray();
            }
        }

        public static Image ConvertImageFormat(Image image, ImageFormat imageFormat)
        {
            if (image.RawFormat == imageFormat)
            {
                return image;
            }

            // The image is encoded into the target format and decoded back, so the returned object
            // is a new image the caller owns. The original is not disposed.
            byte[] imageByteArray = ImageToByteArray(image, imageFormat);
            Image temporaryImage = ByteArrayToImage(imageByteArray);
            return temporaryImage;
            }

        public static Image Resize(Image imageToResize, int percentToResize)
        {
            int imageToResizeWidth = imageToResize.Width;
            int imageToResizeHeight = imageToResize.Height;
            // The percentage scales both sides and truncates: 50 on a 200x101 image gives 100x50.
            // A 0 result in either dimension makes the Bitmap constructor throw ArgumentException.
            float percent = ((float)percentToResize / 100);
            int newImageWidth = (int)(imageToResizeWidth * percent);
            int newImageHeight = (int)(imageToResizeHeight * percent);
            Bitmap newImage = new Bitmap(newImageWidth, newImageHeight);
            using (Graphics paper = Graphics.FromImage(newImage))
            {
                paper.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                // The whole source is drawn scaled into the new bitmap. imageToResize is left open
                // for the caller.
                paper.DrawImage(imageToResize, 0, 0, newImageWidth, newImageHeight);
            }

            return newImage;
        }

        public static Image StitchImagesTogether(IList<Image> images)
        {
            if (images == null || images.Count == 0)
            {
                return null;
            }

            // The canvas is as wide as all images together and as tall as the tallest. Images of
            // 100x50 and 80x70 give 180x70.
            int imagesTotalWidth = 0;
            int largestImageHeight = 0;
            foreach (var image in images)
            {
                imagesTotalWidth += image.Width;
                if (largestImageHeight < image.Height)
                {
                    largestImageHeight = image.Height;
                }
            }

            Image stitchedImage = new Bitmap(imagesTotalWidth, largestImageHeight);
            using (Graphics paper = Graphics.FromImage(stitchedImage))
            {
                int startingX = 0;
                foreach (var image in images)
                {
                    // Each image starts where the previous one ended, at the top edge. In the
                    // 100x50 and 80x70 example, the second image starts at x = 100, and the area
                    // below the shorter image is not painted.
                    paper.DrawImage(image, startingX, 0);
                    startingX += image.Width;
                }
            }

            return stitchedImage;
        }
    }
}
