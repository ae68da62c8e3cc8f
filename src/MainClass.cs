/*
 * Starts a script application from assemblies stored as byte arrays in the program's resources.
 * The static constructor loads five of them into the shared list dictionary, keyed by full name,
 * then hooks Resolve so that other assembly requests are also served from resources. Main calls
 * RunCode, which merges more resource assemblies into list, unhooks Resolve, registers the five
 * assemblies with a PluginManager and runs the script file through a ScriptEngine.
 */
using System;
using System.Resources;
using System.Reflection;
using System.Collections.Generic;
using System.Windows.Forms;
using Produire;
using Produire.TypeModel;
using Produire.CoreLibrary;
using Produire.Studio;

partial class MainClass
{
	/// <summary>スクリプトエンジン</summary>
	private static ScriptEngine se;

	/// <summary>アセンブリ一覧（キャッシュ等）</summary>
	public static Dictionary<string, Assembly> list = new Dictionary<string, Assembly>();

	/// <summary>リソース管理</summary>
	private static ResourceManager rm = new ResourceManager("csv_opener.PApplication", typeof(MainClass).Assembly);

	/// <summary>アセンブリを解決する際に使用。</summary>
	private static Assembly Resolve(object sender, ResolveEventArgs args)
	{
		string name = args.Name;
		if(!list.ContainsKey(name)){
			// Caching null first means a name that fails to load is tried only once, and later
			// requests get null from the cache.
			list[name] = null;
			try {
				byte[] ba = (byte[])rm.GetObject(name);
				Assembly a = Assembly.Load(ba);
				// The result is stored under the loaded assembly's own full name, so the lookup
				// below returns it only when the requested name equals that full name.
				list[a.FullName] = a;
			}
			catch {
			}
		}
		return list[name];
	}

	static MainClass()
	{
		AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(HandleException);
		Assembly a;
		// Each load reads the resource named by the assembly's full name. RunCode later looks the
		// assemblies up in list by these same strings.
		a = Assembly.Load((byte[])rm.GetObject("utopiat.Host, Version=0.1.0.0, Culture=neutral, PublicKeyToken=cdfd51753ea89a11"));
		list[a.FullName] = a;
		a = Assembly.Load((byte[])rm.GetObject("Produire.Core, Version=0.1.0.0, Culture=neutral, PublicKeyToken=cdfd51753ea89a11"));
		list[a.FullName] = a;
		a = Assembly.Load((byte[])rm.GetObject("Produire.WinControl, Version=1.0.0.0, Culture=neutral, PublicKeyToken=cdfd51753ea89a11"));
		list[a.FullName] = a;
		a = Assembly.Load((byte[])rm.GetObject("Produire.Data.Base, Version=1.0.0.0, Culture=neutral, PublicKeyToken=cdfd51753ea89a11"));
		list[a.FullName] = a;
		a = Assembly.Load((byte[])rm.GetObject("Produire.Office, Version=1.0.0.0, Culture=neutral, PublicKeyToken=null"));
		list[a.FullName] = a;
		// Resolve is hooked last, after list holds the preloaded assemblies.
		AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(Resolve);
	}

	internal void RunCode(string[] arg)
	{
		list = PluginManager.GetResourceAssemblies(list);
		// This removes the handler added in the static constructor, because delegates compare
		// equal by method and target.
		AppDomain.CurrentDomain.AssemblyResolve -= new ResolveEventHandler(Resolve);
		PluginManager.LoadBaseLibrary();

		PluginManager pm = new PluginManager();
		pm.LoadAsStandard(list["utopiat.Host, Version=0.1.0.0, Culture=neutral, PublicKeyToken=cdfd51753ea89a11"], "utopiat.Host.dll");
		pm.LoadAsStandard(list["Produire.Core, Version=0.1.0.0, Culture=neutral, PublicKeyToken=cdfd51753ea89a11"], "Produire.Core.dll");
		pm.LoadAsStandard(list["Produire.WinControl, Version=1.0.0.0, Culture=neutral, PublicKeyToken=cdfd51753ea89a11"], "Produire.WinControl.dll");
		pm.LoadAsStandard(list["Produire.Data.Base, Version=1.0.0.0, Culture=neutral, PublicKeyToken=cdfd51753ea89a11"], "Produire.Data.Base.dll");
		pm.LoadAsStandard(list["Produire.Office, Version=1.0.0.0, Culture=neutral, PublicKeyToken=null"], "Produire.Office.dll");

		Assembly entry = Assembly.GetEntryAssembly();
		ScriptEngine.SetMessageNotifierName("Produire.CoreLibrary.WinFormMessageNotifier, Produire.WinControl, Version=1.0.0.0, Culture=neutral, PublicKeyToken=cdfd51753ea89a11");
		MainClass.se = new ScriptEngine();
		// 引数を設定
		se.ApplicationArguments = arg;
		se.SetInvokeControl();
		se.LoadAppResource("csv_opener.PApplication");
		ProduireFile pf = ProduireFile.Load(entry, "csv_opener", "csv_opener.rdrx");
		// The script runs only when ProduireFile.Load returns a file.
		if (pf != null) {
			se.Run(pf, pm);
		}
	}

	[STAThread]
	public static void Main(string[] a)
	{
		Application.EnableVisualStyles();
		Application.SetCompatibleTextRenderingDefault(false);
		RuntimeHelper.InitApp();
		MainClass mc = new MainClass();
		mc.RunCode(a);
	}
}
