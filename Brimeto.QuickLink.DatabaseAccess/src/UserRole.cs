/*
 * Stores user roles as persisted records tied to a product, looks them up by role name and
 * product, and seeds the full set of roles into a session. UserRoleHelper.AddUserRoles reads each
 * public const string field of a roles class by reflection and saves a UserRole for it unless
 * GetUserRole already finds one. General roles are stored under Product.All, and product roles are
 * stored once per product.
 */
namespace Brimeto.QuickLink.DatabaseAccess
{
    using System;
    using System.Linq;
    using DevExpress.Xpo;
    using DevExpress.Data.Filtering;
    using DorsaVo.Common.Data;
    using DorsaVo.Common.Interface;
    using DorsaVo.Common.Tools;
    using Brimeto.QuickLink.Core;

    public class UserRole : QPDataObject, IProductUserRole, IUserRole
    {
        public UserRole(Session session)
            : base(session)
        { }

        /// <summary>
        /// Many-to-many link to Employee; XPO names the join table after the association string.
        /// </summary>
        [Association("EmployeeToUserRoleLink", typeof(Employee), UseAssociationNameAsIntermediateTableName = true)]
        public XPCollection<Employee> Employees { get { return GetCollection<Employee>("Employees"); } }

        private Product product;
        [Size(50), ValueConverter(typeof(ProductValueConverter))]
        public Product Product
        {
            get { return product; }
            set { SetPropertyValue("Product", ref product, value); }
        }

        private string role;
        /// <summary>
        /// Unique index over Role together with Product, so a role name may repeat across products
        /// but only once per product, and a duplicate pair is refused by the database.
        /// </summary>
        [Size(50), Indexed("Product", Unique = true, Name = "ProductUserRoleIndex")]
        public string Role
        {
            get { return role; }
            set { SetPropertyValue("Role", ref role, value); }
        }

        /// <summary>
        /// Looks up the localized name by the Role text and this type; when no ILocalization
        /// instance is available it logs an error and returns the raw Role.
        /// </summary>
        public override string ToString()
        {
            ILocalization localization = DorsaVo.Common.Services.CreationFactory.Factory.GetInterfacedInstance<ILocalization>();
            if (localization != null)
            {
                return localization.Get<string>(this.Role, this.GetType());
            }
            else
            {
                EventBroker.Log("UserRole.cs: IDorsaVoLocalization interface is not defined.", LoggerLevel.Error);
                return Role;
            }
        }

        /// <summary>
        /// Looks up a role stored under Product.All, which is where the general roles are seeded.
        /// </summary>
        public static UserRole GetUserRole(Session session, string role)
        {
            UserRole userRole;

            userRole = GetUserRole(session, Product.All, role);

            return userRole;
        }

        public static UserRole GetUserRole(Session session, Product product, string role)
        {
            UserRole userRole;

            // InTransaction also searches objects saved or changed in this session but not yet
            // committed, so roles created earlier in one seeding pass are found and not added
            // twice. Returns null when nothing matches.
            userRole = session.FindObject<UserRole>(PersistentCriteriaEvaluationBehavior.InTransaction,
                                                CriteriaOperator.Parse(Constants.RoleAndProductCriteria, role, product.ToString()));

            return userRole;
        }
    }

    public static class UserRoleHelper
    {
        public static void AddUserRoles(Session session)
        {
            // Add the DorsaVo user roles
            AddUserRoles<UserRoleStrings>(session, Product.All);

            // Add all the QuickLink user roles
            AddUserRoles<QuickLinkUserRoles>(session, Product.All);

            // Add all the product user roles
            AddProductUserRoles<QuickLinkProductUserRoles>(session);
        }


        private static void AddProductUserRoles<T>(Session session)
        {
            foreach (Product product in Enum.GetValues(typeof(Product)))
            {
                // All and None get no product-specific roles; All already receives the general
                // roles from AddUserRoles.
                if (product == Product.All || product == Product.None)
                    continue;

                switch (product)
                {
                    // Skip old products because we don't allow new administrators to be created for them and they use the common abilities too.
                    case Product.OldCentral:
                    case Product.OldField:
                        break;
                    default:
                        AddUserRoles<T>(session, product);
                        break;
                }
            }
        }

        private static void AddUserRoles<T>(Session session, Product product)
        {
            // T needs a public parameterless constructor; the instance is only used to read field
            // values.
            T userRoles = Activator.CreateInstance<T>();

            // IsLiteral keeps const fields only, so static readonly strings and non-string
            // constants are not treated as roles.
            var strings = typeof(T).GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static).Where(field => field.IsLiteral && field.FieldType.Equals(typeof(string)));

            foreach (var field in strings)
            {
                string stringValue = ReflectionHelper.GetFieldValue<string>(userRoles, field);

                // Make sure that the role does not already exist.
                UserRole userRole = UserRole.GetUserRole(session, product, stringValue);
                // A match counts as existing only when its Role text is non-empty; otherwise a new
                // record is still saved.
                if (userRole != null)
                {
                    if (!string.IsNullOrEmpty(userRole.Role))
                    {
                        continue;   // Skip to the next role
                    }
                }

                // Only add new roles
                new UserRole(session) { Product = product, Role = stringValue }.Save();
            }
        }
    }
}
