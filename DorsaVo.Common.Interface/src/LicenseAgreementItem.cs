/*
 * Holds one license agreement section's caption and text, and flags RTF-formatted text.
 */
namespace DorsaVo.Common.Interface
{
	public class LicenseAgreementItem : ILicenseAgreementItem
	{
		public LicenseAgreementItem()
		{ }

		public string Caption { get; set; }
		public string Text { get; set; }
		public bool IsRtf { get; set; }
	}
}
