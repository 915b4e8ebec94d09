/*
 * A two-component vector over any type T whose arithmetic is handed to a Calculator<T> kept in
 * each instance. Both operators build a new vector that uses the left operand's calculator, so
 * that calculator must be set. The right operand's calculator is ignored.
 */
namespace dbscriptlib.DataDiagram
{
    public class Vector2<T>
    {
        public T x, y;
        Calculator<T> c;
        private Vector2() { }
        public Vector2(Calculator<T> c) { this.c = c; }
        public Vector2(Calculator<T> c, T x, T y)
        {
            this.c = c;
            this.x = x;
            this.y = y;
        }

        public static Vector2<T> operator +(Vector2<T> v1, Vector2<T> v2)
        {
            return new Vector2<T>(v1.c, v1.c.Add(v1.x, v2.x), v1.c.Add(v1.y, v2.y));
        }

        public static Vector2<T> operator *(Vector2<T> v, T f)
        {
            return new Vector2<T>(v.c, v.c.Mul(v.x, f), v.c.Mul(v.y, f));
        }

        /// <summary>
        /// Returns the squared length x*x + y*y through the calculator, with no square root taken;
        /// for example (3, 4) gives 25.
        /// </summary>
        public T Length2()
        {
            return c.Add(c.Mul(x, x), c.Mul(y, y));
        }
    }
}
