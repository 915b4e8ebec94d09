using System.Collections.Generic;
using System.Drawing;

namespace dbscriptlib.DataDiagram
{
    /// <summary>
    /// One box of the diagram. Y is the position the layout iterates on; the Matrix members hold
    /// where AddGraph placed the box.
    /// </summary>
    public class Table
    {
        public string Objid;
        public string Name;
        public int Level;
        public float Y;
        public List<Table> RelTables = new List<Table>();
        public Vector2<float> vel;
        public int Sequence;
        public int MatrixY;
        public RectangleF MatrixRect;
        public PointF MatrixPos;

        public Table(string objid, string name)
        {
            Objid = objid;
            Name = name;
        }

        public void ResetVelocity(Calculator<float> c)
        {
            vel = new Vector2<float>(c);
        }
    }
}
