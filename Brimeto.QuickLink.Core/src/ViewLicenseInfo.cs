// Stands in for the missing ViewLicenseInfo: one row of the license tree (an option and its value).
namespace Brimeto.QuickLink.Core
{
    /// <summary>
    /// One row of the license display tree built by UniLicense.ToTree. The tree list shows the
    /// properties LicenseOption and Value as its two columns.
    /// </summary>
    public class ViewLicenseInfo
    {
        public ViewLicenseInfo(string licenseOption, string value)
        {
            this.LicenseOption = licenseOption;
            this.Value = value;
        }

        /// <summary>
        /// The caption of the row, e.g. "Computer Name".
        /// </summary>
        public string LicenseOption { get; set; }

        /// <summary>
        /// The value shown beside the caption; empty for heading rows.
        /// </summary>
        public string Value { get; set; }

        public override string ToString()
        {
            return string.IsNullOrEmpty(this.Value) ? this.LicenseOption : string.Format("{0}: {1}", this.LicenseOption, this.Value);
        }
    }
}
