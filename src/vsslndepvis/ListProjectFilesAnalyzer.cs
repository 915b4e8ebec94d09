/*
 * Lists the solution file, then each selected project in name order with its project file and its
 * files, sorted and resolved to full paths.
 */
using System.Linq;
using System.IO;

namespace vsslndepvis
{
    class ListProjectFilesAnalyzer : ISolutionAnalyzer
    {

        #region ISolutionAnalyzer Members

        public void Execute(SolutionInfo solutionInfo, IAnalysisCollector collector)
        {
            collector.SetAnalysisHeaders(new string[] { "Project", "File" });
            // The solution row uses the solution file's own name as its project label.
            collector.AddAnalysis(Path.GetFileName(solutionInfo.SlnName), solutionInfo.SlnName);
            foreach (ProjectInfo project in solutionInfo.SelectedProjects.OrderBy(p => p.Name))
            {
                collector.AddAnalysis(project.Name, project.FullFilename);
                foreach (string fi in project.Files.OrderBy(fi => fi))
                {
                    collector.AddAnalysis(project.Name, project.GetFileName(fi));
                }
            }
        }

        #endregion
    }
}
