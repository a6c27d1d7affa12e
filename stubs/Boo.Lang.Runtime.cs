// Stand-in for the UnityScript runtime (Boo.Lang.Runtime.RuntimeServices), which is not served:
// the dynamic comparisons, concatenation and conversions that compiled UnityScript calls.
using System;
using System.Globalization;

namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        private static bool IsNumber(object value) =>
            value is sbyte || value is byte || value is short || value is ushort || value is int || value is uint
            || value is long || value is ulong || value is float || value is double || value is decimal;

        private static string Text(object value) =>
            value is IFormattable formattable ? formattable.ToString(null, CultureInfo.InvariantCulture) : value?.ToString() ?? "";

        /// <summary>Numbers of any types compare by value; null equals only null.</summary>
        public static bool EqualityOperator(object lhs, object rhs)
        {
            if (lhs == null || rhs == null) return lhs == rhs;
            if (IsNumber(lhs) && IsNumber(rhs)) return Convert.ToDouble(lhs, CultureInfo.InvariantCulture) == Convert.ToDouble(rhs, CultureInfo.InvariantCulture);
            return lhs.Equals(rhs);
        }

        public static bool op_Equality(Array lhs, Array rhs)
        {
            if (lhs.Length != rhs.Length) return false;
            for (int i = 0; i < lhs.Length; i++)
            {
                if (!EqualityOperator(lhs.GetValue(i), rhs.GetValue(i))) return false;
            }
            return true;
        }

        public static string op_Addition(string lhs, string rhs) => lhs + rhs;
        public static string op_Addition(string lhs, object rhs) => lhs + Text(rhs);
        public static string op_Addition(object lhs, string rhs) => Text(lhs) + rhs;

        public static int UnboxInt32(object value) => (int)ToDouble(value, "Int32");
        public static float UnboxSingle(object value) => (float)ToDouble(value, "Single");

        public static bool UnboxBoolean(object value) => value is bool flag ? flag : ToDouble(value, "Boolean") != 0;

        public static bool ToBool(object value)
        {
            if (value == null) return false;
            if (value is bool flag) return flag;
            if (IsNumber(value)) return Convert.ToDouble(value, CultureInfo.InvariantCulture) != 0;
            if (value is string text) return text.Length != 0;
            return true;
        }

        /// <summary>Null stays null and a value of the type stays; numbers and strings convert.</summary>
        public static object Coerce(object value, Type toType)
        {
            if (value == null || toType.IsInstanceOfType(value)) return value;
            if (toType == typeof(string) && IsNumber(value)) return Text(value);
            if ((IsNumber(value) || value is string) && toType.IsPrimitive && toType != typeof(bool) && toType != typeof(char))
            {
                return Convert.ChangeType(value, toType, CultureInfo.InvariantCulture);
            }
            throw new InvalidCastException("Cannot coerce " + value.GetType() + " to " + toType + ".");
        }

        private static double ToDouble(object value, string type)
        {
            if (!IsNumber(value)) throw new InvalidCastException("Cannot unbox " + (value?.GetType().ToString() ?? "null") + " as " + type + ".");
            return Convert.ToDouble(value, CultureInfo.InvariantCulture);
        }
    }
}
