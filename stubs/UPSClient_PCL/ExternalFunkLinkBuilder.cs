// Stand-in for the maker's online link service (help pages on the maker's site, not part of this
// project): a help topic is looked up as a local page, help/<topic>.html beside the program.
namespace UPSClient_PCL.Funks
{
    public static class ExternalFunkLinkBuilder
    {
        public static string GetLink(int topic)
        {
            return new System.Uri(System.IO.Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "help", topic + ".html")).AbsoluteUri;
        }
    }
}
