/*
 * Exercises the employee and user-role data access against a fresh in-memory XPO store. Each test
 * builds its own layer, writes through a unit of work or through EmployeeDatabaseAccess, and
 * checks the result from a new unit of work, so only committed data is seen. The first test
 * follows one employee and one role through creation, lookup, the DataSet export, and deletion.
 * The second checks that seeding roles and adding the administrator are both repeatable.
 */
using System;
using System.Data;
using DevExpress.Data.Filtering;
using DevExpress.Xpo;
using DevExpress.Xpo.DB;
using DorsaVo.Common.Data;
using DorsaVo.Common.Interface;
using Brimeto.QuickLink.Core;
using Brimeto.QuickLink.DatabaseAccess;
using Xunit;

namespace QuickLink.Tests
{
    /// <summary>
    /// The database access part's Employee and UserRole on the in-memory store that Program.Main opens, looked up
    /// by the criteria its own methods build.
    /// </summary>
    public class DataAccessTests
    {
        /// <summary>
        /// Each call makes a new store, so the tests share no data; DatabaseAndSchema lets XPO
        /// create the tables on first use.
        /// </summary>
        private static SimpleDataLayer CreateLayer()
        {
            // As Program.Main creates them.
            InMemoryDataStore inMemory = new InMemoryDataStore(AutoCreateOption.DatabaseAndSchema);
            return new SimpleDataLayer(inMemory);
        }

        [Fact]
        public void EmployeeAndUserRoleAreSavedFoundAndDeleted()
        {
            SimpleDataLayer layer = CreateLayer();
            var access = new EmployeeDatabaseAccess();
            Guid uniqueID;

            // Nothing below is stored until CommitChanges, so the later units of work would find
            // none of it without that call.
            using (var unitOfWork = new UnitOfWork(layer))
            {
                var role = new UserRole(unitOfWork) { Product = Product.AutoBidMechanical, Role = QuickLinkProductUserRoles.CanLicense };
                role.Save();
                // Found in the transaction before the commit.
                Assert.Same(role, UserRole.GetUserRole(unitOfWork, Product.AutoBidMechanical, QuickLinkProductUserRoles.CanLicense));
                // No employee has this UniqueID or login yet, so a new one is made.
                access.AddUpdateNewEmployee(unitOfWork, Guid.NewGuid(), "Ann", "Lee", "ann", EmployeeBase.GetEncryptedPassword("secret"), role);
                unitOfWork.CommitChanges();
            }

            // A new unit of work reads only what the first one committed.
            using (var unitOfWork = new UnitOfWork(layer))
            {
                // Role and product must both match.
                UserRole role = UserRole.GetUserRole(unitOfWork, Product.AutoBidMechanical, QuickLinkProductUserRoles.CanLicense);
                Assert.NotNull(role);
                Assert.Null(UserRole.GetUserRole(unitOfWork, Product.PipeDesigner3D, QuickLinkProductUserRoles.CanLicense));
                // The overload without a product finds no match for a role that was saved under
                // one product.
                Assert.Null(UserRole.GetUserRole(unitOfWork, QuickLinkProductUserRoles.CanLicense));

                Employee employee = unitOfWork.FindObject<Employee>(new BinaryOperator(QuickLinkDatabaseConstants.EmployeeTableLoginName, "ann"));
                Assert.NotNull(employee);
                uniqueID = employee.UniqueID;
                // The same instance comes back, so both lookups resolve to one row within this
                // unit of work.
                Assert.Same(employee, unitOfWork.FindObject<Employee>(new BinaryOperator(QuickLinkDatabaseConstants.EmployeeTableUniqueID, uniqueID)));
                Assert.Equal("Lee", employee.LastName);
                Assert.True(employee.PasswordMatch("secret"));
                Assert.True(employee.IsInRole(Product.AutoBidMechanical, QuickLinkProductUserRoles.CanLicense));
                Assert.Contains(employee, role.Employees);
            }

            // The export the logon form reads: one row, with a cell for the role.
            DataTable employees = access.GetAllEmployeesDataSet(layer).Tables[QuickLinkDatabaseConstants.EmployeeTableName];
            // Rows.Find needs a primary key on the table, so this line also checks that the
            // exported employee table is keyed by UniqueID.
            DataRow row = employees.Rows.Find(uniqueID);
            Assert.Equal("ann", row[QuickLinkDatabaseConstants.EmployeeTableLoginName]);
            Assert.Equal(true, row[Employee.GetDataSetColumnNameForRole(Product.AutoBidMechanical.ToString(), QuickLinkProductUserRoles.CanLicense)]);

            // DeleteEmployee takes the layer rather than a unit of work, so it commits on its own;
            // the check below uses a new unit of work to see that delete.
            access.DeleteEmployee(layer, uniqueID);
            using (var unitOfWork = new UnitOfWork(layer))
            {
                Assert.Null(unitOfWork.FindObject<Employee>(new BinaryOperator(QuickLinkDatabaseConstants.EmployeeTableUniqueID, uniqueID)));
                // The role is removed separately, because deleting the employee leaves it in
                // place.
                UserRole.GetUserRole(unitOfWork, Product.AutoBidMechanical, QuickLinkProductUserRoles.CanLicense).Delete();
                unitOfWork.CommitChanges();
            }

            using (var unitOfWork = new UnitOfWork(layer))
            {
                Assert.Null(UserRole.GetUserRole(unitOfWork, Product.AutoBidMechanical, QuickLinkProductUserRoles.CanLicense));
            }

            // With no employees or roles left, both exports hold no tables at all, not even empty
            // ones.
            Assert.Empty(access.GetAllEmployeesDataSet(layer).Tables);
            Assert.Empty(access.GetAllUserRolesDataSet(layer).Tables);
        }

