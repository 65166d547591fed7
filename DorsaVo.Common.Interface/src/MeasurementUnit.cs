/*
 * Units numbered 0 to 3; Inch shares the value 1 with InchMillimeter.
 */
namespace DorsaVo.Common.Interface
{
    public enum MeasurementUnit
    {
        Unknown = 0,
        InchMillimeter = 1,
        FootMeter = 2,

        Inch = InchMillimeter,
        Pound = 3
    }
}
