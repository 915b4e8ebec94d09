/*
 * Describes one solution entry, which may be a C# or VB project, a solution folder or a referenced
 * assembly, together with its settings and file list. The Parent link builds the entry's
 * slash-separated path through solution folders. GetFileName resolves project-relative entries
 * against the project file's folder. DisplayInfo asks a SolutionInfo for references in both
 * directions and writes them through an IPrettyPrinter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace vsslndepvis
{
    public class ProjectInfo
    {
        public ProjectInfoType ProjectInfoType { get; set; }
        public string ProjectType { get; set; }
        public string Name { get; set; }
        public string Filename { get; set; }
        public string ID { get; set; }
        public int Level { get; set; }
        public int Graph { get; set; }
        public bool Selected { get; set; }
        public ProjectInfo Parent { get; set; }
        public string Url { get; set; }
        public string OutputType { get; set; }
        public string AssemblyName { get; set; }
        public string RootNameSpace { get; set; }
        public string TargetFrameworkVersion { get; set; }
        public string Platform { get; set; }

        /// <summary>
        /// Created lazily by Files; HasFiles reads the field directly, so checking it never
        /// allocates a list.
        /// </summary>
        private List<string> files;
        public string FullFilename { get; set; }

        public List<string> Files
        {
            get
            {
                if (files == null)
                    files = new List<string>();
                return files;
            }
        }

        public bool HasFiles
        {
            get
            {
                return files != null && files.Count > 0;
            }
        }

        public ProjectInfo()
        {
        }

        /// <summary>
        /// Copies only type, names, id, level, graph, selection and parent; Url, the build
        /// settings, FullFilename and the file list stay unset, and Parent refers to the same
        /// object as the original's.
        /// </summary>
        public ProjectInfo(ProjectInfo org)
        {
            ProjectInfoType = org.ProjectInfoType;
            ProjectType = org.ProjectType;
            Name = org.Name;
            Filename = org.Filename;
            ID = org.ID;
            Level = org.Level;
            Graph = org.Graph;
            Selected = org.Selected;
            Parent = org.Parent;
        }

        public bool IsCsProject()
        {
            // Entries whose Filename starts with http: are never treated as C# or VB projects,
            // whatever their extension.
            if (Filename.StartsWith("http:")) return false;
            return Filename.EndsWith(".csproj");
        }

        public bool IsVbProject()
        {
            if (Filename.StartsWith("http:")) return false;
            return Filename.EndsWith(".vbproj");
        }

        public bool IsProject()
        {
            // Decided by ProjectInfoType, not by the file extension checks above.
            return ProjectInfoType == ProjectInfoType.CsProj || ProjectInfoType == ProjectInfoType.VbProj;
        }

        public bool IsSolutionFolder()
        {
            return ProjectInfoType == ProjectInfoType.SolutionFolder;
        }

        public bool IsAssembly()
        {
            return ProjectInfoType == ProjectInfoType.Assembly || ProjectInfoType == ProjectInfoType.GacAssembly;
        }

        public string GetNameInSolution(bool useSolutionFolders)
        {
            if (!useSolutionFolders) return Name;
            if (Parent == null) return Name;
            // Recurses up the folder chain: project Core in folder Lib inside folder Src gives
            // Src/Lib/Core.
            return Parent.GetNameInSolution(useSolutionFolders) + "/" + Name;
        }

        public string GetFileName(string filename)
        {
            // Defend against it being null
            if (string.IsNullOrEmpty(this.FullFilename))
                return null;

            // Combines the name with the project file's directory and normalizes it; for example,
            // FullFilename C:\sln\App\App.csproj and ..\Shared\x.cs give C:\sln\Shared\x.cs.
            return Path.GetFullPath(Path.Combine(Path.GetDirectoryName(this.FullFilename), filename));
        }

        /// <summary>
        /// Empties the file list but keeps it allocated, and leaves every other property unchanged.
        /// </summary>
        internal void Reset()
        {
            if (files != null)
                files.Clear();
        }

        /// <summary>
        /// Writes the name and Filename, then up to four sorted sections, each only when it has
        /// entries, or a single fallback line when none do; useSlnPath chooses folder-qualified
        /// names.
        /// </summary>
        internal void DisplayInfo(IPrettyPrinter edItemAnalysis, SolutionInfo solutionInfo, bool useSlnPath)
        {
            edItemAnalysis.AppendBoldLine(GetNameInSolution(useSlnPath));
            edItemAnalysis.AppendLine(Filename);
            edItemAnalysis.AppendLine();

            bool found = false;
            IEnumerable<string> names = null;
            string text;

            names = solutionInfo.GetReferencedProjects(this).Select(pi => pi.GetNameInSolution(useSlnPath));
            // Names are joined one per line; an empty result skips the heading.
            text = string.Join("\r\n", names.OrderBy(s => s).ToArray());
            if (!string.IsNullOrEmpty(text))
            {
                edItemAnalysis.AppendBoldLine("Referenced Projects");
                edItemAnalysis.AppendLine("\r\n" + text + "\r\n");
                found = true;
            }

            names = solutionInfo.GetReferencingProjects(this).Select(pi => pi.GetNameInSolution(useSlnPath));
            text = string.Join("\r\n", names.OrderBy(s => s).ToArray());
            if (!string.IsNullOrEmpty(text))
            {
                edItemAnalysis.AppendBoldLine("Referencing Projects");
                edItemAnalysis.AppendLine("\r\n" + text + "\r\n");
                found = true;
            }

            // Plain and GAC assemblies are queried separately and listed by Name only, not by
            // path.
            names = solutionInfo.GetReferencedAssemblies(this, ProjectInfoType.Assembly).Select(pi => pi.Name);
            text = string.Join("\r\n", names.OrderBy(s => s).ToArray());
            if (!string.IsNullOrEmpty(text))
            {
                edItemAnalysis.AppendBoldLine("Referenced Assemblies");
                edItemAnalysis.AppendLine("\r\n" + text + "\r\n");
                found = true;
            }

            names = solutionInfo.GetReferencedAssemblies(this, ProjectInfoType.GacAssembly).Select(pi => pi.Name);
            text = string.Join("\r\n", names.OrderBy(s => s).ToArray());
            if (!string.IsNullOrEmpty(text))
            {
                edItemAnalysis.AppendBoldLine("Referenced GAC Assemblies");
                edItemAnalysis.AppendLine("\r\n" + text + "\r\n");
                found = true;
            }

            if (!found)
                edItemAnalysis.AppendLine("No references found");
        }
    }
}
