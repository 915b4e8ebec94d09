/*
 * Lists assembly-level attributes per selected C# or VB project as a table: one row per project,
 * one column per attribute name. Each project's source files are read line by line, assembly
 * attribute declarations are matched with language-specific regexes, and values are placed in the
 * row at their column's index. After all projects are scanned, the headers and then the rows are
 * handed to the collector.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace vsslndepvis
{
    class ListAssemblyAttributesAnalyzer : ISolutionAnalyzer
    {
        /// <summary>
        /// Fixed leading columns, in this order; attributes not listed here become extra columns in
        /// the order they are first found.
        /// </summary>
        private readonly string[] Attributes =
        {
            "AssemblyTitle",
            "AssemblyVersion",
            "AssemblyFileVersion",
            "AssemblyProduct",
            "AssemblyCompany",
        }; 

        #region ISolutionAnalyzer Members

        public void Execute(SolutionInfo solutionInfo, IAnalysisCollector collector)
        {
            // Copied so the added columns never change the field; slot 0 is kept for the project
            // name and renamed "Project" at the end.
            var attributes = new List<string>(this.Attributes);
            attributes.Insert(0, "");

            var lines = new List<string[]>();
            var cs1 = new Regex(@"^\s*\[assembly\:\s*(\w+)\s*\(\s*\""([^""]*)\""\s*\)\s*\]\s*$");
            var cs2 = new Regex(@"^\s*\[assembly\:\s*(\w+)\s*\(\s*([^)]*)\)\s*\]\s*$");

            var vb1 = new Regex(@"^\s*\<Assembly\:\s*(\w+)\s*\(\s*\""([^""]*)\""\s*\)\s*\>\s*$");
            var vb2 = new Regex(@"^\s*\<Assembly\:\s*(\w+)\s*\(\s*([^)]*)\)\s*\>\s*$");

            // Ordering by name makes the rows come out sorted by project.
            foreach (var project in solutionInfo.SelectedProjects.OrderBy(p => p.Name))
            {
                string extension = "";
                string assemblyKeyword = "";
                bool process = false;
                Regex regex1 = null, regex2 = null;
                
                // Projects that are neither C# nor VB leave process false and add no row.
                if (project.IsCsProject())
                {
                    regex1 = cs1;
                    regex2 = cs2;
                    process = true;
                    extension = ".cs";
                    assemblyKeyword = "assembly";
                }
                else if (project.IsVbProject())
                {
                    regex1 = vb1;
                    regex2 = vb2;
                    extension = ".vb";
                    assemblyKeyword = "Assembly";
                    process = true;
                }

                if (process)
                {
                    // Sized to the column count at this point; attributes the project never
                    // declares stay null.
                    var projectAttributes = new string[attributes.Count];
                    projectAttributes[0] = project.Name;
                 
                    foreach (var file in from file in project.Files where file.EndsWith(extension) select file)
                    {
                        try
                        {
                        var filename = project.GetFileName(file);
                            if(!string.IsNullOrEmpty(filename))
                            {
                        var declarations = Tools.GetAllLines(filename);

                        if (declarations != null)
                        {
                            // The keyword test is a cheap filter before the regexes; its case
                            // matches each language's syntax.
                            foreach (var decl in from decl in declarations where decl.Contains(assemblyKeyword) select decl)
                            {
                                string attribute = null;
                                string value = null;

                                // The quoted pattern is tried first, so string values lose their
                                // quotes; only on failure does the looser pattern run.
                                var m1 = regex1.Match(decl);
                                if (m1.Success)
                                {
                                    attribute = m1.Groups[1].Captures[0].Value;
                                    value = m1.Groups[2].Captures[0].Value;
                                }
                                else
                                {
                                    m1 = regex2.Match(decl);
                                    if (m1.Success)
                                    {
                                        attribute = m1.Groups[1].Captures[0].Value;
                                        value = (m1.Groups[2].Captures[0].Value ?? "").Trim();
                                    }
                                }


                                if (attribute != null)
                                {
                                    // An unknown attribute is appended to both the headers and
                                    // this row, so the row's indexes stay aligned with the header
                                    // list.
                                    var ndx = attributes.IndexOf(attribute);
                                    if (ndx == -1)
                                    {
                                        attributes.Add(attribute);
                                        projectAttributes = projectAttributes.ToList().Concat(new[] { value }).ToArray();
                                    }
                                    else
                                        projectAttributes[ndx] = value;
                                }
                            }
                        }
                            }
                        }
                        catch (Exception ex)
                        {
                            // A failure in one file is logged and scanning goes on with the next
                            // file, keeping what was already found.
                            collector.Log(string.Format("Error in {0}/{1}: {2}", project.Name, file, ex.Message));
                        }
                    }

                    lines.Add(projectAttributes);
                }
            }
            // Header slot 0 holds project names, matching projectAttributes[0].
            attributes[0] = "Project";
            collector.SetAnalysisHeaders(attributes.ToArray());

            foreach (var line in lines)
                collector.AddAnalysis(line);
        }

        #endregion
    }
}
