namespace DorsaVo.Common.Services
{
	/// <summary>
	/// Type of customer interop.
	/// </summary>
	public enum CustomerInteropType
	{
		/// <summary>
		/// Company's web site.
		/// </summary>
		CompanyWebSite,
		/// <summary>
		/// Company's forums.
		/// </summary>
		CompanyForums,
		/// <summary>
		/// Online support.
		/// </summary>
		OnlineSupport,
		/// <summary>
		/// Tech support via email.
		/// </summary>
		EmailTechSupport,
		/// <summary>
		/// Looking for direct license.
		/// </summary>
		DirectLicense,
		/// <summary>
		/// Check for update.
		/// </summary>
		CheckForUpdates,
		/// <summary>
		/// Upload file by product.
		/// </summary>
		UploadFileByProduct,
		/// <summary>
		/// Download file by product.
		/// </summary>
		DownloadFileByProduct
	}
}
