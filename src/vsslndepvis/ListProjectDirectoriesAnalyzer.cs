using System.Linq;
using System.IO;

namespace vsslndepvis
{
    class ListProjectDirectoriesAnalyzer : ISolutionAnalyzer
    {
        #region ISolutionAnalyzer Members

        public void Execute(SolutionInfo solutionInfo, IAnalysisCollector collector)
        {
            collector.SetAnalysisHeaders(new string[] { "Project", "Directory" });
            collector.AddAnalysis(Path.GetFileName(solutionInfo.SlnName), Path.GetDirectoryName(solutionInfo.SlnName));
            // Entries without a project file, such as assemblies, have no folder and are left out.
            foreach (ProjectInfo project in solutionInfo.SelectedProjects.Where(p => !string.IsNullOrEmpty(p.FullFilename)).OrderBy(p => p.Name))
            {
                // The project's own folder comes first, then the folders of its files, sorted.
                var dirs = new[] { Path.GetDirectoryName(project.FullFilename) }
                    .Concat(project.Files.Select(f => Path.GetDirectoryName(project.GetFileName(f))).OrderBy(dir => dir));
                foreach (string dir in dirs.Distinct().Where(dir => !string.IsNullOrEmpty(dir)))
                {
                    collector.AddAnalysis(project.Name, dir);
                }
            }
        }

        #endregion
    }
}
