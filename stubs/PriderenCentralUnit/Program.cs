// Stand-in for the central unit's PRIDEREN interface, as a console program:
//   mono PriderenCentralUnit.exe [port [configPort [seats]]]   (5011, 5012 and 4 seats unless given; all local addresses)
// Each line typed as "name json" is sent to the connected clients as that event,
// e.g. mcbe {"uid":2,"evt":"down","src":"mic"} (the microphone button of seat 2 pressed).
using System;
using System.Collections.Generic;
using System.Threading;
using System.Web.Script.Serialization;

namespace PriderenCentralUnit
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            var unit = new CentralUnit(args.Length > 2 ? int.Parse(args[2]) : 4) { Log = Console.Out };
            int port = args.Length > 0 ? int.Parse(args[0]) : 5011, configPort = args.Length > 1 ? int.Parse(args[1]) : 5012;
            if (!unit.Start(port, configPort))
            {
                Console.WriteLine("Cannot listen on " + port + " and " + configPort);
                return;
            }
            Console.WriteLine("PRIDEREN stand-in listening on ports " + port + " and " + configPort);

            string line;
            while ((line = Console.ReadLine()) != null)
            {
                var parts = line.Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
                if (parts.Length == 2 && new JavaScriptSerializer().DeserializeObject(parts[1]) is Dictionary<string, object> values)
                    unit.Push(parts[0], values);
                else
                    Console.WriteLine("A line is: name {json object}");
            }

            // Without a console (input closed), it keeps serving until the process is ended.
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
