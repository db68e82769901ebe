using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace Enterprise.Tests
{
    /// <summary>An SMTP listener on 127.0.0.1: answers the dialogue and keeps each message it is sent (commands and data).</summary>
    internal sealed class Smtp : IDisposable
    {
        /// <summary>
        /// Port 0 takes a free port; Port reads it after Start.
        /// </summary>
        readonly TcpListener l = new TcpListener(IPAddress.Loopback, 0);
        public readonly List<string> Messages = new List<string>();
        public int Port => ((IPEndPoint)l.LocalEndpoint).Port;
        public Smtp()
        {
            l.Start();
            // The background thread cannot keep the test process alive after the tests end.
            new System.Threading.Thread(() =>
            {
                try
                {
                    // Clients are served one at a time, each to the end of its connection.
                    while (true)
                        using (var c = l.AcceptTcpClient())
                        using (var s = c.GetStream())
                        {
                            var r = new StreamReader(s, Encoding.ASCII);
                            var w = new StreamWriter(s, Encoding.ASCII) { AutoFlush = true, NewLine = "\r\n" };
                            var msg = new StringBuilder();
                            w.WriteLine("220 test");
                            string ln;
                            while ((ln = r.ReadLine()) != null)
                            {
                                msg.AppendLine(ln);
                                string cmd = ln.ToUpperInvariant();
                                // Data lines up to a lone "." are kept as sent; dot-stuffed lines
                                // stay doubled.
                                if (cmd.StartsWith("DATA")) { w.WriteLine("354 go"); while ((ln = r.ReadLine()) != null && ln != ".") msg.AppendLine(ln); msg.AppendLine("."); w.WriteLine("250 ok"); }
                                else if (cmd.StartsWith("QUIT")) { w.WriteLine("221 bye"); break; }
                                else w.WriteLine("250 ok");
                            }
                            // A message is recorded when the connection closes, with or without
                            // QUIT. The lock is needed because tests read Messages from another
                            // thread.
                            lock (Messages) Messages.Add(msg.ToString());
                        }
                }
                catch (Exception) { }
            }) { IsBackground = true }.Start();
        }
        /// <summary>
        /// Stopping the listener makes AcceptTcpClient throw; the empty catch then ends the thread.
        /// </summary>
        public void Dispose() { l.Stop(); }
    }
}
