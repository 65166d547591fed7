using System;

namespace DorsaVo.Common.Services
{
	/// <summary>
	/// Attribute indicates that a property is injected with the configured dependency.
	/// </summary>
	public class InjectAttribute : Attribute
	{
		
	}
}
