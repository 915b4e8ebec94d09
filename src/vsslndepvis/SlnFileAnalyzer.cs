/*
 * Takes a parsed solution through analysis. It reads each selected project file as XML to fill in
 * build properties, collect project and assembly references, list the files each project contains
 * and work out web URLs. It then passes the references to a dependency calculator. Analyze sets
 * the order: options are applied, the reference list is rebuilt from scratch, assemblies found
 * while reading are appended to the project list, and the solution state moves to Analyzed and
 * then to Calculated. Progress messages and errors for each project go through the DisplayProgress
 * callback.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.IO;
using System.Windows.Forms;
using System.Xml.Linq;
using System.Xml.XPath;

namespace vsslndepvis
{
    class SlnFileAnalyzer
    {
        public void Analyze(SolutionInfo sln, LoadOptions options, DisplayOptions output)
        {
            sln.PrepareAnalysis(options);
            // The list is cleared before reloading, so analysing the same solution again does not
            // pile up duplicate references.
            sln.References.Clear();
            sln.References.AddRange(LoadReferences(sln, output));
            // Assemblies discovered while reading references join Projects, so they show up next
            // to the real projects.
            sln.Projects.AddRange(sln.Assemblies);
            sln.SlnState = SlnState.Analyzed;
            output.Display("#");
            output.Display("calculating dependencies");
            IDependencyCalculator c = new LinkedListDependencyCalculator();
            // Dependencies are worked out only over the selected projects and the references just
            // loaded.
            c.CalcDependencies(sln.SelectedProjects, sln.References, output);
            output.Display("done");
            sln.SlnState = SlnState.Calculated;
        }

        /// <summary>
        /// Builds one reference entry for each project-to-project or project-to-assembly link found
        /// in the selected project files. Any exception while reading a project drops the rest of
        /// that project with a logged message, so one bad file does not stop the others.
        /// </summary>
        private List<ProjectInfoReference> LoadReferences(SolutionInfo sln, DisplayOptions output)
        {
            // The selection is taken once as a list. Referenced projects are matched only against
            // it, so references to unselected projects are not recorded.
            var projectList = sln.SelectedProjects.ToList();
            var refList = new List<ProjectInfoReference>();
            foreach (var project in projectList)
            {
                try
                {
                    string fullfilename = project.FullFilename;
                    XmlDocument doc = Tools.GetXmlDocument(fullfilename);
                    // A project file that cannot be loaded is skipped without any progress
                    // message.
                    if (doc == null) continue;
                    output.Display("parsing " + fullfilename);
                    var nsmgr = new XmlNamespaceManager(doc.NameTable);
                    // The document element's namespace is bound to the prefix vs so that the XPath
                    // queries below match MSBuild elements.
                    nsmgr.AddNamespace("vs", doc.DocumentElement.NamespaceURI);
                    // Each property takes the first matching element in document order. A property
                    // that is absent leaves the project's current value unchanged.
                    XmlNode xnProperty = doc.SelectSingleNode("/vs:Project/vs:PropertyGroup/vs:Platform", nsmgr);
                    if (xnProperty != null) project.Platform = xnProperty.InnerText;
                    xnProperty = doc.SelectSingleNode("/vs:Project/vs:PropertyGroup/vs:OutputType", nsmgr);
                    if (xnProperty != null) project.OutputType = xnProperty.InnerText;
                    xnProperty = doc.SelectSingleNode("/vs:Project/vs:PropertyGroup/vs:RootNamespace", nsmgr);
                    if (xnProperty != null) project.RootNameSpace = xnProperty.InnerText;
                    xnProperty = doc.SelectSingleNode("/vs:Project/vs:PropertyGroup/vs:AssemblyName", nsmgr);
                    if (xnProperty != null) project.AssemblyName = xnProperty.InnerText;
                    xnProperty = doc.SelectSingleNode("/vs:Project/vs:PropertyGroup/vs:TargetFrameworkVersion", nsmgr);
                    if (xnProperty != null) project.TargetFrameworkVersion = xnProperty.InnerText;
                    foreach (XmlNode dep in doc.SelectNodes("/vs:Project/vs:ItemGroup/vs:ProjectReference/vs:Project", nsmgr))
                    {
                        // A ProjectReference is matched first by its Include path, resolved
                        // against this project and compared case-insensitively with full
                        // filenames. Only when that fails is its Project GUID compared with
                        // project IDs.
                        XmlAttribute xa = dep.ParentNode.Attributes["Include"];
                        if (xa != null)
                        {
                            string projfilename = project.GetFileName(xa.Value);
                            ProjectInfo p = projectList.Where(pi => string.Compare(pi.FullFilename, projfilename, true) == 0).FirstOrDefault();
                            if (p != null)
                            {
                                // The GUID is stored without its outer braces: "{ABC}" becomes
                                // "ABC".
                                refList.Add(new ProjectInfoReference() { Referring = project, Referred = p, ReferredGuid = dep.InnerText.Substring(1, dep.InnerText.Length - 2) });
                                // This skips the GUID fallback, so a reference already matched by
                                // path is not recorded a second time.
                                continue;
                            }
                        }
                        ProjectInfo pT = projectList.Where(piT => string.Compare(piT.ID, dep.InnerText.Substring(1, dep.InnerText.Length - 2), true) == 0).FirstOrDefault();
                        if (pT != null) refList.Add(new ProjectInfoReference() { Referring = project, Referred = pT, ReferredGuid = dep.InnerText.Substring(1, dep.InnerText.Length - 2) });
                    }
                    //get referenced assemblies
                    if (sln.Options.LoadAssemblies || sln.Options.LoadGacAssemblies)
                    {
                        // Only Reference items that carry an Include attribute are considered.
                        foreach (XmlNode dep in doc.SelectNodes("/vs:Project/vs:ItemGroup/vs:Reference", nsmgr).Cast<XmlNode>().Where(d => d.Attributes["Include"] != null))
                        {
                            ProjectInfo assembly = null;
                            // With a HintPath and LoadAssemblies on, the reference is treated as a
                            // file assembly. Otherwise, if GAC loading is on, it is treated as a
                            // GAC assembly by name. With only LoadAssemblies on, references
                            // without a HintPath are ignored.
                            if (sln.Options.LoadAssemblies && dep.SelectNodes("vs:HintPath", nsmgr).Count > 0)
                            {
                                string[] assemblyProperties = dep.Attributes["Include"].Value.Split(",".ToCharArray());
                                // A relative HintPath is joined to the project file's directory
                                // and normalised. For example, ..\lib\a.dll from C:\src\p\p.csproj
                                // gives C:\src\lib\a.dll.
                                string filename = Path.IsPathRooted(dep.SelectSingleNode("vs:HintPath", nsmgr).InnerText) ? dep.SelectSingleNode("vs:HintPath", nsmgr).InnerText : Path.GetFullPath(Path.GetDirectoryName(fullfilename) + "\\" + dep.SelectSingleNode("vs:HintPath", nsmgr).InnerText);
                                // An assembly already found through another project is reused,
                                // matched by filename, so every reference to one file shares one
                                // ProjectInfo. A new one uses its full path as its ID.
                                assembly = sln.Assemblies.Where(p => string.Compare(p.Filename, filename, true) == 0).FirstOrDefault();
                                if (assembly == null) assembly = new ProjectInfo() { Name = assemblyProperties[0], Filename = filename, ID = filename, Selected = true, ProjectInfoType = ProjectInfoType.Assembly, };
                            }
                            else if (sln.Options.LoadGacAssemblies)
                            {
                                var AssemblyProperties = dep.Attributes["Include"].Value.Split(",".ToCharArray());
                                // GAC assemblies are matched by name only. A new one uses that
                                // name as its filename and its ID.
                                assembly = sln.Assemblies.Where(p => string.Compare(p.Name, AssemblyProperties[0], true) == 0).FirstOrDefault();
                                if (assembly == null) assembly = new ProjectInfo() { Name = AssemblyProperties[0], Filename = AssemblyProperties[0], ID = AssemblyProperties[0], Selected = true, ProjectInfoType = ProjectInfoType.GacAssembly, };
                            }
                            if (assembly != null)
                            {
                                // The assembly is added to the shared list only if no entry with
                                // the same ID exists yet, compared case-insensitively. The
                                // reference is recorded either way.
                                if (!sln.Assemblies.Any(p => string.Compare(p.ID, assembly.ID, true) == 0)) sln.Assemblies.Add(assembly);
                                refList.Add(new ProjectInfoReference() { Referring = project, Referred = assembly });
                            }
                        }
                    }
                    //find all files that are in the project
                    if (sln.Options.LoadFilesInProjects)
                    {
                        // Include values of the five item kinds are appended as written, relative
                        // paths included, kind by kind in this order.
                        foreach (XmlNode fe in doc.SelectNodes("/vs:Project/vs:ItemGroup/vs:Compile", nsmgr))
                        {
                            if (fe.Attributes["Include"] != null) project.Files.Add(fe.Attributes["Include"].Value);
                        }
                        foreach (XmlNode fe in doc.SelectNodes("/vs:Project/vs:ItemGroup/vs:EmbeddedResource", nsmgr))
                        {
                            if (fe.Attributes["Include"] != null) project.Files.Add(fe.Attributes["Include"].Value);
                        }
                        foreach (XmlNode fe in doc.SelectNodes("/vs:Project/vs:ItemGroup/vs:None", nsmgr))
                        {
                            if (fe.Attributes["Include"] != null) project.Files.Add(fe.Attributes["Include"].Value);
                        }
                        foreach (XmlNode fe in doc.SelectNodes("/vs:Project/vs:ItemGroup/vs:Content", nsmgr))
                        {
                            if (fe.Attributes["Include"] != null) project.Files.Add(fe.Attributes["Include"].Value);
                        }
                        foreach (XmlNode fe in doc.SelectNodes("/vs:Project/vs:ItemGroup/vs:CodeAnalysisDictionary", nsmgr))
                        {
                            if (fe.Attributes["Include"] != null) project.Files.Add(fe.Attributes["Include"].Value);
                        }

                    }
                    // Each WebProjectProperties block can set the URL. With several blocks, the
                    // last one that sets it wins.
                    foreach (XmlNode wpp in doc.SelectNodes("/vs:Project/vs:ProjectExtensions/vs:VisualStudio/vs:FlavorProperties/vs:WebProjectProperties", nsmgr))
                    {
                        bool isUserSettings = false;
                        var saveServerSettingsInUserFile = wpp.SelectSingleNode("vs:SaveServerSettingsInUserFile", nsmgr);
                        // Only the text "true", in any letter case, counts as set.
                        if (saveServerSettingsInUserFile != null) isUserSettings = (saveServerSettingsInUserFile.InnerText ?? "").ToLower() == "true";

                        XmlNode xwpp = wpp;
                        if (isUserSettings)
                        {
                            // When server settings live in the user file, the same block is read
                            // from the project path plus ".user" with the same prefix. If that
                            // file cannot be loaded, the project file's block is used instead. If
                            // the file lacks the block, this entry is skipped.
                            var doc_user = Tools.GetXmlDocument(fullfilename+".user");
                            if (doc_user != null)
                            {
                                xwpp = doc_user.SelectSingleNode("/vs:Project/vs:ProjectExtensions/vs:VisualStudio/vs:FlavorProperties/vs:WebProjectProperties", nsmgr);
                                if(xwpp==null) continue;
                            }
                        }

                        bool isIIS = false;
                        var useIIS = xwpp.SelectSingleNode("vs:UseIIS", nsmgr);
                        if (useIIS != null) isIIS = (useIIS.InnerText ?? "").ToLower() == "true";

                        if (isIIS)
                        {
                            var IISUrl = xwpp.SelectSingleNode("vs:IISUrl", nsmgr);
                            if (IISUrl != null) project.Url = IISUrl.InnerText;
                        }
                        else
                        {
                            var port = xwpp.SelectSingleNode("vs:DevelopmentServerPort", nsmgr);
                            var vpath = xwpp.SelectSingleNode("vs:DevelopmentServerVPath", nsmgr);
                            if (port != null && vpath != null) project.Url = "http://localhost:" + port.InnerText + vpath.InnerText;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // A failure ends work on this project only. References already added for it
                    // stay in the list.
                    output.Display("Error in " + project.Name + ": " + ex.Message);
                }
            }
            return refList;
        }
    }
}
