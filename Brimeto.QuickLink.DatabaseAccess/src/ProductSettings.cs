namespace Brimeto.QuickLink.DatabaseAccess
{
    using System;
    using DorsaVo.Common.Data;
    using DevExpress.Xpo;
    using DevExpress.Data.Filtering;
    using DorsaVo.Common.Tools;
    using DorsaVo.Common.Interface;
    using Brimeto.QuickLink.Core;

    /// <summary>
    /// One persisted row of licence settings and installed version numbers for a single product.
    /// </summary>
    public class ProductSettings : QPDataObject, ICloneableQuickLinkProductSettings, IQuickLinkProductSettings
    {
        public ProductSettings(Session session)
            : base(session)
        { }

        private bool borrowedSeatsAllowed = false;
        public bool BorrowedSeatsAllowed
        {
            get { return borrowedSeatsAllowed; }
            set { SetPropertyValue("BorrowedSeatsAllowed", ref borrowedSeatsAllowed, value); }
        }

        private bool forceUniqueLoginName = false;
        public bool ForceUniqueLoginName
        {
            get { return forceUniqueLoginName; }
            set { SetPropertyValue("ForceUniqueLoginName", ref forceUniqueLoginName, value); }
        }

        private Product product;
        [Size(50), ValueConverter(typeof(ProductValueConverter))]
        public Product Product
        {
            get { return product; }
            set { SetPropertyValue("Product", ref product, value); }
        }

        private int? majorVersion;
        public int? MajorVersion
        {
            get { return majorVersion; }
            set { SetPropertyValue("MajorVersion", ref majorVersion, value); }
        }

        private int? buildVersion;
        public int? BuildVersion
        {
            get { return buildVersion; }
            set { SetPropertyValue("BuildVersion", ref buildVersion, value); }
        }

        private int? minorVersion;
        public int? MinorVersion
        {
            get { return minorVersion; }
            set { SetPropertyValue("MinorVersion", ref minorVersion, value); }
        }

        [NonPersistent]
        public Version Version
        {
            get
            {
                // Null or negative parts become 0, so a row with no stored version reads as 0.0.0
                // rather than failing; e.g. Major 3, Minor null, Build -1 gives 3.0.0.
                int majorValue = System.Math.Max(MajorVersion.HasValue ? MajorVersion.GetValueOrDefault() : 0, 0);
                int minorValue = System.Math.Max(MinorVersion.HasValue ? MinorVersion.GetValueOrDefault() : 0, 0);
                int buildValue = System.Math.Max(BuildVersion.HasValue ? BuildVersion.GetValueOrDefault() : 0, 0);

                return new Version(majorValue, minorValue, buildValue);
            }
        }

        /// <summary>
        /// Copies only the product and licence flags, and leaves the stored version numbers as they
        /// are.
        /// </summary>
        public void Clone(IQuickLinkProductSettings source)
        {
            Product = source.Product;
            BorrowedSeatsAllowed = source.BorrowedSeatsAllowed;
            ForceUniqueLoginName = source.ForceUniqueLoginName;
        }
    }

    public static class ProductSettingsHelper
    {
        /// <summary>
        /// Loads every stored row into detached copies, so the returned list stays usable after the
        /// session is disposed.
        /// </summary>
        public static IQuickLinkProductSettingsList GetQuickLinkProductSettingsList()
        {
            IQuickLinkProductSettingsList productSettings;

            using (Session session = new Session(DorsaVo.Common.Services.DataAccess.Singleton.PersistenceLayer().DataLayer))
            {
                XPCollection<ProductSettings> coll = new XPCollection<ProductSettings>(session);
                QuickLinkProductSettingsList list = new QuickLinkProductSettingsList();

                foreach (ProductSettings settings in coll)
                {
                    QuickLinkProductSettings quickLinkSetting = new QuickLinkProductSettings();
                    quickLinkSetting.Clone(settings);
                    list.Add(quickLinkSetting);
                }

                IState state = DorsaVo.Common.Services.CreationFactory.Factory.GetInterfacedInstance<IState>();
                // The loaded list is also cached in application state;
                // UpdateProductSettingsInDatabase clears this entry after it writes.
                state.SetState(QuickLinkStateNames.QuickLinkProductSettings, list);

                productSettings = list;
            }

            return productSettings;
        }

        /// <summary>
        /// All products are written in one unit of work, so an exception before CommitChanges
        /// leaves the database unchanged.
        /// </summary>
        public static void UpdateProductSettingsInDatabase(QuickLinkProductList quickLinkProducts)
        {
            if (quickLinkProducts != null)
            {
                // Create unit of work for all our operations (this tells DevExpress that we
                //  are going to update a bunch of record at the same time)
                UnitOfWork uow = DorsaVo.Common.Services.DataAccess.Singleton.PersistenceLayer().UnitOfWork();

                try
                {
                    foreach (QuickLinkProduct quickLinkProduct in quickLinkProducts)
                    {
                        // We want to update each ProductSetting for the Product combo box editor
                        UpdateProductInDatabase(quickLinkProduct, uow);
                    }

                    // We are done, commit our changes to the database
                    uow.CommitChanges();
                }
                finally
                {
                    // Dispose of our unit of work to release resources
                    if (uow != null)
                    {
                        uow.Dispose();
                    }
                }

                // Clear out the state value
                IState appState = DorsaVo.Common.Services.CreationFactory.Factory.GetInterfacedInstance<IState>();
                // Clears the cached product list so the next GetQuickLinkProductSettingsList call
                // reloads it from the database.
                appState.SetState(QuickLinkStateNames.QuickLinkProductSettings, null);
            }
        }

        /// <summary>
        /// Finds or creates the row for one product and copies the licence flags onto it; the
        /// caller commits.
        /// </summary>
        private static void UpdateProductInDatabase(QuickLinkProduct quickLinkProduct, UnitOfWork unitOfWork)
        {
            bool createdProd = false;

            // Go find the database version of this product
            ProductSettings productSettings = unitOfWork.FindObject<ProductSettings>(CriteriaOperator.Parse(DorsaVo.Common.Tools.Constants.ProductCriteria, quickLinkProduct.Product));

            // If the entry isn't in the database yet then create it
            if (productSettings == null)
            {
                productSettings = new ProductSettings(unitOfWork);
                createdProd = true; // Track if we created or actually just updated the product
            }

            // Clone from our quick link combo box clone
            productSettings.Clone(quickLinkProduct);

            // If we had to create it then delete old settings until there is an update
            if (createdProd == true)
            {
                // A new row starts with no major or minor version, so Version reads 0.0.build
                // until SetProductVersion stores one.
                productSettings.MajorVersion = null;
                productSettings.MinorVersion = null;
            }

            // Force it to save the product
            productSettings.Save();
        }

        /// <summary>
        /// Only adds rows for products that have none yet, taking the defaults from the product
        /// itself; existing rows are left untouched.
        /// </summary>
        public static void UpdateProductSettingsInDatabase(EnumList<Product> enumList)
        {
            // Create unit of work for all our operations (this tells DevExpress that we
            //  are going to update a bunch of record at the same time)
            UnitOfWork uow = DorsaVo.Common.Services.DataAccess.Singleton.PersistenceLayer().UnitOfWork();

            try
            {
                foreach (Product product in enumList)
                {
                    // We want to update each ProductSetting for the Product combo box editor
                    ProductSettings productSettings = uow.FindObject<ProductSettings>(CriteriaOperator.Parse(DorsaVo.Common.Tools.Constants.ProductCriteria, product));
                    if (productSettings == null)
                    {
                        productSettings = new ProductSettings(uow);
                        productSettings.Product = product;
                        productSettings.BorrowedSeatsAllowed = product.BorrowedSeatsAllowed();
                        productSettings.ForceUniqueLoginName = product.ForceUniqueLoginName();
                        productSettings.MajorVersion = null;
                        productSettings.MinorVersion = null;
                        productSettings.Save();
                    }
                }

                // We are done, commit our changes to the database
                uow.CommitChanges();
            }
            finally
            {
                // Dispose of our unit of work to release resources
                if (uow != null)
                {
                    uow.Dispose();
                }
            }
        }

        /// <summary>
        /// Returns null when the product has no row, and 0.0.0 when it has a row but no version was
        /// ever set.
        /// </summary>
        public static Version GetProductVersion(Product product)
        {
            using (UnitOfWork uow = DorsaVo.Common.Services.DataAccess.Singleton.PersistenceLayer().UnitOfWork())
            {
                // Look up the product
                var productSetting = uow.FindObject<ProductSettings>
                    (CriteriaOperator.Parse(DorsaVo.Common.Tools.Constants.ProductCriteria, product));

                if (productSetting == null)
                    return null;

                // return the version
                return productSetting.Version;
            }
        }

        /// <summary>
        /// Does nothing when the product has no row; this method never creates one.
        /// </summary>
        public static void SetProductVersion(Product product, Version version)
        {
            using (UnitOfWork uow = DorsaVo.Common.Services.DataAccess.Singleton.PersistenceLayer().UnitOfWork())
            {
                // Look up the product
                var productSetting = uow.FindObject<ProductSettings>
                    (CriteriaOperator.Parse(DorsaVo.Common.Tools.Constants.ProductCriteria, product));

                if (productSetting != null)
                {
                    // Update the values
                    productSetting.MajorVersion = version.Major;
                    // Version.Build is -1 when the version was built from two parts, and the
                    // Version getter reads that back as 0.
                    productSetting.MinorVersion = version.Minor;
                    productSetting.BuildVersion = version.Build;

                    // Save the db object before commiting, this is important!
                    productSetting.Save();
                }

                // Commit the changes
                uow.CommitChanges();
            }
        }
    }
}
