using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;

namespace dbscriptlib.DataDiagram
{
    /// <summary>
    /// Draws the diagram as a PNG picture with the same layout as the diagram file: each table a
    /// box with its name, each relation a line with an arrow head at the referred table, and the
    /// caption and version as text on top.
    /// </summary>
    class DataDiagrammer : DataDiagrammerBase
    {
        private class DrawObject
        {
            public string sText;
            public bool bBold;
            public Graph g;
        }

        private Font f;
        private Font fB;
        private Bitmap bmpBase;
        private Graphics grBase;
        private Bitmap bmp;
        private Graphics gr;
        private Size sizeFinal;

        public DataDiagrammer(ILoader loader)
            : base(loader)
        {
        }

        /// <summary>
        /// Returns the picture's PNG bytes, cut to the height the objects use.
        /// </summary>
        public byte[] GeneratePng()
        {
            Generate();

            using (bmp)
            using (var bmpFinal = bmp.Clone(new Rectangle(Point.Empty, sizeFinal), bmp.PixelFormat))
            using (var ms = new MemoryStream())
            {
                bmpFinal.Save(ms, ImageFormat.Png);
                return ms.ToArray();
            }
        }

        internal override void CreateLayout()
        {
            f = new Font(FontFamily.GenericSansSerif, 8f);
            fB = new Font(f, FontStyle.Bold);
            bmpBase = new Bitmap(1, 1);
            grBase = Graphics.FromImage(bmpBase);
        }

        private SizedObject Measure(string s, bool bBold)
        {
            var size = grBase.MeasureString(s, bBold ? fB : f);
            var o = new DrawObject { sText = s, bBold = bBold };
            return new SizedObject(o, new Size((int) size.Width + 12, (int) size.Height + 4));
        }

        internal override SizedObject AddCaption(string s)
        {
            return Measure(s, true);
        }

        internal override SizedObject AddVersion(string s)
        {
            return Measure(s, true);
        }

        internal override Size Measure(Table t)
        {
            return Measure(t.Name, false).Size;
        }

        /// <summary>
        /// Each table's column is its level and its row its rank by Y. A cell is the table size
        /// padded by 35 px in width, room for the arrows, and 6 px in height.
        /// </summary>
        internal override SizedObject AddGraph(Graph g, Size size, int uMaxLevel)
        {
            var cell = new Size(size.Width + 35, size.Height + 6);
            var o = new DrawObject { g = g };

            var ts = new List<Table>(g.Tables);
            ts.Sort(new TableYComparer());

            int y = 0;
            foreach (var t in ts)
            {
                var tableSize = Measure(t);
                t.MatrixY = ++y;
                t.MatrixPos = new PointF(t.Level * cell.Width, (t.MatrixY - 1) * cell.Height);
                t.MatrixRect = new RectangleF(t.MatrixPos, tableSize);
            }

            return new SizedObject(o, new Size(cell.Width * uMaxLevel, cell.Height * (g.Tables.Count + 1)));
        }

        internal override void BeginOutput(Size size)
        {
            bmp = new Bitmap(size.Width, size.Height);
            gr = Graphics.FromImage(bmp);
            gr.Clear(Color.White);
            gr.SmoothingMode = SmoothingMode.AntiAlias;
        }

        internal override void Output(SizedObject so, Point pt)
        {
            var o = (DrawObject) so.Object;

            if (o.g == null)
            {
                gr.DrawString(o.sText, o.bBold ? fB : f, Brushes.Black, pt.X + 4, pt.Y + 2);
                return;
            }

            foreach (var t in o.g.Tables)
            {
                var r = t.MatrixRect;
                r.Offset(pt);
                gr.FillRectangle(Brushes.LightYellow, r);
                gr.DrawRectangle(Pens.Black, r.X, r.Y, r.Width, r.Height);
                gr.DrawString(t.Name, f, Brushes.Black, r.X + 4, r.Y + 2);
            }

            using (var pen = new Pen(Color.Blue))
            {
                pen.CustomEndCap = new AdjustableArrowCap(4, 4);
                foreach (var rel in o.g.Relations)
                {
                    var ta = o.g.TableFromId(rel.Objid);
                    var tu = o.g.TableFromId(rel.Referencedid);
                    if (ta == null || tu == null)
                        continue;

                    // From the referring table's left edge to the referred table's right edge.
                    gr.DrawLine(pen,
                        pt.X + ta.MatrixRect.Left, pt.Y + ta.MatrixRect.Top + ta.MatrixRect.Height / 2,
                        pt.X + tu.MatrixRect.Right, pt.Y + tu.MatrixRect.Top + tu.MatrixRect.Height / 2);
                }
            }
        }

        internal override void EndOutput(Size size)
        {
            sizeFinal = size;

            // Drawing is over, so the objects made by CreateLayout and BeginOutput are released;
            // GeneratePng still reads bmp, then disposes it.
            gr.Dispose();
            grBase.Dispose();
            bmpBase.Dispose();
            fB.Dispose();
            f.Dispose();
        }
    }
}
