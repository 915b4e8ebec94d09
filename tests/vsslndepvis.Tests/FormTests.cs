/*
 * Drives the main window through the Ui helpers and checks what a user would see: the start state,
 * the project tree after opening and reloading the sample solution, the log, tree, summary and
 * chart after an analysis, each report in the list and tree views with sorting and copying, the
 * chart zoom and folder options, and the About box. Most tests call form.Analyze first so the
 * report and chart tabs have data. Controls are reached through Get by their designer names.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace vsslndepvis.Tests
{
    public class FormTests
    {
        [Fact]
        public void Start_ShowsMainWindowWithIconAndSixteenReports()
        {
            Ui.Run(form =>
            {
                Assert.True(form.Visible);
                Assert.NotNull(form.Icon);
                Assert.Equal("VS Solution Dependency Visualizer", form.Text);
                var options = form.Get<ComboBox>("ddlAnalysisOption").Items.Cast<object>().Select(o => o.ToString()).ToList();
                // Sixteen report choices: Assembly Attributes is first and Missing Referenced
                // Assemblies fifteenth.
                Assert.Equal(16, options.Count);
                Assert.Equal("Assembly Attributes", options[0]);
                Assert.Equal("Missing Referenced Assemblies", options[14]);
                // Analyze is disabled before any solution is opened; the open test finds it
                // enabled afterwards.
                Assert.False(form.Get<Button>("btnAnalyze").Enabled);
            });
        }

        [Fact]
        public void Open_ShowsTreeWithFoldersNestedAndProjectsChecked()
        {
            Ui.Run(form =>
            {
                form.Open();

                // The tree has a single root named after the solution path, with solution folders
                // such as Apps as nodes holding their projects.
                var root = form.Get<TreeView>("tvProjects").Nodes.Cast<TreeNode>().Single();
                Assert.Equal(Sample.SlnName, root.Text);
                var apps = root.Nodes.Cast<TreeNode>().Single(n => n.Text == "Apps");
                var app = apps.Nodes.Cast<TreeNode>().Single();
                Assert.Equal("App", app.Text);
                // App starts checked and drawn in blue, while the Db entry starts unchecked.
                Assert.True(app.Checked);
                Assert.Equal(Color.Blue, app.ForeColor);
                Assert.False(root.Nodes.Cast<TreeNode>().Single(n => n.Text == "Db").Checked);
                Assert.Equal(Sample.SlnName + " - VS Solution Dependency Visualizer", form.Text);
                Assert.True(form.Get<Button>("btnAnalyze").Enabled);
            });
        }

        [Fact]
        public void Reload_KeepsCheckedProjectsByFileName()
        {
            Ui.Run(form =>
            {
                form.Open();
                var reload = form.Get<Button>("btnReload");
                var tree = form.Get<TreeView>("tvProjects");
                // Looks a node up by text among the root's children and their children, so folders
                // and the projects inside them both match; Single throws if a name is missing or
                // repeated.
                Func<string, TreeNode> node = name => tree.Nodes[0].Nodes.Cast<TreeNode>().SelectMany(n => n.Nodes.Cast<TreeNode>().Concat(new[] { n })).Single(n => n.Text == name);

                // The first reload only sets a baseline; after Core is unchecked, the second
                // reload must keep Core unchecked and App checked.
                reload.PerformClick();
                node("Core").Checked = false;
                reload.PerformClick();

                Assert.False(node("Core").Checked);
                Assert.True(node("App").Checked);

                // The same solution loaded into the tree again keeps one solution node, and its
                // assemblies folder is shown under it.
                var sln = new SlnFileParser().Parse(Sample.SlnName);
                var projects = (Controls.SolutionInfoTreeView) tree;
                projects.AddSolutionInfo(sln);
                projects.AddSolutionInfo(sln);
                projects.DisplayAssemblies();
                Assert.Contains("Referenced Assemblies", tree.Nodes.Cast<TreeNode>().Single().Nodes.Cast<TreeNode>().Select(n => n.Text));
            });
        }

        [Fact]
        public void Analyze_LogsProgressFillsTreeAndDrawsChart()
        {
            Ui.Run(form =>
            {
                form.Analyze();

                string log = form.Get<RichTextBox>("edLog").Text;
                Assert.Contains("parsing ", log);
                Assert.Contains("done", log);
                // Progress shows parsing and done messages, and no # characters reach the log.
                Assert.DoesNotContain("#", log);
                var assemblies = form.Get<TreeView>("tvProjects").Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text == "Referenced Assemblies");
                // Foo appears twice because two folders each hold a Foo.dll; the names come in
                // sorted order.
                Assert.Equal(new[] { "Foo", "Foo", "System", "System.Xml" }, assemblies.Nodes.Cast<TreeNode>().Select(n => n.Text));
                // Util's vbproj makes the summary include a Projects (VB.Net) heading.
                Assert.Contains("Projects (VB.Net)", form.Get<RichTextBox>("edItemAnalysis").Text);
                var chart = form.Get<PictureBox>("imgChart");
                Assert.True(chart.Image.Width > 100);
                // The PNG button is enabled once a chart has been drawn.
                Assert.True(form.Get<Button>("btnMakePng").Enabled);

                // Two projects with one GUID make the dependency calculation throw: the error is
                // logged, no chart is drawn, and Analyze can be run again.
                form.Call("Open", Sample.Dir("SameGuid.sln"));
                form.Get<Button>("btnAnalyze").PerformClick();
                // The button starts the run, and the tree becoming enabled again marks its end, so
                // the log is only read after that.
                Ui.WaitFor(() => form.Get<TreeView>("tvProjects").Enabled);
                Assert.Contains("Error: ", form.Get<RichTextBox>("edLog").Text);
                // After the failure the chart image is one pixel wide.
                Assert.Equal(1, chart.Image.Width);
                Assert.True(form.Get<Button>("btnAnalyze").Enabled);
            });
        }

        [Fact]
        public void Summary_SelectedProjectShowsItsReferences()
        {
            Ui.Run(form =>
            {
                form.Analyze();
                var tree = form.Get<TreeView>("tvProjects");

                // App sits under the Apps folder node; with folder display on, the summary names
                // it Apps/App and its reference to Core as Libs/Core.
                tree.SelectedNode = tree.Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text == "Apps").Nodes[0];
                form.Get<CheckBox>("chkDisplaySlnFolders").Checked = true;

                string text = form.Get<RichTextBox>("edItemAnalysis").Text;
                Assert.StartsWith("Apps/App", text);
                Assert.Contains("Referenced Projects", text);
                Assert.Contains("Libs/Core", text);
            });
        }

        [Fact]
        public void Report_FillsListAndTreeInTheOrderRowsCame()
        {
            Ui.Run(form =>
            {
                form.Analyze();
                form.ShowTab("TabPageAnalysis");
                var ddl = form.Get<ComboBox>("ddlAnalysisOption");
                var list = form.Get<ListView>("lvAnalysis");

                ddl.SelectedItem = ddl.Items.Cast<object>().Single(o => o.ToString() == "Duplicate Project Files");

                // Duplicate Project Files sets File and Project columns; list rows keep the
                // analyzer's order, Core then Util, and the tree groups both projects under its
                // one file node.
                Assert.Equal(new[] { "File", "Project" }, list.Columns.Cast<ColumnHeader>().Select(c => c.Text));
                Assert.Equal(new[] { "Core", "Util" }, list.Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text));
                var file = form.Get<TreeView>("tvAnalysis").Nodes.Cast<TreeNode>().Single();
                Assert.Equal(new[] { "Core", "Util" }, file.Nodes.Cast<TreeNode>().Select(n => n.Text));

                ddl.SelectedItem = ddl.Items.Cast<object>().Single(o => o.ToString() == "Project Files");

                // The Project Files list must show the analyzer's own rows for the sample,
                // compared as sample-relative paths with null turned into empty text; 17 rows in
                // all.
                var expected = Sample.Report(new ListProjectFilesAnalyzer(), Sample.Analyzed()).Column(1).Select(f => f ?? "");
                Assert.Equal(17, list.Items.Count);
                Assert.Equal(expected, list.Items.Cast<ListViewItem>().Select(i => Sample.Rel(i.SubItems[1].Text)));
            });
        }

        [Fact]
        public void Report_ColumnClickSortsAscendingThenDescending()
        {
            Ui.Run(form =>
            {
                form.Analyze();
                form.ShowTab("TabPageAnalysis");
                var ddl = form.Get<ComboBox>("ddlAnalysisOption");
                ddl.SelectedItem = ddl.Items.Cast<object>().Single(o => o.ToString() == "Module Coupling");
                var list = form.Get<ListView>("lvAnalysis");
                // Reads column i of every list row as text.
                Func<int, string[]> column = i => list.Items.Cast<ListViewItem>().Select(r => r.SubItems[i].Text).ToArray();

                // Ce of App, Core, Foo, Foo, System, System.Xml and Util, compared as text.
                list.Call("OnColumnClick", new ColumnClickEventArgs(1));
                Assert.Equal(new[] { "0", "0", "0", "0", "2", "3", "3" }, column(1));

                // A second click on the same column reverses the order.
                list.Call("OnColumnClick", new ColumnClickEventArgs(1));
                Assert.Equal(new[] { "3", "3", "2", "0", "0", "0", "0" }, column(1));
            });
        }

        [Fact]
        public void Report_CopyPutsTabSeparatedRowsOnClipboard()
        {
            Ui.Run(form =>
            {
                form.Analyze();
                form.ShowTab("TabPageAnalysis");
                var ddl = form.Get<ComboBox>("ddlAnalysisOption");
                ddl.SelectedItem = ddl.Items.Cast<object>().Single(o => o.ToString() == "Web Urls");

                form.Get<Button>("btnCopyAnalysisResult").PerformClick();
                Application.DoEvents();

                string nl = Environment.NewLine;
                // Copied text is the report name and solution path, then the headers, then each
                // row, all tab-separated and each line ended by a newline.
                Assert.Equal("Web Urls\t" + Sample.SlnName + nl + "Project\tURL" + nl + "App\thttp://localhost:8080/app" + nl, Clipboard.GetText());
            });
        }

        [Fact]
        public void Chart_ZoomAndSolutionFolderOptions()
        {
            Ui.Run(form =>
            {
                form.Analyze();
                form.ShowTab("TabPageChart");
                var chart = form.Get<PictureBox>("imgChart");
                var size = chart.Image.Size;
                var zoom = form.Get<ComboBox>("ddlZoomFactor");

                form.Get<RadioButton>("rbZoomFactor").Checked = true;
                zoom.SelectedItem = zoom.Items.Cast<object>().Single(o => o.ToString() == "50%");
                // At a fixed 50% zoom the picture box is half the image size, and the panel's
                // scroll area follows it.
                Assert.Equal(new Size(size.Width / 2, size.Height / 2), chart.Size);
                Assert.Equal(chart.Size, form.Get<Panel>("paImage").AutoScrollMinSize);

                var before = chart.Image;
                form.Get<CheckBox>("chkInclSlnFolders").Checked = true;
                // Including solution folders redraws the chart into a new Image object.
                Assert.NotSame(before, chart.Image);
                // Drawing anew goes back to 100%.
                Assert.Equal("100%", zoom.SelectedItem.ToString());

                form.Get<CheckBox>("chkDispSlnFolders").Checked = true;
                // With folders displayed the chart comes out lower than the first one drawn.
                Assert.True(chart.Image.Height < size.Height);
            });
        }

        [Fact]
        public void About_ShowsProductAndVersionAndOkCloses()
        {
            Ui.Run(form =>
            {
                // The About box is shown owned by the main window; its label holds the product
                // version, and OK hides it.
                using (var about = new AboutBox1())
                {
                    about.Show(form);
                    Assert.Equal(dbscriptlib.Configuration.ProductVersion, about.Get<Label>("lbProductVersion").Text);
                    Assert.StartsWith("VS Solution Dependency Visualizer 1.0.0", about.Get<Label>("lbProductVersion").Text);

                    about.Get<Button>("btnOK").PerformClick();
                    Assert.False(about.Visible);
                }
            });
        }
    }
}
