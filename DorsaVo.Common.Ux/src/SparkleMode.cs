/*
 * Two named display styles; Standard is the default zero value.
 */
namespace DorsaVo.Common.Ux
{
    public enum SparkleMode
    {
        Standard,
        Cylon
    }
}
