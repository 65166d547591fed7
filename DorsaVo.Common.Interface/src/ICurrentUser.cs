/*
 * Describes the signed-in user as an IPrincipal with names, a numeric and a Guid identifier, and a
 * list of per-product roles. The IsInRole overload adds a Product to the role name, in line with
 * UserRoles, whose entries each carry a Product and a Role. GetProperty and SetProperty carry
 * extra named values.
 */
namespace DorsaVo.Common.Interface
{
    using System.Collections.Generic;
    using System;
    using System.Runtime.InteropServices;
    using System.Security.Principal;

    public interface ICurrentUser : IPrincipal
    {
        string FirstName
        {
            get;
            set;
        }

        string FullName
        {
            get;
        }

        bool HasLoginOverride
        {
            get;
        }

        string LastName
        {
            get;
            set;
        }

        string LoginName
        {
            get;
            set;
        }

        List<IProductUserRole> UserRoles
        {
            get;
            set;
        }

        Guid UniqueID
        {
            get;
            set;
        }

        int UserID
        {
            get;
            set;
        }

        T GetProperty<T>(string name);

        void InitForOverride();

        bool IsInRole(Product product, string role);

        void SetProperty(string name, object value);
    }
}
