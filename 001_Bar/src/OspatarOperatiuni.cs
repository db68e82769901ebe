/*
 * Backs a borderless panel of waiter operations. Most buttons run one action and then close the
 * form. The three collaborators passed to the constructor (the Firebird connection, vfu and vfuvf)
 * are kept in fields and handed on to every report, printer and dialog object the handlers create.
 * X, Z and cash-float actions go through ObneTra.BFPrinterN behind the same registration check.
 * The Z report also settles the card terminal, either through the QEcrProtocol.dll imports and
 * marshalled structs declared at the bottom or through ObneTra.SmartPayment. The reversal path
 * chains a receipt picker, an invoice reversal and a disposition.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;
using ObneTra;

namespace Bar
{
    public partial class OspatarOperatiuni : Form
    
    {
        /// <summary>
        /// Open database connection supplied by the caller; this form only passes it on to the
        /// objects it creates.
        /// </summary>
        FbConnection vfdbcon;
        vflog mylog;
        /// <summary>
        /// vfuvf and vfu are distinct objects of two VFUtils types. The guards below read flags
        /// from both, and btn_factura_Click writes into vfuvf.
        /// </summary>
        ObneTra.VFUtils vfuvf;
        VFUtils vfu;
        /// <summary>
        /// Starts empty and is set to "CLOSEALL" only after a successful Z report on the CASA_N3
        /// model. Nothing in this class reads it.
        /// </summary>
        public string ExitCode;

        /// <summary>
        /// All the ECR imports return an int, and the code here treats 0 as success. The handle
        /// struct is passed by ref so the native side can fill it in.
        /// </summary>
        [DllImport("QEcrProtocol.dll", EntryPoint = "ECR_SetPOSType")]
        public static extern int ECR_SetPOSType(ref ecr_handle a_pHandle, byte a_ucPosType);

        [DllImport("QEcrProtocol.dll", EntryPoint = "ECR_SetEthernetParams")]
        public static extern int ECR_SetEthernetParams(ref ecr_handle a_pHandle, string a_cszAddr, ushort a_usPort);

        [DllImport("QEcrProtocol.dll", EntryPoint = "ECR_SetSerialParams")]
        public static extern int ECR_SetSerialParams(ref ecr_handle a_pHandle, byte a_ucPort);

        [DllImport("QEcrProtocol.dll", EntryPoint = "ECR_Init")]
        public static extern int ECR_Init(ref ecr_handle a_pHandle);

        [DllImport("QEcrProtocol.dll", EntryPoint = "ECR_Free")]
        public static extern int ECR_Free(ref ecr_handle a_pHandle);

        /// <summary>
        /// The optional last argument is a timeout in milliseconds, and it defaults to 180000,
        /// three minutes.
        /// </summary>
        [DllImport("QEcrProtocol.dll", EntryPoint = "ECR_SaleByCard")]
        public static extern int ECR_SaleByCard(ref ecr_handle a_pHandle, ref request_info_t_ a_pxRequest, ref response_info_t_ a_pxResponse, int a_ulTimeout = 180000);

        [DllImport("QEcrProtocol.dll", EntryPoint = "ECR_Settlement")]
        public static extern int ECR_Settlement(ref ecr_handle a_pHandle, ref request_info_t_ a_pxRequest, ref response_info_t_ a_pxResponse, int a_ulTimeout = 180000);
        
        public OspatarOperatiuni(FbConnection vfdbcon, VFUtils vfu,ObneTra.VFUtils vfuvf)
        {
            ExitCode = "";
            this.vfdbcon = vfdbcon;
            this.vfu = vfu;
            this.vfuvf = vfuvf;


            mylog = new vflog();
            InitializeComponent();

           // This has to come after InitializeComponent, because the buttons exist only from that
           // point. Both reports are disabled only when the setting is on and the user name is not
           // exactly "admin".
           if( vfu.SET_RapoarteDoarDeAdmin()&&vfu.loggedusername!="admin")
            {
                button_banuti.Enabled = false;
                btn_comenzi.Enabled = false;
            }
             



        }
        private void btn_x_Click(object sender, EventArgs e)
        {
          // Answering No skips the report but still falls through to Close.
          if(System.Windows.Forms.MessageBox.Show("Doriti scoaterea unui raport X?","Confirmare",System.Windows.Forms.MessageBoxButtons.YesNo,System.Windows.Forms.MessageBoxIcon.Question)==DialogResult.Yes)
           {
                ObneTra.BFPrinterN BFP = new ObneTra.BFPrinterN(vfdbcon,vfuvf);

            
                // Printing is allowed when the version is registered and can sell, or when
                // BF_casa_sn equals the fixed serial literal; otherwise the error message is shown
                // instead. The same guard appears in btn_z_Click and AddFondRulment.
                if ((vfu.RegisteredVersion && vfuvf.ThisVersionCan_Sell)||vfuvf.BF_casa_sn=="0000000000")
                {
              
                    // PrintRaportX reports failure through the string "FAILED" rather than an
                    // exception; any other return value counts as success.
                    if (BFP.PrintRaportX() == "FAILED")
                    {
                        MessageBox.Show("Eroare tiparire raport X!", "Eroare", System.Windows.Forms.MessageBoxButtons.OK,
                            System.Windows.Forms.MessageBoxIcon.Error);
                    }

                }
                else
                {
                    MessageBox.Show("Tiparirea bonului fiscal este posibil doar din versiunea inregistrata!",
                        "Eroare", System.Windows.Forms.MessageBoxButtons.OK,
                        System.Windows.Forms.MessageBoxIcon.Error);
                }
           }
          Close();
        }

        
        
        private void btn_z_Click(object sender, EventArgs e)
        {
            if (System.Windows.Forms.MessageBox.Show("Doriti scoaterea unui raport Z?", "Confirmare", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == DialogResult.Yes)
            {

                ObneTra.BFPrinterN BFP = new ObneTra.BFPrinterN(vfdbcon,vfuvf);

                if ((vfu.RegisteredVersion && vfuvf.ThisVersionCan_Sell)||vfuvf.BF_casa_sn=="0000000000")
                {


                     

                    if (BFP.PrintRaportZ() == "FAILED")
                    {
                        MessageBox.Show("Eroare tiparire raport Z!", "Eroare", System.Windows.Forms.MessageBoxButtons.OK,
                            System.Windows.Forms.MessageBoxIcon.Error);
                    }
                    else
                    {
                        // Only on the CASA_N3 model does a successful Z also close the printer
                        // connection and set ExitCode to "CLOSEALL".
                        if (vfuvf.BF_casa_model == vfuvf.CASA_N3)
                        {
                            MessageBox.Show("Raportul Z a fost tiparit. Aplicatia se inchide automat pentru a finaliza inchiderea zilei in casa de marcat!", "Inchidere", System.Windows.Forms.MessageBoxButtons.OK,
                                System.Windows.Forms.MessageBoxIcon.Warning);
                            ObneTra.fpr_sam4s PrnN3 = new ObneTra.fpr_sam4s(vfuvf);


                            PrnN3.CloseConnection();


                            ExitCode = "CLOSEALL";


                        }
                    }

                    // The card-terminal settlement below runs whether or not PrintRaportZ returned
                    // "FAILED". TERMINAL_1 and TERMINAL_2 are tested separately, so both blocks
                    // could run if the two constants were equal.
                    if (vfu.terminal_model == vfuvf.TERMINAL_1)
                    {
                        byte iPort;
                        // Drops the first three characters of terminal_port and parses the rest as
                        // the port number; for example "COM4" becomes 4. The rest must be a number
                        // from 0 to 255, or Byte.Parse throws.
                        iPort = Byte.Parse(vfu.terminal_port.Substring(3));

                        ecr_handle Handle = new ecr_handle();
                        // The same handle goes by ref through every ECR call in this order: POS
                        // type, serial port, then ECR_Init. Any nonzero result shows an error and
                        // closes the panel at once.
                        if (ECR_SetPOSType(ref Handle, 1) != 0)
                        {
                            MessageBox.Show("Eroare tiparire settlement!", "Eroare", System.Windows.Forms.MessageBoxButtons.OK,
                                System.Windows.Forms.MessageBoxIcon.Error);
                            // The form is closed before returning early, because this exit skips
                            // the Close at the end of the method.
                            this.Close();
                            return;
                        }
                        if (ECR_SetSerialParams(ref Handle, iPort) != 0)
                        {
                            MessageBox.Show("Eroare tiparire settlement!", "Eroare", System.Windows.Forms.MessageBoxButtons.OK,
                                System.Windows.Forms.MessageBoxIcon.Error);
                            this.Close();
                            return;
                        }

                        if (ECR_Init(ref Handle) != 0)
                        {
                            MessageBox.Show("Eroare tiparire settlement!", "Eroare", System.Windows.Forms.MessageBoxButtons.OK,
                                System.Windows.Forms.MessageBoxIcon.Error);
                            this.Close();
                            return;
                        }

                        // Only the currency fields are set, and every other request field keeps
                        // its default value. 946 is the ISO 4217 numeric code for RON.
                        request_info_t_ ReqInfo = new request_info_t_(); //configurare parametri request

                        ReqInfo.szCurrCode = "946"; //currency code
                        ReqInfo.szCurrName = "RON"; //currency name

                        response_info_t_ RespInfo = new response_info_t_();
                        // The timeout is in milliseconds, so 180000 is three minutes, and the UI
                        // thread waits that long. A nonzero settlement result shows an error, and
                        // ECR_Free follows either way.
                        if (ECR_Settlement(ref Handle, ref ReqInfo, ref RespInfo, 180000) != 0)
                        {
                            MessageBox.Show("Eroare tiparire settlement!", "Eroare", System.Windows.Forms.MessageBoxButtons.OK,
                                System.Windows.Forms.MessageBoxIcon.Error);
                        }

                        // Frees the handle after settlement has been attempted. The early returns
                        // above leave before this line.
                        ECR_Free(ref Handle);
                    }
                    if (vfu.terminal_model == vfuvf.TERMINAL_2)
                    {
              
                        ObneTra.SmartPayment pp = new ObneTra.SmartPayment(vfuvf);
                        string xTid;

                        // The terminal id comes back through xTid and is appended to the error
                        // text when settlement fails.
                        if (pp.PrintSettlement(out xTid) == false)
                        {
                            MessageBox.Show("Eroare tiparire settlement! " + xTid , "Eroare", System.Windows.Forms.MessageBoxButtons.OK,
                                System.Windows.Forms.MessageBoxIcon.Error);

                        }


                    }


                }
                else
                {
                    MessageBox.Show("Tiparirea bonului fiscal este posibil doar din versiunea inregistrata!",
                        "Eroare", System.Windows.Forms.MessageBoxButtons.OK,
                        System.Windows.Forms.MessageBoxIcon.Error);
                }

            }
            this.Close();
        }

        private void btn_fdp_Click(object sender, EventArgs e)
        {
            try
            {
                // The virtual keyboard is modal and leaves the typed amount in nr2ret. Zero or a
                // negative amount skips the confirmation and does nothing.
                VirtualKeyboard KDlg = new VirtualKeyboard(false, "Suma introdusa in casa");
                KDlg.TopLevel = true;
                KDlg.ShowDialog();
                decimal valrul = KDlg.nr2ret;
                if (valrul > 0)
                {

                    if
                    (MessageBox.Show("Doriti introducerea fondului de rulment de " + valrul + " " + vfuvf.ExchangeId + "?",
                        "Fond rulment", System.Windows.Forms.MessageBoxButtons.YesNo,
                        System.Windows.Forms.MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        // false marks a deposit into the cash float; btn_fcm_Click passes true for
                        // a withdrawal.
                        AddFondRulment(valrul, false);
                    }

                }

                KDlg.Dispose();
            }
            catch (Exception exc)
            {
                // Any exception from the keyboard or the print path is only logged, and the form
                // still closes.
                mylog.LogMessage("BAR::btn_fdplus_Click:" + exc.ToString());
            }
            this.Close();



        }

        private void btn_fcm_Click(object sender, EventArgs e)
        {

            try
            {
                VirtualKeyboard KDlg = new VirtualKeyboard(false, "Suma scoasa");
                KDlg.TopLevel = true;
                KDlg.ShowDialog();
                decimal valrul = KDlg.nr2ret;
                if (valrul > 0)
                {

                    if
                    (MessageBox.Show("Doriti scoaterea fondului de rulment de " + valrul + " " + vfuvf.ExchangeId + "?",
                        "Fond rulment", System.Windows.Forms.MessageBoxButtons.YesNo,
                        System.Windows.Forms.MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        // true selects the withdrawal direction in PrintFondRulment. The amount
                        // itself stays positive; for example, removing 50 passes 50 and true.
                        AddFondRulment(valrul, true);
                    }

                }

                KDlg.Dispose();
            }
            catch (Exception exc)
            {
                mylog.LogMessage("BAR::btn_fdminus_Click:" + exc.ToString());
            }
            this.Close();
        }
        /// <summary>
        /// Prints a cash-float entry of valrul through the fiscal printer, and negatives chooses
        /// the direction. The positive-amount check repeats the one made by the callers, so the
        /// method is guarded on its own. Each failure shows a message and returns; success shows
        /// nothing.
        /// </summary>
        private void AddFondRulment(decimal valrul, bool negatives)
        {
            if (valrul > 0)
            {

                ObneTra.BFPrinterN BFP = new ObneTra.BFPrinterN(vfdbcon,vfuvf);
                if ((vfu.RegisteredVersion && vfuvf.ThisVersionCan_Sell)||vfuvf.BF_casa_sn=="0000000000")
                {


                    if (BFP.PrintFondRulment(valrul, negatives) == "FAILED")
                    {
                        System.Windows.Forms.MessageBox.Show("Eroare tiparire FOND RULMENT!", "Eroare", System.Windows.Forms.MessageBoxButtons.OK,
                            System.Windows.Forms.MessageBoxIcon.Error);
                        return;
                    }


                }
                else
                {
                    System.Windows.Forms.MessageBox.Show("Tiparirea bonului fiscal este posibil doar din versiunea inregistrata!",
                        "Eroare", System.Windows.Forms.MessageBoxButtons.OK,
                        System.Windows.Forms.MessageBoxIcon.Error);
                    return;
                }

            }
            else
            {
                System.Windows.Forms.MessageBox.Show("Fondul rulment trebue sa fie valore pozitiva!", "Eroare",
                    System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Error);
            }

        }

        private void btn_close_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Ends the waiter's day without asking for confirmation. The work is done by
        /// RapVanzari.InchidereZi, and the form is never shown.
        /// </summary>
        private void btn_inchide_zi_Click(object sender, EventArgs e)
        {




            RapVanzari RVanz = new RapVanzari(vfdbcon, vfu,vfuvf);
            int logid = vfu.loggeduserid; ;
            // When close4all.txt exists in root_path, -1 is passed instead of the logged user's
            // id.
            if (System.IO.File.Exists(vfu.root_path + "/close4all.txt"))
            {
                logid = -1;
            }
            RVanz.InchidereZi(logid);
            RVanz.Dispose();
            this.Close();

            

        }

        private void button_banuti_Click(object sender, EventArgs e)
        {
            // Answering No leaves this panel open. Every other path in this handler closes it.
            if (System.Windows.Forms.MessageBox.Show("Doriti scoaterea unui raport de vanzari?", "Confirmare", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == DialogResult.Yes)
            {
                RapVanzari RVanz = new RapVanzari(vfdbcon, vfu,vfuvf);
                // Setting this flag before ShowDialog is what makes the report dialog print the
                // waiter report.
                RVanz.Auto_PrintRaportOspatar = true;
                RVanz.ShowDialog();
                RVanz.Dispose();
                this.Close();
            }
        }





        private void btn_factura_Click(object sender, EventArgs e)
        {
            try
            {
                // These values are copied from vfu into vfuvf, and RegisteredVersion and
                // ThisVersionCan_Sell are forced to true. They stay set on the vfuvf object given
                // to the constructor after the invoice dialog closes.
                vfuvf.RegisteredVersion = true;
                vfuvf.root_path = vfu.root_path;
                vfuvf.loggeduserid = vfu.loggeduserid;
                vfuvf.loggedusername = vfu.loggedusername;
                vfuvf.ThisVersionCan_Sell = true;
                vfuvf.NumeFirma = vfu.NumeFirma;


                ObneTra.FacturaNoua FacturaBon = new ObneTra.FacturaNoua(vfdbcon, vfuvf);
               


                FacturaBon.TopLevel = true;

                // The invoice is pre-filled from a receipt before it is shown; -999 is passed as
                // it stands.
                FacturaBon.ImportBf(-999);

                FacturaBon.ShowDialog();

                FacturaBon.Dispose();

            }
            catch (Exception exc)
            {
                mylog.LogMessage("BAR::Facturaclick:" + exc.ToString());
            }
            this.Close();
        }

        private void btn_comenzi_Click(object sender, EventArgs e)
        {

            try
            {

                ZDetPrinter ZDet = new ZDetPrinter(vfdbcon, vfu);
                // PrintZ returns the path of the generated file, or an empty string when no file
                // is produced, and in that case nothing is launched.
                string fn = ZDet.PrintZ(0, "C");

                if (fn != "")
                {
                    // The viewer process starts without being waited on, and this form closes
                    // right after.
                    System.Diagnostics.Process pdfprocess = new System.Diagnostics.Process();
                    pdfprocess.StartInfo.FileName = "RalvoRo.exe";
                    pdfprocess.StartInfo.Arguments = fn;
                    pdfprocess.Start();
                }
            }
            catch (Exception exc)
            {
                mylog.LogMessage("BAR::btn_comenzi_Click:" + exc.ToString());
            }

            this.Close();
        }

        private void btn_rezervari_Click(object sender, EventArgs e)
        {
            Rezervarimese rezvm = new Rezervarimese(vfdbcon, vfu,vfuvf);
            // Places the reservations dialog at this panel's top-left corner.
            rezvm.SetDesktopLocation(Location.X, Location.Y);
            rezvm.TopLevel = true;
            rezvm.ShowDialog();
            rezvm.Dispose();
            

            Close();
        }

        /// <summary>
        /// Reverses a fiscal receipt in two documents: an invoice reversal whose total comes back
        /// through an out parameter, and a disposition for that amount. Unlike the other handlers,
        /// this one never closes the panel.
        /// </summary>
        private void button_stornobf_Click(object sender, EventArgs e)
        {
            // Blocked only when retur_doar_de_admin is on and the user is not exactly "admin".
            if (vfu.retur_doar_de_admin && vfu.loggedusername != "admin")
            {
                System.Windows.Forms.MessageBox.Show("Operatiune disponibila doar de catre administrator!", "Atentie!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            ObneTra.ImportBonuriFiscale Ib = new ObneTra.ImportBonuriFiscale(vfdbcon, vfuvf, true);
            Ib.TopMost = true;
            // The dialog's result is not consulted. The code below uses whatever bon_id and
            // client_id the picker holds once it closes.
            Ib.ShowDialog();
        
            if (vfuvf.ThisVersionCan_Invoice)
            {
                int nrbf;
                
                // When bon_id does not parse, TryParse leaves nrbf at 0, and 0 is passed on.
                int.TryParse (Ib.bon_id,out nrbf);

                int clid = Ib.client_id;
                decimal totalstorno;
                totalstorno = 0;
                ObneTra.FacturaNoua FNN = new ObneTra.FacturaNoua(vfdbcon,vfuvf);
                FNN.ImportBfStorno(nrbf,clid, "", out totalstorno);
                FNN.Dispose();
 
                // The reversal total can come back negative. Its sign is dropped so the
                // disposition gets a positive amount, rounded half away from zero; for example,
                // -12.345 becomes 12.35.
                if (totalstorno < 0) totalstorno = -totalstorno;
                ObneTra.Dispozitie dsp = new ObneTra.Dispozitie(vfdbcon, vfuvf);
                // The disposition is labelled with the receipt number; for example, receipt 57
                // gives "Storno BF.57".
                dsp.LoadStornoData(clid, "Storno BF." + nrbf, Math.Round(totalstorno, 2, MidpointRounding.AwayFromZero));
                dsp.Dispose();

            }
            else
            {
                System.Windows.Forms.MessageBox.Show("Nu aveti drept de emitere avize!", "Atentie", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            // The picker is disposed only here, after both the invoice and the disposition objects
            // are finished.
            Ib.Dispose();

        }

        /// <summary>
        /// Pack = 1 with sequential layout removes padding, so the managed layout has to match the
        /// native struct field for field. ByValTStr puts each string inline as a fixed run of
        /// characters, here 1+1+16+2 = 20 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct ecr_handle
        {
            [MarshalAs(UnmanagedType.U1)]
            public byte ucPosType;
            [MarshalAs(UnmanagedType.U1)]
            public byte ucSerialPort;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
            public string szIPAddr;
            /// <summary>
            /// The TCP port is only meaningful for the Ethernet setup. The Z path here sets a
            /// serial port instead.
            /// </summary>
            [MarshalAs(UnmanagedType.U2)]
            public ushort usTCPPort;
        }

        /// <summary>
        /// Packed the same way, with 398 bytes in total. ByValTStr truncates a longer string to
        /// SizeConst and keeps a terminator, so szAmount holds at most 12 characters.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct request_info_t_
        {
            [MarshalAs(UnmanagedType.U1)]
            public byte ucCommand;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 13)]
            public string szAmount;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 4)]
            public string szCurrName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 4)]
            public string szCurrCode;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 4)]
            public string szTxIndex;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
            public string szAdditionalRcpInfo;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 7)]
            public string szReceiptNo;
            [MarshalAs(UnmanagedType.U1)]
            public byte ucCmdFlgs;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 13)]
            public string szCashBackAmount;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 26)]
            public string szUniqueTransId;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
            public string szSymphMerchId;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
            public string szSymphCampId;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
            public string szSymphVoucherCode;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 21)]
            public string szAWB;
        }

        /// <summary>
        /// Packed, with 1699 bytes in total, and the native side fills it during ECR_Settlement.
        /// btn_z_Click reads none of its fields; only the int return value decides success.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct response_info_t_
        {
            [MarshalAs(UnmanagedType.U1)]
            public byte ucCommand;
            /// <summary>
            /// A single-byte result code from the terminal, separate from the int that the ECR call
            /// returns.
            /// </summary>
            [MarshalAs(UnmanagedType.U1)]
            public byte ucRc;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 9)]
            public string szTid;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
            public string szMid;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 15)]
            public string szPaymentDate;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 9)]
            public string szSwVersion;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
            public string szHwVersion;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 13)]
            public string szApprovedAmt;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 4)]
            public string szHostCode;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
            public string szHostText;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 7)]
            public string szReceiptNo;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 13)]
            public string szRrn;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 7)]
            public string szAuthCode;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 20)]
            public string szPan;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 40)]
            public string szCardHolder;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 4)]
            public string szTxCount;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 7)]
            public string szBatchNo;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 13)]
            public string szTxTotalAmt;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 9)]
            public string szPrinterStatus;
            [MarshalAs(UnmanagedType.U1)]
            public byte cTransType;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 17)]
            public string szAppLabel;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 33)]
            public string szAID;
            [MarshalAs(UnmanagedType.U1)]
            public byte ucTransFlags;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 26)]
            public string szUniqueTransId;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 13)]
            public string szCashBackLimitAmt;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 13)]
            public string szOffSpendingAmt;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 51)]
            public string szBankName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 51)]
            public string szMerchName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 9)]
            public string szBankTid;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
            public string szBankMid;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 13)]
            public string szBankRrn;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
            public string szRCPText;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 21)]
            public string szVoucherCode;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 201)]
            public string szVoucherTitle;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 21)]
            public string szVoucherQRCode;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
            public string szVoucherText;
        }
    }
}
