/*
 * Reads the product name, version and GUID from the executing assembly, which is the assembly that
 * contains this class.
 */
using System;
using System.Reflection;

namespace BELLERO
{
	public class ReflectionUtil
	{
		static public T GetAttribute<T>() where T : System.Attribute
		{
			return (T)Attribute.GetCustomAttribute( Assembly.GetExecutingAssembly(), typeof( T ) );
		}
		static public string AssemblyProduct()
		{
			// GetCustomAttribute returns null when the attribute is absent, so reading Product
			// then throws NullReferenceException. The GUID lookup below behaves the same way.
			AssemblyProductAttribute attr = GetAttribute<AssemblyProductAttribute>();
			return attr.Product;
		}
		static public Version AssemblyVersion()
		{
			return Assembly.GetExecutingAssembly().GetName().Version;
		}
		static public string AssemblyGuid()
		{
			return ( Attribute.GetCustomAttribute( Assembly.GetExecutingAssembly(), typeof( System.Runtime.InteropServices.GuidAttribute ) ) as System.Runtime.InteropServices.GuidAttribute ).Value;
		}
	}
}
