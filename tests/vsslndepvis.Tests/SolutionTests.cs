/*
 * Tests for reading a solution file, analysing its projects and printing summaries, all run
 * against the sample solution that Sample supplies. Parsing alone leaves the solution Loaded,
 * while Sample.Analyzed returns a Calculated solution whose references, assemblies and files the
 * later tests check. The summary tests capture output through a recording printer and compare the
 * bold headings in order, so any change in heading order or wording makes them fail.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit;

namespace vsslndepvis.Tests
{
    public class SolutionTests
    {
        /// <summary>
        /// Records output: every line goes into Text in order, and bold lines are also kept in
        /// Bold, so tests can check headings apart from body text.
        /// </summary>
        class Printer : IPrettyPrinter
        {
            public List<string> Bold = new List<string>();
            public string Text = "";
            public void AppendBoldLine(string line) { Bold.Add(line); Text += line + "\n"; }
            public void AppendLine() { Text += "\n"; }
            public void AppendLine(string line) { Text += line + "\n"; }
        }

        [Fact]
        public void Open_ReadsProjectsKindsNestingAndSolutionItems()
        {
            // Parse only reads the solution file; references, assemblies and project files come
            // from the analysis step used in the later tests.
            var sln = new SlnFileParser().Parse(Sample.SlnName);

            Assert.Equal(SlnState.Loaded, sln.SlnState);
            Assert.Equal(ProjectInfoType.CsProj, sln.Project("App").ProjectInfoType);
            Assert.Equal(ProjectInfoType.VbProj, sln.Project("Util").ProjectInfoType);
            Assert.Equal(ProjectInfoType.Unknown, sln.Project("Db").ProjectInfoType);
            Assert.Equal(ProjectInfoType.SolutionFolder, sln.Project("Libs").ProjectInfoType);
            Assert.Equal(ProjectInfoType.SolutionFolder, sln.Project("Solution Items").ProjectInfoType);
            Assert.Equal(new[] { "readme.txt" }, sln.Project("Solution Items").Files);
            Assert.Same(sln.Project("Libs"), sln.Project("Core").Parent);
            // With true, the project name is prefixed by its solution folder path, joined with a
            // slash.
            Assert.Equal("Apps/App", sln.Project("App").GetNameInSolution(true));
            Assert.True(sln.HasSolutionFolders);
            // Db is nested under itself in the file: that entry is ignored.
            Assert.Equal(3, sln.NestedProjects.Count);
            Assert.Null(sln.Project("Db").Parent);
            // FullFilename must point at a real file on disk, so this relies on the sample project
            // files being present.
            Assert.True(File.Exists(sln.Project("Core").FullFilename));
        }

        [Fact]
        public void Open_MissingFileGivesStateNone()
        {
            // A missing file yields state None and an empty project list rather than an exception.
            var sln = new SlnFileParser().Parse(Sample.Dir("Missing.sln"));

            Assert.Equal(SlnState.None, sln.SlnState);
            Assert.Empty(sln.Projects);
        }

        [Fact]
        public void Analyze_ReadsReferencesAssembliesFilesAndUrl()
        {
            var log = new List<string>();
            var sln = Sample.Analyzed(log: log);

            Assert.Equal(SlnState.Calculated, sln.SlnState);
            // Each reference is flattened to "Referring>Referred", so the cycle between Core and
            // Util shows up as two separate entries.
            var refs = sln.References.Select(r => r.Referring.Name + ">" + r.Referred.Name).ToList();
            Assert.Contains("App>Core", refs);
            Assert.Contains("App>Util", refs);
            Assert.Contains("Core>Util", refs);
            Assert.Contains("Util>Core", refs);
            Assert.Contains("Core>System.Xml", refs);
            // Assembly marks file-based assemblies, while GacAssembly marks ones referenced by
            // name only.
            Assert.Equal(2, sln.Assemblies.Count(a => a.ProjectInfoType == ProjectInfoType.Assembly));
            Assert.Equal(new[] { "System", "System.Xml" }, sln.Assemblies.Where(a => a.ProjectInfoType == ProjectInfoType.GacAssembly).Select(a => a.Name).OrderBy(n => n));
            Assert.Contains(@"Sub\Helper.cs", sln.Project("Core").Files);
            Assert.Equal("http://localhost:8080/app", sln.Project("App").Url);
            // The log callback receives progress messages: "parsing ..." lines during the run,
            // then "done" as the last entry.
            Assert.Contains(log, s => s.StartsWith("parsing "));
            Assert.Equal("done", log.Last());
        }

        [Fact]
        public void Analyze_LoadOptionsLimitWhatIsRead()
        {
            // Reads GAC references but skips file assemblies and project file lists.
            var sln = Sample.Analyzed(assemblies: false, gac: true, files: false);

            Assert.All(sln.Assemblies, a => Assert.Equal(ProjectInfoType.GacAssembly, a.ProjectInfoType));
            // Without HintPath handling, Foo is read as a GAC name.
            Assert.Contains(sln.Assemblies, a => a.Name == "Foo");
            Assert.False(sln.Project("Core").HasFiles);
        }

        [Fact]
        public void Summary_SolutionListsProjectsByKindAndAssemblies()
        {
            var sln = Sample.Analyzed();
            var p = new Printer();

            sln.DisplayInfo(p, false);

            // The solution name comes first, then one heading per project kind found, then the two
            // assembly lists; the unknown-kind Db and the solution folders add no heading.
            Assert.Equal(new[] { Sample.SlnName, "Projects (C#)", "Projects (VB.Net)", "Referenced Assemblies", "Referenced GAC Assemblies" }, p.Bold);
            Assert.Contains("System.Xml", p.Text);
        }

        [Fact]
        public void Summary_ProjectListsReferencesBothWaysOrNone()
        {
            var sln = Sample.Analyzed();
            var p = new Printer();

            sln.Project("Core").DisplayInfo(p, sln, true);

            // Core refers to Util and is referred to by App and Util, so both the referenced and
            // the referencing lists appear.
            Assert.Equal(new[] { "Libs/Core", "Referenced Projects", "Referencing Projects", "Referenced Assemblies", "Referenced GAC Assemblies" }, p.Bold);
            Assert.Contains("Apps/App", p.Text);

            p = new Printer();
            // Db has no references, so its summary shows a single message instead of the lists.
            sln.Project("Db").DisplayInfo(p, sln, false);
            Assert.Contains("No references found", p.Text);
        }
    }
}
