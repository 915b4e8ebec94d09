/*
 * Flags that choose what extra items a solution analysis loads, plus two helpers that turn the
 * assembly flags into text.
 */
using System;

namespace vsslndepvis
{
    public class LoadOptions
    {
        public bool LoadAssemblies { get; set; }
        public bool LoadGacAssemblies { get; set; }
        public bool LoadFilesInProjects { get; set; }
        public string GetMode()
        {
            string value = (LoadAssemblies ? "-dll" : "") + (LoadGacAssemblies ? "-gac" : "");
            // Replaces the leading dash with a dot: both flags give ".dll-gac", only GAC gives
            // ".gac", and neither gives no suffix at all.
            if (value != "") value = "." + value.Substring(1);
            return value;
        }
        public string GetDisplayMode()
        {
            string value = (LoadAssemblies ? "Assemblies " : "") + (LoadGacAssemblies ? "GAC " : "");
            // Trim drops the trailing space, so both flags give "Assemblies GAC".
            return value.Trim();
        }
    }
}
