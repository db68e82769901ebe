using System;
using System.Globalization;
using System.Net.Sockets;
using System.Text;


namespace ObneTra
{
    /// <summary>
    /// CLASA DIBALVT800 *********************+++
    /// </summary>
    public class DibalVt800
    {
        private vflog mylog;

        /// <summary>
        /// Defaults point to a connector service on the same machine.
        /// </summary>
        public string cantar_ip = "127.0.0.1";
        public int cantar_port = 9090;
        /// <summary>
        /// Chooses which of the two socket slots WorkingSocket uses.
        /// </summary>
        public int cantar_socket = 1;
        public string ScaleConnectorPath = "";


//***************************************************************************************************************************************************
//***** COMENZI*  IN CLIENT TCP ********************************************************************************************************************
//***************************************************************************************************************************************************
        //Commands common for printer, labeler, scale and other devices (i.e. cash drawer)
        private const string OpenDevices = "#I#";                                   //Opens all defined devices according to the configuration. no answer
        private const string CloseDevices = "#C#";                                  //Closes all devices( Closes communication with all defined devices). no answer

        //Commands for scales  (VT800)
        private const string SendTare = "#TS#TARE#";                                //Send fixed tare in Grams. no answer
        private const string RemoveTare = "#TR#";                                   //Remove tare, Answer: “0” if there is not device. “1#OK#” if removes tare successfully. “1#NMT#” if not moved
        private const string FixTare = "#TF#";                                      //Converts the tare in the scale to fixed type. Answer: “0” if there is not device. “1#OK#” if successfully converted. “1#NMT#” if there isn’t any tare in the scale. “1#NMM#” if the tare is already fixed.
        private const string TarePlate = "#TP#";                                    //Copy the actual weight to fixed tare. Answer: “0” if there is not device. “1#OK#” if successfully tared. “1#NMS#” if the scale is not stable
        private const string GetTare = "#TG#";                                      //Returns the actual tare. Answer: “0” if there is not device. “1#OK#Tare#” if successfully. ex: “1#OK#0.220#”
        private const string ZeroScale = "#WZ#";                                    //Press zero command at the backside of the device. Answer: “0” if there is not device. “1#OK#” if successfully pressed. “1#NMZ#” if the scale is not stable at the zero.
        private const string GetWeight = "#WG#";                                    //Returns the actual weight. Answer: “0” if there is not device. “1#OK#Weight#” if successfully  ex: “1#OK#0.220#”
        private const string GetLiveWeight = "#WL#";                                //Returns the actual weight filtered. Answer: “0” if there is not device. “1#OK#Weight#” if successfully  ex: “1#OK#0.220#”
        private const string GetStable = "#WE#";                                    //Returns the weight stable information. Answer: “0” if there is not device. “1#OK#True/False#” if successfully
        private const string WeightType = "#WW#";                                   //Returns the current weight type. Answer: “0” if there is not device. “1#OK#NORMAL/ZERO/UNDER ZERO/MAX WEIGHT EXCEED” if successfully
        private const string UnitType = "#WU#";                                     //Returns the current unit type. Answer: “0” if there is not device. “1#OK#Kg/Lb#” if successfully
        private const string SendWordUnit = "#WS#UNIT#";                            //Send the unit type for the scale display (ex: P1 for Price, GRMS for Gram)
        private const string SendQuantity = "#WQ#QUANTITY#";                        //Send the quantity for the scale display.
        private const string GetWeightData = "#WD#";                                //Press key on the backside of the device. Returns the next weight data if successfully pressed. Answer: “0” if there is not device. “1#OK#<Weight>#<Tare>#<Weight Type>#<Weight Unit Type>#<Stable Indicator>#<Price/Kg>#<Amount>#<Plu Name>#<PLU Code>#<Barcode data>” if successfully
        private const string SendPrice = "#IP#PRICE#";                              //Sends price, product name and code to the device. Answer: “0” if there is not device. “1#OK#” if successfully
        private const string SendItemName = "#IN#NAME#";                            //Sends price, product name and code to the device. Answer: “0” if there is not device. “1#OK#” if successfully
        private const string GetAmount = "#IA#";                                    //Ask the device to send calculated Amount of the latest product name and price. Answer: “0” if there is not device. “1#IAError” if not exist device “1#OK#<Action>#<Amount>#” if successfully

        //Commands for labeler / printer
        private const string PrintBmpPrinter = "#PB#FILE#";                         //Print the bmp file with the given filename. “0” if there is not device. “1#OK#” if successfully. Ex: “#PB#lbl1.bmp#”
        private const string FeedPrinter = "#PF#";                                  //Feeds the printed label(s) out of the printer. Answer: “0” if there is not device. “1#OK#” if successfully
        private const string PrintBmpLabeler = "#LP#FILE#";                         //Print the bmp file with the given filename. Answer: “0” if there is not device. “1#EOF” if file not found. “1#BOF” if file not known. “1#OK#” if successfully
        private const string FeedLabeler = "#LF#";                                  //Feeds the printed label(s) out of the printer. Answer: “0” if there is not device. “1#OK#” if successfully

