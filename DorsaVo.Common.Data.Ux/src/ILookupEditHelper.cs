/*
 * A lookup that can also create a new item, given a session and a localization service.
 */
using DevExpress.Xpo;
using DevExpress.XtraEditors.Controls;

using DorsaVo.Common.Interface;

namespace DorsaVo.Common.Data.Ux
{
	public interface ILookupEditHelper<T> : INameIDLookup<T>
	{
		T AddNewLookupEditItem(Session session, ILocalization localization);
	}
}
