/*
 * Lists the solution file, each selected project's file and the files in those projects, one row
 * each under a single File column.
 */
using System.Collections.Generic;
using System.Linq;

namespace vsslndepvis
{
    class ListFilesAnalyzer : ISolutionAnalyzer
    {
        public void Execute(SolutionInfo solutionInfo, IAnalysisCollector collector)
        {
            collector.SetAnalysisHeaders(new[] { "File" });

            var fl = new List<string>();

            fl.Add(solutionInfo.SlnName);
            foreach (var project in solutionInfo.SelectedProjects)
            {
                fl.Add(project.FullFilename);
                foreach (var file in project.Files)
                    fl.Add(project.GetFileName(file));
            }

            // Names that repeat across projects appear once, empty names are dropped, and the rest
            // are sorted.
            foreach (var f in fl.Distinct().Where(f => !string.IsNullOrEmpty(f)).OrderBy(f => f))
            {
                collector.AddAnalysis(f);
            }
        }
    }
}
