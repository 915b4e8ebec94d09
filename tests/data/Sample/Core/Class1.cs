/*
 * Empty class whose namespace the namespace report lists for Core.
 */
namespace Sample.Core
{
    public class Class1
    {
    }
}
