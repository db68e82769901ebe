// Stands in for the tills' serial devices in a run (`bash scripts/start.sh devices [weight]`): a pseudo-terminal per
// device, and the settings the tills read (config/<device>_model.conf, _port.conf, cantar_manual.conf) pointed at them:
// the scale (Cantar tip 9) answers each ENQ with the weight given as argument or typed here, the drawer, the customer
// display and the waiter call buttons show what they receive; the buttons answer each poll with the codes typed as
// "b CODE". q or Ctrl-C ends it and puts the settings back.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;

namespace Stubs.Devices
{
    static class Program
    {
        static decimal weight;
        static readonly List<string> pressed = new List<string>();
        static readonly Dictionary<string, string> old = new Dictionary<string, string>();
        static readonly string conf = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "config");

        static void Main(string[] args)
        {
            if (args.Length > 0) Weigh(args[0]);
            var scale = new SerialDevice(Shown("scale", b => b.Contains((byte)5)
                ? Encoding.ASCII.GetBytes(weight.ToString("0.000", CultureInfo.InvariantCulture).PadLeft(7) + "kg\r\n") : null));
            var drawer = new SerialDevice(Shown("drawer", b => null));
            var display = new SerialDevice(Shown("display", b => null));
            var buttons = new SerialDevice(Shown("buttons", b =>
            {
                if (!b.Contains((byte)'R')) return null;
                lock (pressed) { var calls = "[" + string.Join("][", pressed) + "]"; pressed.Clear(); return Encoding.ASCII.GetBytes(calls); }
            }));
            Set("cantar_model", "Cantar tip 9"); Set("cantar_port", scale.Port); Set("cantar_manual", "");
            Set("sertar_model", "Sertar tip 1"); Set("sertar_port", drawer.Port);
            Set("display_model", "Display tip 2"); Set("display_port", display.Port);
            Set("buton_model", "Buton ospatar tip 1"); Set("buton_port", buttons.Port);
            Console.CancelKeyPress += (s, e) => Restore();
            Console.WriteLine("scale " + scale.Port + ", drawer " + drawer.Port + ", display " + display.Port + ", buttons " + buttons.Port);
            Console.WriteLine("type a weight in kg (1.250), b CODE to press a call button, q to quit");
            string line;
            while ((line = Console.ReadLine()) != null && line.Trim() != "q")
                if (line.StartsWith("b ")) lock (pressed) pressed.Add(line.Substring(2).Trim());
                else Weigh(line);
            if (line == null) Thread.Sleep(Timeout.Infinite); // no console: it runs until stopped
            Restore();
        }

        static void Weigh(string text)
        {
            if (decimal.TryParse(text.Trim().Replace(',', '.'), NumberStyles.Number, CultureInfo.InvariantCulture, out decimal w)) weight = w;
            Console.WriteLine("scale: " + weight.ToString("0.000", CultureInfo.InvariantCulture) + " kg");
        }

        // prints what the till sent (control bytes as <hex>) and what the device answers
        static Func<byte[], byte[]> Shown(string device, Func<byte[], byte[]> answer) => b =>
        {
            var reply = answer(b);
            if (b.Length > 0) Console.WriteLine(device + " <- " + Text(b) + (reply == null ? "" : "  -> " + Text(reply)));
            return reply;
        };

        static string Text(byte[] b) => string.Concat(b.Select(c => c >= 32 && c < 127 ? ((char)c).ToString() : "<" + c.ToString("X2") + ">"));

        static void Set(string name, string value)
        {
            string f = Path.Combine(conf, name + ".conf");
            old[f] = File.Exists(f) ? File.ReadAllText(f) : null;
            File.WriteAllText(f, value + "\n");
        }

        static void Restore()
        {
            foreach (var kv in old)
                if (kv.Value == null) File.Delete(kv.Key); else File.WriteAllText(kv.Key, kv.Value);
        }
    }
}
