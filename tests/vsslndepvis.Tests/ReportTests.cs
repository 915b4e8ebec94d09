/*
 * Runs each ISolutionAnalyzer over the analyzed sample solution and checks the headers and rows it
 * hands to the Collector. Paths come back relative to the sample folder through Column and Rel, so
 * expected values read like Core/Sub or ".".
 */
using System.Linq;
using Xunit;

namespace vsslndepvis.Tests
{
    /// <summary>
    /// Each report through SlnFileParser.Parse, SlnFileAnalyzer.Analyze and the analyzer, with all
    /// load options on, as after Analyze with every box checked.
    /// </summary>
    public class ReportTests
    {
        /// <summary>
        /// xUnit builds a new instance per test, so each test gets its own analyzed sample and
        /// changes to selection stay local.
        /// </summary>
        private readonly SolutionInfo sln = Sample.Analyzed();

        [Fact]
        public void AssemblyAttributes_ColumnsGrowAsNewAttributesAreFound()
        {
            var c = Sample.Report(new ListAssemblyAttributesAnalyzer(), sln);

            // Headers grow as attribute names appear, and a row keeps the header count of its
            // moment: App gives six columns, Core adds ComVisible for seven, Util adds
            // CLSCompliant for eight.
            Assert.Equal(new[] { "Project", "AssemblyTitle", "AssemblyVersion", "AssemblyFileVersion", "AssemblyProduct", "AssemblyCompany", "ComVisible", "CLSCompliant" }, c.Headers);
            Assert.Equal(new[] { "App", "Core", "Util" }, c.Column(0));
            // Quoted values lose their quotes; unquoted ones are kept as written.
            Assert.Equal(new[] { "Core", "Sample Core", "1.2.0.0", null, null, null, "false" }, c.Rows[1]);
            Assert.Equal(new[] { 6, 7, 8 }, c.Rows.Select(r => r.Length));
            // Util's row fills Company and the new CLSCompliant cell.
            Assert.Equal("Sample", c.Rows[2][5]);
            Assert.Equal("True", c.Rows[2][7]);
        }

        [Fact]
        public void Directories_ListsSolutionProjectAndFileFoldersOnce()
        {
            var c = Sample.Report(new ListDirectoriesAnalyzer(), sln);

            Assert.Equal(new[] { "Directory" }, c.Headers);
            // Folders of the solution, its projects and their files, each once and sorted; the
            // solution folder itself reads ".".
            Assert.Equal(new[] { ".", "App", "Core", "Core/Properties", "Core/Sub", "Shared", "Util", "Util/My Project" }, c.Column(0));
        }

        [Fact]
        public void Files_ListsEveryFileOnceSorted()
        {
            var c = Sample.Report(new ListFilesAnalyzer(), sln);

            Assert.Equal(new[] { "File" }, c.Headers);
            // Twelve distinct files; shared.txt belongs to two projects yet counts once.
            Assert.Equal(12, c.Rows.Count);
            Assert.Equal(1, c.Column(0).Count(f => f == "Shared/shared.txt"));
            Assert.Contains("Sample.sln", c.Column(0));
            Assert.Contains("Util/Util.vbproj", c.Column(0));
        }

        [Fact]
        public void ModuleCoupling_GivesFiguresAndHelpText()
        {
            var c = Sample.Report(new ListModuleCouplingAnalyzer(), sln);

            Assert.StartsWith("Ce: Efferent Coupling", c.Help);
            Assert.Equal(new[] { "Project", "Independence (Ce)", "Responsibility (Ca)", "Instability", "Coupling" }, c.Headers);
            // Core refers to Util, Foo and System.Xml; App and Util refer to Core.
            Assert.Equal(new[] { "Core", "3", "2", "60.0000", "80.0000" }, c.Rows.Single(r => r[0] == "Core"));
        }

