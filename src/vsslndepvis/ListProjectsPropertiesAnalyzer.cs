/*
 * Tabulates build properties of each selected entry that IsProject accepts: the collector gets six
 * headers, then one row per project ordered by name, giving its name, assembly name, root
 * namespace, output type, framework version and platform.
 */
using System.Linq;

namespace vsslndepvis
{
    class ListProjectsPropertiesAnalyzer : ISolutionAnalyzer
    {
        #region ISolutionAnalyzer Members

        public void Execute(SolutionInfo solutionInfo, IAnalysisCollector collector)
        {
            collector.SetAnalysisHeaders(new string[] { "Project", "AssemblyName", "RootNamespace", "OutputType", "TargetFrameworkVersion", "Platform" });
            // A property the project file lacks is an empty cell.
            foreach (ProjectInfo pi in solutionInfo.SelectedProjects.Where(p => p.IsProject()).OrderBy(p => p.Name))
            {
                collector.AddAnalysis(pi.Name, pi.AssemblyName ?? "", pi.RootNameSpace ?? "", pi.OutputType ?? "", pi.TargetFrameworkVersion ?? "", pi.Platform ?? "");
            }
        }

        #endregion
    }
}
