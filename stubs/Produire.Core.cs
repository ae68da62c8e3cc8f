// Stand-in for the runtime library Produire.Core: it reports what it was given instead of running a script.
using System;
using System.Reflection;
using Produire.TypeModel;

[assembly: AssemblyVersion("0.1.0.0")]

namespace Produire
{
	public class ScriptEngine
	{
		static string notifierName;

		public string[] ApplicationArguments;

		public static void SetMessageNotifierName(string name)
		{
			notifierName = name;
		}

		public void SetInvokeControl()
		{
		}

		public void LoadAppResource(string name)
		{
		}

		public void Run(ProduireFile file, PluginManager pm)
		{
			Type.GetType(notifierName, true);
			Console.WriteLine(file.Name + ": " + string.Join(" ", ApplicationArguments));
			Console.WriteLine(string.Join(" ", pm.StandardFiles));
		}
	}

	public class ProduireFile
	{
		public string Name;

		public static ProduireFile Load(Assembly assembly, string name, string fileName)
		{
			if (assembly.GetManifestResourceInfo(fileName) == null) return null;
			return new ProduireFile { Name = name };
		}
	}
}
