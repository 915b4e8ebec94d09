namespace vsslndepvis
{
    partial class FormMain
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.edFilename = new System.Windows.Forms.TextBox();
            this.btnOpen = new System.Windows.Forms.Button();
            this.btnExplore = new System.Windows.Forms.Button();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.btnReload = new System.Windows.Forms.Button();
            this.bgwAnalyze = new System.ComponentModel.BackgroundWorker();
            this.SplitContainerMain = new System.Windows.Forms.SplitContainer();
            this.panel1 = new System.Windows.Forms.Panel();
            this.chkIncludeFilesInProjects = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.chkIncludeGACAssemblies = new System.Windows.Forms.CheckBox();
            this.chkIncludeAssemblies = new System.Windows.Forms.CheckBox();
            this.btnAnalyze = new System.Windows.Forms.Button();
            this.TabControlMain = new System.Windows.Forms.TabControl();
            this.TabPageSummary = new System.Windows.Forms.TabPage();
            this.panel2 = new System.Windows.Forms.Panel();
            this.chkDisplaySlnFolders = new System.Windows.Forms.CheckBox();
            this.edItemAnalysis = new System.Windows.Forms.RichTextBox();
            this.TabPageAnalysis = new System.Windows.Forms.TabPage();
            this.TabControlAnalysis = new System.Windows.Forms.TabControl();
            this.TabPageAnalysisList = new System.Windows.Forms.TabPage();
            this.lvAnalysis = new System.Windows.Forms.ListView();
            this.TabPageAnalysisTree = new System.Windows.Forms.TabPage();
            this.tvAnalysis = new System.Windows.Forms.TreeView();
            this.panel4 = new System.Windows.Forms.Panel();
            this.btnCopyAnalysisResult = new System.Windows.Forms.Button();
            this.ddlAnalysisOption = new System.Windows.Forms.ComboBox();
            this.TabPageChart = new System.Windows.Forms.TabPage();
            this.TabPageLog = new System.Windows.Forms.TabPage();
            this.edLog = new System.Windows.Forms.RichTextBox();
            this.linkLabel2 = new System.Windows.Forms.LinkLabel();
            this.tvProjects = new vsslndepvis.Controls.SolutionInfoTreeView();
            this.DependencyChart = new vsslndepvis.Controls.DependencyChart();
            this.panel3 = new System.Windows.Forms.Panel();
            this.lbHelp = new System.Windows.Forms.Label();
            this.SplitContainerMain.Panel1.SuspendLayout();
            this.SplitContainerMain.Panel2.SuspendLayout();
            this.SplitContainerMain.SuspendLayout();
            this.panel1.SuspendLayout();
            this.TabControlMain.SuspendLayout();
            this.TabPageSummary.SuspendLayout();
            this.panel2.SuspendLayout();
            this.TabPageAnalysis.SuspendLayout();
            this.TabControlAnalysis.SuspendLayout();
            this.TabPageAnalysisList.SuspendLayout();
            this.TabPageAnalysisTree.SuspendLayout();
            this.panel4.SuspendLayout();
            this.TabPageChart.SuspendLayout();
            this.TabPageLog.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.DefaultExt = "sln";
            this.openFileDialog1.Filter = "Solution Files (*.sln)|*.sln|All Files (*.*)|*.*";
            this.openFileDialog1.Title = "Open Solution";
            // 
            // edFilename
            // 
            this.edFilename.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.edFilename.Location = new System.Drawing.Point(15, 40);
            this.edFilename.Name = "edFilename";
            this.edFilename.ReadOnly = true;
            this.edFilename.Size = new System.Drawing.Size(655, 20);
            this.edFilename.TabIndex = 4;
            // 
            // btnOpen
            // 
            this.btnOpen.Location = new System.Drawing.Point(15, 11);
            this.btnOpen.Name = "btnOpen";
            this.btnOpen.Size = new System.Drawing.Size(75, 23);
            this.btnOpen.TabIndex = 1;
            this.btnOpen.Text = "Open...";
            this.btnOpen.UseVisualStyleBackColor = true;
            this.btnOpen.Click += new System.EventHandler(this.btnOpen_Click);
            // 
            // btnExplore
            // 
            this.btnExplore.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnExplore.Location = new System.Drawing.Point(757, 38);
            this.btnExplore.Name = "btnExplore";
            this.btnExplore.Size = new System.Drawing.Size(75, 23);
            this.btnExplore.TabIndex = 6;
            this.btnExplore.Text = "Explore";
            this.btnExplore.UseVisualStyleBackColor = true;
            this.btnExplore.Click += new System.EventHandler(this.btnExplore_Click);
            // 
            // linkLabel1
            // 
            this.linkLabel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.Location = new System.Drawing.Point(794, 16);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(35, 13);
            this.linkLabel1.TabIndex = 3;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "About";
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // btnReload
            // 
            this.btnReload.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnReload.Location = new System.Drawing.Point(676, 38);
            this.btnReload.Name = "btnReload";
            this.btnReload.Size = new System.Drawing.Size(75, 23);
            this.btnReload.TabIndex = 5;
            this.btnReload.Text = "Reload";
            this.btnReload.UseVisualStyleBackColor = true;
            this.btnReload.Click += new System.EventHandler(this.btnReload_Click);
            // 
            // bgwAnalyze
            // 
            this.bgwAnalyze.WorkerReportsProgress = true;
            this.bgwAnalyze.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwAnalyze_DoWork);
            this.bgwAnalyze.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bgwAnalyze_ProgressChanged);
            this.bgwAnalyze.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwAnalyze_RunWorkerCompleted);
            // 
            // SplitContainerMain
            // 
            this.SplitContainerMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.SplitContainerMain.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.SplitContainerMain.Location = new System.Drawing.Point(15, 67);
            this.SplitContainerMain.Margin = new System.Windows.Forms.Padding(0);
            this.SplitContainerMain.Name = "SplitContainerMain";
            // 
            // SplitContainerMain.Panel1
            // 
            this.SplitContainerMain.Panel1.Controls.Add(this.tvProjects);
            this.SplitContainerMain.Panel1.Controls.Add(this.panel1);
            // 
            // SplitContainerMain.Panel2
            // 
            this.SplitContainerMain.Panel2.Controls.Add(this.TabControlMain);
            this.SplitContainerMain.Size = new System.Drawing.Size(817, 434);
            this.SplitContainerMain.SplitterDistance = 288;
            this.SplitContainerMain.TabIndex = 7;
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.panel1.Controls.Add(this.chkIncludeFilesInProjects);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.chkIncludeGACAssemblies);
            this.panel1.Controls.Add(this.chkIncludeAssemblies);
            this.panel1.Controls.Add(this.btnAnalyze);
            this.panel1.Location = new System.Drawing.Point(3, 369);
            this.panel1.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(240, 62);
            this.panel1.TabIndex = 5;
            // 
            // chkIncludeFilesInProjects
            // 
            this.chkIncludeFilesInProjects.AutoSize = true;
            this.chkIncludeFilesInProjects.Location = new System.Drawing.Point(95, 39);
            this.chkIncludeFilesInProjects.Name = "chkIncludeFilesInProjects";
            this.chkIncludeFilesInProjects.Size = new System.Drawing.Size(137, 17);
            this.chkIncludeFilesInProjects.TabIndex = 22;
            this.chkIncludeFilesInProjects.Text = "Include Files in Projects";
            this.chkIncludeFilesInProjects.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(-3, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(101, 13);
            this.label2.TabIndex = 21;
            this.label2.Text = "Include Referenced";
            // 
            // chkIncludeGACAssemblies
            // 
            this.chkIncludeGACAssemblies.AutoSize = true;
            this.chkIncludeGACAssemblies.Location = new System.Drawing.Point(95, 16);
            this.chkIncludeGACAssemblies.Name = "chkIncludeGACAssemblies";
            this.chkIncludeGACAssemblies.Size = new System.Drawing.Size(103, 17);
            this.chkIncludeGACAssemblies.TabIndex = 16;
            this.chkIncludeGACAssemblies.Text = "GAC Assemblies";
            this.chkIncludeGACAssemblies.UseVisualStyleBackColor = true;
            // 
            // chkIncludeAssemblies
            // 
            this.chkIncludeAssemblies.AutoSize = true;
            this.chkIncludeAssemblies.Location = new System.Drawing.Point(0, 16);
            this.chkIncludeAssemblies.Name = "chkIncludeAssemblies";
            this.chkIncludeAssemblies.Size = new System.Drawing.Size(78, 17);
            this.chkIncludeAssemblies.TabIndex = 15;
            this.chkIncludeAssemblies.Text = "Assemblies";
            this.chkIncludeAssemblies.UseVisualStyleBackColor = true;
            // 
            // btnAnalyze
            // 
            this.btnAnalyze.Location = new System.Drawing.Point(0, 35);
            this.btnAnalyze.Name = "btnAnalyze";
            this.btnAnalyze.Size = new System.Drawing.Size(83, 23);
            this.btnAnalyze.TabIndex = 3;
            this.btnAnalyze.Text = "Analyze";
            this.btnAnalyze.UseVisualStyleBackColor = true;
            this.btnAnalyze.Click += new System.EventHandler(this.btnAnalyze_Click);
            // 
            // TabControlMain
            // 
            this.TabControlMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.TabControlMain.Controls.Add(this.TabPageSummary);
            this.TabControlMain.Controls.Add(this.TabPageAnalysis);
            this.TabControlMain.Controls.Add(this.TabPageChart);
            this.TabControlMain.Controls.Add(this.TabPageLog);
            this.TabControlMain.Location = new System.Drawing.Point(3, 3);
            this.TabControlMain.Margin = new System.Windows.Forms.Padding(0);
            this.TabControlMain.Name = "TabControlMain";
            this.TabControlMain.SelectedIndex = 0;
            this.TabControlMain.Size = new System.Drawing.Size(519, 428);
            this.TabControlMain.TabIndex = 0;
            // 
            // TabPageSummary
            // 
            this.TabPageSummary.Controls.Add(this.panel2);
            this.TabPageSummary.Controls.Add(this.edItemAnalysis);
            this.TabPageSummary.Location = new System.Drawing.Point(4, 22);
            this.TabPageSummary.Name = "TabPageSummary";
            this.TabPageSummary.Padding = new System.Windows.Forms.Padding(3);
            this.TabPageSummary.Size = new System.Drawing.Size(511, 402);
            this.TabPageSummary.TabIndex = 0;
            this.TabPageSummary.Text = "Text Summary";
            this.TabPageSummary.UseVisualStyleBackColor = true;
            // 
            // panel2
            // 
            this.panel2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.panel2.Controls.Add(this.chkDisplaySlnFolders);
            this.panel2.Location = new System.Drawing.Point(3, 376);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(263, 23);
            this.panel2.TabIndex = 12;
            // 
            // chkDisplaySlnFolders
            // 
            this.chkDisplaySlnFolders.AutoSize = true;
            this.chkDisplaySlnFolders.Location = new System.Drawing.Point(3, 4);
            this.chkDisplaySlnFolders.Name = "chkDisplaySlnFolders";
            this.chkDisplaySlnFolders.Size = new System.Drawing.Size(158, 17);
            this.chkDisplaySlnFolders.TabIndex = 11;
            this.chkDisplaySlnFolders.Text = "Display Solution Folder Path";
            this.chkDisplaySlnFolders.UseVisualStyleBackColor = true;
            this.chkDisplaySlnFolders.CheckedChanged += new System.EventHandler(this.chkDisplaySlnFolders_CheckedChanged);
            // 
            // edItemAnalysis
            // 
            this.edItemAnalysis.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.edItemAnalysis.BackColor = System.Drawing.SystemColors.Window;
            this.edItemAnalysis.Location = new System.Drawing.Point(3, 3);
            this.edItemAnalysis.Name = "edItemAnalysis";
            this.edItemAnalysis.ReadOnly = true;
            this.edItemAnalysis.Size = new System.Drawing.Size(502, 367);
            this.edItemAnalysis.TabIndex = 8;
            this.edItemAnalysis.Text = "";
            // 
            // TabPageAnalysis
            // 
            this.TabPageAnalysis.Controls.Add(this.TabControlAnalysis);
            this.TabPageAnalysis.Controls.Add(this.panel4);
            this.TabPageAnalysis.Location = new System.Drawing.Point(4, 22);
            this.TabPageAnalysis.Name = "TabPageAnalysis";
            this.TabPageAnalysis.Padding = new System.Windows.Forms.Padding(3);
            this.TabPageAnalysis.Size = new System.Drawing.Size(511, 402);
            this.TabPageAnalysis.TabIndex = 1;
            this.TabPageAnalysis.Text = "Analysis";
            this.TabPageAnalysis.UseVisualStyleBackColor = true;
            // 
            // TabControlAnalysis
            // 
            this.TabControlAnalysis.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.TabControlAnalysis.Controls.Add(this.TabPageAnalysisList);
            this.TabControlAnalysis.Controls.Add(this.TabPageAnalysisTree);
            this.TabControlAnalysis.Location = new System.Drawing.Point(4, 33);
            this.TabControlAnalysis.Name = "TabControlAnalysis";
            this.TabControlAnalysis.SelectedIndex = 0;
            this.TabControlAnalysis.Size = new System.Drawing.Size(504, 363);
            this.TabControlAnalysis.TabIndex = 4;
            // 
            // TabPageAnalysisList
            // 
            this.TabPageAnalysisList.Controls.Add(this.lvAnalysis);
            this.TabPageAnalysisList.Location = new System.Drawing.Point(4, 22);
            this.TabPageAnalysisList.Name = "TabPageAnalysisList";
            this.TabPageAnalysisList.Padding = new System.Windows.Forms.Padding(3);
            this.TabPageAnalysisList.Size = new System.Drawing.Size(496, 337);
            this.TabPageAnalysisList.TabIndex = 0;
            this.TabPageAnalysisList.Text = "List";
            this.TabPageAnalysisList.UseVisualStyleBackColor = true;
            // 
            // lvAnalysis
            // 
            this.lvAnalysis.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lvAnalysis.FullRowSelect = true;
            this.lvAnalysis.GridLines = true;
            this.lvAnalysis.Location = new System.Drawing.Point(6, 6);
            this.lvAnalysis.Name = "lvAnalysis";
            this.lvAnalysis.Size = new System.Drawing.Size(484, 325);
            this.lvAnalysis.TabIndex = 3;
            this.lvAnalysis.UseCompatibleStateImageBehavior = false;
            this.lvAnalysis.View = System.Windows.Forms.View.Details;
            this.lvAnalysis.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lvAnalysis_ColumnClick);
            // 
            // TabPageAnalysisTree
            // 
            this.TabPageAnalysisTree.Controls.Add(this.tvAnalysis);
            this.TabPageAnalysisTree.Location = new System.Drawing.Point(4, 22);
            this.TabPageAnalysisTree.Name = "TabPageAnalysisTree";
            this.TabPageAnalysisTree.Padding = new System.Windows.Forms.Padding(3);
            this.TabPageAnalysisTree.Size = new System.Drawing.Size(496, 337);
            this.TabPageAnalysisTree.TabIndex = 1;
            this.TabPageAnalysisTree.Text = "Tree";
            this.TabPageAnalysisTree.UseVisualStyleBackColor = true;
            // 
            // tvAnalysis
            // 
            this.tvAnalysis.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.tvAnalysis.Location = new System.Drawing.Point(6, 6);
            this.tvAnalysis.Name = "tvAnalysis";
            this.tvAnalysis.Size = new System.Drawing.Size(484, 330);
            this.tvAnalysis.TabIndex = 2;
            // 
            // panel4
            // 
            this.panel4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.panel4.Controls.Add(this.panel3);
            this.panel4.Controls.Add(this.btnCopyAnalysisResult);
            this.panel4.Controls.Add(this.ddlAnalysisOption);
            this.panel4.Location = new System.Drawing.Point(4, 3);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(504, 29);
            this.panel4.TabIndex = 0;
            // 
            // btnCopyAnalysisResult
            // 
            this.btnCopyAnalysisResult.Enabled = false;
            this.btnCopyAnalysisResult.Location = new System.Drawing.Point(333, 1);
            this.btnCopyAnalysisResult.Name = "btnCopyAnalysisResult";
            this.btnCopyAnalysisResult.Size = new System.Drawing.Size(75, 23);
            this.btnCopyAnalysisResult.TabIndex = 1;
            this.btnCopyAnalysisResult.Text = "Copy";
            this.btnCopyAnalysisResult.UseVisualStyleBackColor = true;
            this.btnCopyAnalysisResult.Click += new System.EventHandler(this.btnCopyAnalysisResult_Click);
            // 
            // ddlAnalysisOption
            // 
            this.ddlAnalysisOption.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ddlAnalysisOption.Enabled = false;
            this.ddlAnalysisOption.FormattingEnabled = true;
            this.ddlAnalysisOption.Location = new System.Drawing.Point(3, 3);
            this.ddlAnalysisOption.Name = "ddlAnalysisOption";
            this.ddlAnalysisOption.Size = new System.Drawing.Size(324, 21);
            this.ddlAnalysisOption.TabIndex = 0;
            this.ddlAnalysisOption.SelectedIndexChanged += new System.EventHandler(this.ddlAnalysisOption_SelectedIndexChanged);
            // 
            // TabPageChart
            // 
            this.TabPageChart.Controls.Add(this.DependencyChart);
            this.TabPageChart.Location = new System.Drawing.Point(4, 22);
            this.TabPageChart.Name = "TabPageChart";
            this.TabPageChart.Padding = new System.Windows.Forms.Padding(3);
            this.TabPageChart.Size = new System.Drawing.Size(511, 402);
            this.TabPageChart.TabIndex = 4;
            this.TabPageChart.Text = "Chart";
            this.TabPageChart.UseVisualStyleBackColor = true;
            // 
            // TabPageLog
            // 
            this.TabPageLog.Controls.Add(this.edLog);
            this.TabPageLog.Location = new System.Drawing.Point(4, 22);
            this.TabPageLog.Name = "TabPageLog";
            this.TabPageLog.Padding = new System.Windows.Forms.Padding(3);
            this.TabPageLog.Size = new System.Drawing.Size(511, 402);
            this.TabPageLog.TabIndex = 3;
            this.TabPageLog.Text = "Log";
            this.TabPageLog.UseVisualStyleBackColor = true;
            // 
            // edLog
            // 
            this.edLog.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.edLog.BackColor = System.Drawing.SystemColors.Window;
            this.edLog.Location = new System.Drawing.Point(3, 3);
            this.edLog.Name = "edLog";
            this.edLog.ReadOnly = true;
            this.edLog.Size = new System.Drawing.Size(502, 393);
            this.edLog.TabIndex = 9;
            this.edLog.Text = "";
            // 
            // linkLabel2
            // 
            this.linkLabel2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.linkLabel2.AutoSize = true;
            this.linkLabel2.Location = new System.Drawing.Point(652, 16);
            this.linkLabel2.Name = "linkLabel2";
            this.linkLabel2.Size = new System.Drawing.Size(136, 13);
            this.linkLabel2.TabIndex = 2;
            this.linkLabel2.TabStop = true;
            this.linkLabel2.Text = "Visual Studio Project Types";
            this.linkLabel2.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel2_LinkClicked);
            // 
            // tvProjects
            // 
            this.tvProjects.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.tvProjects.CheckBoxes = true;
            this.tvProjects.Location = new System.Drawing.Point(3, 3);
            this.tvProjects.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.tvProjects.Name = "tvProjects";
            this.tvProjects.Size = new System.Drawing.Size(282, 360);
            this.tvProjects.TabIndex = 4;
            this.tvProjects.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvProjects_AfterSelect);
            // 
            // DependencyChart
            // 
            this.DependencyChart.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.DependencyChart.Location = new System.Drawing.Point(0, 0);
            this.DependencyChart.Name = "DependencyChart";
            this.DependencyChart.Size = new System.Drawing.Size(511, 402);
            this.DependencyChart.TabIndex = 0;
            // 
            // panel3
            // 
            this.panel3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.panel3.Controls.Add(this.lbHelp);
            this.panel3.Location = new System.Drawing.Point(414, 3);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(86, 23);
            this.panel3.TabIndex = 2;
            // 
            // lbHelp
            // 
            this.lbHelp.AutoSize = true;
            this.lbHelp.Location = new System.Drawing.Point(0, 3);
            this.lbHelp.Name = "lbHelp";
            this.lbHelp.Size = new System.Drawing.Size(0, 13);
            this.lbHelp.TabIndex = 0;
            // 
            // FormMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(844, 513);
            this.Controls.Add(this.linkLabel2);
            this.Controls.Add(this.SplitContainerMain);
            this.Controls.Add(this.btnReload);
            this.Controls.Add(this.linkLabel1);
            this.Controls.Add(this.btnOpen);
            this.Controls.Add(this.edFilename);
            this.Controls.Add(this.btnExplore);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormMain";
            this.Text = "VS Solution Dependency Visualizer";
            this.Load += new System.EventHandler(this.FormMain_Load);
            this.SplitContainerMain.Panel1.ResumeLayout(false);
            this.SplitContainerMain.Panel2.ResumeLayout(false);
            this.SplitContainerMain.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.TabControlMain.ResumeLayout(false);
            this.TabPageSummary.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.TabPageAnalysis.ResumeLayout(false);
            this.TabControlAnalysis.ResumeLayout(false);
            this.TabPageAnalysisList.ResumeLayout(false);
            this.TabPageAnalysisTree.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.TabPageChart.ResumeLayout(false);
            this.TabPageLog.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.TextBox edFilename;
        private System.Windows.Forms.Button btnOpen;
        private System.Windows.Forms.Button btnAnalyze;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.LinkLabel linkLabel1;
        private System.Windows.Forms.Button btnExplore;
        private System.Windows.Forms.RichTextBox edItemAnalysis;
        private System.Windows.Forms.CheckBox chkDisplaySlnFolders;
        private System.Windows.Forms.CheckBox chkIncludeAssemblies;
        private System.Windows.Forms.CheckBox chkIncludeGACAssemblies;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.CheckBox chkIncludeFilesInProjects;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnReload;
        private System.ComponentModel.BackgroundWorker bgwAnalyze;
        private System.Windows.Forms.SplitContainer SplitContainerMain;
        private vsslndepvis.Controls.SolutionInfoTreeView tvProjects;
        private System.Windows.Forms.TabControl TabControlMain;
        private System.Windows.Forms.TabPage TabPageSummary;
        private System.Windows.Forms.TabPage TabPageAnalysis;
        private System.Windows.Forms.TabPage TabPageLog;
        private System.Windows.Forms.RichTextBox edLog;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.ComboBox ddlAnalysisOption;
        private System.Windows.Forms.ListView lvAnalysis;
        private System.Windows.Forms.TreeView tvAnalysis;
        private System.Windows.Forms.TabControl TabControlAnalysis;
        private System.Windows.Forms.TabPage TabPageAnalysisList;
        private System.Windows.Forms.TabPage TabPageAnalysisTree;
        private System.Windows.Forms.Button btnCopyAnalysisResult;
        private System.Windows.Forms.TabPage TabPageChart;
        private vsslndepvis.Controls.DependencyChart DependencyChart;
        private System.Windows.Forms.LinkLabel linkLabel2;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label lbHelp;
    }
}
