// Stand-in: a small replacement for the outside rectangle packer that DataDiagrammerBase calls.
// It places each rectangle at the lowest, then leftmost, free spot inside the packing area.
using System.Collections.Generic;
using System.Drawing;

namespace dbscriptlib.DataDiagram
{
    class CygonRectanglePacker
    {
        private int width;
        private int height;
        private List<Rectangle> placed = new List<Rectangle>();

        public CygonRectanglePacker(int width, int height)
        {
            this.width = width;
            this.height = height;
        }

        public Point Pack(int rectangleWidth, int rectangleHeight)
        {
            // Candidate corners: the area's origin and the right and bottom edges of every placed
            // rectangle.
            var xs = new List<int> { 0 };
            var ys = new List<int> { 0 };
            int bottom = 0;
            foreach (var r in placed)
            {
                xs.Add(r.Right);
                ys.Add(r.Bottom);
                if (r.Bottom > bottom)
                    bottom = r.Bottom;
            }

            // Below everything placed so far always fits, as the caller sizes the area for a stack.
            var best = new Rectangle(0, bottom, rectangleWidth, rectangleHeight);
            foreach (int y in ys)
            {
                foreach (int x in xs)
                {
                    var candidate = new Rectangle(x, y, rectangleWidth, rectangleHeight);
                    if (candidate.Right > width || candidate.Bottom > height)
                        continue;
                    if (candidate.Y > best.Y || (candidate.Y == best.Y && candidate.X >= best.X))
                        continue;
                    if (!placed.Exists(r => r.IntersectsWith(candidate)))
                        best = candidate;
                }
            }

            placed.Add(best);
            return best.Location;
        }
    }
}
