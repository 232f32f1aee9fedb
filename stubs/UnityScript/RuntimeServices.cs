// Stand-in for the Boo runtime helpers (Boo.Lang.Runtime.RuntimeServices) that the converted
// UnityScript calls for coercion, unboxing and equality. No registry serves Boo.
using System;
using System.Globalization;

namespace Boo.Lang.Runtime {
	public static class RuntimeServices {
		public static object Coerce(object value, Type toType) {
			return value == null || toType.IsInstanceOfType(value) ? value : Convert.ChangeType(value, toType, CultureInfo.InvariantCulture);
		}
		public static bool EqualityOperator(object lhs, object rhs) { return Equals(lhs, rhs); }
		public static bool UnboxBoolean(object value) { return Convert.ToBoolean(value, CultureInfo.InvariantCulture); }
		public static int UnboxInt32(object value) { return Convert.ToInt32(value, CultureInfo.InvariantCulture); }
		public static float UnboxSingle(object value) { return Convert.ToSingle(value, CultureInfo.InvariantCulture); }
	}
}
