using System;
using System.IO;
using System.Collections.Generic;
using DorsaVo.Common.Interface;
using System.Reflection;
using System.ComponentModel;
using System.Drawing;

namespace DorsaVo.Common.Services
{
	using Ninject;
    public abstract class ProductInformationCore
    {
        #region Fields (4)

        /// <summary>
        /// Used when no override is stored, and also registered with the debug testing manager as
        /// the key's default value.
        /// </summary>
        private const string defaultCustomerInteropWebSite = "127.0.0.1:31959";
        /// <summary>
        /// Cache for CustomerInteropWebSite; stays null until the property is first read.
        /// </summary>
        private string customerInteropWebSite;
        /// <summary>
        /// Returned directly by DefaultDatabaseNameList, so names that callers add go into this
        /// same list; it starts empty.
        /// </summary>
        private List<string> defaultDatabaseNameList = new List<string>();
        /// <summary>
        /// Protected so subclasses can add their own agreements; ListOfLicenseAgreements adds the
        /// defaults only if this list is still empty when first read.
        /// </summary>
        protected List<ILicenseAgreementItem> licenseAgreements = new List<ILicenseAgreementItem>();

        // initialize fields in base class
        protected ProductInformationCore()
        { }
        #endregion Fields

        #region Properties (21)

        public string ApplicationName { get; set; }

        public string BrandingDisplay
        {
            get { return DorsaVoProductHelper.BrandingDisplay(Product); }
        }

        public string CopyrightDisplay
        {
            get
            {
                string pStartCopyrightYear = StartCopyrightYear==EndCopyrightYear?StartCopyrightYear.ToString():
                    string.Format("{0}-{1}", StartCopyrightYear, EndCopyrightYear);
                return string.Format(DorsaVoStringsProductHelper.Copyright1(), pStartCopyrightYear);
            }
        }

        public string CustomerInteropWebSite
        {
            get
            {
                // The lookup repeats whenever the cache is null or empty, so an empty stored value
                // causes a fresh lookup on every read.
                if (string.IsNullOrEmpty(customerInteropWebSite))
                {
                                        var debugTestingManager = CreationFactory.Factory.GetInterfacedInstance<IDebugTestingManager>(); 
                    // The key is registered with the default before ValueStored is asked, and a
                    // value stored under the key replaces the default.
                    debugTestingManager.Register<string>("Common.ProductInformationCore.CustomerInteropWebSite", defaultCustomerInteropWebSite);
                    if (debugTestingManager.ValueStored("Common.ProductInformationCore.CustomerInteropWebSite"))
                        customerInteropWebSite = debugTestingManager.Get<string>("Common.ProductInformationCore.CustomerInteropWebSite");
                    else
                        customerInteropWebSite = defaultCustomerInteropWebSite;
                }
                return customerInteropWebSite;
            }
        }

        /// <summary>
        /// Browsable(false) hides the property from property grids; the live list is returned, not
        /// a copy.
        /// </summary>
        [Browsable(false)]
        public IList<string> DefaultDatabaseNameList
        {
            get { return defaultDatabaseNameList; }
        }

        /// <summary>
        /// Fixed text returned as is, not tied to Product, as are the other phone numbers below.
        /// </summary>
        public string DevelopmentCompanyFaxNumber
        {
            get { return "#-#---#### ext. ###"; }
        }

        public string DevelopmentCompanyName
        {
            get { return DorsaVoProductHelper.DevelopmentCompanyName(Product); }
        }

        /// <summary>
        /// Virtual, and read by CommonPath and GetCompanyLogo, so an override changes both the
        /// company folder segment and the logo resource that is looked up.
        /// </summary>
        public virtual string DevelopmentCompanyNameAbbreviation
        {
            get { return DorsaVoProductHelper.DevelopmentCompanyNameAbbreviation(Product); }
        }

        public string DevelopmentCompanyNameShort
        {
            get { return DorsaVoProductHelper.DevelopmentCompanyNameShort(Product); }
        }

        public string DevelopmentCompanyPhoneNumber
        {
            get { return "###-### - ####"; }
        }

        public string DevelopmentCompanyTollFreePhoneNumber
        {
            get { return "1-#00-#### ext ###"; }
        }

        /// <summary>
        /// This property returns the full name of the product with +/- any extensions or upgrades
        /// </summary>
        public string FullName
        {
            get
            {
                // The format gets the helper's full product name as argument 0 and ApplicationName
                // as argument 1; the extra application text is appended to the format only when
                // ApplicationName is non-empty.
                string pFullName = DorsaVoStringsProductHelper.FullName3();
 
                if (!string.IsNullOrEmpty(ApplicationName))
                    pFullName += DorsaVoStringsProductHelper.ApplicationName1();

                return string.Format(pFullName,
                    DorsaVoProductHelper.FullName(this.Product),
                     this.ApplicationName
                    );
            }
        }

