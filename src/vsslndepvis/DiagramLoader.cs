using System;
using System.Collections.Generic;
using System.Linq;
using dbscriptlib.DataDiagram;

namespace vsslndepvis
{
    /// <summary>
    /// Builds diagram tables and relations from project entries; derived loaders call LoadTables
    /// before LoadRelations.
    /// </summary>
    class DiagramLoader
    {
        /// <summary>
        /// Y is one running counter across all graphs, so tables get 1, 2, 3 in the order given,
        /// even when they land in different graphs.
        /// </summary>
        protected void LoadTables(GraphCollection gc, IEnumerable<ProjectInfo> Projects, bool useSlnFolders)
        {

            int i = 0;
            foreach (var project in Projects)
            {
                var graph = gc.GetGraph(project.Graph);
                var table = new Table(project.ID, project.GetNameInSolution(useSlnFolders));
                table.Level = project.Level;
                graph.Tables.Add(table);

                table.Y = ++i;
            }

        }

        protected void LoadRelations(GraphCollection gc, List<ProjectInfoReference> References)
        {
            foreach (var re in References)
            {

                // A reference is drawn only in the referring project's graph, and only when that
                // graph also holds the referred project's table, matched by ID ignoring case.
                var graph = gc.GetGraphFromTable(re.Referring.ID);
                if (graph == null)
                {
                    continue;
                }

                if (graph.Tables.Any(t => String.Compare(t.Objid, re.Referred.ID, true) == 0) == false)
                { continue; }

                graph.Relations.Add(new Relation(re.Referring.ID, re.Referred.ID));
            }
        }
    }
}
