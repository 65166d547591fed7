using System;

namespace DorsaVo.Common.Interface
{
	/// <summary>
	/// Use this attribute to identify a ButtonImageConstants static class that contains 
	/// string constants linking the constants to actual button images.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class)]
	public class ButtonImageConstantsAttribute : Attribute
	{
		/// <summary>
		/// Marker for a class whose string constants are base image keys. It carries no data and is
		/// valid on classes only.
		/// </summary>
		public ButtonImageConstantsAttribute()
		{
		}
	}
}