        /// <summary>
        /// Always an empty string, like ListOfDorsaVoPatents.
        /// </summary>
        [Browsable(false)]
        public string ListOf3rdPartyCopyrights
        {
            get { return string.Empty; }
        }

        [Browsable(false)]
        public virtual List<ILicenseAgreementItem> ListOfLicenseAgreements
        {
            get
            {
                // Defaults are added only when the list is empty, so a subclass that adds items
                // before the first read gets none; the same list instance is returned each time,
                // so callers' changes persist.
                if (licenseAgreements.Count == 0)
                {
                    licenseAgreements.Add(EulaHelper.GetEndUserLicenseAgreement());
                    licenseAgreements.Add(EulaHelper.GetServiceAgreement());
                }
                return licenseAgreements;
            }
        }

        [Browsable(false)]
        public string ListOfDorsaVoPatents
        {
            get { return string.Empty; }
        }

        /// <summary>
        /// The name properties each pass Product to the helper; the Ascii variants call the AnyFont
        /// versions of the display names.
        /// </summary>
        public string Name
        {
            get { return DorsaVoProductHelper.DisplayName(this.Product); }
        }

        public string NameAbbreviation
        {
            get { return DorsaVoProductHelper.Abbreviation(this.Product); }
        }

        public string NameAscii
        {
            get { return DorsaVoProductHelper.DisplayNameAnyFont(this.Product); }
        }

        public string NameShort
        {
            get { return DorsaVoProductHelper.DisplayShortName(this.Product); }
        }

        public string NameShortAscii
        {
            get { return DorsaVoProductHelper.DisplayShortNameAnyFont(this.Product); }
        }

        /// <summary>
        /// Gets the version of the product.
        /// </summary>
        /// <value>The product version.</value>
        public Version ProductVersion
        {
            get
            {
                Version version = null;
                if (Assembly.GetEntryAssembly() != null)
                    version = Assembly.GetEntryAssembly().GetName().Version;
                else
                    if (Assembly.GetCallingAssembly() != null)
                    version = Assembly.GetCallingAssembly().GetName().Version;
                else
                        if (Assembly.GetExecutingAssembly() != null)
                    version = Assembly.GetExecutingAssembly().GetName().Version;
                else

                    version = new Version(0, 0, 0, 0);
                return version;
            }
        }
        /// <summary>
        /// Formats the product version as MAJOR.MINOR
        /// </summary>
        /// <value>The product version display.</value>
        public string ProductVersionDisplay
        {
            get
            {
                var version = ProductVersion;
                return string.Format("{0}.{1}", version.Major, version.Minor);
            }
        }

        /// <summary>
        /// Formats the product version as MAJOR.MINOR.BUILD.[Optional REVISION]
        /// </summary>
        /// <value>The full product version.</value>
        public string ProductVersionFull
        {
            get
            {
                var version = ProductVersion;
                if (version.Revision == 0)
                    return string.Format("{0}.{1}.{2}", version.Major, version.Minor, version.Build);
                var hStringBuilder = string.Format("{0}.{1}.{2}.{3}", version.Major, version.Minor, version.Build, version.Revision);
                return hStringBuilder;
            }
        }
        /// <summary>
        /// Starting copyright date. Used if you have a body of work that you continue to update and
        /// produce new works (e.g. 2008-2010 would mean you started in 2008).
        /// </summary>
        /// <value>The start copyright year.</value>
        [Browsable(false)]
        public virtual int StartCopyrightYear
        {
            get { return 2008; }
        }

        public string TechSupportEmail
        {
            get { return "support" + "@" + "dorsavo." + "example"; }
        }


        /// <summary>
        /// Returns the company specific directory under the given folder.
        /// </summary>
        /// <returns>This method returns a product name/brand specific directory for the given folder</returns>
        public string CommonPath(Environment.SpecialFolder folder)
        {
            // The single-argument overloads always request a trailing path delimiter.
            return CommonPath(folder, true);
        }

        public string CommonPath(string folder)
        {
            return CommonPath(folder, true);
        }

        /// <summary>
        /// Returns the company specific directory under the given folder.
        /// </summary>
        /// <returns>This method returns a product name/brand specific directory for the given folder</returns>
        public string CommonPath(Environment.SpecialFolder folder, bool includeTrailingPathDelimiter)
        {
            // The special folder is resolved to its actual path, then handled by the string
            // overload.
            return CommonPath(Environment.GetFolderPath(folder), includeTrailingPathDelimiter);
        }

