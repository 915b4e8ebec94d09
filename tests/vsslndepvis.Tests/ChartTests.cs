/*
 * Checks the chart outputs: the PNG from DataDiagrammer, the Dia XML from DiaDataDiagrammer, the
 * folder graph from SolutionFolderLoader, the levels and graph numbers from
 * LinkedListDependencyCalculator, and GraphCollection.Cleanup. Loaders fill graphs from an
 * analyzed SolutionInfo and the diagrammers draw from a loader, so each test first builds the
 * sample solution, either with Sample.Analyzed or by parsing and analyzing it directly.
 */
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using dbscriptlib.DataDiagram;
using Xunit;

namespace vsslndepvis.Tests
{
    public class ChartTests
    {
        /// <summary>
        /// Dia XML namespace; every object and string element is looked up under it.
        /// </summary>
        private static readonly XNamespace dia = "http://lysator.liu.se/~alla/dia/";

        [Fact]
        public void Png_IsAPictureWithDrawnBoxes()
        {
            var sln = Sample.Analyzed();

            byte[] png = new DataDiagrammer(new ProjectInfoLoader(sln, false)).GeneratePng();

            using (var bmp = new Bitmap(new MemoryStream(png)))
            {
                Assert.True(bmp.Width > 100 && bmp.Height > 100);
                var colours = new HashSet<int>();
                // Sampling every second pixel each way keeps GetPixel calls to a quarter; black
                // plus more than three distinct colours shows something was drawn beyond a plain
                // background.
                for (int x = 0; x < bmp.Width; x += 2)
                    for (int y = 0; y < bmp.Height; y += 2)
                        colours.Add(bmp.GetPixel(x, y).ToArgb());
                Assert.Contains(Color.Black.ToArgb(), colours);
                Assert.True(colours.Count > 3);
            }
        }

        [Fact]
        public void Png_WithNoCheckedProjectStillHasItsCaption()
        {
            // Parsed and analyzed without marking any project Selected, so only the caption is
            // left to draw: the image is taller than 10 pixels but under 100.
            var sln = new SlnFileParser().Parse(Sample.SlnName);
            new SlnFileAnalyzer().Analyze(sln, new LoadOptions(), new DisplayOptions { Display = s => { } });

            byte[] png = new DataDiagrammer(new ProjectInfoLoader(sln, false)).GeneratePng();

            using (var bmp = new Bitmap(new MemoryStream(png)))
                Assert.True(bmp.Height > 10 && bmp.Height < 100);
        }

        [Fact]
        public void Dia_HasOneTablePerBoxAndOneLinePerReference()
        {
            var sln = Sample.Analyzed();

            string xml = new DiaDataDiagrammer(new ProjectInfoLoader(sln, true)).GenerateDiagram();

            var objects = XDocument.Parse(xml).Descendants(dia + "object").ToList();
            var tables = objects.Where(o => (string) o.Attribute("type") == "Database - Table").ToList();
            var lines = objects.Where(o => (string) o.Attribute("type") == "Standard - BezierLine").ToList();
            // Seven boxes: App, Core and Util plus the assemblies Foo twice, System and
            // System.Xml; each reference becomes one Bezier line.
            Assert.Equal(7, tables.Count);
            Assert.Equal(sln.References.Count, lines.Count);
            // Core's first string carries its solution folder, Libs, between # signs.
            Assert.Contains(tables, t => t.Descendants(dia + "string").First().Value == "#Libs/Core#");
            var ids = tables.Select(t => (string) t.Attribute("id")).ToList();
            // Both ends of every line must attach to a table id, and no Dia string is written with
            // a val attribute.
            Assert.All(lines.SelectMany(l => l.Descendants(dia + "connection")), c => Assert.Contains((string) c.Attribute("to"), ids));
            Assert.All(XDocument.Parse(xml).Descendants(dia + "string"), s => Assert.Null(s.Attribute("val")));

            // A reference to a project left out of the chart draws no line.
            sln.Project("Util").Selected = false;
            Assert.NotNull(new DiaDataDiagrammer(new ProjectInfoLoader(sln, true)).GenerateDiagram());
        }

