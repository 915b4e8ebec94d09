/*
 * Reads a solution file line by line into a SolutionInfo. Project lines become ProjectInfo
 * entries, the NestedProjects section yields child-to-parent pairs, and solution-items sections
 * add file names to the project declared most recently. Once reading is done, each project is
 * classified and linked to its parent. The returned state is None when the file cannot be opened
 * and Loaded otherwise.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.IO;
using System.Windows.Forms;

namespace vsslndepvis
{
    class SlnFileParser
    {
        enum ProjectSection
        {
            None
            , NestedProjects
            , SolutionItems
        }

        internal SolutionInfo Parse(string filename)
        {
            SolutionInfo sln = new SolutionInfo(filename);
            var sr = Tools.GetStreamReader(filename);
            if (sr == null)
            {
                sln.SlnState = SlnState.None;
                return sln;
            }
            string line;
            // Captures the type GUID, name, relative path and project GUID, without braces, from a
            // line such as Project("{T}") = "Name", "dir\a.csproj", "{G}".
            Regex pltTop = new Regex("Project\\(\"\\{(.+?)\\}\"\\)\\s*=\\s*\"(.+?)\",\\s*\"(.+?)\",\\s*\"\\{(.+?)\\}\"");
            //Look for : {child guid} = {parent guid}
            Regex pltNested = new Regex("\\{(.+?)\\}\\s*=\\s*\\{(.+?)\\}");
            //Look for " 		..\readme.txt = ..\readme.txt"
            Regex pltNull = new Regex("^\\s+(.+?)\\s*=\\s*(.+?)$");
            // Tracks which block the reader is in. Marker lines set it, and either End marker
            // resets it to None.
            ProjectSection section = ProjectSection.None;
            ProjectInfo pi = null;
            using (sr)
            while ((line = sr.ReadLine()) != null)
            {
                var plt = pltTop.Match(line);
                if (plt.Success)
                {
                    pi = new ProjectInfo()
                    {
                        ProjectType = plt.Groups[1].Value,
                        Name = plt.Groups[2].Value,
                        Filename = plt.Groups[3].Value,
                        ID = plt.Groups[4].Value,
                    };
                    pi.FullFilename = GetFileName(sln, pi.Filename);
                    sln.Projects.Add(pi);
                }
                else
                {
                    // Marker lines are then tested against the current section's pattern like any
                    // other line.
                    if (line.Contains("ProjectSection(SolutionItems)")) section = ProjectSection.SolutionItems;
                    else if (line.Contains("GlobalSection(NestedProjects)")) section = ProjectSection.NestedProjects;
                    else if (line.Contains("EndProjectSection")) section = ProjectSection.None;
                    else if (line.Contains("EndGlobalSection")) section = ProjectSection.None;
                    if (section == ProjectSection.NestedProjects)
                    {
                        plt = pltNested.Match(line);
                        if (plt.Success)
                        {
                            // A line that maps a GUID to itself is ignored.
                            if (plt.Groups[1].Value != plt.Groups[2].Value)
                            {
                                NestedProjectInfo np = new NestedProjectInfo()
                                {
                                    ChildId = plt.Groups[1].Value,
                                    ParentId = plt.Groups[2].Value,
                                };
                                sln.NestedProjects.Add(np);
                            }
                        }
                    }
                    if (section == ProjectSection.SolutionItems)
                    {
                        plt = pltNull.Match(line);
                        if (plt.Success)
                        {
                            // Solution items are written as name = name. Requiring both sides to
                            // be equal also excludes the section header line, whose two sides
                            // differ.
                            if (plt.Groups[1].Value == plt.Groups[2].Value)
                            {
                                // pi is the project from the last Project line, which owns this
                                // SolutionItems section.
                                pi.Files.Add(plt.Groups[1].Value);
                            }
                        }
                    }
                }
            }
            foreach (ProjectInfo pi2 in sln.Projects)
            {
                // A project that has files, or that any nested entry names as a parent, becomes a
                // solution folder whatever its type. Other projects are classified by the C# and
                // VB checks.
                if (pi2.HasFiles || sln.NestedProjects.Any(npi=>string.Compare(npi.ParentId, pi2.ID, true) == 0))
                    pi2.ProjectInfoType = ProjectInfoType.SolutionFolder;
                else if (pi2.IsCsProject()) pi2.ProjectInfoType = ProjectInfoType.CsProj;
                else if (pi2.IsVbProject()) pi2.ProjectInfoType = ProjectInfoType.VbProj;
                else pi2.ProjectInfoType = ProjectInfoType.Unknown;
            }
            //fix parent nodes
            foreach (ProjectInfo pi2 in sln.Projects)
            {
                // Only the first nesting entry for a child is used. A parent ID with no matching
                // project leaves Parent null.
                var np = sln.NestedProjects.Where(npi => string.Compare(npi.ChildId, pi2.ID, true) == 0).FirstOrDefault();
                if (np != null)
                    pi2.Parent = sln.Projects.Where(p => string.Compare(p.ID, np.ParentId, true) == 0).FirstOrDefault();
            }
            sln.SlnState = SlnState.Loaded;
            return sln;
        }

        private string GetFileName(SolutionInfo sln, string filename)
        {
            if (filename.StartsWith("http://"))
                return filename;
            else
                return Path.GetFullPath(Path.Combine(Path.GetDirectoryName(sln.SlnName), filename));
        }
    }
}
