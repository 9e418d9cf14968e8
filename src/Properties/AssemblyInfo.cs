using System.Reflection;

// ConfigUtil.ApplicationTitle and ErrorHandling read the description, and lblCopyright shows the
// copyright; both attributes must stay.
[assembly: AssemblyTitle("ConfigUtil")]
[assembly: AssemblyDescription("ShiftSimulator Configuration Utility")]
[assembly: AssemblyCompany("PelsaVik")]
[assembly: AssemblyProduct("PelsaVik ShiftSimulator")]
[assembly: AssemblyCopyright("Copyright © PelsaVik 2026")]
[assembly: AssemblyVersion("1.0.0.0")]
