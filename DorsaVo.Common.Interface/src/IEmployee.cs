/*
 * Combines IIdentity and IPrincipal for an employee that exposes only an encrypted password,
 * checked by PasswordMatch and replaced from plain text by SavePassword.
 */
namespace DorsaVo.Common.Interface
{
    #region Using Directives

    using System.Security.Principal;

    #endregion Using Directives

    public interface IEmployee : IIdentity, IPrincipal
    {
        string EncryptedPassword { get; }

        string LoginName { get; }

        bool PasswordMatch(string unencryptedPassword);

        void Save();

        void SavePassword(string unencryptedPassword);

        void SetCurrentUserFromEmployee();
    }
}