        [Fact]
        public void ModuleCoupling_NoReferencesEitherWayLeavesFiguresEmpty()
        {
            var lone = new SlnFileParser().Parse(Sample.SlnName);
            // Only App is selected, so its references to Core and Util are not counted: Ce and Ca
            // are both 0, and the two ratios, which would divide by zero, come out as empty
            // strings.
            lone.Project("App").Selected = true;
            new SlnFileAnalyzer().Analyze(lone, new LoadOptions(), new DisplayOptions { Display = s => { } });

            var c = Sample.Report(new ListModuleCouplingAnalyzer(), lone);

            Assert.Equal(new[] { "App", "0", "0", "", "" }, c.Rows.Single());
        }

        [Fact]
        public void ProjectDirectories_ListsEachProjectsFolders()
        {
            var c = Sample.Report(new ListProjectDirectoriesAnalyzer(), sln);

            Assert.Equal(new[] { "Project", "Directory" }, c.Headers);
            // Rows follow the solution and then each project; Core and Util both list Shared
            // because each holds shared.txt.
            Assert.Equal(new[] { "Sample.sln", "App", "Core", "Core", "Core", "Core", "Util", "Util", "Util" }, c.Column(0));
            Assert.Equal(new[] { ".", "App", "Core", "Core/Properties", "Core/Sub", "Shared", "Util", "Shared", "Util/My Project" }, c.Column(1));
        }

        [Fact]
        public void ProjectFiles_ListsSolutionThenEachProjectWithItsFiles()
        {
            var c = Sample.Report(new ListProjectFilesAnalyzer(), sln);

            Assert.Equal(new[] { "Project", "File" }, c.Headers);
            // The solution's own row names the .sln in both columns.
            Assert.Equal(new[] { "Sample.sln", "Sample.sln" }, c.Rows[0].Select(Sample.Rel));
            // App's rows begin with its project file, then its other files.
            Assert.Equal(new[] { "App/App.csproj", "App/app.config", "App/Service1.asmx.cs" }, c.Rows.Where(r => r[0] == "App").Select(r => Sample.Rel(r[1])));
            Assert.Equal(5, c.Rows.Count(r => r[0] == "Core"));
        }

        [Fact]
        public void DuplicateProjectFiles_ListsFileSharedByTwoProjects()
        {
            var c = Sample.Report(new ListDuplicateProjectFilesAnalyzer(), sln);

            Assert.Equal(new[] { "File", "Project" }, c.Headers);
            // One row per owning project of the shared file.
            Assert.Equal(new[] { "Shared/shared.txt", "Shared/shared.txt" }, c.Column(0));
            Assert.Equal(new[] { "Core", "Util" }, c.Column(1));
        }

        [Fact]
        public void ProjectsProperties_ListsFivePropertiesAndLeavesMissingOnesEmpty()
        {
            var c = Sample.Report(new ListProjectsPropertiesAnalyzer(), sln);

            Assert.Equal(new[] { "Project", "AssemblyName", "RootNamespace", "OutputType", "TargetFrameworkVersion", "Platform" }, c.Headers);
            Assert.Equal(new[] { "App", "Core", "Util" }, c.Column(0));
            Assert.Equal(new[] { "Core", "Sample.Core", "Sample.Core", "Library", "v4.0", "AnyCPU" }, c.Rows[1]);
            // Util has no Platform property, so its cell is an empty string, not null.
            Assert.Equal(new[] { "Util", "Sample.Util", "Sample.Util", "Library", "v3.5", "" }, c.Rows[2]);
        }

        [Fact]
        public void Namespaces_ListsCSharpAndVbNamespaces()
        {
            var c = Sample.Report(new ListProjectNamespacesAnalyzer(), sln);

            Assert.Equal(new[] { "Project", "Namespace" }, c.Headers);
            Assert.Equal(new[] { "Core", "Core", "Util" }, c.Column(0));
            // Core's two namespaces come from Class1 and Helper; Util's comes from its VB project.
            Assert.Equal(new[] { "Sample.Core", "Sample.Core.Sub", "Sample.Util" }, c.Column(1));
        }

