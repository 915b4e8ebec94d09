using System.Reflection;

namespace dbscriptlib
{
    public static class Configuration
    {
        public static string ProductVersion
        {
            get
            {
                var asm = Assembly.GetExecutingAssembly();
                var customAttributes = asm.GetCustomAttributes(typeof(AssemblyProductAttribute), false);
                // Needs an AssemblyProduct attribute on this assembly; otherwise indexing the
                // empty array throws.
                return (customAttributes[0] as AssemblyProductAttribute).Product + " " + asm.GetName().Version.ToString();
            }
        }
    }
}
