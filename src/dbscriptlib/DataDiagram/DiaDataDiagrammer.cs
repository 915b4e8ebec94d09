/*
 * Writes a diagram as an XML document held in memory, measuring text with GDI+ fonts to size its
 * objects. CreateLayout creates the fonts, a measuring surface and the XmlWriter over a
 * StringBuilder, and it opens the document and its layer. The Add and Measure overrides return
 * pixel sizes, and AddGraph also stores each table's position in the graph. Output converts packed
 * pixel positions into diagram units and writes tables, relation lines or text. EndOutput closes
 * the document and releases the drawing objects. GenerateDiagram runs the whole base-class
 * sequence and returns the XML text.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Text;
using System.Xml;

namespace dbscriptlib.DataDiagram
{
    class DiaDataDiagrammer : DataDiagrammerBase
    {
        /// <summary>
        /// Either a graph, when g is set, or a piece of text with its bold flag; Output branches on
        /// whether g is null.
        /// </summary>
        private class DiaObject
        {
            public string sText;
            public bool bBold;
            public Graph g;
        }

        private const string sNamespace = "http://lysator.liu.se/~alla/dia/";

        /// <summary>
        /// When true, table names are written with a different name_font style.
        /// </summary>
        private bool bDispColumns;
        private string sPaperSize = "A4";
        private string sFontName = "Lucida Sans Unicode";
        /// <summary>
        /// Receives the XML text; created by CreateLayout and read by GenerateDiagram after
        /// generation.
        /// </summary>
        private StringBuilder sb;
        private XmlWriter wr;
        /// <summary>
        /// Next object number; each written object takes the id "O" plus this number, starting at 1
        /// per document.
        /// </summary>
        private int iObject;

        private Font f;
        private Font fB;
        /// <summary>
        /// A 1x1 bitmap that exists only to give grBase a surface for MeasureString.
        /// </summary>
        private Bitmap bmpBase;
		private Graphics grBase;

        public DiaDataDiagrammer(ILoader loader)
            : base(loader)
        {
        }

        /// <summary>
        /// Read while tables are written, so it must be set before GenerateDiagram.
        /// </summary>
        public bool DisplayColumns
        {
            get { return bDispColumns; }
            set { bDispColumns = value; }
        }

        public string PaperSize
        {
            get { return sPaperSize; }
            set
            {
                // Null or empty resets to the default A4 instead of storing an empty paper name.
                if(string.IsNullOrEmpty(value))
                    sPaperSize = "A4";
                else
                    sPaperSize = value;
            }
        }

        /// <summary>
        /// CreateLayout builds its fonts from this name, so a change only affects later
        /// GenerateDiagram calls.
        /// </summary>
        public string FontName
        {
            get { return sFontName; }
            set
            {
                // Null or empty falls back to the default font name.
                if(string.IsNullOrEmpty(value))
                    sFontName = "Lucida Sans Unicode";
                else
                    sFontName = value;
            }
        }

        /// <summary>
        /// Runs the whole base-class generation and returns the XML, or null when any exception is
        /// thrown along the way.
        /// </summary>
        public string GenerateDiagram()
        {
            try
            {
                Generate();

                return sb.ToString();
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Writes an attribute element named sName holding one child element sElement whose val
        /// attribute is sValue.
        /// </summary>
        private void WriteAttribute(string sName, string sElement, string sValue)
        {
            wr.WriteStartElement("attribute", sNamespace);
            wr.WriteAttributeString("name", sName);
            wr.WriteStartElement(sElement, sNamespace);
            wr.WriteAttributeString("val", sValue);
            wr.WriteEndElement();
            wr.WriteEndElement();
        }
        
        private void WriteText(float x, float y, string s)
        {
            WriteText(x, y, s, false);
        }
        
        /// <summary>
        /// Invariant culture keeps the decimal point a dot whatever the machine's locale.
        /// </summary>
        private string F2S(float x)
        {
            return x.ToString(CultureInfo.InvariantCulture);
        }

        private string F2S(float x, float y)
        {
            return x.ToString(CultureInfo.InvariantCulture) + "," + y.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Writes a text object at (x, y), with the string wrapped in # characters like every
        /// string value in this output, and a different font style when bold.
        /// </summary>
        private void WriteText(float x, float y, string s, bool bBold)
        {
            wr.WriteStartElement("object", sNamespace);
            wr.WriteAttributeString("type", "Standard - Text");
            wr.WriteAttributeString("version", "1");
            wr.WriteAttributeString("id", "O" + iObject);
            iObject++;
            WriteAttribute("obj_pos", "point", F2S(x, y));

            wr.WriteStartElement("attribute", sNamespace);
            wr.WriteAttributeString("name", "text");
            wr.WriteStartElement("composite", sNamespace);
            wr.WriteAttributeString("type", "text");

            wr.WriteStartElement("attribute", sNamespace);
            wr.WriteAttributeString("name", "string");
            wr.WriteStartElement("string", sNamespace);
            wr.WriteValue("#" + s + "#");
            wr.WriteEndElement();
            wr.WriteEndElement();

            wr.WriteStartElement("attribute", sNamespace);
            wr.WriteAttributeString("name", "font");
            wr.WriteStartElement("font", sNamespace);
            wr.WriteAttributeString("family", sFontName);
            wr.WriteAttributeString("style", bBold ? "80" : "0");
            wr.WriteAttributeString("name", "Courier");
            wr.WriteEndElement();
            wr.WriteEndElement();

            // Font height in diagram units, the same value used for table fonts.
            WriteAttribute("height", "real", "0.8");

            
            WriteAttribute("pos", "point", F2S(x, y));

            WriteAttribute("color", "color", "#000000");
            WriteAttribute("alignment", "enum", "0");
            // These two end elements close the text composite and its attribute; valign is then
            // written directly on the object, and the last end element closes the object.
            wr.WriteEndElement();
            wr.WriteEndElement();
            WriteAttribute("valign", "enum", "3");
            wr.WriteEndElement();
        }

        /// <summary>
        /// Writes one table object holding only its name, with an empty comment and an empty
        /// attributes list.
        /// </summary>
        private void WriteTable(float x, float y, Table t)
        {
            // The table keeps its object id so that WriteFK can connect lines to it later; tables
            // must therefore be written before their relations.
            t.Sequence = iObject;

            wr.WriteStartElement("object", sNamespace);
            wr.WriteAttributeString("type", "Database - Table");
            wr.WriteAttributeString("version", "0");
            wr.WriteAttributeString("id", "O" + iObject);
            iObject++;

            WriteAttribute("obj_pos", "point", F2S(x, y));
            WriteAttribute("meta", "composite", "dict");
            WriteAttribute("elem_corner", "point", F2S(x, y));
            WriteAttribute("text_colour", "color", "#000000");
            WriteAttribute("line_colour", "color", "#000000");
            WriteAttribute("fill_colour", "color", "#ffffff");
            WriteAttribute("line_width", "real", "0.1");

            wr.WriteStartElement("attribute", sNamespace);
            wr.WriteAttributeString("name", "name");
            wr.WriteStartElement("string", sNamespace);
            wr.WriteValue("#" + t.Name + "#");
            wr.WriteEndElement();
            wr.WriteEndElement();

            wr.WriteStartElement("attribute", sNamespace);
            wr.WriteAttributeString("name", "comment");
            wr.WriteStartElement("string", sNamespace);
            wr.WriteValue("##");
            wr.WriteEndElement();
            wr.WriteEndElement();

            WriteAttribute("visible_comment", "boolean", "false");
            WriteAttribute("tagging_comment", "boolean", "false");
            WriteAttribute("underline_primary_key", "boolean", "true");
            WriteAttribute("bold_primary_keys", "boolean", "false");

            wr.WriteStartElement("attribute", sNamespace);
            wr.WriteAttributeString("name", "normal_font");
            wr.WriteStartElement("font", sNamespace);
            wr.WriteAttributeString("family", sFontName);
            wr.WriteAttributeString("style", "0");
            wr.WriteAttributeString("name", "Courier");
            wr.WriteEndElement();
            wr.WriteEndElement();

            wr.WriteStartElement("attribute", sNamespace);
            wr.WriteAttributeString("name", "name_font");
            wr.WriteStartElement("font", sNamespace);
            wr.WriteAttributeString("family", sFontName);
            wr.WriteAttributeString("style", bDispColumns ? "80" : "0");
            wr.WriteAttributeString("name", "Courier");
            wr.WriteEndElement();
            wr.WriteEndElement();

            wr.WriteStartElement("attribute", sNamespace);
            wr.WriteAttributeString("name", "comment_font");
            wr.WriteStartElement("font", sNamespace);
            wr.WriteAttributeString("family", sFontName);
            wr.WriteAttributeString("style", "0");
            wr.WriteAttributeString("name", "Courier");
            wr.WriteEndElement();
            wr.WriteEndElement();

            WriteAttribute("normal_font_height", "real", "0.8");
            WriteAttribute("name_font_height", "real", "0.8");
            WriteAttribute("comment_font_height", "real", "0.8");

            wr.WriteStartElement("attribute", sNamespace);
            wr.WriteAttributeString("name", "attributes");
            wr.WriteEndElement();

            wr.WriteEndElement();
        }

        /// <summary>
        /// Writes a four-point curved line from the end of the target table's name to the source
        /// table, connected at both ends to the tables' object ids.
        /// </summary>
        private void WriteFK(float xFrom, float yFrom, Table tFrom, float xTo, float yTo, Table tTo)
        {
            wr.WriteStartElement("object", sNamespace);
            wr.WriteAttributeString("type", "Standard - BezierLine");
            wr.WriteAttributeString("version", "0");
            wr.WriteAttributeString("id", "O" + iObject);
            iObject++;

            // The start x moves right by 0.4 units per name character; for a 10-character name at
            // xTo 5 it starts at 9, and every point sits half a unit below the table's top.
            WriteAttribute("obj_pos", "point", F2S(xTo + tTo.Name.Length*0.4f, yTo + 0.5f));

            wr.WriteStartElement("attribute", sNamespace);
            wr.WriteAttributeString("name", "bez_points");

            wr.WriteStartElement("point", sNamespace);
            wr.WriteAttributeString("val", F2S(xTo + tTo.Name.Length * 0.4f, yTo + 0.5f));
            wr.WriteEndElement();

            wr.WriteStartElement("point", sNamespace);
            // The two middle points are control points: one level with the target row at the
            // source x, and one two units left of the source at the source row.
            wr.WriteAttributeString("val", F2S(xFrom, yTo + 0.5f));
            wr.WriteEndElement();

            wr.WriteStartElement("point", sNamespace);
            wr.WriteAttributeString("val", F2S(xFrom - 2, yFrom + 0.5f));
            wr.WriteEndElement();

            wr.WriteStartElement("point", sNamespace);
            wr.WriteAttributeString("val", F2S(xFrom, yFrom + 0.5f));
            wr.WriteEndElement();

            wr.WriteEndElement();

            wr.WriteStartElement("attribute", sNamespace);
            wr.WriteAttributeString("name", "corner_types");

            wr.WriteStartElement("enum", sNamespace);
            wr.WriteAttributeString("val", "0");
            wr.WriteEndElement();

            wr.WriteStartElement("enum", sNamespace);
            wr.WriteAttributeString("val", "0");
            wr.WriteEndElement();
            
            wr.WriteEndElement();

            WriteAttribute("line_color", "color", "#0000ff");
            WriteAttribute("start_arrow", "enum", "8");
            WriteAttribute("start_arrow_length", "real", "0.3");
            WriteAttribute("start_arrow_width", "real", "0.3");

            wr.WriteStartElement("connections", sNamespace);

            // Handle 0 is the start of the line, attached to the target table, and handle 3 is the
            // end, attached to the source table, using the ids stored by WriteTable.
            wr.WriteStartElement("connection", sNamespace);
            wr.WriteAttributeString("handle", "0");
            wr.WriteAttributeString("to", "O" + tTo.Sequence);
            wr.WriteAttributeString("connection", "6");
            wr.WriteEndElement();

            wr.WriteStartElement("connection", sNamespace);
            wr.WriteAttributeString("handle", "3");
            wr.WriteAttributeString("to", "O" + tFrom.Sequence);
            wr.WriteAttributeString("connection", "5");
            wr.WriteEndElement();

            wr.WriteEndElement();

            wr.WriteEndElement();
        }
        
        /// <summary>
        /// Creates the measuring fonts and writes the document header, paper settings and grid,
        /// leaving the diagram and layer elements open for Output; EndOutput closes them.
        /// </summary>
        internal override void CreateLayout()
        {
            f = new Font(FontName, 8f);
            fB = new Font(f, FontStyle.Bold);
            bmpBase = new Bitmap(1, 1);
            grBase = Graphics.FromImage(bmpBase);

            sb = new StringBuilder();
            // The writer reports UTF-8 as its encoding, so the XML declaration names UTF-8 instead
            // of the UTF-16 a plain StringWriter would give.
            var esw = new evnotra.EncodingStringWriter(sb, Encoding.UTF8);
            
            wr = XmlWriter.Create(esw);
            wr.WriteStartDocument();
            wr.WriteStartElement("dia", "diagram", sNamespace);
            wr.WriteStartElement("diagramdata", sNamespace);
            WriteAttribute("background", "color", "#ffffff");
            WriteAttribute("pagebreak", "color", "#000099");

            wr.WriteStartElement("attribute", sNamespace);
            wr.WriteAttributeString("name", "paper");
            wr.WriteStartElement("composite", sNamespace);
            wr.WriteAttributeString("type", "paper");
            wr.WriteStartElement("attribute", sNamespace);
            wr.WriteAttributeString("name", "name");
            wr.WriteStartElement("string", sNamespace);
            wr.WriteValue("#" + sPaperSize + "#");
            wr.WriteEndElement();
            wr.WriteEndElement();
            WriteAttribute("tmargin", "real", "1.5");
            WriteAttribute("bmargin", "real", "1.5");
            WriteAttribute("lmargin", "real", "2.5");
            WriteAttribute("rmargin", "real", "1.5");
            WriteAttribute("is_portrait", "boolean", "true");
            WriteAttribute("scaling", "real", "0.3");
            WriteAttribute("fitto", "boolean", "false");
            wr.WriteEndElement();
            wr.WriteEndElement();

            wr.WriteStartElement("attribute", sNamespace);
            wr.WriteAttributeString("name", "grid");
            wr.WriteStartElement("composite", sNamespace);
            wr.WriteAttributeString("type", "grid");
            WriteAttribute("width_x", "real", "1");
            WriteAttribute("width_y", "real", "1");
            WriteAttribute("visible_x", "int", "1");
            WriteAttribute("visible_y", "int", "1");
            wr.WriteStartElement("composite", sNamespace);
            wr.WriteAttributeString("type", "color");
            wr.WriteEndElement();
            wr.WriteEndElement();
            wr.WriteEndElement();
            WriteAttribute("color", "color", "#dbe5e5");

            wr.WriteStartElement("attribute", sNamespace);
            wr.WriteAttributeString("name", "guides");
            wr.WriteStartElement("composite", sNamespace);
            wr.WriteAttributeString("type", "guides");
            wr.WriteStartElement("attribute", sNamespace);
            wr.WriteAttributeString("name", "hguides");
            wr.WriteEndElement();
            wr.WriteStartElement("attribute", sNamespace);
            wr.WriteAttributeString("name", "vguides");
            wr.WriteEndElement();
            wr.WriteEndElement();
            wr.WriteEndElement();

            // Closes diagramdata; the following layer element stays open to take every object.
            wr.WriteEndElement();


            wr.WriteStartElement("layer", sNamespace);
            wr.WriteAttributeString("name", "background");
            wr.WriteAttributeString("visible", "true");
            wr.WriteAttributeString("active", "true");

            // Object ids restart at 1 for each document.
            iObject = 1;
        }

        /// <summary>
        /// Measures text in pixels and wraps it as a text object. Bold text gets 35 extra width and
        /// 6 extra height, and every height is then doubled; for example, bold text measured at
        /// 100x13 becomes 135x19 and then 135x38.
        /// </summary>
        private SizedObject Measure(string s, bool bBold)
        {
            var size = grBase.MeasureString(s, bBold ? fB : f);
            
            var size2 = new Size((bBold ? 35 : 0) + (int) size.Width, (bBold ? 6 : 0) + (int) size.Height);
            var o = new DiaObject {sText = s, bBold = bBold};
            size2.Height *= 2;

            return new SizedObject(o, size2);
        }

        internal override SizedObject AddCaption(string s)
        {
            return Measure(s, true);
        }

        internal override SizedObject AddVersion(string s)
        {
            return Measure(s, true);
        }

        /// <summary>
        /// Tables are measured by their name in the normal font; the height is still doubled by the
        /// string overload.
        /// </summary>
        internal override Size Measure(Table t)
        {
            return Measure(t.Name, false).Size;
        }

        /// <summary>
        /// Sizes a graph as a grid of columns by level and one row per table plus one spare, and
        /// stores each table's pixel position in MatrixPos.
        /// </summary>
        internal override SizedObject AddGraph(Graph gr, Size size, int uMaxLevel)
        {
            var size2 = new Size(size.Width, size.Height);
            size2.Height += 6;
            size2.Width += 35;

            // For example, a cell size of (120,30) with 3 levels and 4 tables gives a cell of
            // (155,36) and a graph size of (465,180).
            var newSize = new Size(size2.Width*uMaxLevel, size2.Height*(gr.Tables.Count + 1));

            var o = new DiaObject { g = gr };

            // Graphs with a zero or negative size, or without tables, are returned without
            // assigning any table positions.
            if(newSize.Width <= 0 || newSize.Height <= 0)
                return new SizedObject(o, newSize);

            if(gr.Tables.Count == 0)
                return new SizedObject(o, newSize);

            float yMin = gr.Tables[0].Y;
            float yMax = gr.Tables[0].Y;

            foreach(var t in gr.Tables)
            {
                if(t.Y < yMin)
                    yMin = t.Y;
                if(t.Y > yMax)
                    yMax = t.Y;
            }

            var factY = newSize.Height/(yMax - yMin);
            // Integer division over one more column than there are levels; for the 465-wide
            // example, factX is 465/4 = 116.
            var factX = newSize.Width/(uMaxLevel + 1);

            var ts = new List<Table>(gr.Tables);
            // The tables are ordered by TableYComparer and then numbered 1, 2, 3 and so on in that
            // order, so rows follow that order and not the calculated Y distances.
            ts.Sort(new TableYComparer());

            int y = 1;
            yMin = y;

            foreach(var t in ts)
            {
                t.MatrixY = y++;
            }
            yMax = y;

            // Each row is one cell tall, so with cells 36 high the tables land at y 0, 36, 72 and
            // so on.
            factY = size2.Height;

            foreach(var t in ts)
            {
                // y = 1 top!

                float fX = t.Level*factX;
                float fY = (t.MatrixY - yMin)*factY;

                var tableSize = Measure(t);

                // The rectangle is the measured table size grown by one pixel on each side and
                // shifted by a margin of 4.
                t.MatrixRect = new RectangleF(4 + fX - 1, 4 + fY - 1, tableSize.Width + 2, tableSize.Height + 2);
                t.MatrixPos = new PointF(fX, fY);
            }

            return new SizedObject(o, newSize);
        }

        internal override void BeginOutput(Size size)
        {
        }

        /// <summary>
        /// Writes one packed object at pixel offset pt. Positions are scaled down by 12
        /// horizontally and 25 vertically and moved by 2 units; for example, pt (0,40) with a table
        /// at (116,36) gives x 2+116/12 ≈ 11.67 and y 2+76/25 = 5.04.
        /// </summary>
        internal override void Output(SizedObject so, Point pt)
        {
            var diao = (DiaObject) so.Object;

            if(diao.g != null)
            {
                // Every table of the graph is written before any relation line, so each table
                // already has its Sequence when WriteFK refers to it.
                foreach(var t in diao.g.Tables)
                {
                    float x = pt.X + t.MatrixPos.X;
                    float y = pt.Y + t.MatrixPos.Y;
                    x = 2 + x/12;
                    y = 2 + y/25;

                    WriteTable(x, y, t);
                }

                Table ta, tu;

                foreach(var rel in diao.g.Relations)
                {
                    // Relations whose source id is not a table of the graph are skipped.
                    ta = diao.g.TableFromId(rel.Objid);
                    if(ta != null)
                    {
                        tu = diao.g.TableFromId(rel.Referencedid);
                        WriteFK(2 + (pt.X + ta.MatrixPos.X)/12, 2 + (pt.Y + ta.MatrixPos.Y)/25, ta,
                                2 + (pt.X + tu.MatrixPos.X)/12, 2 + (pt.Y + tu.MatrixPos.Y)/25, tu);
                    }
                }
            }
            else
            {
                // Caption and version text use the same scaling as tables.
                WriteText(2 + pt.X/12f, 2 + pt.Y/25f, diao.sText, diao.bBold);
            }
        }

        internal override void EndOutput(Size size)
        {
            // These close the layer and diagram elements left open by CreateLayout.
            wr.WriteEndElement();
            wr.WriteEndElement();
            wr.WriteEndDocument();

            wr.Flush();
            wr.Close();

            // Measuring is over, so the objects made by CreateLayout are released.
            grBase.Dispose();
            bmpBase.Dispose();
            fB.Dispose();
            f.Dispose();
        }
    }
}
