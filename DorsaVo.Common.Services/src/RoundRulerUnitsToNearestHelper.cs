/*
 * Turns a ruler rounding setting into display text or its integer value, and resolves the
 * company's rounding from ISettingManager. GetCompanySetting falls back to DefaultValue when the
 * interface is unbound, the manager is null, the key is absent or any exception occurs.
 */
using System;

using DorsaVo.Common.Tools;
using DorsaVo.Common.Interface;

namespace DorsaVo.Common.Services
{
    public static class RoundRulerUnitsToNearestHelper
    {
        public static string DisplayText(RoundRulerUnitsToNearest toNearest)
        {
            return String.Format("{0} Rulers Units", (int)toNearest);
        }

        internal static int ToInt(RoundRulerUnitsToNearest toNearest)
        {
            return (int)toNearest;
        }

        /// <summary>
        /// Mutable static fallback; OpeningDimension copies it once into its own static readonly
        /// field.
        /// </summary>
        public static RoundRulerUnitsToNearest DefaultValue = RoundRulerUnitsToNearest.ThirtySecond;
        public static RoundRulerUnitsToNearest GetCompanySetting()
        {
            RoundRulerUnitsToNearest toNearest;
            try
            {
                // Checking the binding first avoids asking the factory for an interface it cannot
                // supply.
                if (CreationFactory.Factory.IsInterfaceBound<ISettingManager>())
                {
                    var settings = CreationFactory.Factory.GetInterfacedInstance<ISettingManager>();
                    if (settings != null && settings.Contains("Company_RulerUnitsToNearest"))
                        toNearest = settings.Get<RoundRulerUnitsToNearest>("Company_RulerUnitsToNearest");
                    else
                        toNearest = DefaultValue;
                }
                else
                    toNearest = DefaultValue;
            }
            catch
            {
                toNearest = DefaultValue;
            }
            return toNearest;
        }
    }
}
