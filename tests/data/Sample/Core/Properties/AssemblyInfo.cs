using System.Reflection;
using System.Runtime.InteropServices;

[assembly: AssemblyTitle("Sample Core")]
[assembly: AssemblyVersion("1.2.0.0")]
[assembly: ComVisible(false)]
