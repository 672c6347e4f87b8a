using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

// General information about the assembly: the title bar shows the version, and
// Application.CommonAppDataPath is built from the company, product and version.
[assembly: AssemblyTitle("Neptune Option Board CPS")]
[assembly: AssemblyDescription("Connect Plus Option Board CPS")]
[assembly: AssemblyConfiguration("")]
[assembly: AssemblyCompany("GARLEVIK")]
[assembly: AssemblyProduct("Connect Plus Option Board CPS")]
[assembly: AssemblyCopyright("Copyright © GARLEVIK")]
[assembly: AssemblyTrademark("")]
[assembly: AssemblyCulture("")]

[assembly: ComVisible(false)]

[assembly: AssemblyVersion("1.0.0.0")]
[assembly: AssemblyFileVersion("1.0.0.0")]
