/*
 * Builds a backup-and-restore password by hashing, through CryptographyHelper.GetMd5Hash, the
 * product's integer value, the customer's BrimetoID and a fixed suffix, joined in that order.
 */
namespace DorsaVo.Common.Security
{
    using DorsaVo.Common.Interface;
    using DorsaVo.Common.Tools;

    public static class CustomerEncryptionHelper
    {
        public static string GetBackupAndRestorePassword(Product product, CustomerNumber customerNumber)
        {
            int num = EnumHelper.ToInt<Product>(product);
            return CryptographyHelper.GetMd5Hash(string.Format("{0}{1}BACKUP_SALT_PLACEHOLDER", num, customerNumber.BrimetoID));
        }
    }
}
