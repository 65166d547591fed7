/*
 * Moves employee and role records between the XPO data layer and ADO.NET DataSets, and makes small
 * writes to employees. The read methods each open their own UnitOfWork, load every object of a
 * type, and copy the objects into a newly built DataTable whose column names come from
 * QuickLinkDatabaseConstants. Role membership becomes one boolean column per distinct product/role
 * pair. AddAdminEmployee and DeleteEmployee commit their own unit of work, while
 * AddUpdateNewEmployee works inside the caller's unit of work and leaves committing to the caller.
 */
using System; using System.Collections.Generic; using System.Linq;
using System.Data;
using Brimeto.QuickLink.Core;
using DevExpress.Xpo;
using DevExpress.Xpo.DB;
using DevExpress.Data.Filtering;
using DorsaVo.Common.Interface;

namespace Brimeto.QuickLink.DatabaseAccess
{
  /// <summary>
  /// Contains database-related constants to be used for table names, view names, and
  /// column names.
  /// </summary>
  public class QuickLinkDatabaseConstants
  {
    public QuickLinkDatabaseConstants() { }

    /// <summary>
    /// These strings are DataTable column names, and the LoginName and UniqueID entries are also
    /// XPO property names in lookup criteria, so changing one alters both the DataSet layout and
    /// the queries.
    /// </summary>
    public static string EmployeeTableName = "Employee";
    public static string EmployeeTableFirstName = "FirstName";
    public static string EmployeeTableLastName = "LastName";
    public static string EmployeeTableLoginName = "LoginName";
    public static string EmployeeTableEncryptedPassword = "EncryptedPassword";
    public static string EmployeeTableUniqueID = "UniqueID";
    public static string EmployeeTableID = "ID";
    public static string EmployeeTableIsDeleted = "IsEmployeeDeleted";
    public static string UserRoleTableName = "UserRole";
    public static string UserRoleTableID = "ID";
    public static string UserRoleTableRoleName = "RoleName";
    public static string UserRoleTableRoleProduct = "RoleProduct";

    /// <summary>
    /// The Counts entries reuse the same table and column texts as the Employee and UserRole
    /// entries.
    /// </summary>
    public static string CountsTableName = "Employee";
    public static string CountsTableProduct = "RoleProduct";
    public static string CountsTableProductName = "RoleProduct";

    public static string ManagementStudioUserGroup = "ManagementStudioUserGroup";
  }

  public class EmployeeDatabaseAccess : IEmployeeDatabaseAccess
  {
    /// <summary>
    /// Returns a DataSet holding one Employee table with a row per stored employee. When there are
    /// no employees the DataSet has no tables at all, so callers must check Tables.Count before
    /// indexing. Every row's IsEmployeeDeleted is false, and each role column holds whether the
    /// employee has that exact product and role.
    /// </summary>
    public System.Data.DataSet GetAllEmployeesDataSet(IDataLayer dataLayer)
    {
      System.Data.DataSet employeesDataSet = new System.Data.DataSet();
      using (UnitOfWork unitOfWork = new UnitOfWork(dataLayer))
      using (XPCollection<Employee> employees = new XPCollection<Employee>(unitOfWork))
      using (XPCollection<UserRole> roles = new XPCollection<UserRole>(unitOfWork))
      {
        // The role collection is enumerated here to create the columns and again below for each
        // employee to fill them, and both passes build column names in the same product/role
        // format.
        DataTable dataTable = GetBlankEmployeeTable(unitOfWork, roles);
        foreach (Employee employee in employees)
        {
          DataRow row = dataTable.NewRow();
          row[QuickLinkDatabaseConstants.EmployeeTableID] = employee.ID;
          row[QuickLinkDatabaseConstants.EmployeeTableUniqueID] = employee.UniqueID;
          row[QuickLinkDatabaseConstants.EmployeeTableFirstName] = employee.FirstName;
          row[QuickLinkDatabaseConstants.EmployeeTableLastName] = employee.LastName;
          row[QuickLinkDatabaseConstants.EmployeeTableLoginName] = employee.LoginName;
          row[QuickLinkDatabaseConstants.EmployeeTableEncryptedPassword] = employee.EncryptedPassword;
          row[QuickLinkDatabaseConstants.EmployeeTableIsDeleted] = false;
          // Two roles with the same product and role text share one column, so the later
          // assignment writes the same answer again.
          foreach (UserRole role in roles)
            row[Employee.GetDataSetColumnNameForRole(role)] = employee.IsInRole(role.Product, role.Role);
          // UniqueID is the table's primary key, so two employees with the same Guid would make
          // Rows.Add throw a ConstraintException.
          dataTable.Rows.Add(row);
        }
        if (dataTable.Rows.Count > 0)
          employeesDataSet.Tables.Add(dataTable);
      }
      return employeesDataSet;
    }

