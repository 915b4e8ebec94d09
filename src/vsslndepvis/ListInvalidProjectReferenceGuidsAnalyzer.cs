/*
 * Reports project references whose stored GUID matches no project ID in the solution, comparing
 * without regard to case.
 */
using System;
using System.Linq;

namespace vsslndepvis
{
    class ListInvalidProjectReferenceGuidsAnalyzer : ISolutionAnalyzer
    {
        #region ISolutionAnalyzer Members

        public void Execute(SolutionInfo solutionInfo, IAnalysisCollector collector)
        {
            // report foreach row
            collector.SetAnalysisHeaders(new String[] { "Project", "Referenced Project", "Referenced Guid", "Actual Guid" });
            foreach (ProjectInfoReference pir in solutionInfo.References)
            {
                // References with a null or empty GUID are skipped. Each row gives both project
                // files, the stored GUID and the referred project's actual ID.
                if (!String.IsNullOrEmpty(pir.ReferredGuid))
                {
                    ProjectInfo pi = solutionInfo.Projects.Where(p => String.Compare(p.ID, pir.ReferredGuid, ignoreCase: true) == 0).FirstOrDefault();

                    if (pi == null)
                    {
                        collector.AddAnalysis(new String[] { pir.Referring.FullFilename, pir.Referred.FullFilename, pir.ReferredGuid, pir.Referred.ID });
                    }
                }
            }
        }
        #endregion
    }
}
