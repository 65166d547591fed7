/*
 * Holds a SystemOfMeasurement that the implementer writes out when Save is called.
 */
namespace DorsaVo.Common.Interface
{
    #region Using Directives


    #endregion Using Directives

    public interface IPersistsSystemOfMeasurement
    {
        SystemOfMeasurement SystemOfMeasurement { get; set; }

        void Save();
    }
}
