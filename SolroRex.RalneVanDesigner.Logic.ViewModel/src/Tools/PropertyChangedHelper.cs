using System;
using System.ComponentModel;
using System.Linq.Expressions;

namespace SolroRex.RalneVanDesigner.Logic.ViewModel.Tools
{
	public static class PropertyChangedHelper
	{
		/// <summary>
		/// Event args named after the member the expression reads, e.g. o => o.IsLoading gives "IsLoading".
		/// </summary>
		public static PropertyChangedEventArgs CreateArgs<T>(Expression<Func<T, Object>> propertyExpression)
		{
			Expression body = propertyExpression.Body;

			// A value-type member is boxed to Object, so it arrives wrapped in a Convert.
			UnaryExpression conversion = body as UnaryExpression;
			if (conversion != null)
				body = conversion.Operand;

			return new PropertyChangedEventArgs(((MemberExpression)body).Member.Name);
		}
	}
}
