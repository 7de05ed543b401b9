/*
 * Extension predicates that classify a Type by reflection: as a user-defined struct, a List<T>, a
 * Dictionary<K,V> or a UnityEngine.Object subtype.
 */
namespace WinRTBridge
{  
	using System;
	using System.Reflection;
	using UnityEngine;

	static class TypeExtensions
	{
		public static bool IsStruct(this Type type)
		{
			var typeInfo = type.GetTypeInfo();
			// DateTime counts as a struct; int, any enum and decimal do not.
			return typeInfo.IsValueType && !typeInfo.IsEnum && !typeInfo.IsPrimitive && type != typeof(decimal);
		}

		public static bool IsGenericList(this Type type)
		{
			// Matching on Name catches both the List<> definition and constructed forms such as
			// List<int>, whose Name is also List`1.
			return (type.Name == "List`1") && (type.Namespace == "System.Collections.Generic");
		}

		public static bool IsGenericDictionary(this Type type)
		{
			return (type.Name == "Dictionary`2") && (type.Namespace == "System.Collections.Generic");
		}

		public static bool IsUnityEngineObject(this Type t)
		{
			return typeof(UnityEngine.Object).GetTypeInfo().IsAssignableFrom(t.GetTypeInfo());
		}
	}
}
