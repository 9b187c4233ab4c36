using System;

namespace SolnoRia
{
    /// <summary>
    /// The room server's start, without windows: it composes the server from the parts beside it and, when the server
    /// can start (else the room configuration wizard would open), starts it and runs until the end of the input.
    /// </summary>
    public static class Program
    {
        [STAThread]
        public static void Main()
        {
            var server = new CoCoSServer();
            if (!server.CanStart())
                return;
            server.Start();
            Console.ReadLine();
            server.ShutDown();
        }
    }
}
