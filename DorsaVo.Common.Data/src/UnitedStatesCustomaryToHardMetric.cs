/*
 * Converts United States customary measurements to hard metric: inch values are multiplied by 25.4
 * into millimetres, while pounds and other units throw. It also reports the starting and ending
 * systems, so the conversion manager can record the new system once every type is converted.
 */
using System;

using DorsaVo.Common.Interface;
using DorsaVo.Common.Tools;

namespace DorsaVo.Common.Data
{
    public class UnitedStatesCustomaryToHardMetric : IMeasurementConversion
    {
        // See SAE J1100
        // https://www.sae.org/standardsdev/j1100a.pdf
        private const double inchesToMillimetersConversion = 25.4;

        public MeasurementConversionMethod ConversionMethod
        {
            get { return MeasurementConversionMethod.UnitedStatesCustomaryToHardMetric; }
        }

        public object ConvertMeasurement(Type type, MeasurementUnit measurementUnit, object value)
        {
            double returnValue;
            switch (measurementUnit)
            {
                case MeasurementUnit.Inch:
                    // Any numeric boxed value is widened to double first; for example, 12 inches
                    // becomes 304.8 millimetres.
                    returnValue = ConvertInchToMillimeter((double)Convert.ChangeType(value, typeof(double)));
                    break;

                case MeasurementUnit.Pound:
                    throw new NotImplementedException(string.Format(Strings.MeasurementConversion_NotImplemented, measurementUnit));

                default:
                    throw new InvalidOperationException(string.Format(Strings.MeasurementConversion_NotImplemented, measurementUnit));
            }

            // Integer target types always throw, with the computed value in the message, instead
            // of receiving a fractional result.
            if (type.IsInteger())
            {
                // Must round to integer, cannot conversion resolution of numbers is already platform limited to decimal digits if inches converted in millimeters
                throw new InvalidOperationException(string.Format("Expecting ints to be rounded to whole numbers. Throwing since doubles are being saved in integer storage space. {0}", returnValue));
            }

            return returnValue;
        }

        private double ConvertInchToMillimeter(double value)
        {
            return value * inchesToMillimetersConversion;
        }

        /// <summary>
        /// Read by the manager after a successful, non-testing run to store the database's new
        /// system of measurement.
        /// </summary>
        public SystemOfMeasurement EndingSystemOfMeasurement
        {
            get { return SystemOfMeasurement.HardMetric; }
        }

        public SystemOfMeasurement StartingSystemOfMeasurement
        {
            get { return SystemOfMeasurement.UnitedStatesCustomary; }
        }
    }
}
