/*
 * Describes one seat change, adding a seat type and an access type to the base change item, and
 * names it for XML and for display. GetElementName builds a dotted element name from the change
 * type and seat type, and puts the access type's XML name between them only for Meetings and
 * Advanced seats. DisplayName and SeatChangeTypeHelper turn the enums into localized text through
 * the ILocalization lookup.
 */
using DorsaVo.Common.Interface;
using Brimeto.QuickLink.Core;
using DorsaVo.Common.Interface.Security;
using DorsaVo.Common.Tools;

namespace Brimeto.QuickLink.Messages.Licensing
{
    [System.Diagnostics.DebuggerDisplay("{SeatChangeType} {SeatType} {Product} {AccessType} {SeatType} - Licensed={LicensedCount} / Available={AvailableDelta} / Delta={DeltaValue} / Unavailable={UnavailableCount}")]
    public class LicenseChangeItem : ChangeItemBase
    {
        #region Constructors

        public LicenseChangeItem()
        {
        }

        #endregion Constructors

        #region Properties

        public SeatType SeatType { get; set; }
        public AccessType AccessType { get; set; }

        #endregion Properties

        #region Methods

        /// <summary>
        /// For example, Add with Meetings gives "Add.", then the access type's XML name, then
        /// ".Meetings", while Add with any other seat type gives "Add." plus the seat type name.
        /// </summary>
        protected override string GetElementName()
        {
            if (XmlReportsAccessType())
                return string.Format("{0}.{1}.{2}", SeatChangeType, AccessTypeHelper.XmlName(AccessType), SeatType);
            return string.Format("{0}.{1}", SeatChangeType, SeatType);
        }

        private bool XmlReportsAccessType()
        {
            if (SeatType == SeatType.Meetings || SeatType == SeatType.Advanced)
                return true;
            return false;
        }

        public override string DisplayName()
        {
            // The localized string fetched for this type under the key "LicenseInfo.{0}.{1}"
            // serves as the format, with the access type's display name as {0} and the seat type's
            // as {1}.
            return string.Format(Localization.Get<string>("LicenseInfo.{0}.{1}", GetType()), AccessTypeHelper.DisplayName(AccessType), SeatTypeHelper.DisplayName(SeatType, Localization));
        }

        /// <summary>
        /// The base class copies the shared fields first; seat and access type are copied only when
        /// the source is a LicenseChangeItem, and otherwise this item keeps its own values.
        /// </summary>
        public override void Clone(ChangeItemBase itemToClone)
        {
            base.Clone(itemToClone);
            if (itemToClone is LicenseChangeItem)
            {
                SeatType = (itemToClone as LicenseChangeItem).SeatType;
                AccessType = (itemToClone as LicenseChangeItem).AccessType;
            }
        }

        #endregion Methods
    }

    /// <summary>
    /// Maps the four known change types (Add, Return, Training and Specialty) to localized names;
    /// any other value falls through to the InvalidRepresentation format with the raw value
    /// inserted.
    /// </summary>
    public static class SeatChangeTypeHelper
    {
        public static string DisplayName(SeatChangeType seatChangeType, ILocalization localization)
        {
            switch (seatChangeType)
            {
                case SeatChangeType.Add:
                    return localization.Get<string>("SeatChangeType.Add", typeof(SeatChangeTypeHelper));
                case SeatChangeType.Return:
                    return localization.Get<string>("SeatChangeType.Return", typeof(SeatChangeTypeHelper));
                case SeatChangeType.Training:
                    return localization.Get<string>("SeatChangeType.Training", typeof(SeatChangeTypeHelper));
                case SeatChangeType.Specialty:
                    return localization.Get<string>("SeatChangeType.Specialty", typeof(SeatChangeTypeHelper));
            }
            return string.Format(localization.Get<string>("SeatChangeType.InvalidRepresentation", typeof(SeatChangeTypeHelper)), seatChangeType);
        }
    }
}
