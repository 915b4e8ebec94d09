/*
 * Lists the referenced assemblies among the selected projects, GAC ones included, by name, with
 * each one's Filename as the path.
 */
using System.Linq;
using System.IO;

namespace vsslndepvis
{
    class ListReferencedAssembliesAnalyzer : ISolutionAnalyzer
    {
        #region ISolutionAnalyzer Members

        public void Execute(SolutionInfo solutionInfo, IAnalysisCollector collector)
        {
            collector.SetAnalysisHeaders(new string[] { "Assembly", "Path" });
            foreach (ProjectInfo pi in solutionInfo.SelectedProjects.Where(p => p.IsAssembly()).OrderBy(p => p.Name))
            {
                collector.AddAnalysis(pi.Name, pi.Filename);
            }
        }

        #endregion
    }
}
