/*
 * Supplies addition and multiplication through an abstract class, so generic code such as Vector2
 * can do arithmetic on a type parameter. FloatCalculator does this for float.
 */
namespace dbscriptlib.DataDiagram
{
    public abstract class Calculator<T>
    {
        public abstract T Add(T c1, T c2);
        public abstract T Mul(T c1, T c2);
    }

    public class FloatCalculator : Calculator<float>
    {
        public override float Add(float c1, float c2)
        {
            return c1 + c2;
        }

        public override float Mul(float c1, float c2)
        {
            return c1 * c2;
        }
    }
}
