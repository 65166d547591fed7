using System;

namespace DorsaVo.Common.Interface
{
	/// <summary>
	/// This is used to identify modules that need to be initialized per the creation factory for UX
	/// </summary>
	public class CreationFactoryUxModuleAttribute : Attribute
	{
	}
}
