/*
 * Runs throwaway servers on the loopback interface for the tests: a one-connection line-protocol
 * server, a one-shot HTTP answer and an in-memory FTP server. Serve and AnswerOnce take a listener
 * the caller has already set up and handle exactly one connection or request, returning a task the
 * test can await. FtpServer starts its own listener and runs a task for each control connection
 * until Dispose stops it. Read timeouts and a bounded wait for data connections keep a silent
 * client from hanging a test.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

namespace Enterprise.Tests
{
    // Small servers of the tests on 127.0.0.1 (mail, web, FTP) that stop by themselves.
    static class LocalServers
    {
        // Servers and clients that block get a thread of their own, not one of the pool's few.
        internal static Task<T> Run<T>(Func<T> f)
        {
            return Task.Factory.StartNew(f, TaskCreationOptions.LongRunning);
        }

        internal static Task Run(Action a)
        {
            return Task.Factory.StartNew(a, TaskCreationOptions.LongRunning);
        }

        internal static int Port(TcpListener l)
        {
            // The listeners here bind to port 0 so the system picks a free one; the real port is
            // only known from the bound endpoint.
            return ((IPEndPoint)l.LocalEndpoint).Port;
        }

        // One connection of a line protocol: greets, answers each line (null: no answer) and ends
        // on QUIT, on a closed connection or after 20 s of silence. Returns the lines received.
        internal static Task<List<string>> Serve(TcpListener listener, string greeting, Func<string, string> answer)
        {
            return Run(() =>
            {
                var lines = new List<string>();
                try
                {
                    // Exactly one client is accepted; the listener itself stays open for the
                    // caller to stop.
                    using (TcpClient c = listener.AcceptTcpClient())
                    {
                        // After 20 s without data ReadLine throws an IOException, which the catch
                        // below swallows so the task still returns the lines received so far.
                        c.ReceiveTimeout = 20000;
                        NetworkStream s = c.GetStream();
                        var reader = new StreamReader(s, Encoding.UTF8);
                        Action<string> say = t => { byte[] b = Encoding.UTF8.GetBytes(t + "\r\n"); s.Write(b, 0, b.Length); };
                        say(greeting);
                        string line;
                        // The cap of 10000 lines bounds a client that never stops sending.
                        while (lines.Count < 10000 && (line = reader.ReadLine()) != null)
                        {
                            lines.Add(line);
                            string a = answer(line);
                            if (a != null) say(a);
                            if (line == "QUIT") break;
                        }
                    }
                }
                catch (Exception e) when (e is IOException || e is SocketException)
                {
                }
                return lines;
            });
        }

        // Answers the next request to the started listener with the given text, on a task.
        internal static Task AnswerOnce(HttpListener listener, string text)
        {
            return Run(() =>
            {
                // GetContext blocks until a request arrives, so the caller must have added a
                // prefix and started the listener; the status stays at its default and Close sends
                // the body.
                HttpListenerContext ctx = listener.GetContext();
                byte[] body = Encoding.UTF8.GetBytes(text);
                ctx.Response.OutputStream.Write(body, 0, body.Length);
                ctx.Response.Close();
            });
        }
    }

    // A small FTP server on 127.0.0.1: one task per control connection, passive data
    // connections, files kept in memory by name; every wait is bounded.
    sealed class FtpServer : IDisposable
    {
        readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        /// <summary>
        /// Files are keyed by bare file name and shared by all sessions, and Commands logs every
        /// raw line from all sessions in arrival order for tests to inspect, hence the concurrent
        /// collections.
        /// </summary>
        public readonly ConcurrentDictionary<string, byte[]> Files = new ConcurrentDictionary<string, byte[]>();
        public readonly ConcurrentQueue<string> Commands = new ConcurrentQueue<string>();
        public int Port { get { return LocalServers.Port(listener); } }

        public FtpServer()
        {
            listener.Start();
            LocalServers.Run(() =>
            {
                try
                {
                    while (true)
                    {
                        // Once Dispose stops the listener this call throws, which ends the accept
                        // loop through the catch below.
                        TcpClient c = listener.AcceptTcpClient();
                        LocalServers.Run(() => Session(c));
                    }
                }
                catch (Exception)
                {
                    // the listener was stopped
                }
            });
        }

        void Session(TcpClient c)
        {
            // pasv holds the data listener opened by the last PASV until one transfer uses it;
            // from carries the RNFR name to the following RNTO.
            TcpListener pasv = null;
            string from = null;
            try
            {
                using (c)
                {
                    c.ReceiveTimeout = 15000;
                    NetworkStream s = c.GetStream();
                    var reader = new StreamReader(s, Encoding.ASCII);
                    Action<string> say = t => { byte[] b = Encoding.ASCII.GetBytes(t + "\r\n"); s.Write(b, 0, b.Length); };
                    say("220 ready");
                    string line;
                    while ((line = reader.ReadLine()) != null)
                    {
                        Commands.Enqueue(line);
                        int sp = line.IndexOf(' ');
                        string cmd = (sp < 0 ? line : line.Substring(0, sp)).ToUpperInvariant();
                        string name = sp < 0 ? "" : line.Substring(sp + 1).Trim().TrimEnd('/');
                        // Only the last path segment is kept, so "STOR /in/orders.csv" gives cmd
                        // "STOR" and name "orders.csv", with the slash at index 3 cut off.
                        name = name.Substring(name.LastIndexOf('/') + 1);
                        switch (cmd)
                        {
                            case "USER": say("331 password please"); break;
                            case "PASS": say("230 logged in"); break;
                            case "PWD": say("257 \"/\""); break;
                            case "SYST": say("215 UNIX"); break;
                            case "CWD": say("250 ok"); break;
                            case "PASV":
                                // A repeated PASV stops the earlier data listener before opening a
                                // new one.
                                pasv?.Stop();
                                pasv = new TcpListener(IPAddress.Loopback, 0);
                                pasv.Start();
                                int p = LocalServers.Port(pasv);
                                // The port is sent as high byte and low byte: port 50000 becomes
                                // 195 and 80, since 195*256+80 = 50000.
                                say("227 Entering Passive Mode (127,0,0,1," + p / 256 + "," + p % 256 + ")");
                                break;
                            case "STOR": case "RETR": case "NLST": case "LIST":
                                // Only RETR checks that the file exists; all four commands rely on
                                // a PASV having opened a data listener first.
                                if (cmd == "RETR" && !Files.ContainsKey(name))
                                {
                                    say("550 not found");
                                    break;
                                }
                                say("150 opening data connection");
                                Task<TcpClient> accept = pasv.AcceptTcpClientAsync();
                                // The client gets 15 s to connect to the passive port; a timeout
                                // throws and ends the whole session.
                                if (!accept.Wait(15000)) throw new TimeoutException();
                                using (TcpClient d = accept.Result)
                                {
                                    d.ReceiveTimeout = 15000;
                                    NetworkStream ds = d.GetStream();
                                    byte[] b;
                                    if (cmd == "STOR")
                                    {
                                        var ms = new MemoryStream();
                                        // STOR reads until the client closes the data connection,
                                        // and the upload replaces any file of the same name.
                                        ds.CopyTo(ms);
                                        Files[name] = ms.ToArray();
                                    }
                                    else
                                    {
                                        // RETR sends the stored bytes, NLST one name per CRLF
                                        // line, and LIST puts a fixed Unix-style column with the
                                        // byte size in front of each name.
                                        b = cmd == "RETR" ? Files[name] : Encoding.ASCII.GetBytes(string.Concat(Files.Select(f => (cmd == "LIST" ? "-rw-r--r-- 1 ftp ftp " + f.Value.Length + " Jan 01 12:00 " : "") + f.Key + "\r\n")));
                                        ds.Write(b, 0, b.Length);
                                    }
                                }
                                // Each passive listener serves a single transfer, so the client
                                // must send PASV again before the next one.
                                pasv.Stop();
                                pasv = null;
                                say("226 transfer complete");
                                break;
                            case "DELE": say(Files.TryRemove(name, out _) ? "250 deleted" : "550 not found"); break;
                            case "RNFR": from = name; say(Files.ContainsKey(name) ? "350 ready for RNTO" : "550 not found"); break;
                            case "RNTO":
                                // The bytes are copied under the new name before the old entry is
                                // removed, using the name kept by the preceding RNFR.
                                Files[name] = Files[from];
                                Files.TryRemove(from, out _);
                                say("250 renamed");
                                break;
                            case "QUIT": say("221 bye"); return;
                            default: say("200 ok"); break;
                        }
                    }
                }
            }
            catch (Exception)
            {
                // the client went away or was silent too long
            }
            finally
            {
                // Any data listener left open by an error or by QUIT's early return is stopped
                // here.
                pasv?.Stop();
            }
        }

        public void Dispose()
        {
            // Open sessions are not closed here; each ends on QUIT, on a closed connection or on
            // its own timeout.
            listener.Stop();
        }
    }
}
