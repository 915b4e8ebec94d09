/*
 * Opens a Visual Studio solution file, shows its projects in a checkable tree, runs a dependency
 * analysis on a background worker, and then offers a summary for each item, a chosen list analysis
 * and a chart. Open parses the .sln file, resets every result view and sets which controls are
 * usable from the parsed state. Analyze sets the Busy state and starts bgwAnalyze; DoWork forwards
 * each analyzer message through ReportProgress, and the completion handler refreshes the tree, the
 * summary and the chart on the UI thread. The shared solutionInfo field holds the parsed solution
 * and its SlnState, and EnableButtons maps that state to the controls. The form is also the
 * IAnalysisCollector that ISolutionAnalyzer implementations fill through SetAnalysisHeaders,
 * AddAnalysis and SetHelpText.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using vsslndepvis.Controls;

namespace vsslndepvis
{
    public partial class FormMain : Form, IAnalysisCollector
    {
        /// <summary>
        /// Attached to lvAnalysis as its item sorter. UpdateAnalysis resets it to no order on
        /// column 0 for each new analysis, and column clicks then change its column and direction.
        /// </summary>
        private ListViewColumnSorter lvwColumnSorter;

        public FormMain()
        {
            Tools.SetFont(this);
            InitializeComponent();
            Tools.SetFont(this);
            // Assigning the sorter as ListViewItemSorter is what makes lvAnalysis.Sort() in the
            // column-click handler use its column and order.
            lvwColumnSorter = new ListViewColumnSorter();
            lvAnalysis.ListViewItemSorter = lvwColumnSorter;
        }

        /// <summary>
        /// Null until the first Open. The after-select handler and DoWork check for null. Explore
        /// is only enabled in the Loaded or Calculated state, and Copy is only enabled after
        /// UpdateAnalysis has run.
        /// </summary>
        private SolutionInfo solutionInfo;
        /// <summary>
        /// Holds the form's title from before any file was opened, so that each Open can build
        /// "&lt;path&gt; - &lt;title&gt;" without stacking the earlier paths.
        /// </summary>
        private String orgTitle;

        private void btnOpen_Click(object sender, EventArgs e)
        {
            if (openFileDialog1.ShowDialog() != DialogResult.OK)
                return;

            // The flag is raised for the whole of Open and lowered in finally, so it is cleared
            // again even when parsing or filling the tree throws.
            tvProjects.IgnoreTreeViewCheck = true;
            try
            {
                Open(openFileDialog1.FileName);
            }
            finally
            {
                tvProjects.IgnoreTreeViewCheck = false;
            }
        }

        /// <summary>
        /// Clears every result view from the previous solution before parsing, so nothing from an
        /// earlier file stays on screen once the new tree is filled.
        /// </summary>
        private void Open(string filename)
        {
            tvAnalysis.Nodes.Clear();
            lvAnalysis.Items.Clear();
            // When an item was selected, this raises SelectedIndexChanged. UpdateAnalysis then
            // clears the list and tree and returns early, because no item is selected.
            ddlAnalysisOption.SelectedIndex = -1;
            edLog.Text = "";
            DependencyChart.Reset();
            edFilename.Text = filename;

            SlnFileParser parser = new SlnFileParser();
            solutionInfo = parser.Parse(filename);
            tvProjects.AddSolutionInfo(solutionInfo);
            // Uses the state the parser left, so a failed or partial parse can leave the analysis
            // controls disabled.
            EnableButtons(solutionInfo.SlnState);
            edItemAnalysis.Clear();
            this.Text = filename + " - " + orgTitle;
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            new AboutBox1().ShowDialog(this);
        }

        private void FormMain_Load(object sender, EventArgs e)
        {
            // Must run before the command-line Open below, because Open builds the window title
            // from orgTitle.
            orgTitle = this.Text;

            EnableButtons(SlnState.None);

            // The argument list includes the program path itself, which is skipped because it is
            // not an existing .sln file. The first solution is opened in this window. Each further
            // one starts a new instance of this program with the path quoted. With "a.sln b.sln",
            // a.sln opens here and b.sln opens in a second window.
            foreach (string s in System.Environment.GetCommandLineArgs())
            {
                if (Path.GetExtension(s) == ".sln" && File.Exists(s))
                {
                    // Open sets edFilename.Text, so after the first solution this test fails for
                    // every later argument.
                    if (edFilename.Text == "")
                    {
                        edFilename.Text = s;
                        this.Open(s);
                    }
                    else
                        Process.Start(System.Environment.GetCommandLineArgs()[0], "\"" + s + "\"");
                }
            }

            // Items are added in this fixed order, so the list shows this order. The list stays
            // disabled until EnableButtons sees an analyzed state. Options without Files keep that
            // property's default value.
            ddlAnalysisOption.Items.Add(new AnalysisOption() { Value = AnalysisOptionEnum.ListAssemblyAttributes, Files = IncludeFiles.Required });
            ddlAnalysisOption.Items.Add(new AnalysisOption() { Value = AnalysisOptionEnum.ListDirectories, Files = IncludeFiles.MoreDetailed });
            ddlAnalysisOption.Items.Add(new AnalysisOption() { Value = AnalysisOptionEnum.ListFiles, Files = IncludeFiles.Required });
            ddlAnalysisOption.Items.Add(new AnalysisOption() { Value = AnalysisOptionEnum.ListModuleCoupling });
            ddlAnalysisOption.Items.Add(new AnalysisOption() { Value = AnalysisOptionEnum.ListProjectDirectories, Files = IncludeFiles.Required });
            ddlAnalysisOption.Items.Add(new AnalysisOption() { Value = AnalysisOptionEnum.ListProjectFiles, Files = IncludeFiles.Required });
            ddlAnalysisOption.Items.Add(new AnalysisOption() { Value = AnalysisOptionEnum.ListDuplicateProjectFiles, Files = IncludeFiles.Required });
            ddlAnalysisOption.Items.Add(new AnalysisOption() { Value = AnalysisOptionEnum.ListProjectsProperties });
            ddlAnalysisOption.Items.Add(new AnalysisOption() { Value = AnalysisOptionEnum.ListProjectNamespaces, Files = IncludeFiles.Required });
            ddlAnalysisOption.Items.Add(new AnalysisOption() { Value = AnalysisOptionEnum.ListWebServiceUrls, Files = IncludeFiles.ForAsmx });
            ddlAnalysisOption.Items.Add(new AnalysisOption() { Value = AnalysisOptionEnum.ListWebUrls });
            ddlAnalysisOption.Items.Add(new AnalysisOption() { Value = AnalysisOptionEnum.ListInvalidProjectReferenceGuids });
            ddlAnalysisOption.Items.Add(new AnalysisOption() { Value = AnalysisOptionEnum.ListReferencedAssemblies, Files = IncludeFiles.Assemblies});
            ddlAnalysisOption.Items.Add(new AnalysisOption() { Value = AnalysisOptionEnum.ListDuplicateAssemblies, Files = IncludeFiles.Assemblies});
            ddlAnalysisOption.Items.Add(new AnalysisOption() { Value = AnalysisOptionEnum.ListMissingReferencedAssemblies, Files = IncludeFiles.Assemblies});
            ddlAnalysisOption.Items.Add(new AnalysisOption() { Value = AnalysisOptionEnum.ListUnsupportedProjects });
        }

        /// <summary>
        /// Maps a solution state to the usable controls. Loaded enables Analyze, Explore and Reload
        /// but keeps the analysis list off. Analyzed enables the analysis list but disables Analyze
        /// and Open. Calculated enables both groups. Busy disables everything, the project tree
        /// included.
        /// </summary>
        private void EnableButtons(SlnState newState)
        {
            // File has been loaded and just parsed
            bool loaded = newState == SlnState.Loaded || newState == SlnState.Calculated;
            btnAnalyze.Enabled = loaded;
            btnExplore.Enabled = loaded;
            chkIncludeAssemblies.Enabled = loaded;
            chkIncludeGACAssemblies.Enabled = loaded;
            chkIncludeFilesInProjects.Enabled = loaded;
            btnReload.Enabled = loaded;

            // Solution has been analyzed - stage with which user might use the GUI
            bool analyzed = newState == SlnState.Analyzed || newState == SlnState.Calculated;
            edItemAnalysis.Enabled = analyzed;
            chkDisplaySlnFolders.Enabled = analyzed;
            ddlAnalysisOption.Enabled = analyzed;
            // Unchecks the solution-folder option when there is no solution or it has no solution
            // folders; it never checks the box.
            if (solutionInfo == null || !solutionInfo.HasSolutionFolders)
            {
                chkDisplaySlnFolders.Checked = false;
            }

            btnOpen.Enabled = newState == SlnState.None || newState == SlnState.Loaded || newState == SlnState.Calculated;

            // The program is busy do something
            tvProjects.Enabled = newState != SlnState.Busy;

            // The chart gets the same state, so its own buttons follow the same stages.
            DependencyChart.EnableButtons(newState);
        }

        private void btnExplore_Click(object sender, EventArgs e)
        {
            // Starting a process on a directory path opens that folder in the shell.
            Process.Start(Path.GetDirectoryName(solutionInfo.SlnName));
        }

        private void tvProjects_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Before an analysis has finished, selecting a node only changes the tree selection
            // and the summary stays as it is.
            if (null != solutionInfo && (solutionInfo.SlnState == SlnState.Analyzed || solutionInfo.SlnState == SlnState.Calculated))
            {
                DisplayNodeInfo(e.Node, chkDisplaySlnFolders.Checked);
                TabControlMain.SelectedTab = TabPageSummary;
            }
        }

        private void DisplayNodeInfo(SolutionInfo sln, bool useSlnPath)
        {
            if (sln != null)
                sln.DisplayInfo(new PrettyPrinter(edItemAnalysis), useSlnPath);
        }

        /// <summary>
        /// A node maps either to the solution root or to a project entry. Only projects, assemblies
        /// and solution folders are described, and any other node leaves the summary empty because
        /// it was cleared first.
        /// </summary>
        private void DisplayNodeInfo(TreeNode node, bool useSlnPath)
        {
            edItemAnalysis.Clear();
            SolutionInfo sln = tvProjects.GetSolutionInfo(node);
            if (sln != null)
            {
                DisplayNodeInfo(sln, useSlnPath);
            }
            else
            {
                ProjectInfo p = tvProjects.GetProjectInfo(node);
                if (p == null)
                    return;
                if (!p.IsProject() && !p.IsAssembly() && !p.IsSolutionFolder())
                    return;
                p.DisplayInfo(new PrettyPrinter(edItemAnalysis), solutionInfo, useSlnPath);
            }
        }

        /// <summary>
        /// Redraws the selected node's summary with or without solution folder paths. With no
        /// selected node, toggling has no visible effect until the next selection.
        /// </summary>
        private void chkDisplaySlnFolders_CheckedChanged(object sender, EventArgs e)
        {
            if (tvProjects.SelectedNode != null)
                DisplayNodeInfo(tvProjects.SelectedNode, chkDisplaySlnFolders.Checked);
        }

        /// <summary>
        /// Keeps the user's checked projects across a reload. The selection is read before Open
        /// rebuilds the tree and is applied to the new nodes afterwards. Entries that no longer
        /// exist cannot be matched.
        /// </summary>
        private void btnReload_Click(object sender, EventArgs e)
        {
            tvProjects.IgnoreTreeViewCheck = true;
            try
            {
                List<string> currProjectsAndAssemblies = tvProjects.GetSelectedProjects();
                Open(edFilename.Text);
                tvProjects.SetSelectedProjects(currProjectsAndAssemblies);
            }
            finally
            {
                tvProjects.IgnoreTreeViewCheck = false;
            }
        }


        /// <summary>
        /// Sets the Busy state before the worker starts, so Analyze cannot be clicked twice and the
        /// tree cannot change during the run. The analysis choice is reset because its results
        /// would be out of date.
        /// </summary>
        private void btnAnalyze_Click(object sender, EventArgs e)
        {
            EnableButtons(SlnState.Busy);
            edItemAnalysis.Clear();
            edLog.Clear();
            TabControlMain.SelectedTab = TabPageLog;

            ddlAnalysisOption.SelectedIndex = -1;

            bgwAnalyze.RunWorkerAsync();
        }

        #region BackgroundWorker implementation

        /// <summary>
        /// Runs on the worker thread. The Display delegate does not touch controls. It passes each
        /// message to ReportProgress, so bgwAnalyze_ProgressChanged handles it on the UI thread.
        /// </summary>
        private void bgwAnalyze_DoWork(object sender, DoWorkEventArgs e)
        {
            // Execute this code in a background thread

            if (null != solutionInfo)
            {
                tvProjects.LoadSelection();

                SlnFileAnalyzer analyzer = new SlnFileAnalyzer();

                // Run the analysis
                analyzer.Analyze(
                    solutionInfo,
                    new LoadOptions()
                    {
                        LoadAssemblies = chkIncludeAssemblies.Checked,
                        LoadGacAssemblies = chkIncludeGACAssemblies.Checked,
                        LoadFilesInProjects = chkIncludeFilesInProjects.Checked
                    },
                    new DisplayOptions()
                    {
                        Display = (s) => { bgwAnalyze.ReportProgress(0, s); }
                    });
            }
        }

        /// <summary>
        /// A message equal to "#" is not logged. It refreshes the tree, the summary and the enabled
        /// controls, switching to the summary tab while the worker may still be running. Every
        /// other message is appended to the log.
        /// </summary>
        void bgwAnalyze_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Running in the main thread, so it's okay to alter GUI values and have them show up in the GUI
            if (e.UserState.ToString() == "#")
            {
                if (null != solutionInfo)
                {
                    edItemAnalysis.Clear();
                    tvProjects.DisplayAssemblies();
                    DisplayNodeInfo(solutionInfo, chkDisplaySlnFolders.Checked);
                    tvProjects.SelectedNode = null;
                    TabControlMain.SelectedTab = TabPageSummary;
                    EnableButtons(solutionInfo.SlnState);
                }
                return;
            }
            Log(e.UserState.ToString());
        }

        /// <summary>
        /// Scrolling to the caret after each append keeps the newest log line in view.
        /// </summary>
        public void Log(string s)
        {
           edLog.AppendLine(s);
           edLog.ScrollToCaret();
        }

        /// <summary>
        /// Runs on the UI thread after DoWork returns. The chart is generated only here, so it
        /// reflects the finished analysis and not a partial one. If the analysis threw, the error
        /// is logged, no chart is made and the solution goes back to Loaded, ready for another run.
        /// </summary>
        private void bgwAnalyze_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Running in the main thread, so it's okay to alter GUI values and have them show up in the GUI

            if (e.Error != null)
            {
                Log("Error: " + e.Error.Message);
                TabControlMain.SelectedTab = TabPageLog;
                solutionInfo.SlnState = SlnState.Loaded;
            }
            else if (null != solutionInfo)
            {
                edItemAnalysis.Clear();
                tvProjects.DisplayAssemblies();
                DisplayNodeInfo(solutionInfo, chkDisplaySlnFolders.Checked);
                tvProjects.SelectedNode = null;

                DependencyChart.GenerateAndLoadImage(solutionInfo);
            }

            // Applies whatever state the analysis or the error branch left, which decides whether
            // the analysis list and Open become available.
            EnableButtons(solutionInfo.SlnState);
        }

        #endregion

        void ddlAnalysisOption_SelectedIndexChanged(object sender, EventArgs e)
        {
            lbHelp.Text = "";
            UpdateAnalysis();
        }

        /// <summary>
        /// Clears the old rows, maps the chosen option to its analyzer and runs it with this form
        /// as the collector. The analyzer fills columns and rows by calling SetAnalysisHeaders and
        /// AddAnalysis. An option with no case leaves the list empty, but Copy is still enabled.
        /// </summary>
        private void UpdateAnalysis()
        {
            ClearAnalysis();
            if (ddlAnalysisOption.SelectedItem == null)
                return;
            ISolutionAnalyzer analyzer = null;
            switch ((ddlAnalysisOption.SelectedItem as AnalysisOption).Value)
            {
                case AnalysisOptionEnum.ListWebUrls:
                    analyzer = new ListWebUrlsAnalyzer();
                    break;
                case AnalysisOptionEnum.ListWebServiceUrls:
                    analyzer = new ListWebServiceUrlsAnalyzer();
                    break;
                case AnalysisOptionEnum.ListProjectNamespaces:
                    analyzer = new ListProjectNamespacesAnalyzer();
                    break;
                case AnalysisOptionEnum.ListProjectsProperties:
                    analyzer = new ListProjectsPropertiesAnalyzer();
                    break;
                case AnalysisOptionEnum.ListModuleCoupling:
                    analyzer = new ListModuleCouplingAnalyzer();
                    break;
                case AnalysisOptionEnum.ListDirectories:
                    analyzer = new ListDirectoriesAnalyzer();
                    break;
                case AnalysisOptionEnum.ListProjectDirectories:
                    analyzer = new ListProjectDirectoriesAnalyzer();
                    break;
                case AnalysisOptionEnum.ListAssemblyAttributes:
                    analyzer = new ListAssemblyAttributesAnalyzer();
                    break;
                case AnalysisOptionEnum.ListFiles:
                    analyzer = new ListFilesAnalyzer();
                    break;
                case AnalysisOptionEnum.ListProjectFiles:
                    analyzer = new ListProjectFilesAnalyzer();
                    break;
                case AnalysisOptionEnum.ListDuplicateProjectFiles:
                    analyzer = new ListDuplicateProjectFilesAnalyzer();
                    break;
                case AnalysisOptionEnum.ListInvalidProjectReferenceGuids:
                    analyzer = new ListInvalidProjectReferenceGuidsAnalyzer();
                    break;
                case AnalysisOptionEnum.ListReferencedAssemblies:
                    analyzer = new ListReferencedAssembliesAnalyzer();
                    break;
                case AnalysisOptionEnum.ListMissingReferencedAssemblies:
                    analyzer = new ListMissingReferencedAssembliesAnalyzer();
                    break;
                case AnalysisOptionEnum.ListUnsupportedProjects:
                    analyzer = new ListUnsupportedProjectsAnalyzer();
                    break;
                case AnalysisOptionEnum.ListDuplicateAssemblies:
                    analyzer = new ListDuplicateAssembliesAnalyzer();
                    break;
            }
            // Resetting the sorter before rows are added keeps them in the order the analyzer
            // produced, instead of a sort left over from the last analysis.
            lvwColumnSorter.Order = SortOrder.None;
            lvwColumnSorter.SortColumn = 0;
            if (analyzer != null)
                analyzer.Execute(solutionInfo, this);
            // In WinForms, a width of -2 sizes each column to fit both its header and its
            // contents.
            foreach (ColumnHeader col in lvAnalysis.Columns)
                col.Width = -2;
            btnCopyAnalysisResult.Enabled = true;
        }

        private void ClearAnalysis()
        {
            lvAnalysis.Items.Clear();
            tvAnalysis.Nodes.Clear();
        }

        /// <summary>
        /// Replaces all columns on each call, so every analyzer starts with its own header set.
        /// </summary>
        public void SetAnalysisHeaders(params string[] headers)
        {
            lvAnalysis.Columns.Clear();
            foreach (string s in headers)
                lvAnalysis.Columns.Add(s);
        }

        /// <summary>
        /// Adds one list row and one tree path for each call. Top-level tree nodes are keyed by the
        /// first value and reused, and each further value is nested under the one before it. The
        /// calls ("A","x","1") and ("A","y") give two list rows but a single tree node A with
        /// children x→1 and y. The data array must hold at least one value.
        /// </summary>
        public void AddAnalysis(params string[] data)
        {
            ListViewItem lvi = lvAnalysis.Items.Add(data[0]);
            TreeNode tni = null;
            TreeNode[] nodes = tvAnalysis.Nodes.Find(data[0], false);
            if (nodes!= null && nodes.Length > 0)
                tni = nodes[0];
            else
                tni = tvAnalysis.Nodes.Add(data[0], data[0]);
            for (int n = 1; n < data.Length; n++)
            {
                lvi.SubItems.Add(data[n]);
                tni = tni.Nodes.Add(data[n]);
            }
        }

        /// <summary>
        /// Clicking the current sort column flips its direction, and any other column sorts
        /// ascending. After UpdateAnalysis the order is None on column 0, so the first click on
        /// column 0 sorts ascending.
        /// </summary>
        private void lvAnalysis_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            if (e.Column == lvwColumnSorter.SortColumn)
            {
                // Reverse the current sort direction for this column.
                if (lvwColumnSorter.Order == SortOrder.Ascending)
                {
                    lvwColumnSorter.Order = SortOrder.Descending;
                }
                else
                {
                    lvwColumnSorter.Order = SortOrder.Ascending;
                }
            }
            else
            {
                // Set the column number that is to be sorted; default to ascending.
                lvwColumnSorter.SortColumn = e.Column;
                lvwColumnSorter.Order = SortOrder.Ascending;
            }

            // Perform the sort with these new sort options.
            this.lvAnalysis.Sort();
        }

        /// <summary>
        /// Builds tab-separated text: a line with the option's ToString text and the solution path,
        /// then the column headers, then one line per row in current display order. The text is
        /// placed on the clipboard.
        /// </summary>
        private void btnCopyAnalysisResult_Click(object sender, EventArgs e)
        {
            if (ddlAnalysisOption.SelectedItem == null)
                return;
            StringBuilder str = new StringBuilder();
            str.AppendLine(ddlAnalysisOption.SelectedItem.ToString() + "\t" + solutionInfo.SlnName);

            string sep = "";
            foreach (ColumnHeader ch in this.lvAnalysis.Columns)
            {
                str.Append(sep + ch.Text);
                sep = "\t";
            }

            str.AppendLine();
            foreach (ListViewItem item in this.lvAnalysis.Items)
            {
                sep = "";
                foreach (ListViewItem.ListViewSubItem subitem in item.SubItems)
                {
                    str.Append(sep + subitem.Text);
                    sep = "\t";
                }
                str.AppendLine();
            }

            Clipboard.SetText(str.ToString());
        }

        /// <summary>
        /// Lists the registry data from RegistryHelper in the summary box, independently of any
        /// loaded solution. For each product it shows the version and key, its packages sorted by
        /// name, and under each package the projects with the same PackageGuid.
        /// </summary>
        private void linkLabel2_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            edItemAnalysis.Clear();
            PrettyPrinter printer = new PrettyPrinter(edItemAnalysis);

            RegistryHelper.RegProductInfo[] packages = RegistryHelper.GetPackages();
            foreach (RegistryHelper.RegProductInfo product in packages)
            {
                printer.AppendBoldLine("Version " + product.Version);
                printer.AppendLine(product.RegKeyName);
                printer.AppendLine();

                foreach (RegistryHelper.RegPackageInfo package in product.Packages.OrderBy(p => p.Package))
                {
                    string s = package.Package;
                    // Keeps only the text before the first ", ", so "Foo, Bar" is shown as "Foo".
                    if (s.Contains(", "))
                        s = s.Substring(0, s.IndexOf(", "));
                    printer.AppendLine("  Package " + s);
                    foreach (RegistryHelper.RegProjectInfo project in product.Projects.Where(p => p.PackageGuid == package.PackageGuid).OrderBy(p => p.Project))
                    {
                        printer.AppendLine("    Project " + project.Project + (project.PossibleProjectExtensions == "" ? "" : " (" + project.PossibleProjectExtensions + ")"));
                    }
                }
                printer.AppendLine();
            }

            // The summary box may still be disabled when no analysis has run, so it is enabled
            // here to make the list readable.
            edItemAnalysis.Enabled = true;
            TabControlMain.SelectedTab = TabPageSummary;
        }

        /// <summary>
        /// Lets an analyzer show a note beside the analysis list; selecting another option clears
        /// it before the new analyzer runs.
        /// </summary>
        public void SetHelpText(String s)
        {
            lbHelp.Text = s;
        }
    }
}
