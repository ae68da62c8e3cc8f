// Stand-in for the runtime library Produire.WinControl: only the notifier type that the launcher names.
using System.Reflection;

[assembly: AssemblyVersion("1.0.0.0")]

namespace Produire.CoreLibrary
{
	public class WinFormMessageNotifier
	{
	}
}
