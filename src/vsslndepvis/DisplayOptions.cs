/*
 * Holds the DisplayProgress callback through which analysis code reports status text, as
 * SlnFileAnalyzer does.
 */
namespace vsslndepvis
{
    public class DisplayOptions
    {
        public DisplayProgress Display;
    }
}
