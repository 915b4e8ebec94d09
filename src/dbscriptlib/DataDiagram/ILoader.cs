namespace dbscriptlib.DataDiagram
{
    /// <summary>
    /// An interface used to load data for drawing a graph (diagram).
    /// </summary>
    internal interface ILoader
    {
        /// <summary>
        /// Loads data into a graphing collection, to feed into the graphing utility.
        /// </summary>
        /// <param name="gc">The graph data collection.</param>
        void LoadData(GraphCollection gc);

        /// <summary>
        /// The caption to be used for the graphing process.
        /// </summary>
        /// <returns>The caption to be used to display the graph process.</returns>
        string GetCaption();
    }
}
