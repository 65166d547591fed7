/*
 * Updates data given a connection string, with a separate pre-login variant.
 */
namespace DorsaVo.Common.Interface
{
    public interface IUpdateData
    {
        bool Update(string connectionString);

        bool UpdatePreLogin(string connectionString);
    }
}
