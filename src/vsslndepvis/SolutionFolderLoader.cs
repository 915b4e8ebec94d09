using System.Collections.Generic;
using System.Linq;
using dbscriptlib.DataDiagram;

namespace vsslndepvis
{
    class SolutionFolderLoader : DiagramLoader, ILoader
    {
        private SolutionInfo solutionInfo;
        private bool useSlnFolders;

        #region ILoader Members

        public SolutionFolderLoader(SolutionInfo solutionInfo, bool useSlnFolders)
        {
            this.solutionInfo = solutionInfo;
            this.useSlnFolders = useSlnFolders;
        }

        /// <summary>
        /// Shows solution folders instead of projects; edges between folders come from references
        /// between their projects.
        /// </summary>
        public void LoadData(GraphCollection gc)
        {
            // solution folders shown in the diagram
            List<ProjectInfo> Projects = new List<ProjectInfo>();

            //
            // This collection is filled by:
            //   - all solution folders with selected projects in it
            // 
            foreach (ProjectInfo slnpi in solutionInfo.Projects.Where(pi => pi.ProjectInfoType == ProjectInfoType.SolutionFolder))
            {
                // Only a direct child that is Selected makes a folder appear.
                if (solutionInfo.Projects.Any(pi => pi.Parent == slnpi && pi.Selected))
                    Projects.Add(slnpi);

            }

            // If no solution folders with selected projects are there, there's nothing 
            // to do. So we return
            if (Projects.Count == 0)
                return;

            //
            // Now we create new references between solution folders
            //

            //
            // Intermediate collection indicating that no second reference
            // can be added between the same two solution folders
            //
            var HelpReferences = new List<ProjectInfoReference>();

            foreach (ProjectInfoReference re in solutionInfo.References)
            {
                // A reference is lifted to the two parent folders; it is dropped when either side
                // has no shown folder or both share one, and each folder pair is kept once.
                if ((re.Referred.Parent == null || re.Referring.Parent == null || re.Referred.Parent == re.Referring.Parent) == false &&
                    Projects.Contains(re.Referred.Parent) && Projects.Contains(re.Referring.Parent) &&
                    // references in the same solution folder are omitted
                    HelpReferences.Any(reP => reP.Referring == re.Referring.Parent && reP.Referred == re.Referred.Parent) == false
                    // no second reference between the same solution folders can be added
                    )
                {
                    HelpReferences.Add(new ProjectInfoReference() { Referred = re.Referred.Parent, Referring = re.Referring.Parent });
                }


            }

            //
            // Calculate the dependencies between the solution folders
            //
            IDependencyCalculator Calculator = new LinkedListDependencyCalculator();
            // Runs before LoadTables, which reads each folder's Graph and Level.
            Calculator.CalcDependencies(Projects, HelpReferences, null);

            // Tables before relations, because LoadRelations needs the referring folder's table.
            LoadTables(gc, Projects, useSlnFolders);
            LoadRelations(gc, HelpReferences);
        }


        public string GetCaption()
        {
            return solutionInfo.SlnName;
        }

        #endregion
    }
}
