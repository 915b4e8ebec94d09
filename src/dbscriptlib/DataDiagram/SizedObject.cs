/*
 * Pairs an arbitrary object with a System.Drawing.Size, both held in public fields that the
 * constructor sets.
 */
using System;
using System.Drawing;

namespace dbscriptlib.DataDiagram
{
    class SizedObject
    {
        public object Object;
        public Size Size;

        public SizedObject(object o, Size size)
        {
            Object = o;
            Size = size;
        }
    }
}
