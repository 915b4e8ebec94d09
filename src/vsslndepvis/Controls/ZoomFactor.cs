/*
 * Holds a zoom percentage and shows it as text, so 150 gives "150%".
 */
namespace vsslndepvis.Controls
{
    class ZoomFactor
    {
        internal int Factor;

        public override string ToString()
        {
            return "" + Factor + "%";
        }
    }
}
