/*
 * Holds a loaded solution: its projects, nesting entries, references and assemblies, plus queries
 * over them used by the analyzers and loaders. PrepareAnalysis stores the load options, drops
 * assembly entries from Projects and resets the remaining entries. The reference queries scan
 * References each time they are enumerated and return their results sorted by name. DisplayInfo
 * prints the project and assembly file lists grouped by type.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace vsslndepvis
{
    class SolutionInfo
    {
        private SlnState _slnState;
        public SlnState SlnState
        {
            get { return _slnState; }
            set { _slnState = value; }
        }

        private List<ProjectInfo> _projects;
        public List<ProjectInfo> Projects
        {
            get { return _projects; }
            private set { _projects = value; }
        }

        private List<NestedProjectInfo> _nestedProjects;
        public List<NestedProjectInfo> NestedProjects
        {
            get { return _nestedProjects; }
            private set { _nestedProjects = value; }
        }

        private List<ProjectInfoReference> _references;
        public List<ProjectInfoReference> References
        {
            get { return _references; }
            private set { _references = value; }
        }

        public ProjectInfo[] SelectedProjects
        {
            // This parses as (IsProject && Selected) || IsAssembly, so assemblies are included
            // whether or not they are selected; each read builds a new array.
            get { return Projects.Where(piT => piT.IsProject() && piT.Selected || piT.IsAssembly()).ToArray(); }
        }

        private List<ProjectInfo> _assemblies;
        public List<ProjectInfo> Assemblies
        {
            get { return _assemblies; }
            private set { _assemblies = value; }
        }
        
        private String _slnName;
        public String SlnName
        {
            get { return _slnName; }
            private set { _slnName = value; }
        }

        public bool HasSolutionFolders
        {
            // True when any nesting entry was recorded, regardless of whether a SolutionFolder
            // project exists.
            get { return NestedProjects.Count > 0; }
        }

        /// <summary>
        /// Starts with empty lists and state None; Options stays null until PrepareAnalysis is
        /// called.
        /// </summary>
        public SolutionInfo(String filename)
        {
            this.SlnName = filename;

            References = new List<ProjectInfoReference>();
            Projects = new List<ProjectInfo>();
            NestedProjects = new List<NestedProjectInfo>();
            Assemblies = new List<ProjectInfo>();

            this.SlnState = SlnState.None;
        }

        private LoadOptions _options;
        public LoadOptions Options
        {
            get { return _options; }
            private set { _options = value; }
        }

        public void PrepareAnalysis(LoadOptions options)
        {
            this.Options = options;

            // Only Assembly and GacAssembly entries are removed; References is not cleared here.
            Projects.RemoveAll(pi => pi.ProjectInfoType == ProjectInfoType.Assembly || pi.ProjectInfoType == ProjectInfoType.GacAssembly);
            Projects.ForEach(pi => pi.Reset());
            // Assemblies gets a new empty list rather than having the old one cleared.
            Assemblies = new List<ProjectInfo>();
        }

        public IEnumerable<ProjectInfo> GetReferencedProjects(ProjectInfo project)
        {
            // Only C# and VB targets count; a project referenced twice by the same project is
            // returned twice.
            var referencedprojects =
                from re in References
                where re.Referring == project && (re.Referred.ProjectInfoType == ProjectInfoType.CsProj || re.Referred.ProjectInfoType == ProjectInfoType.VbProj)
                select re.Referred;

            return referencedprojects.OrderBy(pi => pi.Name);
        }

        /// <summary>
        /// Returns the targets of exactly the given type referenced by the project, for example
        /// only GacAssembly entries.
        /// </summary>
        public IEnumerable<ProjectInfo> GetReferencedAssemblies(ProjectInfo project, ProjectInfoType pit)
        {
            var referencedprojects =
                from re in References
                where re.Referring == project && re.Referred.ProjectInfoType == pit
                select re.Referred;

            return referencedprojects.OrderBy(pi => pi.Name);
        }

        /// <summary>
        /// The inverse of GetReferencedProjects: the C# and VB projects that reference the given
        /// one, sorted by name.
        /// </summary>
        public IEnumerable<ProjectInfo> GetReferencingProjects(ProjectInfo project)
        {
            var referencedprojects =
                from re in References
                where re.Referred == project && (re.Referring.ProjectInfoType == ProjectInfoType.CsProj || re.Referring.ProjectInfoType == ProjectInfoType.VbProj)
                select re.Referring;

            return referencedprojects.OrderBy(pi => pi.Name);
        }

        
        public void DisplayInfo(IPrettyPrinter edItemAnalysis, bool useSlnPath)
        {
            edItemAnalysis.AppendBoldLine(this.SlnName);
            edItemAnalysis.AppendLine();

            String s;

            // PROJECTS section
            ProjectInfoType[] types = new ProjectInfoType[] { ProjectInfoType.CsProj, ProjectInfoType.VbProj, ProjectInfoType.Assembly, ProjectInfoType.GacAssembly };

            // Sections always appear in this fixed order: C# projects, VB projects, assemblies,
            // then GAC assemblies.
            for (int i = 0; i < types.Length; i++)
            {
                ProjectInfoType pit = types[i];
                s = "";

                if (pit == ProjectInfoType.CsProj || pit == ProjectInfoType.VbProj)
                {
                    // Project sections list FullFilename, while assembly sections below list
                    // Filename; each list is sorted and joined with CR LF.
                    s = String.Join("\r\n", 
                        (from pi in this.Projects where pi.ProjectInfoType == pit select (pi.FullFilename)).OrderBy(s2 => s2).ToArray());
                }
                else
                {
                    s = String.Join("\r\n",
                        (from pi in this.Projects where pi.ProjectInfoType == pit select (pi.Filename)).OrderBy(s2 => s2).ToArray());
                }


                // A type with no entries gets no heading and no list.
                if (String.IsNullOrEmpty(s) == false)
                {

                    switch (pit)
                    {
                        case ProjectInfoType.CsProj: edItemAnalysis.AppendBoldLine("Projects (C#)"); break;
                        case ProjectInfoType.VbProj: edItemAnalysis.AppendBoldLine("Projects (VB.Net)"); break;
                        case ProjectInfoType.Assembly: edItemAnalysis.AppendBoldLine("Referenced Assemblies"); break;
                        case ProjectInfoType.GacAssembly: edItemAnalysis.AppendBoldLine("Referenced GAC Assemblies"); break;
                    }

                    // The list is framed by a blank line above and below.
                    edItemAnalysis.AppendLine("\r\n" + s + "\r\n");
                }

            } // for each project type

        }
    }
}
