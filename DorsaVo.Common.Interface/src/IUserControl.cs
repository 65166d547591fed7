/*
 * A control set up by Initialize and ended by Finalization.
 */
namespace DorsaVo.Common.Interface
{
    public interface IUserControl
    {
        #region Public Methods and Operators

        void Initialize();

        void Finalization();
        #endregion Public Methods and Operators
    }
}
