using System;

namespace DorsaVo.Common.Interface
{
	/// <summary>
	/// This is used to identify modules that need to be initialized per the creation factory
	/// </summary>
	public class CreationFactoryModuleAttribute : Attribute
	{
		/// <summary>
		/// Marker only; it carries no data, so applying it is the whole contract.
		/// </summary>
		public CreationFactoryModuleAttribute()
		{
		}
	}
}