        public string CommonPath(string folder, bool includeTrailingPathDelimiter)
        {
            // Joins the folder, the company abbreviation and the resource segment in that order;
            // the flag controls whether the result ends with a delimiter.
            var path = PathHelper.CombinePaths(includeTrailingPathDelimiter, folder,
                        DevelopmentCompanyNameAbbreviation, DorsaVoStringsProductHelper.Resource());
            return path;
        }

        public Image GetCompanyLogo(bool rotated)
        {
            return GetImage(rotated, DevelopmentCompanyNameAbbreviation);
        }

        public Image GetProductLogo(bool rotated)
        {
            // When no product-specific image is found (null), the company logo is used instead.
            var img = GetImage(rotated, NameAbbreviation);
            if (img == null)
                img = GetCompanyLogo(rotated);
            return img;
        }

        /// <summary>
        /// Returns the product specific directory under the given folder.
        /// </summary>
        /// <returns>This method returns a product name/brand specific directory for the given folder</returns>
        public string Path(Environment.SpecialFolder folder)
        {
            // Unlike CommonPath, these overloads pass Product to the helper, so the folder is
            // specific to the product rather than the company; the single-argument forms request a
            // trailing delimiter.
            return DorsaVoProductHelper.Path(Product, folder, true);
        }

        public string Path(string folder)
        {
            return DorsaVoProductHelper.Path(Product, folder, true);
        }

        /// <summary>
        /// Returns the product specific directory under the given folder.
        /// </summary>
        /// <returns>This method returns a product name/brand specific directory for the given folder</returns>
        public string Path(Environment.SpecialFolder folder, bool includeTrailingPathDelimiter)
        {
            return DorsaVoProductHelper.Path(Product, Environment.GetFolderPath(folder), includeTrailingPathDelimiter);
        }

        public string Path(string folder, bool includeTrailingPathDelimiter)
        {
            return DorsaVoProductHelper.Path(Product, folder, includeTrailingPathDelimiter);
        }

        private Image GetImage(bool rotated, string imageName)
        {
            // The rotated flag only changes the middle segment: rotated with name X gives
            // "Common.16bpprot.X.png", and unrotated leaves that segment empty.
            string rotatedText = rotated ? "16bpprot" : string.Empty;
            string imageResourceName = string.Format("Common.{0}.{1}.png", rotatedText, imageName);
            var localization = CreationFactory.Factory.GetInterfacedInstance<ILocalization>();
            // The image is fetched through the localization service resolved on each call, with
            // ProductInformationCore given as the type for the lookup.
            return localization.Get<Image>(imageResourceName, typeof(ProductInformationCore));
        }
    #region Properties (3)

        /// <summary>
        /// Ending copyright date.
        /// Should match the year when you build your release version.
        /// </summary>
        /// <value>The end copyright year.</value>
        [Browsable(false)]
        public int EndCopyrightYear
        {
            //this would be your release year. note the copyright should match the release year
            get { return 2014; }
        }
    #endregion Properties
        /// <summary>
        /// Every property and path that is based on Product depends on this subclass-supplied
        /// value.
        /// </summary>
        public abstract Product Product { get; }
        #endregion Properties (21)
    }

    /// <summary>
    /// Icon lookup keyed only by the Product value, with no instance state.
    /// </summary>
    public static class DorsaVoServicesProductHelper
    {
        #region Public Methods (1)

        public static Image GetProductImage(Product product, ButtonImageSize size)
        {
            // The image service is resolved on every call, and the size is passed through
            // unchanged.
            var auxiliaryImages = CreationFactory.Factory.GetInterfacedInstance<IButtonImages>();
            switch (product)
            {
                case Product.Generic:
                    return auxiliaryImages.GetImage("DorsaVo.Common.Services.Icons.ThePack.png", size);
                case Product.Applications:
                    return auxiliaryImages.GetImage("DorsaVo.Common.Services.Icons.ThePack_Apps.png", size);
                case Product.Common:
                    return auxiliaryImages.GetImage("DorsaVo.Common.Services.Icons.ThePack_Common.png", size);
                // Component and Framework share the same icon, and TheFramework uses the same
                // cover image as every value not listed here.
                case Product.Component:
                    return auxiliaryImages.GetImage("DorsaVo.Common.Services.Icons.ThePack_Framework.png", size);
                case Product.Framework:
                    return auxiliaryImages.GetImage("DorsaVo.Common.Services.Icons.ThePack_Framework.png", size);
                case Product.TheFramework:
                    return auxiliaryImages.GetImage("DorsaVo.Common.Services.Icons.Cover48x64.png", size);
                case Product.Tools:
                    return auxiliaryImages.GetImage("DorsaVo.Common.Services.Icons.ThePack_Tools.png", size);
                default:
                    return auxiliaryImages.GetImage("DorsaVo.Common.Services.Icons.Cover48x64.png", size);
            }
        }

        #endregion Public Methods
    }
}
