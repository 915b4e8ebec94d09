/*
 * Lists, for each selected C# or VB project ordered by name, the distinct namespaces declared in
 * its source files. Each file is read line by line, lines containing the keyword are matched
 * against a language-specific pattern, and each new name is added in order of first appearance. A
 * file that throws is logged and skipped, and the other files are still read. Projects of any
 * other kind produce no rows.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace vsslndepvis
{
    class ListProjectNamespacesAnalyzer : ISolutionAnalyzer
    {
        public void Execute(SolutionInfo solutionInfo, IAnalysisCollector collector)
        {
            collector.SetAnalysisHeaders(new[] {"Project", "Namespace"});

            // Captures the first non-blank word after the keyword; the line may end in an opening
            // brace but nothing else, so "namespace A.B {" gives "A.B", and a line where more code
            // follows the brace does not match.
            var rxCs = new Regex(@"^\s*namespace\s+([^\s]+)\s*(\{\s*)?$");
            // The VB keyword must be capitalised as shown and the line must end after the name.
            var rxVb = new Regex(@"^\s*Namespace\s+([^\s]+)\s*$");

            foreach (var project in solutionInfo.SelectedProjects.OrderBy(p => p.Name))
            {
                var isSupportedProject = false;
                Regex rx = null;
                var fileExtension = "";
                var nsp = "";

                if (project.IsCsProject())
                {
                    rx = rxCs;
                    isSupportedProject = true;
                    fileExtension = ".cs";
                    nsp = "namespace";
                }
                else if (project.IsVbProject())
                {
                    rx = rxVb;
                    isSupportedProject = true;
                    fileExtension = ".vb";
                    nsp = "Namespace";
                }

                if (isSupportedProject)
                {
                    var nss = new List<string>();
                    // Only file names ending in the project language's extension are read.
                    foreach (var file in project.Files.Where(file => file.EndsWith(fileExtension)))
                    {
                        try
                        {
                            var filename = project.GetFileName(file);
                            if (!string.IsNullOrEmpty(filename))
                            {
                                var ls = Tools.GetAllLines(filename);
                                if (ls != null)
                                { 
                                    // The plain, case-sensitive Contains test skips most lines
                                    // before the regex runs.
                                    foreach (var line in ls.Where(line => line.Contains(nsp)))
                                    {
                                        var m = rx.Match(line);
                                        if (m.Success)
                                        {
                                            var c = m.Groups[1].Captures[0].Value;
                                            // List lookup keeps each namespace once per project,
                                            // in order of first appearance.
                                            if (!nss.Contains(c)) nss.Add(c);
                                        }
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // An error in one file is only logged, and the namespaces collected so
                            // far are still reported.
                            collector.Log(string.Format("Error in {0}/{1}: {2}", project.Name, file, ex.Message));
                        }
                    }

                    foreach (var ns in nss)
                    {
                        collector.AddAnalysis(project.Name, ns);
                    }
                }
            }
        }
    }
}
