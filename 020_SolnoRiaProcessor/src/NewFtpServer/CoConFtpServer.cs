/*
 * Runs a minimal FTP server. Start opens a listener on every local address plus an accept thread,
 * which gives each control connection its own background thread running Serve. Serve reads
 * CRLF-terminated command lines and keeps the session's user, login flag, virtual working
 * directory and pending passive listener. Client paths are resolved by Combine into an absolute
 * virtual path and by Local into a path under the root folder. File data goes out through Send
 * over a one-shot passive connection.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using NLog;

namespace NewFtpServer
{
    /// <summary>
    /// The server's document FTP server: one user, read-only, passive mode, rooted in one folder (USER, PASS, SYST,
    /// FEAT, TYPE, PWD, CWD, PASV, LIST, NLST, SIZE, RETR, NOOP, QUIT).
    /// </summary>
    public class CoConFtpServer
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
        private readonly int _port;
        private readonly string _user;
        private readonly string _password;
        /// <summary>
        /// Made absolute once, so every Local path starts from the same root whatever the process's
        /// current directory later is.
        /// </summary>
        private readonly string _root;
        /// <summary>
        /// Set by Start and nulled by Stop; Accept works on its own copy.
        /// </summary>
        private TcpListener _listener;

        public CoConFtpServer(int port, string user, string password, string rootPath)
        {
            _port = port;
            _user = user;
            _password = password;
            _root = Path.GetFullPath(rootPath);
        }

        public void Start()
        {
            _listener = new TcpListener(IPAddress.Any, _port);
            _listener.Start();
            // A background thread, so it does not keep the process alive; Start returns at once.
            new Thread(Accept) { IsBackground = true, Name = "CoConFtpServer" }.Start();
        }

        public void Stop()
        {
            // Stopping the listener makes the pending AcceptTcpClient throw, which ends the accept
            // thread; sessions already open keep running.
            _listener?.Stop();
            _listener = null;
        }

        private void Accept()
        {
            // Read once, so Stop setting the field to null cannot make this loop see null.
            var listener = _listener;
            try
            {
                while (true)
                {
                    // Blocks until a client connects; after Stop it throws one of the exceptions
                    // caught below, which ends the loop quietly.
                    var client = listener.AcceptTcpClient();
                    new Thread(() => Serve(client)) { IsBackground = true }.Start();
                }
            }
            catch (Exception e) when (e is SocketException || e is ObjectDisposedException || e is InvalidOperationException)
            {
            }
        }

        private void Serve(TcpClient client)
        {
            using (client)
            using (var stream = client.GetStream())
            using (var reader = new StreamReader(stream, Encoding.ASCII))
            using (var writer = new StreamWriter(stream, Encoding.ASCII) { AutoFlush = true, NewLine = "\r\n" })
            {
                // cwd is a virtual path that always starts with a slash, as Combine returns it.
                string user = null, cwd = "/";
                var loggedIn = false;
                TcpListener passive = null;
                try
                {
                    writer.WriteLine("220 CoCon FTP server ready");
                    string line;
                    while ((line = reader.ReadLine()) != null)
                    {
                        var space = line.IndexOf(' ');
                        // Only the command word ignores case; the argument keeps its case and
                        // inner spaces, e.g. "retr My File.pdf" gives RETR and "My File.pdf".
                        var command = (space < 0 ? line : line.Substring(0, space)).ToUpperInvariant();
                        var argument = space < 0 ? "" : line.Substring(space + 1);
                        if (command == "USER") { user = argument; writer.WriteLine("331 Password required"); continue; }
                        if (command == "PASS")
                        {
                            // Each PASS decides afresh against the user of the latest USER; a
                            // failed PASS leaves the session logged out.
                            loggedIn = user == _user && argument == _password;
                            writer.WriteLine(loggedIn ? "230 Logged in" : "530 Login incorrect");
                            continue;
                        }
                        // QUIT is accepted before login too; returning disposes the connection,
                        // and the finally block stops any passive listener.
                        if (command == "QUIT") { writer.WriteLine("221 Bye"); return; }
                        if (!loggedIn) { writer.WriteLine("530 Not logged in"); continue; }
                        switch (command)
                        {
                            case "SYST": writer.WriteLine("215 UNIX Type: L8"); break;
                            case "FEAT": writer.WriteLine("211 No features"); break;
                            case "NOOP": writer.WriteLine("200 OK"); break;
                            case "TYPE": writer.WriteLine("200 Type set"); break;
                            case "PWD": writer.WriteLine($"257 \"{cwd}\""); break;
                            case "CWD":
                                var dir = Combine(cwd, argument);
                                // The directory must exist under the root; otherwise cwd stays as
                                // it was.
                                if (Directory.Exists(Local(dir))) { cwd = dir; writer.WriteLine("250 OK"); }
                                else writer.WriteLine("550 No such directory");
                                break;
                            case "PASV":
                                // A repeated PASV replaces the earlier listener.
                                passive?.Stop();
                                // Port 0 lets the system pick a free port, on the same local
                                // address the control connection uses.
                                passive = new TcpListener(((IPEndPoint)client.Client.LocalEndPoint).Address, 0);
                                passive.Start();
                                var endPoint = (IPEndPoint)passive.LocalEndpoint;
                                var address = string.Join(",", endPoint.Address.GetAddressBytes());
                                // The port goes out as high byte then low byte: port 50001 gives
                                // 195,81, because 195 × 256 + 81 = 50001.
                                writer.WriteLine($"227 Entering Passive Mode ({address},{endPoint.Port / 256},{endPoint.Port % 256})");
                                break;
                            case "SIZE":
                                var sized = Local(Combine(cwd, argument));
                                writer.WriteLine(File.Exists(sized) ? $"213 {new FileInfo(sized).Length}" : "550 No such file");
                                break;
                            case "LIST":
                            case "NLST":
                                // An argument starting with a dash is taken as listing options and
                                // lists the working directory; a missing directory sends an empty
                                // listing rather than an error.
                                var listed = Local(Combine(cwd, argument.StartsWith("-") ? "" : argument));
                                var names = Directory.Exists(listed)
                                    ? Directory.GetFileSystemEntries(listed).Select(Path.GetFileName)
                                    : Enumerable.Empty<string>();
                                Send(writer, passive, data =>
                                {
                                    // NLST sends bare names, LIST ls-style lines built by Entry;
                                    // each line ends in CRLF.
                                    var text = string.Join("", names.Select(n => (command == "NLST" ? n : Entry(Path.Combine(listed, n), n)) + "\r\n"));
                                    // The listing is sent as UTF-8, while the control channel is
                                    // ASCII.
                                    var bytes = Encoding.UTF8.GetBytes(text);
                                    data.Write(bytes, 0, bytes.Length);
                                });
                                // Send stops the listener after one transfer, so each transfer
                                // needs a new PASV.
                                passive = null;
                                break;
                            case "RETR":
                                var file = Local(Combine(cwd, argument));
                                // For a missing file the passive listener stays open for a later
                                // transfer.
                                if (!File.Exists(file)) { writer.WriteLine("550 No such file"); break; }
                                Send(writer, passive, data => { using (var source = File.OpenRead(file)) source.CopyTo(data); });
                                passive = null;
                                break;
                            default: writer.WriteLine("502 Command not implemented"); break;
                        }
                    }
                }
                catch (Exception e) when (e is IOException || e is SocketException)
                {
                    // A dropped connection ends the session and is logged at debug level only.
                    Logger.Debug(e);
                }
                finally
                {
                    // Frees a passive port opened by a PASV that no transfer used.
                    passive?.Stop();
                }
            }
        }

        private static void Send(StreamWriter writer, TcpListener passive, Action<Stream> write)
        {
            // Without a prior PASV the client gets 425 and no data is sent.
            if (passive == null) { writer.WriteLine("425 Use PASV first"); return; }
            writer.WriteLine("150 Opening data connection");
            // Blocks until the client opens the data connection; disposing it after write closes
            // it, which marks the end of the data.
            using (var data = passive.AcceptTcpClient())
            using (var stream = data.GetStream())
                write(stream);
            passive.Stop();
            // 226 is sent only after all data was written and the data connection closed.
            writer.WriteLine("226 Transfer complete");
        }

        private static string Entry(string path, string name)
        {
            var isDirectory = Directory.Exists(path);
            // Directories are listed with size 0.
            var size = isDirectory ? 0 : new FileInfo(path).Length;
            // The invariant culture keeps English month names, e.g. "Mar 05 14:30"; no year is
            // given.
            var time = (isDirectory ? Directory.GetLastWriteTime(path) : File.GetLastWriteTime(path)).ToString("MMM dd HH:mm", System.Globalization.CultureInfo.InvariantCulture);
            return $"{(isDirectory ? "d" : "-")}r--r--r-- 1 ftp ftp {size} {time} {name}";
        }

        private static string Combine(string cwd, string path)
        {
            // A leading slash makes the path absolute; otherwise it is joined to the working
            // directory.
            var combined = path.StartsWith("/") ? path : cwd.TrimEnd('/') + "/" + path;
            var parts = combined.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries)
                .Aggregate(new System.Collections.Generic.List<string>(), (list, part) =>
                {
                    // Normalises like a Unix path: from /docs, "../a/./b" becomes /a/b, and ".."
                    // at the top stays at /, so the result never goes above the virtual root.
                    if (part == "..") { if (list.Count > 0) list.RemoveAt(list.Count - 1); }
                    else if (part != ".") list.Add(part);
                    return list;
                });
            // The result always starts with a slash and has no trailing one; an empty path gives
            // "/".
            return "/" + string.Join("/", parts);
        }

        private string Local(string ftpPath)
        {
            // Maps /a/b to the root folder plus a and b, joined with the platform's separator; "/"
            // gives the root itself.
            return Path.Combine(_root, ftpPath.TrimStart('/').Replace('/', Path.DirectorySeparatorChar));
        }
    }
}
