/*
 * Shared helpers for the test classes: the sample solution's path, Analyzed to parse and analyze
 * it with chosen load options, Report to run one analyzer into an in-memory Collector, and Rel to
 * turn absolute paths into sample-relative text. Test parallelization is switched off for the
 * assembly, since tests share UI forms, the clipboard and a registry key.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace vsslndepvis.Tests
{
    /// <summary>
    /// The sample solution under tests/data, parsed and analyzed the way FormMain does it.
    /// </summary>
    static class Sample
    {
        /// <summary>
        /// Resolved from the test output folder, so the data folder has to sit beside the test
        /// binaries.
        /// </summary>
        public static readonly string SlnName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "Sample", "Sample.sln");

        public static string Dir(params string[] parts)
        {
            // Joins the sample folder with the given parts, as Dir("SameGuid.sln") for a solution
            // beside Sample.sln.
            return Path.Combine(new[] { Path.GetDirectoryName(SlnName) }.Concat(parts).ToArray());
        }

        /// <summary>
        /// With the defaults every load option is on; log, when given, collects each Display
        /// message in order.
        /// </summary>
        public static SolutionInfo Analyzed(bool assemblies = true, bool gac = true, bool files = true, List<string> log = null)
        {
            var sln = new SlnFileParser().Parse(SlnName);
            // What FormMain's tree does: C# and VB projects start checked.
            foreach (var pi in sln.Projects)
                pi.Selected = pi.IsProject();
            new SlnFileAnalyzer().Analyze(sln,
                new LoadOptions { LoadAssemblies = assemblies, LoadGacAssemblies = gac, LoadFilesInProjects = files },
                new DisplayOptions { Display = s => { if (log != null) log.Add(s); } });
            return sln;
        }

        public static Collector Report(ISolutionAnalyzer analyzer, SolutionInfo sln)
        {
            var c = new Collector();
            analyzer.Execute(sln, c);
            return c;
        }

        /// <summary>
        /// A path inside the sample folder as "Core/Sub"; the folder itself is ".".
        /// </summary>
        public static string Rel(string path)
        {
            string dir = Path.GetDirectoryName(SlnName);
            // Null and paths outside the sample folder come back unchanged.
            if (path == null || !path.StartsWith(dir))
                return path;
            // Example: the sample folder plus \Core\Sub becomes Core/Sub, and the folder itself
            // leaves an empty string, returned as ".".
            path = path.Substring(dir.Length).Replace('\\', '/').TrimStart('/');
            return path == "" ? "." : path;
        }

        public static ProjectInfo Project(this SolutionInfo sln, string name)
        {
            return sln.Projects.Single(p => p.Name == name);
        }
    }

    class Collector : IAnalysisCollector
    {
        public string[] Headers;
        /// <summary>
        /// One array per AddAnalysis call, in arrival order; arrays may differ in length.
        /// </summary>
        public List<string[]> Rows = new List<string[]>();
        public string Help;

        public void SetAnalysisHeaders(params string[] headers) { Headers = headers; }
        public void AddAnalysis(params string[] data) { Rows.Add(data); }
        public void Log(string s) { }
        public void SetHelpText(string s) { Help = s; }

        public string[] Column(int i)
        {
            return Rows.Select(r => Sample.Rel(r[i])).ToArray();
        }
    }
}
