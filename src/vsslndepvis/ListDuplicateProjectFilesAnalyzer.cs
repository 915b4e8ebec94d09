/*
 * Reports each file that appears in more than one selected project, as one row per file and
 * project. Paths are made absolute so that different relative spellings of the same file match.
 */
using System.Linq;
using System.IO;
using System.Collections.Generic;

namespace vsslndepvis
{
    class ListDuplicateProjectFilesAnalyzer : ISolutionAnalyzer
    {
        #region ISolutionAnalyzer Members

        public void Execute(SolutionInfo solutionInfo, IAnalysisCollector collector)
        {
            collector.SetAnalysisHeaders(new string[] { "File", "Project" });

            Dictionary<string, List<string>> dict = new Dictionary<string, List<string>>();

            foreach (ProjectInfo pi in solutionInfo.SelectedProjects.OrderBy(p => p.Name))
            {
                foreach (string fi in pi.Files.Select(fi => Path.GetFullPath(pi.GetFileName(fi))).OrderBy(fi => fi))
                {
                    if (dict.ContainsKey(fi))
                        dict[fi].Add(pi.Name);
                    else
                        dict.Add(fi, new List<string>() { pi.Name });
                }
            }


            // Rows come in path order and, within one file, in project name order; a project that
            // lists the same file twice also counts twice.
            foreach (string fi in dict.Keys.Where(fi => dict[fi].Count > 1).OrderBy(fi => fi))
            {
                foreach (string pi in dict[fi])
                {
                    collector.AddAnalysis(fi, pi);
                }
            }
        }

        #endregion
    }
}
