/*
 * Converts a value from a starting to an ending SystemOfMeasurement by one
 * MeasurementConversionMethod. ConvertMeasurement takes the Type and MeasurementUnit of the value
 * and returns an object.
 */
namespace DorsaVo.Common.Interface
{
    #region Using Directives

    using System;

    #endregion Using Directives

    public interface IMeasurementConversion
    {
        MeasurementConversionMethod ConversionMethod { get; }

        SystemOfMeasurement EndingSystemOfMeasurement { get; }

        SystemOfMeasurement StartingSystemOfMeasurement { get; }

        object ConvertMeasurement(Type type, MeasurementUnit measurementUnit, object value);
    }
}
