/*
 * Reflection helpers that walk a type's inheritance chain, stopping before System.Object, to
 * collect fields or to find a method by name, by static or instance kind, and by exact parameter
 * types.
 */
namespace WinRTBridge
{  
	using System;
	using System.Reflection;
	using System.Collections.Generic;
	using System.Linq;

	static class InternalUtils
	{
		/// <summary>
		/// Recurses into the base type first, so inherited fields come before declared ones: for B
		/// : A, where A declares a and B declares b, the list is a, b. Statics are filtered out at
		/// the end when includeStatics is false.
		/// </summary>
		internal static IEnumerable<FieldInfo> GetFields(this TypeInfo typeInfo, bool flattenHierarchy, bool includeStatics)
		{
			var list = new List<FieldInfo>();
			if (flattenHierarchy)
			{
				Type baseType = typeInfo.BaseType;
				if (baseType != null && baseType != typeof(object)) list.AddRange(baseType.GetTypeInfo().GetFields(flattenHierarchy, includeStatics));
			}
			list.AddRange(typeInfo.DeclaredFields);
			if (!includeStatics) return list.Where(x => !x.IsStatic);
			else return list;
		}

		internal static MethodInfo GetMethod(Type classType, string methodName, bool searchBaseTypes, bool instanceMethod, Type[] methodParamTypes)
		{
			// The test IsStatic != instanceMethod keeps instance methods when instanceMethod is
			// true and static ones when it is false.
			MethodInfo[] filteredMethods = classType.GetTypeInfo().DeclaredMethods.Where(method => method.Name == methodName && method.IsStatic != instanceMethod).ToArray();
			foreach (var candidateMethod in filteredMethods)
			{
				if (methodParamTypes == null)
					return candidateMethod;

				var candidateParams = candidateMethod.GetParameters();
				if (candidateParams.Length == methodParamTypes.Length)
				{
					bool allMatched = true;
					for (int i = 0; i < candidateParams.Length && allMatched; ++i)
						allMatched = candidateParams[i].ParameterType == methodParamTypes[i];
					if (allMatched)
						return candidateMethod;
				}
			}

			if (searchBaseTypes)
			{
				classType = classType.GetTypeInfo().BaseType;
				if (classType != null && classType != typeof(object))
					return GetMethod(classType, methodName, searchBaseTypes, instanceMethod, methodParamTypes);
			}

			return null;
		}
	}
}
