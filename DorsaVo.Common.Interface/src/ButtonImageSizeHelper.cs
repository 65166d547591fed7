/*
 * Maps button images to four square size classes and back: GetButtonImageSize, an extension on
 * Image, classifies an image by width, ImageDimension and ImageSize give a class's pixel edge, and
 * ValidateImageSize compares an image with it.
 */
using System.Drawing;

namespace DorsaVo.Common.Interface
{
	public static class ButtonImageSizeHelper
	{
		private const int LargeImageDimension = 64;
		private const int MediumImageDimension = 32;
		private const int SmallImageDimension = 16;
		private const int MiniImageDimension = 10;

		public static ButtonImageSize GetButtonImageSize(this Image buttonImage)
		{
			if (buttonImage == null)
			{
				EventBroker.Log("buttonImage is null, not sure what to do here", LoggerLevel.Error);
				return ButtonImageSize.Invalid;
			}

			// Only the width is read, so a 64x32 image counts as Large.
			int width = buttonImage.Width;
			
			switch (width)
			{
				case LargeImageDimension:
					return ButtonImageSize.Large;

				case MediumImageDimension:
					return ButtonImageSize.Medium;

				case SmallImageDimension:
					return ButtonImageSize.Small;

				case MiniImageDimension:
					return ButtonImageSize.Mini;

				// Any other width, such as 48, is reported as Small, not Invalid.
				default:
					return ButtonImageSize.Small;
			}
		}

		public static int ImageDimension(ButtonImageSize size)
		{
			switch (size)
			{
				case ButtonImageSize.Large:
					return LargeImageDimension;

				case ButtonImageSize.Medium:
					return MediumImageDimension;

				case ButtonImageSize.Mini:
					return MiniImageDimension;

				// Covers Small, Invalid and any other value, so each of them gives 16.
				default:
					return SmallImageDimension;
			}
		}

		public static Size ImageSize(ButtonImageSize size)
		{
			int dimension = ImageDimension(size);
			return new Size(dimension, dimension);
		}

		public static bool ValidateImageSize(Image buttonImage, ButtonImageSize size)
		{
			// Width and height must both match exactly, so a 64x32 image fails for Large.
			return buttonImage.Size == ImageSize(size);
		}
	}
}
