/*
 * Base for name/ID lookups used by DevExpress lookup editors. It sets up one localized "Name"
 * column when constructed. GetData opens a session on the shared data layer and returns whatever
 * GetLookupObjects gives back; subclasses override that method, and the base version returns null.
 */
using System.Collections.Generic;
using System.Linq;

using DevExpress.Xpo;

using DevExpress.XtraEditors.Controls;

using DorsaVo.Common.Interface;
using DorsaVo.Common.Services;

namespace DorsaVo.Common.Data.Ux
{
	public class BaseLookup : INameIDLookup<BaseLookupItem>, ILookup
	{
		public BaseLookup()
		{
			Columns = new LookUpColumnInfoCollection();

			// The column header is localized using this instance's runtime type, so each subclass
			// looks up its own resource.
			ILocalization localization = CreationFactory.Factory.GetInterfacedInstance<ILocalization>();
			Columns.Add(new LookUpColumnInfo("Name", localization.Get<string>("nameEditLookupColumnHeader", this.GetType())));
		}

		public virtual List<BaseLookupItem> GetLookupObjects(Session session)
		{
			return null;
		}

		#region ILookup Members
		public LookUpColumnInfoCollection Columns { get; protected set; }

		public string DisplayMember { get { return "Name"; } }

		public string ValueMember { get { return "ID"; } }

		public System.Collections.IList GetData()
		{
			using (Session session = new Session(DataAccess.Singleton.PersistenceLayer().DataLayer))
			{
				return GetLookupObjects(session);
			}
		}
		#endregion
	}
}
