Imports System.Reflection

<Assembly: AssemblyTitle("Sample Util")>
<Assembly: AssemblyCompany("Sample")>
<Assembly: CLSCompliant(True)>
