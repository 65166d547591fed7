/*
 * Holds a single role name as a settable string.
 */
namespace DorsaVo.Common.Interface
{
    public interface IUserRole
    {
        string Role
        {
            get;
            set;
        }
    }
}
