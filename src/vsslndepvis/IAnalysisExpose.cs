/*
 * Declares the contracts between solution analysis and its consumers: analyzers read a
 * SolutionInfo and report headers, rows, log text and help text through a collector; dependency
 * calculators work over projects and references; and pretty printers receive plain or bold lines.
 */
using System.Collections.Generic;

namespace vsslndepvis
{
    interface IAnalysisCollector
    {
        void SetAnalysisHeaders(params string[] headers);
        void AddAnalysis(params string[] data);
        void Log(string s);
        void SetHelpText(string s);
    }

    interface ISolutionAnalyzer
    {
        void Execute(SolutionInfo solutionInfo, IAnalysisCollector collector);
    }

    interface IDependencyCalculator
    {
        void CalcDependencies(IEnumerable<ProjectInfo> Projects, IEnumerable<ProjectInfoReference> References, DisplayOptions output);
    }

    interface IPrettyPrinter
    {
        void AppendBoldLine(string line);
        void AppendLine();
        void AppendLine(string line);
    }
};
