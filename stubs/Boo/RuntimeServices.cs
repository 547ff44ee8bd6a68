// Stand-in for Boo's runtime helpers that UnityScript-converted code calls (Boo.Lang is not served
// by the package registry): only the members the game's scripts use.
using System;

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		static bool IsNumber(object o) { return o is int || o is float || o is double || o is long || o is short || o is byte; }

		/// <summary>`+` as UnityScript means it: text when either side is a string, a sum of numbers otherwise.</summary>
		public static object op_Addition(object a, object b)
		{
			if (a is string || b is string) return Text(a) + Text(b);
			if (a is int && b is int) return (int)a + (int)b;
			if (IsNumber(a) && IsNumber(b)) return Convert.ToSingle(a) + Convert.ToSingle(b);
			throw new InvalidOperationException("Cannot add " + Text(a) + " and " + Text(b));
		}
		public static string op_Addition(string a, object b) { return a + Text(b); }
		public static string op_Addition(string a, string b) { return a + b; }

		static string Text(object o) { return o == null ? "" : o.ToString(); }

		/// <summary>`==`: numbers by value across int and float, null only equal to null, else Equals.</summary>
		public static bool EqualityOperator(object a, object b)
		{
			if (a == null || b == null) return a == null && b == null;
			if (IsNumber(a) && IsNumber(b)) return Convert.ToDouble(a) == Convert.ToDouble(b);
			return a.Equals(b);
		}

		public static float UnboxSingle(object value) { return Convert.ToSingle(value); }
	}
}
