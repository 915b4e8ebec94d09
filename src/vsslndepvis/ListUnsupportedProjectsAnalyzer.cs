/*
 * Lists every non-assembly project in the solution, selected or not, whose project type GUID is
 * not among those registered by installed packages.
 */
using System;
using System.Linq;

namespace vsslndepvis
{
    class ListUnsupportedProjectsAnalyzer : ISolutionAnalyzer
    {
        #region ISolutionAnalyzer Members

        public void Execute(SolutionInfo solutionInfo, IAnalysisCollector collector)
        {

            var ps = RegistryHelper.GetPackages();
            // Each registered type GUID is lowercased and loses its first and last character so it
            // can match ProjectType, which is also compared in lowercase.
            var projecttypeguids = ps.SelectMany(p => (from pp in p.Projects where String.IsNullOrEmpty(pp.ProjectTypeGuid) == false select pp.ProjectTypeGuid.ToLower()).Select(pp => pp.Substring(1, pp.Length - 2))).ToList();


            collector.SetAnalysisHeaders(new string[] { "Project", "Path" });
            var projects = solutionInfo.Projects.Where(p => p.IsAssembly() == false).Where(p => projecttypeguids.Contains(p.ProjectType.ToLower()) == false).OrderBy(p => p.Name);
            foreach (var project in projects)
            {
                collector.AddAnalysis(new string[] { project.Name, project.Filename });
            }
    }

    #endregion
}
}
