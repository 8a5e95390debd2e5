// Stand-in for the Boo runtime (Boo.Lang.Runtime) that the scripts converted from UnityScript
// call: only RuntimeServices' EqualityOperator and SetProperty.
using System;

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		static bool IsNumber(object o) => o is sbyte || o is byte || o is short || o is ushort || o is int || o is uint
			|| o is long || o is ulong || o is float || o is double || o is decimal;

		public static bool EqualityOperator(object lhs, object rhs)
		{
			if (lhs == null || rhs == null) return lhs == rhs;
			if (IsNumber(lhs) && IsNumber(rhs)) return Convert.ToDouble(lhs) == Convert.ToDouble(rhs);
			return lhs.Equals(rhs);
		}

		public static void SetProperty(object target, string name, object value)
		{
			if (target == null) throw new NullReferenceException("SetProperty on null: " + name);
			var type = target.GetType();
			var property = type.GetProperty(name);
			if (property != null)
			{
				property.SetValue(target, Coerce(value, property.PropertyType));
				return;
			}
			var field = type.GetField(name) ?? throw new MissingMemberException(type.Name, name);
			field.SetValue(target, Coerce(value, field.FieldType));
		}

		static object Coerce(object value, Type toType)
		{
			if (value == null || toType.IsInstanceOfType(value)) return value;
			if (value is IConvertible && typeof(IConvertible).IsAssignableFrom(toType)) return Convert.ChangeType(value, toType);
			throw new InvalidCastException("Cannot coerce " + value.GetType().Name + " to " + toType.Name);
		}
	}
}
