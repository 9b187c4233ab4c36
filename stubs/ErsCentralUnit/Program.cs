// Stand-in for the central unit's ERS interface, as a console program:
//   mono ErsCentralUnit.exe [port]        (port 6111 unless given; listens on 127.0.0.1)
// Each line typed as "module name json" is pushed to the clients subscribed to that module,
// e.g. "seat seat_deleted 5".
using System;
using System.Threading;
using Newtonsoft.Json.Linq;

namespace ErsCentralUnit
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            var server = new ErsServer(args.Length > 0 ? int.Parse(args[0]) : 6111) { Log = Console.Out };
            server.Start();
            Console.WriteLine("ERS stand-in listening on ws://127.0.0.1:" + server.Port + "/");

            string line;
            while ((line = Console.ReadLine()) != null)
            {
                var parts = line.Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
                if (parts.Length == 3)
                    server.Push(parts[0], parts[1], JToken.Parse(parts[2]));
            }

            // Without a console (input closed), it keeps serving until the process is ended.
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
