using System;

namespace DorsaVo.Common.Interface
{
	/// <summary>
	/// Use this attribute to identify a ButtonOverlayConstants static class that contains 
	/// string constants linking the constants to actual button overlay images.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class)]
	public class ButtonOverlayConstantsAttribute : Attribute
	{
		/// <summary>
		/// Marker for a class whose string constants are overlay keys. It carries no data and is
		/// valid on classes only.
		/// </summary>
		public ButtonOverlayConstantsAttribute()
		{
		}
	}
}
