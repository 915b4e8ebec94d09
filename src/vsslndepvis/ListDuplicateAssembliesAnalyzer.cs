/*
 * Reports every assembly among the selected projects whose name occurs more than once, ignoring
 * case, as Assembly and Path rows grouped by lowercased name in ascending order, after setting the
 * column headers.
 */
using System.Linq;

namespace vsslndepvis
{
    class ListDuplicateAssembliesAnalyzer : ISolutionAnalyzer
    {
        public void Execute(SolutionInfo solutionInfo, IAnalysisCollector collector)
        {
            collector.SetAnalysisHeaders("Assembly", "Path");

            foreach (var dup in from p in solutionInfo.SelectedProjects
                                where p.IsAssembly()
                                group p by p.Name.ToLower() into g
                                where g.Count() > 1
                                orderby g.Key
                                select g)
            {
                foreach (var q in dup)
                    collector.AddAnalysis(q.Name, q.Filename);
            }
        }
    }
}
