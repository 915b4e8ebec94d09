/*
 * Keeps graphs keyed by an integer id and creates each one the first time it is requested. Cleanup
 * then moves every graph that holds exactly one table into a separate single-table collection.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace dbscriptlib.DataDiagram
{
    public class GraphCollection
    {
        public GraphCollection()
        {
        }

        private Dictionary<int, Graph> gc = new Dictionary<int, Graph>();
        private Dictionary<int, Graph> gcSingle = new Dictionary<int, Graph>();

        /// <summary>
        /// The graph is created and stored on the first request, so later calls with the same id
        /// return the same instance.
        /// </summary>
        public Graph GetGraph(int i)
        {
            if (!gc.ContainsKey(i))
            {
                Graph g = new Graph(i) ;
                gc.Add(i, g) ;
            }
            return gc[i];
        }

        public Graph GetGraphFromTable(string uTable)
        {
            foreach (Graph g in gc.Values)
            {
                // Objid is matched ignoring case and the first match is returned; graphs moved out
                // by Cleanup are no longer searched.
                if (g.Tables.Any(t => String.Compare(t.Objid, uTable, true) == 0)) return g;
            }
            return null;
        }
        public void InitializeCalculation()
        {
            foreach (Graph gg in gc.Values)
                gg.InitializeCalculation() ;
        }

        public IEnumerable<Graph> GetSingleTableGraphs()
        {
            return gcSingle.Values;
        }

        public IEnumerable<Graph> GetGraphs()
        {
            return gc.Values;
        }

        public void Cleanup()
        {
            bool again = true;
            while (again)
            {
                again = false;
                foreach (int i in gc.Keys)
                {
                    Graph g = gc[i];
                    if (g.Tables.Count == 1)
                    {
                        gcSingle.Add(i, g);
                        gc.Remove(i);
                        again = true;
                        // Changing gc while enumerating its keys would throw, so the scan breaks
                        // and restarts until a full pass moves nothing.
                        break;

                    }

                }

            }

        }



    }
}
