/*
 * Empty class giving Core a second namespace, Sample.Core.Sub, to report.
 */
namespace Sample.Core.Sub {
    static class Helper
    {
    }
}
