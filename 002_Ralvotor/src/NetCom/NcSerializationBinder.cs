using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Serialization;
using Ralvotor.NetCom.Messages;

namespace Ralvotor.NetCom
{
	/// <summary>
	/// Lets a message read from the socket create only NetCom's own types, the program's message
	/// types and the types of the assemblies they come from, simple values and core generic
	/// collections of these.
	/// </summary>
	internal sealed class NcSerializationBinder : SerializationBinder
	{
		private readonly List<Assembly> messageAssemblies = new List<Assembly> { typeof(NcMessage).Assembly };

		public override Type BindToType(string assemblyName, string typeName)
		{
			// Types that cannot be resolved are rejected the same as disallowed types.
			Type type = Type.GetType(typeName + ", " + assemblyName, false);
			if (type != null && typeof(NcMessage).IsAssignableFrom(type) && !messageAssemblies.Contains(type.Assembly))
				messageAssemblies.Add(type.Assembly);
			if (type == null || !IsAllowed(type))
				throw new SerializationException("Unexpected type in a NetCom message: " + typeName);
			return type;
		}

		private bool IsAllowed(Type type)
		{
			if (type.IsArray)
				return IsAllowed(type.GetElementType());

			if (type.IsGenericType && !type.IsGenericTypeDefinition)
			{
				foreach (Type argument in type.GetGenericArguments())
				{
					if (!IsAllowed(argument))
						return false;
				}
				return IsAllowed(type.GetGenericTypeDefinition());
			}

			if (messageAssemblies.Contains(type.Assembly))
				return true;

			if (type.IsPrimitive || type.IsEnum || type == typeof(object) || type == typeof(string) || type == typeof(decimal) ||
				type == typeof(DateTime) || type == typeof(TimeSpan) || type == typeof(Guid))
				return true;

			return type.Assembly == typeof(object).Assembly && type.Namespace == "System.Collections.Generic";
		}
	}
}
