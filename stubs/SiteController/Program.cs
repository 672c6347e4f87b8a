// Stand-in for a Solnonex site controller (to be filled by issue 6).
namespace SiteController
{
    static class Program
    {
        static int Main(string[] args)
        {
            return 0;
        }
    }
}
