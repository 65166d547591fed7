/*
 * Declares employee persistence operations over an XPO data layer or unit of work: adding an
 * admin, add-or-update with a password string and roles, delete by ID, and DataSet reads.
 */
namespace Brimeto.QuickLink.DatabaseAccess
{
    using System;
    using System.Data;
    using DevExpress.Xpo;
    using Brimeto.QuickLink.Core;

    public interface IEmployeeDatabaseAccess
    {
        void AddAdminEmployee(IDataLayer dataLayer);
        void AddUpdateNewEmployee(UnitOfWork unitOfWork, Guid uniqueID, string firstName, string lastName, string loginName, string encryptedPassword, params UserRole[] roles);
        void DeleteEmployee(IDataLayer dataLayer, Guid uniqueID);

        DataSet GetAllEmployeesDataSet(IDataLayer dataLayer);
        DataSet GetAllUserRolesDataSet(IDataLayer dataLayer);
    }
}
