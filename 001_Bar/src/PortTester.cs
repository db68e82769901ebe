/*
 * Drives a timed on/off test of the billiard-table lamps from a small window. The start button
 * launches TestPorts on a background thread, which alternates StartAll and StopAll passes with
 * pauses between them. Each pass reads the BAR_MESE rows with BILIARD = 1, ordered by BEC. For
 * each valid lamp number it builds a command in the format chosen by vfu.biliardporttype, sends it
 * through a new PortWriter, then waits one second. Every step and reply goes through Log, which
 * shows it in rtfTerminal and passes it to vflog.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Data;

namespace Bar
{
    public partial class PortTester : Form
    {
        /// <summary>
        /// Supplied by the caller; both passes create commands on it and execute them without
        /// opening it, so it must already be open when the test starts.
        /// </summary>
        private FirebirdSql.Data.FirebirdClient.FbConnection vfdbcon;
        vflog mylog;
        /// <summary>
        /// Shared settings: biliardporttype selects the command format, and the object is handed to
        /// every PortWriter.
        /// </summary>
        VFUtils vfu;

        public PortTester(FirebirdSql.Data.FirebirdClient.FbConnection vfdbcon, VFUtils vfu)
        {
            InitializeComponent();
            this.vfdbcon = vfdbcon;
            this.vfu = vfu;
            mylog = new vflog();
        }
        /// <summary>
        /// Called from the test thread: Invoke runs the append on the thread that owns rtfTerminal
        /// and waits for it, so lines appear in call order. The newline is added first, so both the
        /// box and mylog.LogEvent get one line per call.
        /// </summary>
        private void Log(String msg)
        {
            msg += "\n";
            rtfTerminal.Invoke(new EventHandler(delegate
            {
                rtfTerminal.SelectedText = string.Empty;
                rtfTerminal.SelectionFont = new Font(rtfTerminal.SelectionFont, FontStyle.Regular);
                rtfTerminal.AppendText(msg);
                rtfTerminal.ScrollToCaret();
            }));
            mylog.LogEvent(msg);
        }

        private void btn_close_test_Click(object sender, EventArgs e)
        {
            Close();
        }
        /// <summary>
        /// Switches lamps on in one pass over all billiard tables. With justpair false every row
        /// gets a command; with justpair true only every second row, starting at the second,
        /// because odd flips before it is tested. Example: BEC 1, 2, 3, 4 give odd = false, true,
        /// false, true, so only lamps 2 and 4 are sent. The one-second wait follows every row, sent
        /// or not.
        /// </summary>
        private void StartAll(bool justpair)
        {
            string command;
            command = "PORT TEST STARTED"; Log(command);
            command = "*** START ALL ***"; Log(command);
            IDbCommand dbcom = vfdbcon.CreateCommand();
            // Same query and order as StopAll, so pairing by row position picks the same tables in
            // both passes.
            dbcom.CommandText = "SELECT ID, NUME,BEC FROM BAR_MESE WHERE BILIARD = 1 ORDER BY BEC";
            IDataReader reader = dbcom.ExecuteReader();
            bool odd = true;
            while (reader.Read())
            {
                odd = (!odd);
                int ID = 0;
                // NULL columns fall back to defaults; a NULL BEC becomes 0 and is reported as
                // invalid below.
                if (!reader.IsDBNull(0))
                {
                    ID = reader.GetInt32(0);
                }
                string NumeMasa = "N/A";
                if (!reader.IsDBNull(1))
                {
                    NumeMasa = reader.GetString(1);
                }
                int Bec = 0;
                if (!reader.IsDBNull(2))
                {
                    Bec = reader.GetInt32(2);
                }
                string response = "";
                // Zero or negative numbers are only logged; a biliardporttype other than 1, 2 or 3
                // sends nothing, and only the wait follows.
                if (Bec > 0)
                {
                    if (vfu.biliardporttype == "1")
                    {
                        if (odd && justpair || (!justpair))
                        {
                            // Format 1 pads to two digits, adds _ON and CR LF, and passes 4800:
                            // BEC 7 gives "07_ON\r\n", BEC 12 gives "12_ON\r\n".
                            string bscommand = Bec.ToString();
                            if (Bec < 10)
                            {
                                bscommand = "0" + bscommand;
                            }
                            bscommand += "_ON" + "\r\n";
                            Log("START BEC " + Bec + "(" + NumeMasa + ") COMMAND:" + bscommand);
                            PortWriter bspw = new PortWriter(vfu);
                            response = bspw.WriteToPort(bscommand, 4800);
                            Log("<<<" + response);
                        }
                    }
                    if (vfu.biliardporttype == "2")
                    {
                        if (odd && justpair || (!justpair))
                        {
                            // Format 2 appends 1 without padding and passes 9600: BEC 7 gives
                            // "71\r\n", BEC 12 gives "121\r\n".
                            string bscommand = Bec.ToString();
                            bscommand += "1" + "\r\n";
                            Log("START BEC " + Bec + "(" + NumeMasa + ") COMMAND:" + bscommand);
                            PortWriter bspw = new PortWriter(vfu);
                            response = bspw.WriteToPort(bscommand, 9600);
                            Log("<<<" + response);
                        }
                    }
                    if (vfu.biliardporttype == "3")
                    {
                        if (odd && justpair || (!justpair))
                        {
                            // Format 3 sends the number as one byte with state 1; the cast keeps
                            // only the low eight bits of BEC.
                            byte bscommand = (Byte)Bec;
                            Log("START BEC " + Bec + "(" + NumeMasa + ") COMMAND: " + bscommand);
                            PortWriter bspw = new PortWriter(vfu);
                            response = bspw.WriteHexToPort(bscommand, 1, 9600);
                            Log("<<<" + response);
                        }
                    }
                }
                else
                {
                    Log("ERROR BEC " + Bec + "(" + NumeMasa + ") NO VALID NUMBER");
                }
                Log("WAIT 1 SEC"); Thread.Sleep(1000);
            }
            reader.Close();
            reader.Dispose();
            dbcom.Dispose();
        }

        /// <summary>
        /// Mirrors StartAll to switch the same selection of lamps off; only the command suffixes
        /// and the state argument differ.
        /// </summary>
        private void StopAll(bool justpair)
        {
            string command;
            command = "*** STOP ALL ***"; Log(command);
            IDbCommand dbcom = vfdbcon.CreateCommand();
            dbcom.CommandText = "SELECT ID, NUME,BEC FROM BAR_MESE WHERE BILIARD = 1 ORDER BY BEC";
            IDataReader reader = dbcom.ExecuteReader();
            bool odd = true;
            while (reader.Read())
            {
                odd = (!odd);
                int ID = 0;
                if (!reader.IsDBNull(0))
                {
                    ID = reader.GetInt32(0);
                }
                string NumeMasa = "N/A";
                if (!reader.IsDBNull(1))
                {
                    NumeMasa = reader.GetString(1);
                }
                int Bec = 0;
                if (!reader.IsDBNull(2))
                {
                    Bec = reader.GetInt32(2);
                }
                string response = "";
                if (Bec > 0)
                {
                    if (vfu.biliardporttype == "1")
                    {
                        if (odd && justpair || (!justpair))
                        {
                            string bscommand = Bec.ToString();
                            if (Bec < 10)
                            {
                                bscommand = "0" + bscommand;
                            }
                            // Format 1 off command: BEC 7 gives "07_OF\r\n".
                            bscommand += "_OF" + "\r\n";
                            Log("STOP BEC " + Bec + "(" + NumeMasa + ") COMMAND:" + bscommand);
                            PortWriter bspw = new PortWriter(vfu);
                            response = bspw.WriteToPort(bscommand, 4800);
                            Log("<<<" + response);
                        }
                    }
                    if (vfu.biliardporttype == "2")
                    {
                        if (odd && justpair || (!justpair))
                        {
                            string bscommand = Bec.ToString();
                            // Format 2 off appends 0: BEC 12 gives "120\r\n".
                            bscommand += "0" + "\r\n";
                            Log("STOP BEC " + Bec + "(" + NumeMasa + ") COMMAND:" + bscommand);
                            PortWriter bspw = new PortWriter(vfu);
                            response = bspw.WriteToPort(bscommand, 9600);
                            Log("<<<" + response);
                        }
                    }
                    if (vfu.biliardporttype == "3")
                    {
                        if (odd && justpair || (!justpair))
                        {
                            byte bscommand = (Byte)Bec;
                            Log("STOP BEC " + Bec + "(" + NumeMasa + ") COMMAND: " + bscommand);
                            PortWriter bspw = new PortWriter(vfu);
                            // State 0 for off, against 1 in StartAll.
                            response = bspw.WriteHexToPort(bscommand, 0, 9600);
                            Log("<<<" + response);
                        }
                    }
                }
                else
                {
                    Log("ERROR BEC " + Bec + "(" + NumeMasa + ") NO VALID NUMBER");
                }
                Log("WAIT 1 SEC"); Thread.Sleep(1000);
            }

            reader.Close();
            reader.Dispose();
            dbcom.Dispose();
            // Lets queued window messages of the calling thread run before the next phase.
            Application.DoEvents();
        }

        /// <summary>
        /// Runs on a worker thread started by the start button. Each StartAll or StopAll pass takes about
        /// one second per table. With 6 tables the first lamp stays on for about 6 s plus the short
        /// pause before StopAll reaches it.
        /// </summary>
        private void TestPorts()
        {
            try
            {
                // Passes over every table, with 0.2 s between the on pass and the off pass.
                for (int i = 1; i < 5; i++)
                {
                    Log("ALL CICLE " + i + " OF 5 ... WAIT 0.2 SEC");
                    StartAll(false);
                    Log("WAIT 0.2 SEC");
                    Thread.Sleep(200);
                    StopAll(false);
                }
                Log("WAIT 5 SEC");
                Thread.Sleep(5000);
                Log("*** START PAIR ***");
                // Only every second table, with 0.5 s between the on pass and the off pass.
                for (int i = 1; i < 3; i++)
                {
                    Log("PAIR CICLE " + i + " OF 3 ... WAIT 0.5 SEC");
                    StartAll(true);
                    Log("WAIT 0.5 SEC");
                    Thread.Sleep(500);
                    StopAll(true);
                }

                Log("*** 3 CICLE OF 1 HOUR PAIR");
                for (int i = 1; i < 3; i++)
                {
                    Log("ALL LONG CICLE " + i + " OF 3 ... WAIT 3 SEC");
                    StartAll(true);
                    Log("WAIT 3sec..."); Thread.Sleep(3000);
                    StopAll(true);
                }
                Log("*** 3 CICLE OF 1 HOUR ALL");
                // With n tables one cycle takes about 2n + 10 seconds, since each pass waits one
                // second per row: 6 tables give about 22 s.
                for (int i = 1; i < 3; i++)
                {
                    Log("ALL LONG CICLE " + i + " OF 3 ... WAIT 10 SEC");
                    StartAll(false);
                    Log("WAIT 10 sec..."); Thread.Sleep(10000);
                    StopAll(false);
                }

                Log("END TEST");
            }
            catch (Exception ed)
            {
                // Closing the window mid-test ends the test thread at its next log line, silently.
                if (this.IsHandleCreated) mylog.ShowError("TEST ERROR!!!: " + ed.ToString());
            }
        }

        /// <summary>
        /// Keeps the one-second sleeps off the UI thread so the window stays responsive; as a
        /// background thread it does not keep the process alive once the foreground threads end.
        /// </summary>
        private void button_start_Click(object sender, EventArgs e)
        {
            Thread testThread = new Thread(TestPorts);
            testThread.IsBackground = true;
            testThread.Start();
        }
    }
}
