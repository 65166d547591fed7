/*
 * An IUserRole whose Role string is tied to one Product.
 */
namespace DorsaVo.Common.Interface
{
    public interface IProductUserRole : IUserRole
    {
        Product Product
        {
            get;
            set;
        }
    }
}
