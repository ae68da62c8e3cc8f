// Stand-in for the runtime library Produire.Data.Base: the launcher calls nothing of it.
using System.Reflection;

[assembly: AssemblyVersion("1.0.0.0")]
