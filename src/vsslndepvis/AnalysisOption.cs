using System.Text.RegularExpressions;

namespace vsslndepvis
{
    /// <summary>
    /// One entry of the analysis dropdown.
    /// </summary>
    class AnalysisOption
    {
        public AnalysisOptionEnum Value { get; set; }
        public IncludeFiles Files { get; set; }

        /// <summary>
        /// The title shown in the dropdown: the value's words without "List", for example
        /// ListReferencedAssemblies gives "Referenced Assemblies".
        /// </summary>
        public override string ToString()
        {
            string name = Value.ToString();
            if (name.StartsWith("List"))
                name = name.Substring(4);
            return Regex.Replace(name, "(?<=[a-z])(?=[A-Z])", " ");
        }
    }
}
