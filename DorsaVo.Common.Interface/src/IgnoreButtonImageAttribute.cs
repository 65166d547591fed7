/*
 * Field-only marker attribute; ButtonImageConstants puts it on InvalidImage.
 */
using System;

namespace DorsaVo.Common.Interface
{
	[AttributeUsage(AttributeTargets.Field)]
	public class IgnoreButtonImageAttribute : Attribute
	{
		public IgnoreButtonImageAttribute()
		{
		}
	}
}
