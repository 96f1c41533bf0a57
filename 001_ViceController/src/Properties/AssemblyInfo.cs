using System.Reflection;
using System.Runtime.InteropServices;

[assembly: AssemblyTitle("ViceController")]
[assembly: AssemblyProduct("ViceController")]
[assembly: ComVisible(false)]
[assembly: AssemblyVersion("1.0.0.0")]
[assembly: AssemblyFileVersion("1.0.0.0")]