        //Commands for other devices
        private const string OpenCashDrawer = "#CO#";                               //Open the cash drawer. Answer: “0” if there is not device. “1#OK#” if successfully
        private const string GetCashdrawerState = "#CG#";                           //Returns cash drawer status. Open or Closed Answer: “0” if there is not device. “1#OK#States#” if successfully. Ex: “1#OK#Open#”

        // Commands for other actions
        private const string LockMessage = "#ML#MESSAGE#";                          //Send message to lock screen on the phase in scale. Answer: “1#OK#” >> lock is successful.  “1#NK#” >> already locked
        private const string UnlockMessage = "#MU#";                                //Remove the locked screen in scale.
        private const string HideWeightWindow = "#MH#";                             //It hides main windows and allows driver to be used in the background.
        private const string ShowWindowActions = "#SW#";                            //It restores main window


        private Socket socket1;
        private Socket socket2;
        /// <summary>
        /// Picks the socket by cantar_socket: 1 means socket1, and any other value means socket2.
        /// If cantar_socket changes after OpenSocket, later commands go to the other socket, which
        /// may be null or closed.
        /// </summary>
        private Socket WorkingSocket
        {
            get
            {
                if (cantar_socket == 1)
                    return this.socket1;
                else
                    return this.socket2;

            }
            set
            {
                if (cantar_socket == 1)
                    this.socket1 = value;
                else
                    this.socket2 = value;
            }

        }

        public DibalVt800()
        {
            mylog = new vflog();
        }


        /// <summary>
        /// Porneste ScaleConnector
        /// </summary>
        public void RunScaleConnector()
        {
            try
            {
                
                // An empty ScaleConnectorPath gives "/ScaleConnector.exe", which points at the
                // root of the current drive.
                string scaleconfigfile = ScaleConnectorPath + "/ScaleConnector.exe";
                if (System.IO.File.Exists(scaleconfigfile))
                {
                    // Returns as soon as the process has started. The service may not be listening
                    // yet, so an OpenSocket call made straight after this can fail.
                    System.Diagnostics.Process.Start(scaleconfigfile);
                    return;
                
                }

                // Only reached when the file is missing. Nothing is thrown, so callers cannot tell
                // this outcome from a successful start.
                mylog.LogMessage("VT800.RunScaleConnector FISIER LIPSA! "+ scaleconfigfile);
               
                
            }
            catch (Exception ex)
            {
                mylog.LogMessage("VT800.RunScaleConnector" + ex.ToString());
            }
        }

        /// <summary>
        /// Inchide Scaleconnector
        /// </summary>
        public void ShutDownScaleConnector()
        {
            try
            {
                // Matches by process name, so every running ScaleConnector is killed, not only one
                // started by RunScaleConnector.
                System.Diagnostics.Process[] procese = System.Diagnostics.Process.GetProcessesByName("ScaleConnector");
                foreach (System.Diagnostics.Process curProc in procese)
                {
                    // If one Kill throws, the catch ends the loop and any remaining processes keep
                    // running.
                    curProc.Kill();
                }
            }
            catch (Exception ex)
            {
                mylog.LogMessage("VT800.ShutDownScaleConnector" + ex.ToString());
            }
        }

        /// <summary>
        /// Deschide socketul
        /// </summary>
        /// <returns></returns>
        public bool OpenSocket()
        {
            bool rezultat = false;
            try
            {
                // Each call replaces the socket in the current slot without closing the previous
                // one.
                WorkingSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                WorkingSocket.Connect(cantar_ip, cantar_port);
                if (WorkingSocket.Connected)
                {
                    rezultat = true;
                }
            }
            catch (Exception ex)
            {
                // Clearing the socket makes SendMessage report "Socket not connected" instead of
                // using a half-built socket.
                WorkingSocket = null;
                mylog.LogMessage("VT800.OpenSocket " + ex.ToString());
            }
            return rezultat;
        }

        /// <summary>
        /// Inchide socket
        /// </summary>
        public void CloseSocket()
        {
            try
            {
                if (WorkingSocket != null)
                {
                    // The field is not cleared, so callers must call OpenSocket again before
                    // sending more commands.
                    WorkingSocket.Close();
                }
            }
            catch (Exception ex)
            {
                mylog.LogMessage("VT800.CloseSocket" + ex.ToString());

            }
        }

        /// <summary>
        /// Deschide vt800
        /// </summary>
        public void OpenScale()
        {
            try
            {
                // Needs an open socket first. Otherwise SendMessage returns without sending
                // anything and no error is logged.
                SendMessage(OpenDevices);
            }
            catch (Exception ex)
            {
                mylog.LogMessage("VT800.OpenScale" + ex.ToString());
            }
        }

        /// <summary>
        /// inchide vt800
        /// </summary>
        public void CloseScale()
        {
            try
            {
                // Closes the devices on the service side only; the TCP socket stays open until
                // CloseSocket is called.
                SendMessage(CloseDevices);
            }
            catch (Exception ex)
            {
                mylog.LogMessage("VT800.CloseScale" + ex.ToString());
            }
        }

