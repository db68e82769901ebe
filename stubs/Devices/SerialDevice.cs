// Stands in for a serial device of the tills (scale, cash drawer, customer display, call buttons): a pseudo-terminal
// whose slave end the till opens as its port; this side holds the master end, keeps what the till sent and answers
// as the device would. Mono opens a pseudo-terminal as a port through the dllmap of bin/mono.config (scripts/setup.sh).
using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;

namespace Stubs.Devices
{
    public sealed class SerialDevice : IDisposable
    {
        [DllImport("libc")] static extern int posix_openpt(int flags);
        [DllImport("libc")] static extern int grantpt(int fd);
        [DllImport("libc")] static extern int unlockpt(int fd);
        [DllImport("libc")] static extern IntPtr ptsname(int fd);
        [DllImport("libc")] static extern int read(int fd, byte[] buf, IntPtr n);
        [DllImport("libc")] static extern int write(int fd, byte[] buf, IntPtr n);
        [DllImport("libc")] static extern int close(int fd);
        [DllImport("libc")] static extern int poll(ref PollFd fds, uint n, int timeout);
        struct PollFd { public int fd; public short events, revents; }
        readonly int fd;
        volatile bool stop;
        readonly Thread reader;
        readonly MemoryStream got = new MemoryStream();
        public readonly string Port;
        public SerialDevice(Func<byte[], byte[]> answer = null)
        {
            fd = posix_openpt(0x102); // O_RDWR | O_NOCTTY
            grantpt(fd); unlockpt(fd);
            Port = Marshal.PtrToStringAnsi(ptsname(fd));
            reader = new Thread(() =>
            {
                var buf = new byte[256];
                bool open = false;
                Action<byte[]> reply = b => { if (b != null) write(fd, b, (IntPtr)b.Length); };
                while (!stop)
                {
                    var p = new PollFd { fd = fd, events = 1 };
                    poll(ref p, 1, 50);
                    int n = (p.revents & 1) != 0 ? read(fd, buf, (IntPtr)buf.Length) : 0;
                    if (n > 0) { lock (got) got.Write(buf, 0, n); reply(answer?.Invoke(buf.Take(n).ToArray())); }
                    if ((p.revents & 0x10) != 0) { open = false; Thread.Sleep(20); } // nobody holds the port
                    else if (!open) { open = true; reply(answer?.Invoke(new byte[0])); } // the port was opened
                }
            }) { IsBackground = true };
            reader.Start();
        }
        public void Send(byte[] b) => write(fd, b, (IntPtr)b.Length);
        public byte[] Received { get { Thread.Sleep(200); lock (got) return got.ToArray(); } }
        public string Text => Encoding.ASCII.GetString(Received);
        public void Dispose() { stop = true; reader.Join(); close(fd); }
    }
}
