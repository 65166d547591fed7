/*
 * Three ways to convert United States customary values to metric, numbered 0, 1 and 2 by position.
 */
namespace DorsaVo.Common.Interface
{
    #region Using Directives


    #endregion Using Directives

    public enum MeasurementConversionMethod
    {
        UnitedStatesCustomaryToHardMetric,
        UnitedStatesCustomaryToSoftMetric,
        UnitedStatesCustomaryToTableDrivenMetric,
    }
}
