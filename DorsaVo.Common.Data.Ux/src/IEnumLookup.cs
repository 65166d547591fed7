/*
 * Contract for sources that list enum members as localized lookup items.
 */
using System.Collections.Generic;

namespace DorsaVo.Common.Data.Ux
{
	public interface IEnumLookup
	{
		List<EnumLookupItem> GetLookupItems();
	}
}
