/*
 * Lists each selected assembly reference whose Filename is absent from disk: the collector first
 * gets the Assembly and Path headers, then one name-and-path row per assembly, ordered by name.
 */
using System.Linq;
using System.IO;

namespace vsslndepvis
{
    class ListMissingReferencedAssembliesAnalyzer : ISolutionAnalyzer
    {
        #region ISolutionAnalyzer Members

        public void Execute(SolutionInfo solutionInfo, IAnalysisCollector collector)
        {
            collector.SetAnalysisHeaders(new string[] { "Assembly", "Path" });
            // Only file assemblies have a path to check; GAC assemblies are never listed.
            foreach (ProjectInfo pi in solutionInfo.SelectedProjects.Where(p => p.ProjectInfoType == ProjectInfoType.Assembly && !File.Exists(p.Filename)).OrderBy(p => p.Name))
            {
                collector.AddAnalysis(pi.Name, pi.Filename);
            }
        }

        #endregion
    }
}
