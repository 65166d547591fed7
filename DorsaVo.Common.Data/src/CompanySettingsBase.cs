/*
 * Non-persistent XPO base for per-company settings. It holds a flag for whether users may save
 * their password and a trimmed name capped at MediumText, and both setters go through
 * SetPropertyValue for change tracking.
 */
using DevExpress.Xpo;

namespace DorsaVo.Common.Data
{
	[NonPersistent]
	public class CompanySettingsBase : QPDataObject
	{
		public CompanySettingsBase(Session session) : base(session)
		{
		}

		public bool AllowUserToSavePassword
		{
			get { return allowUserToSavePassword; }
			set { SetPropertyValue("AllowUserToSavePassword", ref allowUserToSavePassword, value); }
		}

		[Size(DataConstants.MediumText)]
		[ValueConverter(typeof (StringTrimValueConverter))]
		public string Name
		{
			get { return name; }
			set { SetPropertyValue("Name", ref name, value); }
		}

		private bool allowUserToSavePassword;
		private string name;
	}
}
