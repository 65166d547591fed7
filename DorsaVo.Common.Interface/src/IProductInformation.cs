namespace DorsaVo.Common.Interface
{
    #region Using Directives

    using System.Collections.Generic;
    using System;

    #endregion Using Directives

    /// <summary>
    /// Names, branding, versions and paths for one product.
    /// </summary>
    public interface IProductInformation
    {
        string ApplicationName { get; set; }

        string BrandingDisplay
        { get; }

        string CopyrightDisplay
        { get; }

        string CustomerInteropWebSite { get; }

        /// <summary>
        /// Database names the product looks for by default.
        /// </summary>
        IList<string> DefaultDatabaseNameList
        { get; }

        string DevelopmentCompanyFaxNumber
        { get; }

        string DevelopmentCompanyName
        { get; }

        string DevelopmentCompanyNameAbbreviation
        { get; }

        string DevelopmentCompanyNameShort
        { get; }

        string DevelopmentCompanyPhoneNumber
        { get; }

        string DevelopmentCompanyTollFreePhoneNumber
        { get; }

        int EndCopyrightYear
        { get; }

        string FullName
        { get; }

        string ListOf3rdPartyCopyrights
        { get; }

        List<ILicenseAgreementItem> ListOfLicenseAgreements
        { get; }

        string ListOfDorsaVoPatents
        { get; }

        string Name
        { get; }

        string NameAbbreviation
        { get; }

        /// <summary>
        /// The ASCII forms are for places that only accept ASCII characters, such as file and
        /// folder names.
        /// </summary>
        string NameAscii
        { get; }

        string NameShort
        { get; }

        string NameShortAscii
        { get; }

        /// <summary>
        /// Identifies which product this information describes, matching the Product enum used for
        /// roles and licensing.
        /// </summary>
        Product Product
        { get; }

        Version ProductVersion
        { get; }

        /// <summary>
        /// ProductVersionDisplay is the same format as ProductVersionFull, with the exception that
        /// each version and revision number are trimmed of leading zeros.  Example, 1.0.499.0000 will be
        /// displayed as 1.0.499
        /// </summary>
        string ProductVersionDisplay
        { get; }

        /// <summary>
        /// Full version text including every part, as it appears before trimming for display.
        /// </summary>
        string ProductVersionFull
        { get; }

        int StartCopyrightYear
        { get; }

        string TechSupportEmail
        { get; }

        /// <summary>
        /// Get the common path root.  This is the path to the root common folder.  For example, for production
        /// this may be "C:\ProgramData" in Windows XP.
        /// </summary>
        string CommonPath(Environment.SpecialFolder folder);

        /// <summary>
        /// Takes a folder path as text instead of a special folder.
        /// </summary>
        string CommonPath(string folder);

        string CommonPath(Environment.SpecialFolder folder, bool includeTrailingPathDelimiter);

        string CommonPath(string folder, bool includeTrailingPathDelimiter);

        /// <summary>
        /// rotated selects the turned version of the logo for vertical layouts.
        /// </summary>
        System.Drawing.Image GetCompanyLogo(bool rotated);

        System.Drawing.Image GetProductLogo(bool rotated);

        /// <summary>
        /// Get the path.  This is the path including the product and version number.  For example,
        /// for production this may be "C:\ProgramData\DorsaVo\TFP\Production\Version XX".
        /// </summary>
        string Path(Environment.SpecialFolder folder);

        string Path(string folder);

        string Path(Environment.SpecialFolder folder, bool includeTrailingPathDelimiter);

        string Path(string folder, bool includeTrailingPathDelimiter);
    }
}
