using System.Reflection;
using System.Runtime.InteropServices;

[assembly: AssemblyTitle("ViceDisplay")]
[assembly: AssemblyDescription("V1.0.0")]
[assembly: AssemblyProduct("ViceDisplay")]
[assembly: ComVisible(false)]
[assembly: AssemblyVersion("1.0.0.0")]
[assembly: AssemblyFileVersion("1.0.0.0")]
