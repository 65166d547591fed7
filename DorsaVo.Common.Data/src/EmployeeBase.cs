/*
 * Non-persistent XPO base for a user account that also acts as its own IIdentity and IPrincipal.
 * Identity returns this, Name is the login name, and role checks are left to subclasses through
 * the abstract IsInRole overloads. Passwords are stored only as the result of
 * CryptographyHelper.EncryptPasswordMd5Hash on trimmed text, and PasswordMatch hashes the
 * candidate the same way before comparing. On save, an account with a login but no password gets
 * its login name as its password. SetCurrentUserFromEmployee copies the identity fields into the
 * factory's ICurrentUser.
 */
using System;
using System.Security.Principal;
using DevExpress.Xpo;
using DorsaVo.Common.Interface;
using DorsaVo.Common.Services;
using DorsaVo.Common.Services.Data;
using DorsaVo.Common.Tools;

namespace DorsaVo.Common.Data
{
	[NonPersistent]
	public abstract class EmployeeBase : QPDataObject, IEmployee, IIdentity, IPrincipal

	{
		private AuthenticationType authenticationType;
		private string encryptedPassword;
		private string firstName;
		private string lastName;
		private string loginName;

		public abstract bool IsInRole(string role);

		public abstract bool IsInRole(Product product, string role);

		public EmployeeBase(Session session) : base(session)
		{
		}

		/// <summary>
		/// Not persisted; the value lives in an enum field. A string that does not parse sets
		/// Undefined and is logged through EventBroker instead of throwing.
		/// </summary>
		[NonPersistent]
		public string AuthenticationType
		{
			get { return authenticationType.ToString(); }
			set
			{
				AuthenticationType authType;
				if (EnumHelper.TryParse(value, out authType))
				{
					authenticationType = authType;
				}
				else
				{
					authenticationType = Interface.AuthenticationType.Undefined;
					EventBroker.Log(string.Format("Cannot convert {0} into a DataConstants.AuthenticationMode", value), LoggerLevel.Minimum);
				}
			}
		}

		[Size(DataConstants.MediumText)]
		public string EncryptedPassword
		{
			get { return encryptedPassword; }
			set { SetPropertyValue("EncryptedPassword", ref encryptedPassword, value); }
		}

		[Size(DataConstants.MediumText)]
		[ValueConverter(typeof (StringTrimValueConverter))]
		public string FirstName
		{
			get { return firstName; }
			set { SetPropertyValue("FirstName", ref firstName, value); }
		}

		[NonPersistent]
		public IIdentity Identity
		{
			get { return this; }
		}

		[NonPersistent]
		public bool IsAuthenticated { get; set; }

		[NonPersistent]
		public bool IsFullAdministrator
		{
			get { return IsInRole("FullAdministrator"); }
		}

		[Size(DataConstants.MediumText)]
		[ValueConverter(typeof (StringTrimValueConverter))]
		public string LastName
		{
			get { return lastName; }
			set { SetPropertyValue("LastName", ref lastName, value); }
		}

		[Size(32)]
		[ValueConverter(typeof (StringTrimValueConverter))]
		[Indexed(Name = "LoginName", Unique = true)]
		public string LoginName
		{
			get { return loginName; }
			set { SetPropertyValue("LoginName", ref loginName, value); }
		}

		[NonPersistent]
		public string Name
		{
			get { return LoginName; }
		}

		public string FullName()
		{
			return FullName(true);
		}

		public string FullName(bool firstNameFirst)
		{
			return FullName(FirstName, LastName, firstNameFirst);
		}

		/// <summary>
		/// With firstName A and lastName B, this gives "A B" when firstNameFirst is true and "B, A"
		/// otherwise.
		/// </summary>
		public static string FullName(string firstName, string lastName, bool firstNameFirst)
		{
			string format;
			if (firstNameFirst)
			{
				format = "{0} {1}";
			}
			else
			{
				format = "{1}, {0}";
			}

			return string.Format(format, firstName, lastName);
		}

		public static string GetEncryptedPassword(string unencryptedPassword)
		{
			// Trimming means leading or trailing spaces in a password are ignored. A null password
			// throws here.
			return CryptographyHelper.EncryptPasswordMd5Hash(unencryptedPassword.Trim());
		}

		public bool PasswordMatch(string unencryptedPassword)
		{
			// The comparison ignores case, so hash strings that differ only in letter case still
			// match.
			return string.Compare(EncryptedPassword, GetEncryptedPassword(unencryptedPassword), true) == 0;
		}

		public void SavePassword(string unencryptedPassword)
		{
			EncryptedPassword = GetEncryptedPassword(unencryptedPassword);
		}

		/// <summary>
		/// Sets the login, firstname, and lastname from this user in the current user.
		/// </summary>
		public virtual void SetCurrentUserFromEmployee()
		{
			ICurrentUser current = CreationFactory.Factory.GetInterfacedInstance<ICurrentUser>();
			current.FirstName = FirstName;
			current.LastName = LastName;
			current.LoginName = LoginName;
			current.UserID = ID;
			current.UniqueID = UniqueID;
		}

		public override string ToString()
		{
			return this.FullName();
		}

		#region IEmployee Members
		void IEmployee.Save()
		{
			Save();
		}

		#endregion

		protected override void OnSaving()
		{
			if (!string.IsNullOrEmpty(LoginName))
			{
				if (string.IsNullOrEmpty(EncryptedPassword))
				{
					// The initial password is the login name, hashed. A hash that already exists
					// is left unchanged.
					SavePassword(LoginName);
				}
			}

			base.OnSaving();
		}
	}
}
