// Stand-in for the Twitter service: starts the stub on 127.0.0.1.
// Usage: TwitterStub.exe <port> [users file]
using System;
using System.Threading;

namespace TwitterStub
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 8780;
            StubServer s = StubServer.Start(port, args.Length > 1 ? args[1] : null);
            Console.WriteLine("Twitter stand-in: api_root = " + s.Root);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
