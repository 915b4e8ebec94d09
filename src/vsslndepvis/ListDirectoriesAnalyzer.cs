/*
 * Lists every distinct non-empty directory in sorted order: the solution's directory, the
 * directory of each selected project file, and each directory that holds a project's files.
 */
using System.Linq;
using System.IO;
using System.Collections.Generic;

namespace vsslndepvis
{
    class ListDirectoriesAnalyzer : ISolutionAnalyzer
    {
        #region ISolutionAnalyzer Members

        public void Execute(SolutionInfo solutionInfo, IAnalysisCollector collector)
        {
            collector.SetAnalysisHeaders(new string[] { "Directory" });
            List<string> dirs = new List<string>();
            dirs.Add(Path.GetDirectoryName(solutionInfo.SlnName));
            dirs.AddRange(solutionInfo.SelectedProjects.Select(pi => Path.GetDirectoryName(pi.FullFilename)).Distinct());
            foreach(ProjectInfo project in solutionInfo.SelectedProjects.Where(p => p.HasFiles))
            {
                // File entries are relative to the project, so their directories are resolved
                // against the project file's folder; a project without FullFilename yields null,
                // which the filter below drops.
                dirs.AddRange(project.Files.Select(f => Path.GetDirectoryName(f)).Distinct().Select(f => project.GetFileName(f)));
            }
            foreach (string dir in dirs.Distinct().Where(dir => !string.IsNullOrEmpty(dir)).OrderBy(dir => dir))
            {
                collector.AddAnalysis(dir);
            }
        }

        #endregion
    }
}
