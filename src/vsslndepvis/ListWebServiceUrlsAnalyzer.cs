/*
 * Reports service addresses for each selected project, sorted by name. A project with a Url gets
 * one row per .asmx code file under that Url. It then gets one row per WCF base address found in
 * its app.config or, failing that, its web.config.
 */
using System;
using System.Linq;
using System.Xml;
using System.IO;

namespace vsslndepvis
{
    class ListWebServiceUrlsAnalyzer : ISolutionAnalyzer
    {
        #region ISolutionAnalyzer Members

        public void Execute(SolutionInfo solutionInfo, IAnalysisCollector collector)
        {
            collector.SetAnalysisHeaders(new string[] { "Project", "URL" });
            var projects = solutionInfo.SelectedProjects.OrderBy(p => p.Name);
            foreach (var project in projects)
            {
                
                // Web service urls

                if (String.IsNullOrEmpty(project.Url) == false)
                {
                    foreach (var file in project.Files)
                    {
                        if ((file.EndsWith(".asmx.cs") || file.EndsWith(".asmx.vb")))
                        {
                            collector.AddAnalysis(new string[] { project.Name, project.Url + (project.Url.EndsWith("/") ? "" : "/") + file.Substring(0, file.Length - 3).Replace("\\", "/")});
                        }
                    }
                }

                // WCF self hosted service urls

                String filename = project.GetFileName("app.config");

                // Without an app.config name the WCF lookup is skipped for this project, including
                // the web.config fallback.
                if (String.IsNullOrEmpty(filename))
                { continue; }


                if (File.Exists(filename) == false)
                {
                    // web.config is tried only when the app.config path does not exist on disk.
                    filename = project.GetFileName("web.config");
                }

                // Any error while reading or querying a config file is swallowed, so the remaining
                // projects are still processed.
                try
                {
                    if (File.Exists(filename))
                    {

                        XmlDocument xd = Tools.GetXmlDocument(filename);

                        if (xd != null)
                        {
                            foreach (XmlNode node in xd.SelectNodes("/configuration/system.serviceModel/services/service/host/baseAddresses/add"))
                            {
                                var attr = node.Attributes["baseAddress"];

                                // add elements without a baseAddress attribute are skipped.
                                if (attr == null) continue;

                                collector.AddAnalysis(new string[] { project.Name, attr.Value });
                        
                            }

                        } // if not null

                    } // if file exists

                }
                catch (Exception) { }
            }
        }

        #endregion
    }
}
