/*
 * Declares the shared progress delegate and the enums for solution state, project entry kinds,
 * file inclusion levels and analysis options.
 */
using System.Windows.Forms;


namespace vsslndepvis
{
    public delegate void DisplayProgress(string s);


    internal enum SlnState
    {
        None,
        Busy,
        Loaded,
        Analyzed,
        Calculated
    };

    public enum ProjectInfoType
    {
        Unknown,
        CsProj,
        SolutionFolder,
        Assembly,
        GacAssembly,
        VbProj
    };

    /// <summary>
    /// The explicit values 0 to 4 keep each member's number fixed even if members are reordered.
    /// </summary>
    internal enum IncludeFiles
    {
        None = 0,
        ForAsmx = 1,
        MoreDetailed = 2,
        Required = 3,
        Assemblies = 4
    };

    internal enum AnalysisOptionEnum
    {
        ListProjectNamespaces, ListWebUrls,
        ListWebServiceUrls, ListProjectsProperties, ListModuleCoupling,
        ListDirectories, ListProjectDirectories, ListAssemblyAttributes,
        ListFiles, ListProjectFiles, ListDuplicateProjectFiles, ListInvalidProjectReferenceGuids,
        ListReferencedAssemblies, ListMissingReferencedAssemblies, ListUnsupportedProjects, ListDuplicateAssemblies
    };
}
