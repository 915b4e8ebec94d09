/*
 * Lists every selected project that has a non-empty URL, sorted by project name, as Project/URL
 * rows given to the collector once its headers are set.
 */
using System.Linq;

namespace vsslndepvis
{
    class ListWebUrlsAnalyzer : ISolutionAnalyzer
    {
        public void Execute(SolutionInfo solutionInfo, IAnalysisCollector collector)
        {
            collector.SetAnalysisHeaders("Project", "URL");
            foreach (ProjectInfo pi in solutionInfo.SelectedProjects.OrderBy(p => p.Name))
                if (!string.IsNullOrEmpty(pi.Url)) collector.AddAnalysis(pi.Name, pi.Url);
        }
    }
}
