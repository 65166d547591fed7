/*
 * Maps SystemOfMeasurement values to localized text and answers two display questions. Description
 * and DisplayString both go through GetString, which builds a key from the string kind and the
 * enum member. When the key is missing, GetString logs an error and returns the member name
 * instead. IncludeInDisplay and SupportsFractions need no localization.
 */
namespace DorsaVo.Common.Interface
{
    using System;

    public static class SystemOfMeasurementHelper
    {
        public static string Description(SystemOfMeasurement value, ILogger logger, ILocalization localization)
        {
            return GetString(value, "Description", logger, localization);
        }

        /// <summary>
        /// Of the two text methods, only this one is an extension method.
        /// </summary>
        public static string DisplayString(this SystemOfMeasurement value, ILogger logger, ILocalization localization)
        {
            return GetString(value, "DisplayString", logger, localization);
        }

        /// <summary>
        /// Only None is left out of display.
        /// </summary>
        public static bool IncludeInDisplay(SystemOfMeasurement value)
        {
            if(value != SystemOfMeasurement.None)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Identifies if the specified SystemOfMeasurement supports working with fractions.
        /// </summary>
        /// <param name="systemOfMeasurement"></param>
        /// <returns></returns>
        public static bool SupportsFractions(SystemOfMeasurement systemOfMeasurement)
        {
            // Only InternationalSystem is treated as not supporting fractions. Every other value,
            // None included, returns true.
            if(systemOfMeasurement == SystemOfMeasurement.InternationalSystem)
            {
                return false;
            }

            return true;
        }

        private static string GetString(SystemOfMeasurement value, string stringType, ILogger logger, ILocalization localization)
        {
            string rc = String.Empty;
            // For example, DisplayString with InternationalSystem builds the key
            // "SystemOfMeasurementDisplayString.InternationalSystem".
            string stringKey = String.Format("SystemOfMeasurement{0}.{1}", stringType, value);

            if(localization.Contains<string>(stringKey, typeof(SystemOfMeasurementHelper)))
            {
                rc = localization.Get<string>(stringKey, typeof(SystemOfMeasurementHelper));
            }
            else
            {
                // The logger is used only on this missing-key path, and the caller still gets the
                // member name as its text.
                logger.Log(String.Format("The system of measurement {0} for system {1} did not exist.", stringType, value), LoggerLevel.Error);
                rc = value.ToString();
            }

            return rc;
        }
    }
}
