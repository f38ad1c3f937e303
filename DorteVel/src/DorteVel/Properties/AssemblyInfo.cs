using System.Reflection;
using System.Runtime.InteropServices;

[assembly: AssemblyTitle("DorteVel")]
[assembly: AssemblyDescription("Programs the option board of a radio: codeplug and frequency files.")]
[assembly: AssemblyCompany("DorteVel")]
[assembly: AssemblyProduct("DorteVel")]
[assembly: AssemblyCopyright("Copyright © DorteVel")]
[assembly: ComVisible(false)]
[assembly: AssemblyVersion("1.0.0.0")]
[assembly: AssemblyFileVersion("1.0.0.0")]
