namespace DorsaVo.Common.Interface
{
    using System;


    /// <summary>
    /// Invalid is zero. Random has no formula and gets the helper's fallback response.
    /// </summary>
    public enum BackDoorFormaula
    {
        Invalid,
        Original,
        MidMinusLastAllSquared,
        XOR1,
        XOR2,
        XOR3,
        XOR4,
        XOR5,
        XOR6,
        Wierd1,

        Random
    }
}
