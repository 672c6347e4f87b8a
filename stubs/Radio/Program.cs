// Stand-in for the radio with its option board (to be filled by issue 4).
namespace Radio
{
    static class Program
    {
        static int Main(string[] args)
        {
            return 0;
        }
    }
}
