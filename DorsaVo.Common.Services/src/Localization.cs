// Stands in for the missing Localization helper: names a property from a lambda, e.g. GetPropertyName(() => this.ID) gives "ID".
using System;
using System.Linq.Expressions;

namespace DorsaVo.Common.Services
{
	public static class Localization
	{
		public static string GetPropertyName<T>(Expression<Func<T>> propertyExpression)
		{
			Expression body = propertyExpression.Body;
			// A value-type property boxed to object arrives wrapped in a Convert.
			var unary = body as UnaryExpression;
			if (unary != null)
			{
				body = unary.Operand;
			}
			return ((MemberExpression)body).Member.Name;
		}
	}
}
