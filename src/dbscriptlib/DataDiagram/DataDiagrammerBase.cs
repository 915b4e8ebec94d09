/*
 * Builds a data diagram in three phases. CalcGraph loads tables and relations through the loader,
 * links related tables to each other and runs each graph's layout calculation. Generate then asks
 * the subclass to turn the caption, a version line and each graph into sized objects, packs them
 * into one rectangle, and hands them back to the subclass for output. Subclasses supply rendering
 * through the abstract members, which Generate calls in a fixed order: CreateLayout, then the Add
 * and Measure calls, then BeginOutput, one Output per object, and EndOutput.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;

namespace dbscriptlib.DataDiagram
{
    abstract class DataDiagrammerBase
    {
        /// <summary>
        /// Source of the table and relation data and of the caption; set once by the constructor.
        /// </summary>
        private ILoader loader;

        abstract internal void CreateLayout();
        abstract internal SizedObject AddCaption(string s);
        abstract internal SizedObject AddVersion(string s);
        abstract internal Size Measure(Table t);
        abstract internal SizedObject AddGraph(Graph g, Size size, int uMaxLevel);
        abstract internal void BeginOutput(Size size);
        abstract internal void Output(SizedObject so, Point pt);
        abstract internal void EndOutput(Size size);
        
        protected DataDiagrammerBase(ILoader loader)
        {
            this.loader = loader;
        }

        internal void Generate()
        {
            // The graph positions must be calculated before any measuring, because AddGraph in a
            // subclass reads the computed table positions.
            var gc = CalcGraph();

            CreateLayout();

            var sos = new List<SizedObject>();

            string caption = GetCaption();
            // A null or empty caption adds no caption object, but the version line below is added
            // in every case.
            if(!string.IsNullOrEmpty(caption))
                sos.Add(AddCaption(caption));
            sos.Add(AddVersion(Configuration.ProductVersion + " " + DateTime.Now.ToShortDateString() + "  ")); 
            
            foreach(var g in gc.GetGraphs())
            {
                int uMaxLevel = 0;

                // Holds the widest width and the tallest height seen, taken independently, so one
                // table may supply the width and another the height.
                var sizeTable = new Size(0, 0);

                foreach(var t in g.Tables)
                {
                    var s = Measure(t);
                    if(s.Width > sizeTable.Width)
                        sizeTable.Width = s.Width;
                    if(s.Height > sizeTable.Height)
                        sizeTable.Height = s.Height;

                    if(t.Level > uMaxLevel)
                        uMaxLevel = t.Level;
                }

                // Levels are counted from zero, so the column count is the highest level plus one;
                // for example, tables of size (80,30) and (120,20) at levels 0 and 2 give
                // sizeTable (120,30) and uMaxLevel 3.
                uMaxLevel++;

                sos.Add(AddGraph(g, sizeTable, uMaxLevel));
            }

            // A single-table graph is measured from its one table and given one column.
            foreach(var g in gc.GetSingleTableGraphs())
            {
                var tt = g.Tables[0];

                var size = Measure(tt);

                sos.Add(AddGraph(g, size, 1));
            }

            var sizeAll = new Size(0, 0);

            foreach(var so in sos)
            {
                // The height sums every object plus one unit of gap, and the width is the widest
                // object, so the area is tall enough to stack all objects vertically.
                sizeAll.Height += so.Size.Height + 1;

                if(so.Size.Width > sizeAll.Width)
                    sizeAll.Width = so.Size.Width;
            }

            var rp = new CygonRectanglePacker(sizeAll.Width, sizeAll.Height);
            int iMaxY = 0;

            // BeginOutput receives the full stacked size; the height is only trimmed after
            // packing.
            BeginOutput(sizeAll);

            foreach(var so in sos)
            {
                var pt = rp.Pack(so.Size.Width, so.Size.Height);
                Output(so, pt);
                // Tracks the lowest bottom edge of any packed object.
                if(pt.Y + so.Size.Height > iMaxY)
                    iMaxY = pt.Y + so.Size.Height;
            }

            // Shrinks the height to the area actually used, so EndOutput gets the packed height
            // rather than the stacked upper bound.
            sizeAll.Height = iMaxY;

            EndOutput(sizeAll);
        }

        private string GetCaption()
        {
            return loader.GetCaption();
        }

        /// <summary>
        /// Loads the data, links related tables, cleans up the collection, then iterates each
        /// graph's calculation; Generate relies on the result having final positions.
        /// </summary>
        private GraphCollection CalcGraph()
        {
            var result = new GraphCollection();

            var sw = new Stopwatch();

            Trace.WriteLine("loaddata");
            sw.Reset(); sw.Start();
            loader.LoadData(result);

            foreach(var gr in result.GetGraphs())
            {
                foreach(var rel in gr.Relations)
                {
                    var t1 = gr.TableFromId(rel.Objid);
                    // A relation is skipped when either end is not a table of this graph.
                    if(t1 != null)
                    {
                        var t2 = gr.TableFromId(rel.Referencedid);
                        if(t2 != null)
                        {
                            // The link is added in both directions, so each table lists its
                            // neighbours whatever the direction of the relation.
                            t1.RelTables.Add(t2);
                            t2.RelTables.Add(t1);
                        }
                    }
                }
            }
            sw.Stop(); Trace.WriteLine(".. " + sw.ElapsedMilliseconds + " ms");

            result.Cleanup();

            result.InitializeCalculation();

            int uGraph = 0;

            foreach(var gr in result.GetGraphs())
            {
                uGraph++;

                gr.ResetPositions();

                int c = 0;
                float energy;
                // Runs at least one iteration and repeats until the returned energy is at most 1;
                // the loop has no other limit.
                do
                {
                    c++;
                    Trace.WriteLine("graph " + uGraph + " calc " + c);
                    sw.Reset(); sw.Start();
                    float miny, maxy;

                    energy = gr.IterateCalculation(out miny, out maxy);
                    sw.Stop(); Trace.WriteLine(".. " + sw.ElapsedMilliseconds + " ms, energy = " + energy);
                }
                while(energy > 1e0);
            }

            return result;
        }
    }
}
