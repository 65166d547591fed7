/*
 * Persists an employee with a many-to-many link to UserRole and copies employee data in from
 * another employee, a DataSet row or plain values. Role membership is matched by product and role
 * text rather than by object identity. Role columns in DataSets use the "product/role" name built
 * by GetDataSetColumnNameForRole, which the export in EmployeeDatabaseAccess relies on to fill its
 * rows.
 */
using System;
using System.Data;
using System.Linq;
using DevExpress.Xpo;
using DorsaVo.Common.Data;
using DorsaVo.Common.Interface;

namespace Brimeto.QuickLink.DatabaseAccess
{
	/// <summary>
	/// Represents an employee stored in the database.
  /// </summary>
  public class Employee : EmployeeBase
  {
    #region Properties
    public Employee(Session session) : base(session) { }
    public static string DisplayableProperties = "ID, UniqueID, FirstName, LastName, LoginName";
    #region UserRoles
    /// <summary>
    /// XPO keeps the link rows in an intermediate table named after the association,
    /// EmployeeToUserRoleLink.
    /// </summary>
    [Association("EmployeeToUserRoleLink", typeof(UserRole), UseAssociationNameAsIntermediateTableName=true)]
    public XPCollection<UserRole> UserRoles
    { get { return GetCollection<UserRole>("UserRoles"); } }
    #endregion

    #endregion
    #region IsInRole
    /// <summary>
    /// Only roles whose product is exactly Product.All count here; a role held under another
    /// product does not.
    /// </summary>
    public override bool IsInRole(string role)
    { return IsInRole(Product.All, role); }
    public override bool IsInRole(DorsaVo.Common.Interface.Product product, string role)
    {
      // Makes a linear scan over the loaded roles, comparing the role text case-sensitively.
      return UserRoles.Where(u => u.Role == role && u.Product == product).FirstOrDefault() != null;
    }
    #endregion
    #region CopyFrom
    /// <summary>
    /// Copies the fields from another employee, which may belong to another session, then walks
    /// every UserRole in this session. Roles the source holds by product and role are added and the
    /// rest are removed, so membership ends up mirroring the source.
    /// </summary>
    public void CopyFrom(Employee employee)
    {
      FirstName = employee.FirstName;
      LastName = employee.LastName;
      LoginName = employee.LoginName;
      EncryptedPassword = employee.EncryptedPassword;
      var userRoles = new XPCollection<UserRole>(this.Session);
      foreach (var userRole in userRoles)
      {
        if (employee.IsInRole(userRole.Product, userRole.Role))
          UserRoles.Add(userRole);
        else if (UserRoles.Contains(userRole))
          UserRoles.Remove(userRole);
      }
    }
    /// <summary>
    /// Convert.ToString turns a DBNull cell into an empty string. Roles whose column is absent from
    /// the row's table keep their current membership, so a partial table updates only the roles it
    /// names.
    /// </summary>
    public void CopyFrom(DataRow employeeRow)
    {
      FirstName = Convert.ToString(employeeRow[QuickLinkDatabaseConstants.EmployeeTableFirstName]);
      LastName = Convert.ToString(employeeRow[QuickLinkDatabaseConstants.EmployeeTableLastName]);
      LoginName = Convert.ToString(employeeRow[QuickLinkDatabaseConstants.EmployeeTableLoginName]);
      EncryptedPassword = Convert.ToString(employeeRow[QuickLinkDatabaseConstants.EmployeeTableEncryptedPassword]);
      var userRoles = new XPCollection<UserRole>(this.Session);
      foreach (var userRole in userRoles)
      {
        string columnName = GetDataSetColumnNameForRole(userRole);
        if (employeeRow.Table.Columns.Contains(columnName))
        {
          // Role cells must convert to bool; the exported table's role columns default to false,
          // so its rows meet this.
          bool isInRole = Convert.ToBoolean(employeeRow[columnName]);
          if (isInRole)
            UserRoles.Add(userRole);
          else if (UserRoles.Contains(userRole))
            UserRoles.Remove(userRole);
        }
      }
    }

    public void CopyFrom(string firstName, string lastName, string loginName, string encryptedPassword, params UserRole[] roles)
    {
      FirstName = firstName;
      LastName = lastName;
      LoginName = loginName;
      EncryptedPassword = encryptedPassword;
      // Replaces rather than merges the roles, so when no roles are passed the employee ends up
      // with none.
      ClearUserRoles();
      foreach (var role in roles)
        UserRoles.Add(role);
    }
    #endregion

    private void ClearUserRoles()
    {
      // Removing from the end keeps the remaining indices valid as the collection shrinks.
      for (int i = UserRoles.Count-1; i >= 0; --i)
        UserRoles.Remove(UserRoles[i]);
    }

    public static string GetDataSetColumnNameForRole(UserRole role)
    {
      return GetDataSetColumnNameForRole(role.Product.ToString(), role.Role);
    }

    public static string GetDataSetColumnNameForRole(string product, string role)
    {
      return string.Format( "{0}/{1}", product, role);
    }
  }
}
