// Stand-in for the radio with its option board, which the option board CPS reads, writes and
// flashes over TCP (XNL/XCMP). It listens on 127.0.0.1, answers the XNL handshake (checking the
// TEA value with the XnlAuthKey setting, or the key given on the command line), reports the
// model and serial number given on the command line, and keeps what is written to it.
using System;

namespace Radio
{
    static class Program
    {
        static int Main(string[] args)
        {
            if (args.Length < 3)
            {
                Console.WriteLine("usage: Radio.exe <port> <model number> <serial number> [auth key, 32 hex digits]");
                return 1;
            }
            RadioServer radio = new RadioServer(args[1], args[2], args.Length > 3 ? args[3] : null);
            radio.Start(int.Parse(args[0]));
            Console.WriteLine("Radio {0} {1} listening on 127.0.0.1:{2}, Ctrl+C stops it.", args[1], args[2], radio.Port);
            radio.Wait();
            return 0;
        }
    }
}
