// Stand-in for the product's usage-tracking client (telemetry sent to the maker's service, which
// is not part of this project): the windows report that they opened, and nothing is sent.
namespace Velvario.MPPPCL.src.support.Tracking
{
    public static class Tracking
    {
        public static void Track_DialogOpened(string dialogName)
        {
        }
    }
}
