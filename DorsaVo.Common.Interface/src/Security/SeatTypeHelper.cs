/*
 * Helpers for SeatType values: one gives a localized display name, and two classify a seat type.
 * DisplayName is an extension method that looks up a key built from the member name, scoped to
 * this class's type. SeatIsAvailableType and HasExpiration are plain static checks against None
 * and Master.
 */
namespace DorsaVo.Common.Interface.Security
{
    using System;

    public static class SeatTypeHelper
    {
        
        /// <summary>
        /// Each listed member maps to the key "SeatType." followed by its name, so adding a member
        /// to the enum also needs a case here and a string in the localization store.
        /// </summary>
        public static string DisplayName(this SeatType seatType, ILocalization localization)
        {
            string rc = String.Empty;

            switch(seatType)
            {
                case SeatType.None:
                rc = localization.Get<string>("SeatType.None", typeof(SeatTypeHelper));
                break;
                case SeatType.Master:
                rc = localization.Get<string>("SeatType.Master", typeof(SeatTypeHelper));
                break;
                case SeatType.Lease:
                rc = localization.Get<string>("SeatType.Lease", typeof(SeatTypeHelper));
                break;
                case SeatType.Borrowed:
                rc = localization.Get<string>("SeatType.Borrowed", typeof(SeatTypeHelper));
                break;
                case SeatType.Temporary:
                rc = localization.Get<string>("SeatType.Temporary", typeof(SeatTypeHelper));
                break;
                case SeatType.Beta:
                rc = localization.Get<string>("SeatType.Beta", typeof(SeatTypeHelper));
                break;
                case SeatType.TimeOut:
                rc = localization.Get<string>("SeatType.TimeOut", typeof(SeatTypeHelper));
                break;
                case SeatType.Training:
                rc = localization.Get<string>("SeatType.Training", typeof(SeatTypeHelper));
                break;
                case SeatType.Demo:
                rc = localization.Get<string>("SeatType.Demo", typeof(SeatTypeHelper));
                break;
                case SeatType.DatabaseAccessOnly:
                rc = localization.Get<string>("SeatType.DatabaseAccessOnly", typeof(SeatTypeHelper));
                break;
                default:
                // For values with no case, the key itself contains a literal {0}. The localized
                // string fetched is then used as a format, with the seat type filled into its {0}
                // placeholder.
                rc = string.Format(localization.Get<string>("SeatType.UnhandledType:{0}", typeof(SeatTypeHelper)), seatType);
                break;
            }

            return rc;
        }
       

        /// <summary>
        /// Only None counts as unavailable. Every other value, named or not, is available.
        /// </summary>
        public static bool SeatIsAvailableType(SeatType seatType)
        {
            return (seatType != SeatType.None);
        }

        /// <summary>
        /// Master and None never expire. Every other value, including ones with no name, reports an
        /// expiration.
        /// </summary>
        public static bool HasExpiration(SeatType seatType)
        {
            if(seatType == SeatType.Master)
            {
                return false;
            }

            if(seatType == SeatType.None)
            {
                return false;
            }

            return true;
        }
    }
}
