/*
 * Shows a loaded solution as a checkable tree: a root node for the solution, one node per project
 * nested under solution folders, and an optional Referenced Assemblies group. Three dictionaries
 * map model objects to their nodes. AddSolutionInfo rebuilds them and must run before
 * DisplayAssemblies. Node check marks hold the project selection: LoadSelection copies them into
 * ProjectInfo.Selected, and GetSelectedProjects/SetSelectedProjects translate them to and from
 * file names. Checking a node cascades to its descendants, BeforeCheck refuses changes to assembly
 * nodes, and IgnoreTreeViewCheck turns both handlers off.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;

namespace vsslndepvis.Controls
{
    public class SolutionInfoTreeView : System.Windows.Forms.TreeView
    {
        #region Instance Data

        // a ProjectInfo can exist as only a single node
        Dictionary<ProjectInfo, TreeNode> ProjectInfoNodes = new Dictionary<ProjectInfo, TreeNode>();

        /// <summary>
        /// Maps each solution to its root node and to its Referenced Assemblies group;
        /// GetSolutionInfo and IsNodeEnabled search these by node value.
        /// </summary>
        Dictionary<SolutionInfo, TreeNode> SolutionInfoNodes = new Dictionary<SolutionInfo, TreeNode>();
        Dictionary<SolutionInfo, TreeNode> SolutionAssemblyNodes = new Dictionary<SolutionInfo, TreeNode>();

        private SolutionInfo solutionInfo;
        /// <summary>
        /// While true, both check handlers return at once, so checks set by code neither cascade
        /// nor get refused.
        /// </summary>
        public bool IgnoreTreeViewCheck = false;

        /// <summary>
        /// Lock object for AfterCheck; the cascade runs on the same thread and re-enters this lock,
        /// since Monitor locks are reentrant.
        /// </summary>
        object click = new object();
        #endregion

        #region Construction and Load

        public SolutionInfoTreeView()
        {
            AfterCheck += new TreeViewEventHandler(tvProjects_AfterCheck);
            BeforeCheck += new TreeViewCancelEventHandler(tvProjects_BeforeCheck);
        }

        internal void AddSolutionInfo(SolutionInfo solutionInfo)
        {
            // The node maps are cleared with the nodes, so a reloaded solution keeps no stale
            // entries from the one before.
            Nodes.Clear();
            ProjectInfoNodes.Clear();
            SolutionInfoNodes.Clear();
            SolutionAssemblyNodes.Clear();
            this.solutionInfo = solutionInfo;

            // Projects are first added under this node in name order. The NestedProjects pairs are
            // then matched by ID, ignoring case, and skipped if either ID is unknown. Each child
            // is moved under its parent, and its subtree moves with it.
            TreeNode slnNode = Nodes.Add(solutionInfo.SlnName);
            // add a map of solutionInfo to node
            SolutionInfoNodes.Add(solutionInfo, slnNode);

            // first pass add all projects in the solution
            foreach (ProjectInfo pi in solutionInfo.Projects.OrderBy(p => p.Name))
            {
                TreeNode piNode = slnNode.Nodes.Add(pi.Name);

                // If Projects yields an equal ProjectInfo twice, Dictionary.Add throws.
                ProjectInfoNodes.Add(pi, piNode);

                // Only C# and VB projects start blue and checked; other project types start
                // unchecked.
                if (pi.ProjectInfoType == ProjectInfoType.CsProj
                    || pi.ProjectInfoType == ProjectInfoType.VbProj)
                {
                    piNode.ForeColor = Color.Blue;
                    piNode.Checked = true;
                }
            }

            // second pass, nest the projects that are referenced by virtual solution folders
            foreach (var npiT in
                     from npi in solutionInfo.NestedProjects
                     let parentAndChild = new
                     {
                         piParent = solutionInfo.Projects.Where(pi => String.Compare(pi.ID, npi.ParentId, true) == 0).FirstOrDefault(),
                         piChild = solutionInfo.Projects.Where(pi => String.Compare(pi.ID, npi.ChildId, true) == 0).FirstOrDefault()
                     }
                     where parentAndChild.piParent != null
                        && parentAndChild.piChild != null
                     orderby parentAndChild.piChild.Name
                     select parentAndChild)
            {
                // remove the child, previously added at the solution level
                slnNode.Nodes.Remove(ProjectInfoNodes[npiT.piChild]);

                // add it to the parent node;                
                ProjectInfoNodes[npiT.piParent].Nodes.Add(ProjectInfoNodes[npiT.piChild]);
            }

            slnNode.ExpandAll();

            slnNode.EnsureVisible();
        }

        public void LoadSelection()
        {
            // Nodes absent from ProjectInfoNodes, such as the root and the assemblies group, carry
            // no selection.
            foreach (KeyValuePair<ProjectInfo, TreeNode> kv in ProjectInfoNodes)
                kv.Key.Selected = kv.Value.Checked;
        }

        #endregion

        #region Public methods

        public ProjectInfo GetProjectInfo(TreeNode treeNode)
        {
            // Linear search by node. With no match, FirstOrDefault yields a default pair whose Key
            // is null, so unmapped nodes give null; GetSolutionInfo works the same way.
            return ProjectInfoNodes.Where(pin => pin.Value == treeNode).FirstOrDefault().Key;
        }

        internal SolutionInfo GetSolutionInfo(TreeNode treeNode)
        {
            return SolutionInfoNodes.Where(sin => sin.Value == treeNode).FirstOrDefault().Key;
        }

        public void DisplayAssemblies()
        {
            TreeNode assembliesNode = null;

            // The group node is created once per solution and reused on later calls.
            if (SolutionAssemblyNodes.ContainsKey(solutionInfo))
            {
                assembliesNode = SolutionAssemblyNodes[solutionInfo];
            }
            else
            {
                assembliesNode = new TreeNode("Referenced Assemblies");
                SolutionInfoNodes[solutionInfo].Nodes.Add(assembliesNode);

                SolutionAssemblyNodes.Add(solutionInfo, assembliesNode);
            }
            // remove from the dictionary all children
            foreach (TreeNode tn in assembliesNode.Nodes)
            {
                // Old assembly entries leave ProjectInfoNodes before their nodes are cleared, so
                // the map holds no detached nodes and re-adding the same ProjectInfo below does
                // not throw.
                ProjectInfoNodes.Remove(GetProjectInfo(tn));
            }

            assembliesNode.Nodes.Clear();

            // then rebuild children
            foreach (ProjectInfo pi in solutionInfo.Assemblies.OrderBy(a => a.Name))
            {
                TreeNode piTreeNode = new TreeNode(pi.Name);
                assembliesNode.Nodes.Add(piTreeNode);
                ProjectInfoNodes.Add(pi, piTreeNode);
            }

            assembliesNode.ExpandAll();
        }

        /// <summary>
        /// False for the Referenced Assemblies group node and for nodes mapped to an assembly;
        /// BeforeCheck uses this to cancel any check change on them.
        /// </summary>
        public bool IsNodeEnabled(TreeNode tn)
        {
            // disable the referenced assemblies nodes
            if (SolutionAssemblyNodes.Any(san => san.Value == tn))
                return false;

            // disable if is an assembly
            ProjectInfo pi = GetProjectInfo(tn);
            if (pi != null && pi.IsAssembly())
                return false;

            return true;            
        }

        public List<string> GetSelectedProjects()
        {
            List<string> projects = new List<string>();
            // Includes assembly nodes, which normally stay unchecked because BeforeCheck cancels
            // their changes.
            foreach (KeyValuePair<ProjectInfo, TreeNode> kv in ProjectInfoNodes)
                if (kv.Value.Checked)
                    projects.Add(kv.Key.Filename);

            return projects;
        }

        public void SetSelectedProjects(List<string> projects)
        {
            // Every mapped node is set, and any whose file name is not in the list is unchecked.
            foreach (KeyValuePair<ProjectInfo, TreeNode> kv in ProjectInfoNodes)
                kv.Value.Checked = projects.Contains(kv.Key.Filename);
        }
        #endregion

        #region Event Handlers

        void tvProjects_AfterCheck(object sender, TreeViewEventArgs e)
        {
            if (IgnoreTreeViewCheck)
                return;

            lock (click)
            {
                BeginUpdate();
                // Setting each child's Checked raises AfterCheck again for that child, which
                // repeats the cascade below it.
                CheckAll(e.Node, e.Node.Checked);
                EndUpdate();
            }
        }

        void tvProjects_BeforeCheck(object sender, TreeViewCancelEventArgs e)
        {
            if (IgnoreTreeViewCheck)
                return;

            // This also applies when CheckAll sets a child, so a cascade from the root leaves the
            // assemblies group and its children unchanged.
            e.Cancel = !IsNodeEnabled(e.Node);
        }

        private void CheckAll(TreeNode node, bool Checked)
        {
            foreach (TreeNode child in node.Nodes)
            {
                child.Checked = Checked;

                // recursively check all the children in the path
                if (child.Nodes.Count > 0)
                    CheckAll(child, Checked);
            }
        }
        #endregion
    }
}