        private string SendMessage(string mensaje)
        {
            string result=string.Empty;
            try
            {
                if (WorkingSocket != null && WorkingSocket.Connected)
                {
                    // Commands and answers go through Encoding.Default, the machine's ANSI code
                    // page, so both ends must use the same code page for any non-ASCII text.
                    WorkingSocket.Send(Encoding.Default.GetBytes(mensaje));
                    
                    // Waits with 1 ms pauses until at least one byte of the answer has arrived,
                    // at most two seconds; a command with no answer then reads nothing and gives
                    // an empty text.
                    DateTime limit = DateTime.Now.AddSeconds(2);
                    while (WorkingSocket.Available == 0 && DateTime.Now < limit)
                    {
                        System.Threading.Thread.Sleep(1);
                      
                    }
                    // Reads only the bytes available at this moment. An answer that arrives in
                    // several TCP segments is returned cut short, and the rest is read as the
                    // start of the next command's answer.
                    byte[] bytes = new byte[WorkingSocket.Available];
                    if (bytes.Length > 0) WorkingSocket.Receive(bytes);
                 
                    result = Encoding.Default.GetString(bytes);
                   
                }
                else
                {
                    // Callers get this text instead of a device answer. It does not start with
                    // "1", so GetVT800Weight turns it into 0.
                    return "Socket not connected";
                }
              
            }
            catch (Exception ex)
            {
                mylog.LogMessage("VT800.CloseSocket" + ex.ToString());
            }

            // Empty when Send or Receive threw. The error is only logged, so callers see an empty
            // answer rather than an exception.
            return result;
        }

        /// <summary>
        /// Returneaza greutatea in kg
        /// </summary>
        /// <returns></returns>
        public double GetVT800Weight()
        {
            double rezultat = 0;
            try
            {
                string rm = SendMessage(GetWeight);
                // The answer is split on '#' and empty pieces are dropped. The first field must be
                // "1", meaning the device exists, the second field must be "OK", and the third
                // field is read as a decimal number of kilograms.
                string[] temp = rm.Split(new char[] { '#' }, StringSplitOptions.RemoveEmptyEntries);              
                if (temp.Length > 2 && temp[0].Equals("1") && temp[1].Equals("OK"))
                {
                    double tmp = 0;
                    if (double.TryParse(temp[2], NumberStyles.Float, CultureInfo.InvariantCulture, out tmp))
                    {
                        // The weight is already in kilograms, for example 0.220. Any answer that does
                        // not fit this shape, including "0", an error text or an empty string,
                        // leaves the result at 0, so a failed read looks the same as an empty
                        // scale.
                        rezultat = tmp;//greutatea este deja in kilograme
                    }
                
                }
            }
            catch (Exception ex)
            {
                mylog.LogMessage("VT800.GetVT800Weight()" + ex.ToString());
            }
            return rezultat;
        }

        /// <summary>
        /// Comanda taraza fortat
        /// tara este in grame!
        /// </summary>
        /// <param name="tare"></param>
        public void SendTara(int tare)
        {
            try
            {
                // Puts the tare in grams into the command in place of the word TARE, for example
                // 150 gives "#TS#150#". A negative value is sent with its minus sign.
                string comanda = SendTare.Replace("TARE", tare.ToString("0"));
                // The service sends no answer to this command, so the answer is not checked.
                string rm = SendMessage(comanda);
              
            }
            catch (Exception ex)
            {
                mylog.LogMessage("VT800.SendTara(" + tare + ")" + ex.ToString());
            }
        }

        /// <summary>
        /// Scoate tara
        /// </summary>
        public void RemoveTara()
        {
            try
            {
                // The answer ("0", "1#OK#" or "1#NMT#") is not checked, so a failure on the scale
                // side goes unnoticed here.
                string rm = SendMessage(RemoveTare);
               
            }
            catch (Exception ex)
            {
                mylog.LogMessage("VT800.RemovETara()" + ex.ToString());
            }
        }

        /// <summary>
        /// Fixeaza tara
        /// </summary>
        public void FixTara()
        {
            try
            {
                // The answer ("0", "1#OK#", "1#NMT#" or "1#NMM#") is not checked.
                string rm = SendMessage(FixTare);
               
            }
            catch (Exception ex)
            {
                mylog.LogMessage("VT800.FixTara()" + ex.ToString());

            }
        }

        /// <summary>
        /// Citeste tara din cantar!
        /// </summary>
        public void TarePlateS()
        {
            try
            {
                // Copies the current weight to a fixed tare. The "1#NMS#" answer for an unstable
                // scale is not checked, so the caller cannot tell whether the tare was set.
                string rm = SendMessage(TarePlate);
               
            }
            catch (Exception ex)
            {
                mylog.LogMessage("VT800.TarePlate()" + ex.ToString());
            }
        }

        public void ZeroManual()
        {
            try
            {
                // The "1#NMZ#" answer, sent when the scale is not stable at zero, is not checked.
                string rm = SendMessage(ZeroScale);
              
            }
            catch (Exception ex)
            {
                mylog.LogMessage("VT800.ZeroManual()" + ex.ToString());
            }
        }


    }

}