        [Fact]
        public void WebServiceUrls_ListsAsmxAndConfigBaseAddresses()
        {
            var c = Sample.Report(new ListWebServiceUrlsAnalyzer(), sln);

            Assert.Equal(new[] { "Project", "URL" }, c.Headers);
            // App has both configs: only app.config is read. Core has only web.config.
            Assert.Equal(new[] { "App", "App", "Core" }, c.Column(0));
            // App's asmx URL first, then its app.config address, then Core's web.config address.
            Assert.Equal(new[] { "http://localhost:8080/app/Service1.asmx", "http://localhost:8000/App", "http://localhost:8002/Core" }, c.Column(1));
        }

        [Fact]
        public void WebUrls_ListsProjectsWithDevelopmentServerUrl()
        {
            var c = Sample.Report(new ListWebUrlsAnalyzer(), sln);

            // Only App has a development server URL.
            Assert.Equal(new[] { "App", "http://localhost:8080/app" }, c.Rows.Single());
        }

        [Fact]
        public void InvalidProjectReferenceGuids_ListsReferenceWithWrongGuid()
        {
            var c = Sample.Report(new ListInvalidProjectReferenceGuidsAnalyzer(), sln);

            Assert.Equal(new[] { "Project", "Referenced Project", "Referenced Guid", "Actual Guid" }, c.Headers);
            var row = c.Rows.Single();
            // App's reference to Util records a GUID that differs from Util's actual one.
            Assert.Equal(new[] { "App/App.csproj", "Util/Util.vbproj", "99999999-0000-0000-0000-000000000003", "11111111-0000-0000-0000-000000000003" }, row.Select(Sample.Rel));
        }

        [Fact]
        public void ReferencedAssemblies_ListsFileAndGacAssemblies()
        {
            var c = Sample.Report(new ListReferencedAssembliesAnalyzer(), sln);

            Assert.Equal(new[] { "Assembly", "Path" }, c.Headers);
            // Sorted by name; the two Foo rows differ only by folder, so their paths are compared
            // in sorted order.
            Assert.Equal(new[] { "Foo", "Foo", "System", "System.Xml" }, c.Column(0));
            Assert.Equal(new[] { "lib/one/Foo.dll", "lib/two/Foo.dll" }, c.Column(1).Take(2).OrderBy(p => p));
        }

        [Fact]
        public void DuplicateAssemblies_ListsSameNameInTwoFolders()
        {
            var c = Sample.Report(new ListDuplicateAssembliesAnalyzer(), sln);

            Assert.Equal(new[] { "Foo", "Foo" }, c.Column(0));
            // Same name Foo, two different folders.
            Assert.Equal(new[] { "lib/one/Foo.dll", "lib/two/Foo.dll" }, c.Column(1).OrderBy(p => p));
        }

        [Fact]
        public void MissingReferencedAssemblies_ListsOnlyFileAssemblyNotOnDisk()
        {
            var c = Sample.Report(new ListMissingReferencedAssembliesAnalyzer(), sln);

            Assert.Equal(new[] { "Assembly", "Path" }, c.Headers);
            // The GAC names System and System.Xml are no files either, but are never listed.
            Assert.Equal(new[] { "Foo", "lib/two/Foo.dll" }, c.Rows.Single().Select(Sample.Rel));
        }

        [Fact]
        public void UnsupportedProjects_WithoutRegisteredTypesListsEveryEntry()
        {
            var c = Sample.Report(new ListUnsupportedProjectsAnalyzer(), sln);

            Assert.Equal(new[] { "Project", "Path" }, c.Headers);
            // With no project types registered nothing counts as supported, so projects and
            // folders alike are listed by name.
            Assert.Equal(new[] { "App", "Apps", "Core", "Db", "Libs", "Solution Items", "Util" }, c.Column(0));
        }
    }
}
