/*
 * Drives a fiscal printer through vfu.comunicationElement by sending text commands and reading the
 * replies. Each device operation calls SendCommand, which writes the command string, and then
 * ReadPort, which passes the same string to the read call. Both helpers catch their own errors and
 * return the library's integer code, and callers turn any nonzero code into "Err." plus that code.
 * OpenConnection opens the serial or network link, and CloseConnection closes it. When vfu.log_all
 * is set at construction, every command, reply and code name is logged; OpenFiscalBon, ReadTva and
 * SubTotal return fixed values without contacting the device.
 */
using System;
using System.IO;
using ObneTra;
using System.IO.Ports;
using System.Threading;
using LansaNex;
namespace ObneTra
{
    public class fpr_custom
    {
        private VFUtils vfu;
        /// <summary>
        /// Copied from vfu.log_all once, in the constructor; later changes to log_all do not affect
        /// this instance.
        /// </summary>
        private bool debugmode = false;
        /// <summary>
        /// As in fpr_activa, this is still "" in the constructor, so "log" is created relative to
        /// the working directory.
        /// </summary>
        public string log_folder = "";
        public fpr_custom(VFUtils vfu)
        {
            this.vfu = vfu;
            if (!Directory.Exists(log_folder + "log"))
            {
                Directory.CreateDirectory(log_folder + "log");
            }
            if (vfu.log_all)
            {
                debugmode = true;
            }
        }
        /// <summary>
        /// Returns the ErrorListEnum member name for a code. Enum.GetName gives null when no member
        /// has that value, and the debug log then shows only the leading spaces.
        /// </summary>
        public string GetErrorCode(int commandResult)
        {
            string ret = "NA";
            try
            {
                ret = Enum.GetName(typeof(Custom.CeFCom.Enums.ErrorListEnum), commandResult);
            }
            catch (Exception ex1)
            {
                Log("EXC." + ex1.ToString());
            }
            return ret;
        }
        /// <summary>
        /// Sends "1008" and reads the reply into ret. The exact reply "010ERR037" becomes ten
        /// zeros. A reply of 19 or more characters is cut to the 10 characters starting at index 7,
        /// and shorter replies are kept as received. The result goes to vfu.BF_casa_sn in every
        /// case that does not throw.
        /// </summary>
        public string ReadSerialNumber()
        {
            string ret = "NA";
            int stepmod = 0;
            try
            {
                string cmdStr = "1008";
                SendCommand(cmdStr);
                ReadPort(cmdStr, out ret);
                if(ret== "010ERR037")
                {
                    ret = "0000000000";
                }
                if (ret.Length >= 19)
                {
                    ret = ret.Substring(7, 10);
                }
                vfu.BF_casa_sn = ret;
            }
            catch (Exception ex1)
            {
                Log("EXC." + ex1.ToString());
                vfu.BF_casa_sn = "0000000000";
                // stepmod stays 0, so the returned error text ends in " 0".
                ret = ex1.ToString() + " " + stepmod;
            }
            return ret;
        }
        /// <summary>
        /// Sends "10021" through "10026" in turn and reads each reply. The replies are discarded,
        /// and the result stays true whatever they contain.
        /// </summary>
        public bool IsFiscal()
        {
            bool ret = true;
            try
            {
                for (int i = 1; i <= 6; i++)
                {
                    string cmdStr = "1002" + i;
                    SendCommand(cmdStr);
                    string cmdResponse = "10";
                    ReadPort("1002" + i, out cmdResponse);
                }
            }
            catch (Exception ex1)
            {
                Log("EXC." + ex1.ToString());
            }
            return ret;
        }
        /// <summary>
        /// Sends "1013" and stores the raw, unparsed reply in vfu.BF_casa_firmware; an exception
        /// stores "ERR" there instead.
        /// </summary>
        public string ReadFirmware()
        {
            string ret = "NA";
            int stepmod = 0;
            try
            {
                string cmdStr = "1013";
                SendCommand(cmdStr);
                ReadPort("1013", out ret);
                vfu.BF_casa_firmware = ret;
            }
            catch (Exception ex1)
            {
                Log("EXC." + ex1.ToString());
                vfu.BF_casa_firmware = "ERR";
                ret = ex1.ToString() + " " + stepmod;
            }
            return ret;
        }
        // return string "OK" if good
        // if error then return message about type of error
        public string OpenConnection()
        {
            return OpenConnection(vfu.BF_casa_comm, "COM" + vfu.BF_casa_port, (int)vfu.BF_casa_bps, vfu.BF_casa_ipport, vfu.BF_casa_ip, vfu.BF_casa_user.ToString(), vfu.BF_casa_pass);
        }
        /// <summary>
        /// Opens the link without first closing an earlier one. RS232 uses 8 data bits, one stop
        /// bit, odd parity and RTS handshaking. A failure to open returns the exception message
        /// instead of "OK", and any other mode does nothing and returns "OK".
        /// </summary>
        public string OpenConnection(string ConnectionMode, string ComPort, int BaudRate, int LanPort, string IpAdress, string user, string pass)
        {
            string ret = "OK";
            int stepmod = 0;
            try
            {
                switch (ConnectionMode)
                {
                    case "RS232":
                        {
                            try
                            {
                                vfu.comunicationElement.CEFOpen(BaudRate, 8, StopBits.One,
                                             Parity.Odd, ComPort, Handshake.RequestToSend, false, false);
                            }
                            catch(Exception ex1)
                            {
                                ret = ex1.Message;
                            }
                            break;
                        }
                    case "TCPIP":
                        {
                            try
                            {
                                vfu.comunicationElement.CEFOpenEth(IpAdress, LanPort);
                            }
                            catch (Exception ex1)
                            {
                                ret = ex1.Message;
                            }
                            break;
                        }
                }
            }
            catch (Exception ex1)
            {
                Log("OpenConnection Operation failed: " + ex1.Message+" S.CODE: "+stepmod);
            }
            return ret;
        }
        // OPEN FISCAL BON
        public string OpenFiscalBon()
        {
            // Returns "OK" without sending anything to the device.
            return "OK";
        }
        // CLOSE FISCAL BON
        public string CloseFiscalBon()
        {
            // Sends "3011" and then "3013", reading after each. Every nonzero code overwrites ret,
            // so the last failing step wins: a read code of 5 on "3011" with "3013" succeeding
            // returns "Err.5". The second command is sent even if the first one failed.
            string ret = "OK";
            string cmdResponse = "";
            try
            {
                string cmdStr = "3011";
                int commandResult = SendCommand(cmdStr);
                if (commandResult != 0)
                { ret = "Err." + commandResult; }
                commandResult = ReadPort(cmdStr, out cmdResponse);
                if (commandResult != 0)
                    ret = "Err." + commandResult;
                cmdStr = "3013";
                commandResult = SendCommand(cmdStr);
                if (commandResult != 0)
                { ret = "Err." + commandResult; }
                commandResult = ReadPort(cmdStr, out cmdResponse);
                if (commandResult != 0)
                    ret = "Err." + commandResult;
            }
            catch (Exception ex1)
            {
                Log("BF Close Error: " + ex1.Message);
            }
            return ret;
        }
        public decimal ReadTva(int tvaId)
        {
            // Returns -1 without querying the device.
            decimal ret = -1;

            return ret;
        }
        public string CloseConnection()
        {
            // Returns "OK" whether or not CEFClose succeeds; failures are only logged.
            string ret = "OK";
            int stepmod = 0;
            try
            {
                vfu.comunicationElement.CEFClose();
            }
            catch (Exception ex1)
            {
                Log("CloseConnection Operation failed: " + ex1.Message+" S.CODE: "+stepmod);
            }
            return ret;
        }
        // SellProduct
        public string SellProduct(string denumire, byte tvaId, decimal brut, decimal cantitate, 
            decimal discountval, decimal discountproc, string um_name, int depNr)
        {
            // The two discount parameters come in the opposite order to fpr_activa.SellProduct.
            string ret = "OK";
            string cmdResponse = "";
            try
            {
                // A tvaId above 8 is rejected before anything is sent; 0 is not rejected.
                if (tvaId > 8)
                {
                    ret = "Tva valid: 1..8!";
                    return ret;
                }
                // A negative quantity switches the mode digit from "1" to "4" and sends the
                // absolute value, so -2 goes out as 2 with "4".
                string cmd_stoc = "1";
                if(cantitate<0)
                {
                    cmd_stoc = "4";
                    cantitate = 0 - cantitate;
                }
                // Fields are appended in a fixed order, with widths 9, 3, 22, 9 and 2 passed to
                // the vfu formatting helpers; "22" is written literally before the padded name.
                String cmdStr = "3301" + cmd_stoc + vfu.DoubleToZeroString5decimal(cantitate, 9);
                cmdStr = cmdStr + vfu.AddZeros(depNr.ToString(), 3);
                cmdStr = cmdStr + "22" + vfu.AddSpacesAfter(denumire, 22);
                cmdStr = cmdStr + vfu.DoubleToZeroString(brut, 9, false);
                cmdStr = cmdStr + vfu.AddZeros(tvaId.ToString(), 2);
                if(debugmode)
                {
                    Log("SELL: " + cmdStr);
                }
                int commandResult = SendCommand(cmdStr);
                System.Threading.Thread.Sleep(100);
                if (commandResult != 0)
                { ret = "Err." + commandResult; }
                // The read runs even when sending failed, and a nonzero read code replaces the
                // send code.
                commandResult = ReadPort(cmdStr, out cmdResponse);

                if (commandResult != 0)
                { ret = "Err." + commandResult; }

                // A discount line follows only when discountval is above zero, after a 500 ms
                // pause. discountproc is negated for the label, so 10 gives "REDUCERE -10%". The
                // label length is inserted without padding: that label has 13 characters, so "13"
                // is inserted.
                if(discountval>0)
                {
                    System.Threading.Thread.Sleep(500);
                    discountproc = 0 - discountproc;
                    string discounttxt = "REDUCERE " + discountproc + "%";
                    cmdStr = "33023" + vfu.AddZeros(depNr.ToString(), 3)+vfu.DoubleToZeroString(discountval,9,false)+vfu.AddZeros(tvaId.ToString(),2)+
                        discounttxt.Length+ discounttxt+"0000001000000000";
                    if(debugmode)
                    {
                        Log("SELL(discount): " + cmdStr);
                    }
                    
                    commandResult = SendCommand(cmdStr);
                    // The send code is overwritten by the read, so only the discount line's read
                    // code can set ret.
                    commandResult = ReadPort(cmdStr, out cmdResponse);
                    if (commandResult != 0)
                    { ret = "Err." + commandResult; }
                }
            }
            catch (Exception ex1)
            {
                Log("SellProduct Error: " + ex1.Message);
            }
            return ret;
        }
        /// <summary>
        /// Maps the case-sensitive label to a payment id. NUMERAR gives 03, CARD gives 01, TICHET
        /// gives 04 printed as "TICHET MASA", and CEC gives 07 printed as "CREDIT"; any other label
        /// uses 03 and is printed as given.
        /// </summary>
        public string Pay(decimal suma, string paytype)
        {
            string ret = "OK";
            string cmdResponse = "";
            try
            {
                string paytypeId = "03";
                if (paytype == "NUMERAR")
                {
                    paytypeId = "03";
                }
                if (paytype == "CARD")
                {
                    paytypeId = "01";
                }
                if (paytype == "TICHET")
                {
                    paytypeId = "04";
                    paytype = "TICHET MASA";
                }
                if (paytype == "CEC")
                {
                    paytypeId = "07";
                    paytype = "CREDIT";
                }
                // Layout is "3007", the id, "01", the label length as two digits, the label and
                // the amount 9 wide; CARD gives "3007" + "01" + "01" + "04" + "CARD" + amount.
                String cmdStr = "3007"+ paytypeId + "01" + vfu.AddZeros(paytype.Length.ToString(), 2)+paytype+ vfu.DoubleToZeroString(suma, 9, false);
                if(debugmode)
                {
                    Log("PayCommand: " + cmdStr);
                }
                int commandResult = SendCommand(cmdStr);
                if (commandResult != 0)
                { ret = "Err." + commandResult; }
                commandResult = ReadPort(cmdStr, out cmdResponse);
                if (commandResult != 0)
                    ret = "Err." + commandResult;
            }
            catch (Exception ex1)
            {
                Log("Pay Error: " + ex1.Message);
            }
            return ret;
        }
        public string RaportZ(ref decimal Amount_Cash, 
            ref decimal Amount_Card, 
            ref decimal Amount_Cec, 
            ref decimal Amount_Tichet,
            ref decimal TotA,
            ref decimal TotB,
            ref decimal TotC,
            ref decimal TotD,
            ref decimal TotE,
            ref decimal TotF,
            ref int ZNr,
            ref DateTime ZDate,
            ref decimal disc_val)
        {
            // Sends "1004" and then "2002", reading after each, and returns the last nonzero code
            // as "Err.". None of the ref arguments is assigned, so callers keep the values they
            // passed in.
            string ret = "OK";
            string cmdResponse = "";
            try
            {
                string cmdStr = "1004";
                int commandResult = SendCommand(cmdStr);
                if (commandResult != 0)
                { ret = "Err." + commandResult; }
                commandResult = ReadPort(cmdStr, out cmdResponse);
                if (commandResult != 0)
                    ret = "Err." + commandResult;
                cmdStr = "2002";
                commandResult = SendCommand(cmdStr);
                if (commandResult != 0)
                { ret = "Err." + commandResult; }
                commandResult = ReadPort(cmdStr, out cmdResponse);
                if (commandResult != 0)
                    ret = "Err." + commandResult;
            }
            catch (Exception ex1)
            {
                Log("Z Error: " + ex1.Message);
            }
            return ret;
        }
        public string RaportX()
        {
            // Sends "2003" and reads the reply; a nonzero code from either step becomes "Err.".
            string ret = "OK";
            string cmdResponse = "";
            try
            {
                string cmdStr = "2003";
                int commandResult = SendCommand(cmdStr);
                if (commandResult != 0)
                { ret = "Err." + commandResult; }
                commandResult = ReadPort(cmdStr, out cmdResponse);
                if (commandResult != 0)
                    ret = "Err." + commandResult;
            }
            catch (Exception ex1)
            {
                Log("X Error: " + ex1.Message);
            }
            return ret;
        }
        public string OpenDrawer()
        {
            string ret = "OK";
            string cmdResponse = "";
            try
            {
                // The int 1 is appended as text, giving "70081".
                string cmdStr = "7008" + 1;
                int commandResult = SendCommand(cmdStr);
                if (commandResult != 0)
                { ret = "Err." + commandResult; }
                commandResult  = ReadPort(cmdStr,out cmdResponse);
                if (commandResult != 0)
                    ret = "Err." + commandResult;
                // Logged whenever nothing threw, even when a nonzero code was returned.
                Log("Deschidere Sertar");
            }
            catch (Exception ex1)
            {
                Log("OpenDrawer Error: " + ex1.Message);
            }
            return ret;
        }
        public string PrintFondRulment(decimal valrul,bool negatives)
        {
            string ret = "OK";
            string cmdResponse = "";
            try
            {
                // The direction is given by "P" when negatives is set and "D" otherwise. Unlike
                // fpr_activa, the amount's sign is not changed, and the amount is formatted 9
                // wide.
                string cmdStr = "7106";
                if(negatives)
                {
                    cmdStr = cmdStr + "P";
                }
                else
                {
                    cmdStr = cmdStr + "D";
                }
                cmdStr = cmdStr + vfu.DoubleToZeroString(valrul, 9, false);
                int commandResult = SendCommand(cmdStr);
                if (commandResult != 0)
                { ret = "Err." + commandResult; }
                commandResult = ReadPort(cmdStr, out cmdResponse);
                if (commandResult != 0)
                    ret = "Err." + commandResult;
            }
            catch (Exception ex1)
            {
                Log("PrintFondRulment Error: " + ex1.Message);
            }
            return ret;
        }
        // prints external text up to 32 characters
        public string TextLiber(string text2prn)
        {
            string ret = "OK";
            string cmdResponse = "";
            try
            {
                // The text is cut to 32 characters and padded with AddSpacesAfter to 32, to match
                // the literal length "32" in the command. A leading "#" switches the option digit
                // from "1" to "2".
                if (text2prn.Length > 32)
                {
                    text2prn = text2prn.Substring(0, 32);
                }
                string itsopt = "1";
                string text2print = vfu.AddSpacesAfter(text2prn, 32);
                string sndchar = text2print.Substring(0, 1);
                if (sndchar == "#")
                {
                    itsopt = "2";
                }
                string cmdStr = "3010" + itsopt + "32" + text2print;
                int commandResult = SendCommand(cmdStr);
                if (commandResult != 0)
                { ret = "Err." + commandResult; }
                commandResult = ReadPort(cmdStr, out cmdResponse);
                if (commandResult != 0)
                    ret = "Err." + commandResult;
            }
            catch (Exception ex1)
            {
                Log("TextLiber Error: " + ex1.Message);
            }
            return ret;
        }
        public string ShowTextOnDisplay(string line1,string line2)
        {
            string ret = "OK";
            try
            {
                // Short lines are padded and long ones cut, so each line fits in 20 characters
                // before "7007" is prepended.
                if (line1.Length < 20)
                {
                    line1 = vfu.AddSpacesAfter(line1, 20);
                }
                if (line2.Length < 20)
                {
                    line2 = vfu.AddSpacesAfter(line2, 20);
                }

                if (line1.Length > 20)
                {
                    line1 = line1.Substring(0, 20);
                }
                if (line2.Length > 20)
                {
                    line2 = line2.Substring(0, 20);
                }
                string cmdStr = "7007" + line1 + line2;
                int commandResult = SendCommand(cmdStr);
                if (commandResult != 0)
                { ret = "Err." + commandResult; }
                // ReadPort writes the reply text into ret, so the method returns the device reply
                // (empty if the read throws) rather than "OK" or an "Err." code.
                commandResult = ReadPort(cmdStr, out ret);
            }
            catch (Exception ex1)
            {
                Log("TextLiber Error: " + ex1.Message);
            }
            return ret;
        }
        /// <summary>
        /// Sends two blank lines through ShowTextOnDisplay and returns "OK" whatever that call
        /// returns.
        /// </summary>
        public string ClearDisplay()
        {
            string ret = "OK";
            try
            {
                ShowTextOnDisplay("", "");
            }
            catch (Exception ex1)
            {
                Log("ClearDisplay " + ex1.Message);
            }
            return ret;
        }
        public string PuneCuiPeBon(string CuiClient, string NumeClient, string AdresaClient)
        {
            string ret = "OK";
            try
            {
                // A nonempty CUI is printed as "CUI: " plus the value, using "3010F" and a
                // two-digit length. CUI "12345" makes "CUI: 12345", which is 10 characters, so the
                // command is "3010F10CUI: 12345".
                if (CuiClient.Length>0)
                {
                    String text = "";
                    text = "CUI: " + CuiClient;
                    string cmd = "3010F" + vfu.AddZeros(text.Length.ToString(), 2) + text;
                    int commandResult = SendCommand(cmd);
                    if (commandResult != 0)
                    { ret = "Err." + commandResult; }
                    // ret receives the reply text here, so when a CUI is printed the method
                    // returns that reply instead of "OK".
                    commandResult = ReadPort(cmd, out ret);
                }
                // Name and address go through TextLiber, which cuts each to 32 characters; the
                // results of these calls are ignored.
                if (NumeClient.Length > 0)
                {
                    TextLiber(NumeClient);
                }
                if (AdresaClient.Length > 0)
                {
                    TextLiber(AdresaClient);
                }
            }
            catch (Exception ex1)
            {
                Log("PuneCuiPeBon Operation failed: " + ex1.Message);
                ret = ex1.ToString();
            }
            return ret;
        }
        public decimal SubTotal(bool showOnFp)
        {
            // Returns 0 without querying the device.
            decimal ret = 0;
            
            return ret;
        }
        /// <summary>
        /// Appends a timestamped line to a per-day file under "log/". There is no catch here, so an
        /// I/O failure propagates, also out of the catch blocks that call Log.
        /// </summary>
        public void Log(string message)
        {
            // Create a writer and open the file:
            StreamWriter log = File.AppendText("log/FPR_custom_log_" + DateTime.Now.Year + "_" + DateTime.Now.Month + "_" + DateTime.Now.Day + ".log");
            log.WriteLine(DateTime.Now.ToLongTimeString() + "=> " + message);
            log.Close();
            log.Dispose();

        }
        private int SendCommand(string textcmd)
        {
            // Starts from int.MinValue, so when CEFWrite throws that value is returned and callers
            // report it as "Err.-2147483648".
            int ret = int.MinValue;
            try
            {
                ret = vfu.comunicationElement.CEFWrite(textcmd);
            }
            catch (Exception ex1)
            {
                Log("SendCommand: " + textcmd + " == " + ex1.Message);
            }
            if (debugmode)
            {
                Log("SEND Command: " + textcmd + "   Printer answer: " + ret);
                Log("     Cefcom answer: "+ret);
                Log("     " + GetErrorCode(ret));
            }
            return ret;
        }
        private int ReadPort(string command, out string cmdResponse)
        {
            // cmdResponse is preset to "" and the code to -1, which is what callers get if CEFRead
            // throws.
            int ret = -1;
            cmdResponse = "";
            try
            {
                ret = vfu.comunicationElement.CEFRead(command, out cmdResponse);
            }
            catch (Exception ex1)
            {
                Log("ReadPort: " + ex1.Message);
            }
            if (debugmode)
            {
                Log("READ command: " + command+ "  Printer answer: " + cmdResponse);
                Log("     Cefcom answer: " + ret);
                Log("     " + GetErrorCode(ret));
            }
            return ret;
        }

    }
}