        [Fact]
        public void SeededRolesGiveTheDefaultAdministratorItsRole()
        {
            SimpleDataLayer layer = CreateLayer();
            var access = new EmployeeDatabaseAccess();

            // Both seeding calls share one uncommitted unit of work, so the second call must also
            // see the roles the first one added but has not yet committed.
            using (var unitOfWork = new UnitOfWork(layer))
            {
                UserRoleHelper.AddUserRoles(unitOfWork);
                // Seeding again adds nothing.
                UserRoleHelper.AddUserRoles(unitOfWork);
                unitOfWork.CommitChanges();
            }

            // Called twice, and the single employee found below shows that the second call adds no
            // one.
            access.AddAdminEmployee(layer);
            access.AddAdminEmployee(layer);

            using (var unitOfWork = new UnitOfWork(layer))
            {
                Assert.NotNull(UserRole.GetUserRole(unitOfWork, UserRoleStrings.Administrator));
                Assert.NotNull(UserRole.GetUserRole(unitOfWork, Product.AutoBidMechanical, QuickLinkProductUserRoles.CanBorrowLicense));
                // Seeding skips this product and role pair, so no row exists for it.
                Assert.Null(UserRole.GetUserRole(unitOfWork, Product.OldCentral, QuickLinkProductUserRoles.CanBorrowLicense));

                Assert.Single(new XPCollection<Employee>(unitOfWork));
                // The default administrator has an empty login name and, as the next lines show,
                // an empty password.
                Employee admin = unitOfWork.FindObject<Employee>(new BinaryOperator(QuickLinkDatabaseConstants.EmployeeTableLoginName, string.Empty));
                Assert.True(admin.IsInRole(UserRoleStrings.Administrator));
                Assert.True(admin.PasswordMatch(string.Empty));
            }

            DataTable roles = access.GetAllUserRolesDataSet(layer).Tables[QuickLinkDatabaseConstants.UserRoleTableName];
            // The filter matches the administrator role stored with Product.All; exactly one such
            // row shows that seeding twice made no duplicate.
            Assert.Single(roles.Select(string.Format("{0} = '{1}' and {2} = '{3}'",
                QuickLinkDatabaseConstants.UserRoleTableRoleName, UserRoleStrings.Administrator,
                QuickLinkDatabaseConstants.UserRoleTableRoleProduct, Product.All)));
        }
    }
}
