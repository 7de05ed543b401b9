namespace WinRTBridge
{
	using System;
	using System.Reflection;

	class TypeInformationGatherer
	{
		/// <summary>
		/// Builds names such as Outer+Inner or List`1[System.Int32] with nested and generic parts
		/// spelled out.
		/// </summary>
		static string GetTypeName(Type type)
		{
			var typeInfo = type.GetTypeInfo();
			string name = type.Name;
			// For nested types we want to use the FullName but with + instead of . (the convention for Type.GetType)
			if (typeInfo.IsNested)
				name = GetTypeName(typeInfo.DeclaringType) + '+' + name;
			if (typeInfo.IsGenericType && !typeInfo.IsGenericTypeDefinition)
			{
				name += '[';
				foreach (Type gaType in typeInfo.GenericTypeArguments)
				{
					// A comma goes before every argument except the first.
					if (name[name.Length - 1] != '[')
						name += ',';
					string typeNamespace = gaType.Namespace;
					// Global-namespace types get no leading dot.
					if (!String.IsNullOrEmpty(gaType.Namespace))
						typeNamespace += '.';
					name += typeNamespace + GetTypeName(gaType);
				}
				name += ']';
			}
			return name;
		}

		unsafe static void StorePtr(void** target, void* value)
		{
			*target = value;
		}

		/// <summary>
		/// Fills the player's type information for the id: the type's name, then its namespace, each a
		/// native UTF-8 string that the player owns from then on.
		/// </summary>
		internal unsafe static void GatherTypeInfo(int typeId, nint typeInformation)
		{
			Type type = TypeRegistry.GetTypeFromTypeId(typeId);
			var info = (void**)typeInformation;
			StorePtr(info, (void*)System.Runtime.InteropServices.Marshal.StringToCoTaskMemUTF8(GetTypeName(type)));
			StorePtr(info + 1, (void*)System.Runtime.InteropServices.Marshal.StringToCoTaskMemUTF8(type.Namespace));
		}
	}
}
