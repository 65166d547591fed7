/*
 * A marker attribute that holds no data, so only its presence can carry meaning.
 */
namespace DorsaVo.Common.Ux
{
	using System;

			public class IsApplicationMainFormAttribute : Attribute
			{
			    public IsApplicationMainFormAttribute()
			    {
			    }
		}
}
