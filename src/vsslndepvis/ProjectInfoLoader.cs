/*
 * Fills a diagram with one table per selected project and the solution's references between them,
 * and captions it with the solution name.
 */
using dbscriptlib.DataDiagram;

namespace vsslndepvis
{
    class ProjectInfoLoader : DiagramLoader, ILoader
    {
        private SolutionInfo solutionInfo;
        private bool useSlnFolders;

        #region ILoader implementierung

        public ProjectInfoLoader(SolutionInfo solutionInfo, bool useSlnFolders)
        {
            this.solutionInfo = solutionInfo;
            this.useSlnFolders = useSlnFolders;
        }

        public void LoadData(GraphCollection gc)
        {
            // Tables go in first because a relation is added only when both of its tables are
            // already in the referring graph.
            LoadTables(gc, solutionInfo.SelectedProjects, useSlnFolders);
            LoadRelations(gc, solutionInfo.References);

        }

        public string GetCaption()
        {
            return solutionInfo.SlnName;
        }

        #endregion
    }
}