    /// <summary>
    /// Has the same shape as the employee export: one UserRole table with ID, role name and
    /// product, left out of the DataSet when no roles exist.
    /// </summary>
    public System.Data.DataSet GetAllUserRolesDataSet(IDataLayer dataLayer)
    {
      System.Data.DataSet userRoleDataSet = new System.Data.DataSet();
      using (UnitOfWork unitOfWork = new UnitOfWork(dataLayer))
      using (XPCollection<UserRole> roles = new XPCollection<UserRole>(unitOfWork))
      {
        DataTable dataTable = GetBlankUserRoleTable(unitOfWork);
        foreach (UserRole role in roles)
        {
          DataRow row = dataTable.NewRow();
          // The ID column auto-increments, but each row here carries the stored ID explicitly, so
          // the keys match the database objects.
          row[QuickLinkDatabaseConstants.UserRoleTableID] = role.ID;
          row[QuickLinkDatabaseConstants.UserRoleTableRoleName] = role.Role;
          row[QuickLinkDatabaseConstants.UserRoleTableRoleProduct] = role.Product;
          dataTable.Rows.Add(row);
        }
        if (dataTable.Rows.Count > 0)
          userRoleDataSet.Tables.Add(dataTable);
      }
      return userRoleDataSet;
    }

    /// <summary>
    /// Builds the empty employee schema: UniqueID as a Guid primary key, the fixed text columns, an
    /// IsEmployeeDeleted flag defaulting to false, and then one boolean column per distinct role,
    /// also defaulting to false.
    /// </summary>
    private DataTable GetBlankEmployeeTable(UnitOfWork unitOfWork, XPCollection<UserRole> roles)
    {
      DataTable dataTable = new DataTable(QuickLinkDatabaseConstants.EmployeeTableName);
      DataColumn uniqueIdColumn = dataTable.Columns.Add(QuickLinkDatabaseConstants.EmployeeTableUniqueID, typeof(Guid));
      dataTable.PrimaryKey = new DataColumn[] { uniqueIdColumn };
      dataTable.Columns.Add(QuickLinkDatabaseConstants.EmployeeTableID, typeof(int));
      dataTable.Columns.Add(QuickLinkDatabaseConstants.EmployeeTableFirstName, typeof(string));
      DataColumn lastNameColumn = dataTable.Columns.Add(QuickLinkDatabaseConstants.EmployeeTableLastName, typeof(string));
      DataColumn loginNameColumn = dataTable.Columns.Add(QuickLinkDatabaseConstants.EmployeeTableLoginName, typeof(string));
      DataColumn encryptedPasswordColumn = dataTable.Columns.Add(QuickLinkDatabaseConstants.EmployeeTableEncryptedPassword, typeof(string));
      DataColumn isDeletedColumn = dataTable.Columns.Add(QuickLinkDatabaseConstants.EmployeeTableIsDeleted, typeof(bool));
      isDeletedColumn.DefaultValue = false;
      foreach (UserRole role in roles)
      {
        // This text must match Employee.GetDataSetColumnNameForRole, because the rows are filled
        // through that method; for product All and role Admin, both give "All/Admin". The Contains
        // check skips repeated names so Columns.Add does not throw.
        string columnName = string.Format("{0}/{1}", role.Product, role.Role);
        if (!dataTable.Columns.Contains(columnName))
        {
          DataColumn column = new DataColumn(columnName, typeof(bool));
          column.DefaultValue = false;
          dataTable.Columns.Add(column);
        }
      }
      return dataTable;
    }

