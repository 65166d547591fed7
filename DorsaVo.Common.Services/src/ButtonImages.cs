// Stands in for the missing ButtonImages key class: the name of the placeholder image set.
namespace DorsaVo.Common.Services
{
	internal static class ButtonImages
	{
		/// <summary>
		/// Name of the placeholder set that ButtonImagesBase registers and falls back to.
		/// </summary>
		public const string ImageNotFound = "ImageNotFound";
	}
}