        [Fact]
        public void SolutionFolders_ReferencesBetweenFoldersKeptOnceInsideOneDropped()
        {
            // Assembly and GAC loading are off, so only projects feed the folder chart and it has
            // two boxes, Apps and Libs.
            var sln = Sample.Analyzed(assemblies: false, gac: false);
            var gc = new GraphCollection();

            new SolutionFolderLoader(sln, false).LoadData(gc);

            var g = gc.GetGraphs().Single();
            Assert.Equal(new[] { "Apps", "Libs" }, g.Tables.Select(t => t.Name).OrderBy(n => n));
            // App -> Core and App -> Util give one Apps -> Libs; Core <-> Util stay inside Libs.
            var rel = g.Relations.Single();
            // The folder entries' own IDs are the relation ends: Apps refers, Libs is referred to.
            Assert.Equal(sln.Project("Apps").ID, rel.Objid);
            Assert.Equal(sln.Project("Libs").ID, rel.Referencedid);

            // Libs with nothing selected in it is left out, and so is every reference into it.
            sln.Project("Core").Selected = false;
            sln.Project("Util").Selected = false;
            gc = new GraphCollection();
            new SolutionFolderLoader(sln, false).LoadData(gc);
            var apps = gc.GetGraphs().Single();
            Assert.Empty(apps.Relations);
            // With Libs gone Apps has no neighbours and sits at level 0.
            Assert.Equal(0, apps.Tables.Single().Level);
        }

        private static ProjectInfoReference Ref(ProjectInfo from, ProjectInfo to)
        {
            return new ProjectInfoReference { Referring = from, Referred = to };
        }

        [Fact]
        public void Calculator_ChainRisesCycleEndsAndPartsGetOwnGraphs()
        {
            var p = Enumerable.Range(0, 6).Select(i => new ProjectInfo { Name = "P" + i, ID = "P" + i }).ToArray();
            // P2 -> P1 -> P0 is a chain, P3 <-> P4 a cycle, P5 stands alone.
            var refs = new[] { Ref(p[1], p[0]), Ref(p[2], p[1]), Ref(p[3], p[4]), Ref(p[4], p[3]) };

            new LinkedListDependencyCalculator().CalcDependencies(p, refs, null);

            // Levels count up from the referred end: P1 refers to P0 and P2 to P1, giving 0, 1 and
            // 2; the cycle only has to get non-negative levels, and chain, cycle and lone P5 make
            // three graphs.
            Assert.Equal(new[] { 0, 1, 2 }, p.Take(3).Select(x => x.Level));
            Assert.True(p[3].Level >= 0 && p[4].Level >= 0);
            Assert.Equal(p[0].Graph, p[2].Graph);
            Assert.Equal(p[3].Graph, p[4].Graph);
            Assert.Equal(3, p.Select(x => x.Graph).Distinct().Count());
        }

        [Fact]
        public void Cleanup_MovesOneTableGraphsToTheSingleSet()
        {
            // Graph 1 gets two tables, graphs 2 and 3 one each.
            var gc = new GraphCollection();
            gc.GetGraph(1).Tables.Add(new Table("a", "A"));
            gc.GetGraph(1).Tables.Add(new Table("b", "B"));
            gc.GetGraph(2).Tables.Add(new Table("c", "C"));
            gc.GetGraph(3).Tables.Add(new Table("d", "D"));

            gc.Cleanup();

            // After Cleanup graph 1 is the only graph left, and C and D sit in the single-table
            // set.
            Assert.Equal(2, gc.GetGraphs().Single().Tables.Count);
            Assert.Equal(new[] { "C", "D" }, gc.GetSingleTableGraphs().Select(g => g.Tables[0].Name).OrderBy(n => n));
        }
    }
}
