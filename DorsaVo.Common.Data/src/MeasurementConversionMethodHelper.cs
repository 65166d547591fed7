/*
 * Maps a conversion method to its IMeasurementConversion implementation. Only
 * UnitedStatesCustomaryToHardMetric is supported, and any other method throws
 * InvalidOperationException, so an unsupported choice fails as soon as the conversion manager is
 * constructed.
 */
using System;
using DorsaVo.Common.Interface;

namespace DorsaVo.Common.Data
{
    public static class MeasurementConversionMethodHelper
    {
        public static IMeasurementConversion GetMeasurementConversionInstance(MeasurementConversionMethod method)
        {
            switch (method)
            {
                case MeasurementConversionMethod.UnitedStatesCustomaryToHardMetric:
                    return new UnitedStatesCustomaryToHardMetric();

                default:
                    throw new InvalidOperationException(string.Format(Strings.Measurement_Conversion_Need_Instance_Message, method));
            }
        }
    }
}
