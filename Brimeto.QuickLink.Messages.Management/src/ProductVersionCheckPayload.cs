/*
 * Holds the version a product reports for a version check, stored both as a System.Version and as
 * three integers serialized as attributes of one Version element. On sending, reading the integer
 * properties copies parts from Version into the fields. On receiving, the integers are set first,
 * and the Version getter later rebuilds the System.Version from them.
 */
using System;
using DorsaVo.Common.Interface;
using DorsaVo.Common.Tools;
using Brimeto.QuickLink.Core;

namespace Brimeto.QuickLink.Messages.Management
{
    public class ProductVersionCheckPayload : MessagePayloadBase
    {
        System.Version version;
        int versionBuild, versionMajor, versionMinor;

        public ProductVersionCheckPayload()
        {
            Version = new Version(); // Because uninitialized POCOs can cause problems
        }

        /// <summary>
        /// Product has no XmlPayload attribute and travels only through VersionProduct as the
        /// ProductID attribute.
        /// </summary>
        public Product Product { get; set; }

        public Version Version
        {
            get 
            {
                // Rebuilds only while the stored version still has major 0 and a positive major
                // arrived; a version with major 0 cannot be rebuilt. Example: major 2, minor 5,
                // build 3 gives 2.5.3; build -1 gives 2.5.
                if (version.Major == default(int) && versionMajor > default(int))
                {
                    // A two-part version is sent with build -1.
                    this.version = versionBuild < 0
                        ? new Version(versionMajor, versionMinor)
                        : new Version(versionMajor, versionMinor, versionBuild);
                }
                return version;
            }
            set
            {
                this.version = value;
            }
        }

        [XmlPayload(ElementName="Version", AttributeName="Build")]
        public int VersionBuild 
        { 
            get 
            {
                // A build of 0 counts as unset and is replaced from Version; the default new
                // Version() reports -1, so an untouched payload sends -1.
                if (versionBuild == default(int))
                    versionBuild = Version.Build;

                return versionBuild;
            } 
            set
            {
                versionBuild = value;
            } 
        }

        [XmlPayload(ElementName="Version", AttributeName="MajorVersion")]
        public int VersionMajor 
        {
            get
            {
                if (versionMajor == default(int))
                    versionMajor = Version.Major;

                return versionMajor;
            } 
            set
            {
                versionMajor = value;
            }
        }

        [XmlPayload(ElementName="Version", AttributeName="MinorVersion")]
        public int VersionMinor 
        {
            get
            {
                if (versionMinor == default(int))
                {
                    if (Version != null)
                        versionMinor = Version.Minor;
                }

                return versionMinor;
            } 
            set
            {
                versionMinor = value;
            }
        }

        /// <summary>
        /// Exposes Product as an integer attribute of the Version element; it has no setter.
        /// </summary>
        [XmlPayload(ElementName="Version", AttributeName="ProductID", XmlType=typeof(int))]
        public Product VersionProduct
        {
            get
            {
                return Product;
            }
        }
    }
}
