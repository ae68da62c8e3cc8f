// Stand-in for the runtime library utopiat.Host: only the members that the launcher calls.
using System.Collections.Generic;
using System.Reflection;

[assembly: AssemblyVersion("0.1.0.0")]

namespace Produire.TypeModel
{
	public class PluginManager
	{
		public List<string> StandardFiles = new List<string>();

		public static Dictionary<string, Assembly> GetResourceAssemblies(Dictionary<string, Assembly> list)
		{
			Dictionary<string, Assembly> found = new Dictionary<string, Assembly>(new SimpleNameComparer());
			foreach (KeyValuePair<string, Assembly> p in list) {
				if (p.Value != null) found[p.Key] = p.Value;
			}
			return found;
		}

		public static void LoadBaseLibrary()
		{
		}

		public void LoadAsStandard(Assembly assembly, string fileName)
		{
			StandardFiles.Add(fileName);
		}
	}

	class SimpleNameComparer : IEqualityComparer<string>
	{
		public bool Equals(string x, string y)
		{
			return new AssemblyName(x).Name == new AssemblyName(y).Name;
		}

		public int GetHashCode(string s)
		{
			return new AssemblyName(s).Name.GetHashCode();
		}
	}
}

namespace Produire.Studio
{
	public static class RuntimeHelper
	{
		public static void InitApp()
		{
		}
	}
}
