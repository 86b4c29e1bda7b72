/*
 * Equality comparer that compares objects by the key the given delegate selects.
 */
using System;
using System.Collections.Generic;



namespace Eltaria.Mobile.Common.Utilities
{
	public class GenericComparer<T> : IEqualityComparer<T>
	   where T : class
	{
		private readonly Func<T, object> _expression;

		public GenericComparer(Func<T, object> expr)
		{
			this._expression = expr;
		}

		public bool Equals(T x, T y)
		{
			object first = _expression(x);
			object second = _expression(y);

			// A null key equals nothing, not even another null key.
			if (first != null && first.Equals(second))
			{
				return true;
			}
			return false;
		}

		public int GetHashCode(T obj)
		{
			return _expression(obj).GetHashCode();
		}
	}
}
