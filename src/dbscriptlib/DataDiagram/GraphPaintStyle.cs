/*
 * Lists the ways a data diagram can be painted, with Max placed after the last style.
 */
namespace dbscriptlib.DataDiagram
{
    public enum GraphPaintStyle
    {
        TableNames = 0,
        BoxMatrix,
        Max
    }
}
