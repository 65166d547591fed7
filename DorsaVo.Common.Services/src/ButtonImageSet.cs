using System.Drawing;
using DorsaVo.Common.Interface;

namespace DorsaVo.Common.Services
{
	/// <summary>
	/// Provides a place to store a set of all images for a button.
	/// </summary>
	public class ButtonImageSet
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		public ButtonImageSet(
				Image largeImage,
				Image mediumImage,
				Image smallImage,
				Image miniImage)
		{
			// Images are stored as given, and null is allowed. GetImage then returns null for that
			// size.
			MiniImage = miniImage;
			SmallImage = smallImage;
			MediumImage = mediumImage;
			LargeImage = largeImage;
		}

		/// <summary>
		/// Gets or sets the large image.
		/// </summary>
		public Image LargeImage { get; set; }

		/// <summary>
		/// Gets or sets the medium image.
		/// </summary>
		public Image MediumImage { get; set; }

		/// <summary>
		/// Gets or sets the mini image.
		/// </summary>
		public Image MiniImage { get ;set; }

		/// <summary>
		/// Gets or sets the small image.
		/// </summary>
		public Image SmallImage { get; set; }

		/// <summary>
		/// Gets an image based on the size enumeration.
		/// </summary>
		/// <param name="size">See enumeration.</param>
		/// <returns>The requested image.</returns>
		public Image GetImage(ButtonImageSize size)
		{
			switch (size)
			{
				case ButtonImageSize.Large:
					return LargeImage;
				case ButtonImageSize.Medium:
					return MediumImage;
				case ButtonImageSize.Mini:
					return MiniImage;
				case ButtonImageSize.Small:
				// Small is also the fallback for any value not listed, including undefined numeric
				// casts.
				default:
					return SmallImage;
			}
		}
	}
}
