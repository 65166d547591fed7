/*
 * Payload naming a company-wide feature by string, with an optional ordinal and an optional
 * enabled flag.
 */
using DorsaVo.Common.Tools;
using Brimeto.QuickLink.Core;

namespace Brimeto.QuickLink.Messages.Licensing
{
    public class IsCompanyWideFeatureEnabledPayload : MessagePayloadBase
    {
        #region Constructors

        /// <summary>
        /// Ord and Enabled start as null, their default value, so they count as default under
        /// IgnoreIfDefault until they are set; Feature starts empty rather than null.
        /// </summary>
        public IsCompanyWideFeatureEnabledPayload()
        {
            Feature = string.Empty;
            Ord = null;
            Enabled = null;
        }

        #endregion Constructors

        #region Properties

        [XmlPayload]
        public string Feature { get; set; }
        /// <summary>
        /// Ord is written as the Ord attribute of the Feature element, not as an element of its
        /// own.
        /// </summary>
        [XmlPayload(IgnoreIfDefault=true, ElementName="Feature", AttributeName="Ord")]
        public int? Ord { get; set; }
        [XmlPayload(IgnoreIfDefault=true)]
        public bool? Enabled { get; set; }

        #endregion Properties

    }
}
