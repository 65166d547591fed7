/*
 * Declares one parameterless Initialize method with no result.
 */
namespace DorsaVo.Common.Interface
{
    #region Using Directives


    #endregion Using Directives

    public interface IInitializeData
    {
        void Initialize();
    }
}
