// Stand-in for a Solnonex site controller: a console program on 127.0.0.1 at the port
// given on its command line. "portal" (default) speaks the portal-card framing
// (PortalSiteController); "modem" speaks the modem-port framing (ModemSiteController).
using System;

namespace SiteController
{
    static class Program
    {
        static int Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.Error.WriteLine("usage: SiteController.exe <port> [portal|modem]");
                return 1;
            }
            int port = int.Parse(args[0]);
            string framing = args.Length > 1 ? args[1] : "portal";
            if (framing == "modem") return ModemSiteController.Run(port);
            if (framing != "portal")
            {
                Console.Error.WriteLine("unknown framing " + framing);
                return 1;
            }
            PortalSiteController site = new PortalSiteController();
            site.Start(port);
            Console.WriteLine("site controller (portal) on 127.0.0.1:{0}; commands on stdin, 'quit' ends", site.Port);
            string line;
            while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
            {
                try
                {
                    Console.WriteLine(site.Command(line));
                }
                catch (Exception e)
                {
                    Console.WriteLine("error: " + e.Message);
                }
            }
            site.Stop();
            return 0;
        }
    }
}
