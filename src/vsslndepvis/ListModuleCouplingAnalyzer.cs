/*
 * Computes coupling metrics for each selected project and hands the collector one row per project,
 * sorted by name, after setting the headers and help text.
 */
using System;
using System.Linq;

namespace vsslndepvis
{
    class ListModuleCouplingAnalyzer : ISolutionAnalyzer
    {
        #region ISolutionAnalyzer Members

        public void Execute(SolutionInfo solutionInfo, IAnalysisCollector collector)
        {
            collector.SetAnalysisHeaders(new string[] { "Project", "Independence (Ce)", "Responsibility (Ca)", "Instability", "Coupling" });
            collector.SetHelpText("Ce: Efferent Coupling (# of referenced modules), Ca: Afferent (# of referencing modules), I= Ce/(Ce+Ca), C= 1-1/(Ce+Ca)");
            var projects = solutionInfo.SelectedProjects.OrderBy(p => p.Name);

            foreach (var project in projects)
            {
                // Ce counts outgoing references to C# or VB projects, plain assemblies and GAC
                // assemblies; a reference listed twice in the solution counts twice.
                int referenced = solutionInfo.GetReferencedProjects(project).Count() +
                    solutionInfo.GetReferencedAssemblies(project, ProjectInfoType.Assembly).Count() +
                    solutionInfo.GetReferencedAssemblies(project, ProjectInfoType.GacAssembly).Count();

                int referencing = solutionInfo.GetReferencingProjects(project).Count();

                // A project with no references in either direction gets blank metric cells instead
                // of a division by zero.
                bool nonZero = (referenced + referencing != 0);


                // Both ratios are scaled to percent: Ce=3 and Ca=1 give instability 100*3/4 =
                // 75.0000 and coupling 100-100/4 = 75.0000.
                collector.AddAnalysis(new string[] { project.Name, referenced.ToString(), referencing.ToString(),
                    nonZero ? (100f * referenced / (referenced + referencing)).ToString("00.0000") : "",
                    nonZero ? (100 - 100f / (referenced + referencing)).ToString("00.0000") : "" });
            }
        }

        #endregion
    }
}
