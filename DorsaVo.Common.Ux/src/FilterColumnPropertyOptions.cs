/*
 * Bit flags that can be combined to pick standard column property options.
 */
using System;

namespace DorsaVo.Common.Ux
{
    [Flags]
    public enum FilterColumnPropertyOptions
    {
        None = 0,
        StringStandard = 1,
        BooleanStandard = 2,
        DoubleStandard = 4,
        IntegerStandard = 8,
    }

}