    private DataTable GetBlankUserRoleTable(UnitOfWork unitOfWork)
    {
      DataTable dataTable = new DataTable(QuickLinkDatabaseConstants.UserRoleTableName);
      DataColumn uniqueIdColumn = dataTable.Columns.Add(QuickLinkDatabaseConstants.UserRoleTableID, typeof(int));
      uniqueIdColumn.AutoIncrement = true;
      dataTable.PrimaryKey = new DataColumn[] { uniqueIdColumn };
      DataColumn roleNameColumn = dataTable.Columns.Add(QuickLinkDatabaseConstants.UserRoleTableRoleName, typeof(string));
      DataColumn roleProductColumn = dataTable.Columns.Add(QuickLinkDatabaseConstants.UserRoleTableRoleProduct, typeof(string));
      return dataTable;
    }

    /// <summary>
    /// Ensures that an employee with an empty login name exists. If none is found, it creates one
    /// with empty names, a password saved from an empty string and, when that role is stored, the
    /// Administrator role, then commits. A second call finds the existing record and does nothing.
    /// </summary>
    public void AddAdminEmployee(IDataLayer dataLayer)
    {
      using (UnitOfWork unitOfWork = new UnitOfWork(dataLayer))
      {
        if (unitOfWork.FindObject<Employee>(new BinaryOperator(QuickLinkDatabaseConstants.EmployeeTableLoginName, string.Empty)) == null)
        {
          var employee = new Employee(unitOfWork);
          employee.FirstName = string.Empty;
          employee.LastName = string.Empty;
          employee.LoginName = string.Empty;
          employee.SavePassword(string.Empty);
          var role = UserRole.GetUserRole(unitOfWork, UserRoleStrings.Administrator);
          if (role != null)
            employee.UserRoles.Add(role);
          employee.Save();
          unitOfWork.CommitChanges();
        }
      }
    }
    /// <summary>
    /// When no employee matches the Guid, nothing is deleted; CommitChanges still runs but has no
    /// pending change from this method.
    /// </summary>
    public void DeleteEmployee(IDataLayer dataLayer, Guid uniqueID)
    {
      using (var unitOfWork = new UnitOfWork(dataLayer))
      {
        Employee employee = unitOfWork.FindObject<Employee>(new BinaryOperator(QuickLinkDatabaseConstants.EmployeeTableUniqueID, uniqueID));
        if (employee != null)
          employee.Delete();
        unitOfWork.CommitChanges();
      }
    }
    /// <summary>
    /// Looks up the target by UniqueID first and then by login name, so a record whose Guid is
    /// unknown but whose login matches is updated rather than duplicated; otherwise a new employee
    /// is created. CopyFrom replaces its fields and roles. Nothing is committed here, so the caller
    /// owns the unit of work and must call CommitChanges.
    /// </summary>
    public void AddUpdateNewEmployee(UnitOfWork unitOfWork, Guid uniqueID, string firstName, string lastName, string loginName, string encryptedPassword, params UserRole[] roles)
    {
      Employee employee = unitOfWork.FindObject<Employee>(new BinaryOperator(QuickLinkDatabaseConstants.EmployeeTableUniqueID, uniqueID));
      if (employee == null)
        employee = unitOfWork.FindObject<Employee>(new BinaryOperator(QuickLinkDatabaseConstants.EmployeeTableLoginName, loginName));
      if (employee == null)
        employee = new Employee(unitOfWork);
      if (employee != null)
      {
        employee.CopyFrom(firstName, lastName, loginName, encryptedPassword, roles);
        employee.Save();
      }
    }
  }
}
