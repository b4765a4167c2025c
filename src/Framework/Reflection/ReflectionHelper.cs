/*
 * Reads and writes values through dot-separated member paths by reflection, one segment at a time.
 * GetReflectionValue and SetReflectionValue split the path and step through GetContentValue, which
 * reads a field or property of an instance, or a static one when the current step is a Type.
 * SetContentValue writes the last segment, and GetContentType gives the type that a string value
 * must be converted to. CastPropertyValue performs that conversion. When a step reads null, the
 * segment is retried as a type name, so a path can move on to a type's static members.
 */
using System;
using System.Reflection;
using Framework.Core;
using Framework.Helpers;

namespace Framework.Reflection {
	public static class ReflectionHelper {
		#region Method

		/// <summary>
		/// True when the parameter was declared with params, which the compiler marks with
		/// ParamArrayAttribute. Inherited attributes are not searched.
		/// </summary>
		public static bool IsParams(this ParameterInfo param) {
			return param.GetCustomAttributes(typeof(ParamArrayAttribute), false).Length > 0;
		}

		#endregion

		#region Instance

		public static object GetReflectionValue(this object obj, string property) {
			var current = obj;
			var path = property.Split('.');

			// Each segment is read from the result of the previous one: "A.B" reads member A of
			// obj, then member B of that value. A null at any step ends the walk with null.
			for (int i = 0; i < path.Length; i++) {
				current = current.GetContentValue(path[i]);
				if (current == null)
					return null;
			}

			return current;
		}

		/// <summary>
		/// Every segment but the last is read; the last is written. Returns false if a step is null
		/// or the last member is unknown or cannot be written. Strings are converted to the member's
		/// type; other values are passed as they are.
		/// </summary>
		public static bool SetReflectionValue(this object obj, string property, object value) {
			var current = obj;
			var path = property.Split('.');
			var owners = new object[path.Length];
			string finalStatement;
			Type finalType;

			// The loop stops before the last segment, so current ends as the object that owns the
			// member to write, and owners[i] keeps the object that segment i was read from. With a
			// one-segment path the loop does not run and obj itself is the owner.
			for (int i = 0; i < path.Length - 1; i++) {
				owners[i] = current;
				current = current.GetContentValue(path[i]);
				if (current == null)
					return false;
			}

			finalStatement = path[path.Length - 1];
			finalType = current.GetContentType(finalStatement);
			if (finalType == null)
				return false;

			object castedValue = value;
			// An empty string becomes null through CastPropertyValue before it is written.
			if (value is string)
				castedValue = CastPropertyValue(finalType, value as string);
			var result = current.SetContentValue(finalStatement, castedValue);
			// A struct read on the way is a boxed copy, so each one is written back into its owner.
			for (int i = path.Length - 2; result && i >= 0 && current.GetType().IsValueType; i--) {
				result = owners[i].SetContentValue(path[i], current);
				current = owners[i];
			}
			return result;
		}

		/// <summary>
		/// Type.GetType needs an assembly-qualified name unless the type lives in the calling
		/// assembly or mscorlib. Otherwise the lookup falls back to
		/// AssemblyHelper.GetTypeFromPartialName.
		/// </summary>
		public static Type GetType(string typeName) {
			var type = Type.GetType(typeName);
			if (type != null)
				return type;
			return AssemblyHelper.GetTypeFromPartialName(typeName);
		}

		/// <summary>
		/// A null type or an empty string gives null.
		/// </summary>
		public static object CastPropertyValue(Type type, string value) {
			if (type == null || string.IsNullOrEmpty(value))
				return null;
			
			// Enum text is tried as a name, then by its last dotted segment, then as an integer.
			// "Side.Left" fails the first test and matches as "Left", and "2" becomes the value 2
			// whether or not a member has it.
			if (type.IsEnum) {
				if (Enum.IsDefined(type, value))
					return Enum.Parse(type, value);

				var enumSplit = value.Split('.');
				var enumValue = enumSplit[enumSplit.Length - 1];

				if (Enum.IsDefined(type, enumValue))
					return Enum.Parse(type, enumValue);

				long number;
				if (long.TryParse(value, out number))
					return Enum.ToObject(type, number);
			}
			// The comparison ignores case: "1", "true", "on" and "checked" give true, and any
			// other text, such as "yes" or "0", gives false.
			if (type == typeof(bool)) {
				value = value.ToLowerInvariant();
				return value == "1" || value == "true" || value == "on" || value == "checked";
			}
			
