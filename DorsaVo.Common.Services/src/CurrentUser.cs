/*
 * Represents the signed-in user: names and identifiers, a bag of named properties, and a list of
 * product roles that IsInRole consults. InitForOverride switches the object into an override mode.
 * That mode replaces the names with a placeholder and grants the SysAdmin role whatever the role
 * list holds.
 */
using DorsaVo.Common.Interface;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Principal;
////////////////////////////////////////////////
namespace DorsaVo.Common.Services
{
    public class CurrentUser : ICurrentUser, IPrincipal
    {
        #region data
        private bool loginOverride;
        /// <summary>
        /// Property bag written by SetProperty and read by GetProperty; keys use the default
        /// case-sensitive string comparison.
        /// </summary>
        private Dictionary<string, object> properties;
        #endregion

        #region Constructor
        public CurrentUser()
        {
            this.properties = new Dictionary<string, object>();
            this.UserRoles = new List<IProductUserRole>();
        }
        #endregion

        #region Properties
        public string FirstName { get; set; }
        public string FullName
        {
            // Null names become empty text, so FirstName "Ann" with no LastName gives "Ann " with
            // a trailing space.
            get { return string.Format("{0} {1}", FirstName, LastName); }
        }
        public bool HasLoginOverride
        {
            get { return loginOverride; }
            private set
            {
                loginOverride = value;
                // Only a true value overwrites the names. The setter is private and
                // InitForOverride is its only caller in this class, so the placeholder names are
                // never put back.
                if (loginOverride)
                {
                    LoginName = "{LoginOverride}";
                    FirstName = LoginName;
                    LastName = LoginName;
                }
            }
        }
        public string LastName { get; set; }
        public string LoginName { get; set; }
        public Guid UniqueID { get; set; }
        public int UserID { get; set; }
        #endregion

        #region Public
        public T GetProperty<T>(string name)
        {
            var returnValue = default(T);
            if (this.properties.ContainsKey(name))
            {
                var value = default(object);
                if (this.properties.TryGetValue(name, out value))
                {
                    // The cast needs the stored object to be of type T, so storing an int and
                    // asking for long throws InvalidCastException; a missing name returns
                    // default(T).
                    returnValue = (T)value;
                }
            }
            return returnValue;
        }

        public void InitForOverride()
        {
            HasLoginOverride = true;
        }

        public void SetProperty(string name, object value)
        {
            if (this.properties.ContainsKey(name))
            {
                var keyRemovedSucessfully = this.properties.Remove(name);
            }
            // Removing first turns a repeated name into an overwrite instead of an
            // ArgumentException from Add.
            this.properties.Add(name, value);
        }
        #endregion

        #region IUser Implementation
        public List<IProductUserRole> UserRoles { get; set; }
        #endregion

        #region IPrincipal implementation
        public bool IsInRole(string role)
        {
            // A role counts only when it is tied to Product.ALL. Products are compared through
            // ToString and role names case-sensitively, while the override check below ignores
            // case.
            var returnValue = UserRoles.Where(u => u.Role == role && u.Product.ToString() == Product.ALL.ToString()).FirstOrDefault() != null;
            if (HasLoginOverride)
            {
                if (role.Equals("SysAdmin", StringComparison.OrdinalIgnoreCase))
                {
                    returnValue = true;
                }
            }
            return returnValue;
        }

        public bool IsInRole(Product product, string role)
        {
            var returnValue = UserRoles.Where(u => u.Role == role && u.Product.ToString() == product.ToString()).FirstOrDefault() != null;
            if (HasLoginOverride)
            {
                if (role.Equals("SysAdmin", StringComparison.OrdinalIgnoreCase))
                {
                    returnValue = true;
                }
            }
            return returnValue;
        }
        public IIdentity Identity { get { return null; } }
        #endregion
    }
}