			if (type == typeof(Uri))
				return new Uri(value);

			// Convert.ChangeType uses the current culture, so parsing "1.5" as a double depends on
			// the decimal separator.
			return Convert.ChangeType(value, type);
		}

		/// <summary>
		/// Gives the declared type of the first member with that name, or the getter's return type
		/// for a property. For a Type target, the type's own members are searched rather than those
		/// of System.Type. A member that is neither a field nor a property gives null, and a null
		/// obj resolves the name as a type.
		/// </summary>
		static Type GetContentType(this object obj, string statement) {
			if (obj == null)
				return GetType(statement);

			MemberInfo[] members;

			if (obj is Type)
				members = (obj as Type).GetMember(statement);
			else
				members = obj.GetType().GetMember(statement);

			if (members == null || members.Length == 0)
				return null;

			var member = members[0];

			// Walk the position trough each member
			if (member is FieldInfo) {
				var casted = member as FieldInfo;
				return casted.FieldType;
			} else if (member is PropertyInfo) {
				var casted = member as PropertyInfo;
				var method = casted.GetGetMethod();
				return method.ReturnType;
			}

			return null;
		}

		static object GetContentValue(this object obj, string statement) {
			if (obj == null)
				return GetType(statement);
			
			object value = null;

			// If is a class (static member)
			if (obj is Type) {
				var casted = obj as Type;
				var members = casted.GetMember(statement);
				if (members.Length != 0) {
					var member = members[0];
				
					// Walk the position trough each member
					if (member is FieldInfo) {
						var castedF = member as FieldInfo;
						if (castedF.IsStatic)
							value = castedF.GetValue(null);
					} else if (member is PropertyInfo) {
						var castedP = member as PropertyInfo;
						var method = castedP.GetGetMethod();
						if (method.IsStatic)
							value = castedP.GetValue(null, null);
					} else if (member is Type)
						value = casted.GetNestedType(statement);
				}
			} else {
				// On an instance, both static and instance members are read, and static ones are
				// read without a target.
				var members = obj.GetType().GetMember(statement);
				if (members.Length != 0) {
					var member = members[0];

					// Walk the position trough each member
					if (member is FieldInfo) {
						var casted = member as FieldInfo;
						var objRef = casted.IsStatic ? null : obj;
						value = casted.GetValue(objRef);
					} else if (member is PropertyInfo) {
						var casted = member as PropertyInfo;
						var method = casted.GetGetMethod();
						var objRef = method.IsStatic ? null : obj;
						value = casted.GetValue(objRef, null);
					}
				}
			}

			// A null result, whether from an unknown name or a member holding null, is retried as
			// a type name, so the caller sees null only when that also fails.
			if (value == null)
				return GetContentValue(null, statement);
			
			return value;
		}

		/// <summary>
		/// Writes the first member of that name, either on obj or as a static member when obj is a
		/// Type.
		/// </summary>
		static bool SetContentValue(this object obj, string property, object value) {
			MemberInfo[] members;

			if (obj is Type)
				members = (obj as Type).GetMember(property);
			else
				members = obj.GetType().GetMember(property);

			// Returns true once a member of that name exists and can be written.
			if (members.Length == 0)
				return false;

			var member = members[0];
			
			// Walk the position trough each member
			object objRef = null;

			if (member is FieldInfo) {
				var casted = member as FieldInfo;
				objRef = casted.IsStatic ? null : obj;
				casted.SetValue(objRef, value);
			} else if (member is PropertyInfo) {
				var casted = member as PropertyInfo;
				// GetSetMethod finds only a public setter, so a property without one returns false
				// and is not written.
				var method = casted.GetSetMethod();
				if (method == null)
					return false;
				objRef = method.IsStatic ? null : obj;
				casted.SetValue(objRef, value, null);
			}

			return true;
		}

		#endregion
	}
}
