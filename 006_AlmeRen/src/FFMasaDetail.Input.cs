/*
 * Handles what the order form does with its inputs. At startup it fetches missing fonts, language
 * resources and payment or fiscal driver libraries, and checks the payment-terminal subscription;
 * on load it opens the scale port, the secondary display, the fiscal day and the timers. Text
 * typed or scanned into box_filter goes through EnterPressed, which treats it as a quantity
 * prefix, a self-order ticket or a code for CautaBarcode. CautaBarcode resolves the code to a
 * client card, a weighed-item code for CheckCantarCode, or a product for the cart. A client card
 * sets selected_client_discount, which RecalculeazaDiscountPeLinie and CalculPretCuDiscount then
 * apply to every grid row.
 */
using FirebirdSql.Data.FirebirdClient;
using System;
using System.Data;
using System.IO;
using System.Net;
using System.Text;
using System.Windows.Forms;

namespace AlmeRen {
  public partial class FFMasaDetail : Form {

    #region "Prelucrare intrari"

    /// <summary>
    /// The font block and the language block each have their own try, so a failed download there is
    /// logged and the later steps still run. The terminal and fiscal-printer blocks share the outer
    /// try, so an exception in any one of them skips every block after it. Terminal blocks set
    /// TerminalReady and may show a message box.
    /// </summary>
    private void CheckResources() {
      try {
        // Both fonts share this try, so if the regular font fails to install, the bold font is not
        // attempted on this run.
        try {
        //FONT
        if (!File.Exists(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Windows), "Fonts", "Roboto-Regular.ttf"))) {
          // The font is downloaded into root_path only when no local copy exists, so a copy from
          // an earlier run is reused.
          if (!File.Exists(vfu.root_path + "/Roboto-Regular.ttf")) {

            WebClient client = new WebClient();
            client.DownloadFile(vfuvf.elnotix_link_resurse + "/Roboto-Regular.ttf", vfu.root_path + "/Roboto-Regular.ttf");
            client.Dispose();
          }
          // Copying into the Windows Fonts folder and writing under HKLM need administrative
          // rights; without them the exception is caught and logged below.
          File.Copy(vfu.root_path + "/Roboto-Regular.ttf", Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Windows), "Fonts", "Roboto-Regular.ttf"));
          // Registers the copied file under the system font list, mapping the font's name to its
          // file name in the Fonts folder.
          Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.LocalMachine.CreateSubKey("SOFTWARE\\Microsoft\\Windows NT\\CurrentVersion\\Fonts");
          key.SetValue("Roboto-Regular", "Roboto-Regular.ttf");
          key.Close();
        }

        // Same steps as for the regular font: download if missing locally, copy into the Fonts
        // folder, register.
        if (!File.Exists(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Windows), "Fonts", "Roboto-Bold.ttf"))) {
          if (!File.Exists(vfu.root_path + "/Roboto-Bold.ttf")) {

            WebClient client = new WebClient();
            client.DownloadFile(vfuvf.elnotix_link_resurse + "/Roboto-Bold.ttf", vfu.root_path + "/Roboto-Bold.ttf");
            client.Dispose();
          }
          File.Copy(vfu.root_path + "/Roboto-Bold.ttf", Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Windows), "Fonts", "Roboto-Bold.ttf"));

          Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.LocalMachine.CreateSubKey("SOFTWARE\\Microsoft\\Windows NT\\CurrentVersion\\Fonts");
          key.SetValue("Roboto-Bold", "Roboto-Bold.ttf");
          key.Close();
        }
        }
        catch (Exception exFont) {
          // Font failures are logged only, so startup continues to the language resources.
          mylog.LogMessage("FastFood::CheckResources " + exFont.ToString());
        }



        // resurse limba
        try {
        // Downloads the satellite resource assembly into the "ro" and "en" culture folders;
        // CreateDirectory does nothing if the folder already exists.
        if (!File.Exists(vfu.root_path + "/ro/DormeTro.resources.dll")) {
          Directory.CreateDirectory(vfu.root_path + "/ro");
          WebClient client = new WebClient();
          client.DownloadFile(vfuvf.elnotix_link_resurse + "/ro/DormeTro.resources.dll", vfu.root_path + "/ro/DormeTro.resources.dll");
          client.Dispose();
        }

        if (!File.Exists(vfu.root_path + "/en/DormeTro.resources.dll")) {
          Directory.CreateDirectory(vfu.root_path + "/en");
          WebClient client = new WebClient();
          client.DownloadFile(vfuvf.elnotix_link_resurse + "/en/DormeTro.resources.dll", vfu.root_path + "/en/DormeTro.resources.dll");
          client.Dispose();
        }
        }
        catch (Exception exLimba) {
          mylog.LogMessage("FastFood::CheckResources " + exLimba.ToString());
        }

        // Each terminal model branch runs only for the configured terminal_model; the DLL names
        // that follow are checked one by one, and only missing ones are downloaded.
        if (terminal_model == vfuvf.TERMINAL_1) {
          if (!File.Exists(vfu.root_path + "/QEcrProtocol.dll")) {
            WebClient client = new WebClient();
            client.DownloadFile(vfuvf.elnotix_link_resurse + "/symphopay/QEcrProtocol.dll", Application.StartupPath + "/QEcrProtocol.dll");
            client.Dispose();
          }
          if (!File.Exists(vfu.root_path + "/dllsign.dll")) {
            WebClient client = new WebClient();
            client.DownloadFile(vfuvf.elnotix_link_resurse + "/symphopay/dllsign.dll", Application.StartupPath + "/dllsign.dll");
            client.Dispose();
          }
          if (!File.Exists(vfu.root_path + "/PCLService.dll")) {
            WebClient client = new WebClient();
            client.DownloadFile(vfuvf.elnotix_link_resurse + "/symphopay/PCLService.dll", Application.StartupPath + "/PCLService.dll");
            client.Dispose();
          }
          if (!File.Exists(vfu.root_path + "/PclUtilities.dll")) {
            WebClient client = new WebClient();
            client.DownloadFile(vfuvf.elnotix_link_resurse + "/symphopay/PclUtilities.dll", Application.StartupPath + "/PclUtilities.dll");
            client.Dispose();
          }
        }

        if (terminal_model == vfuvf.TERMINAL_2) {
          if (!File.Exists(vfu.root_path + "/RestSharp.dll")) {
            WebClient client = new WebClient();
            client.DownloadFile(vfuvf.elnotix_link_resurse + "/posterminal/RestSharp.dll", Application.StartupPath + "/RestSharp.dll");
            client.Dispose();
          }

          // Reads the terminal address and terminal id into vfuvf before the subscription check,
          // so later payment code can use them.
          vfuvf.SmartPaymentIp = vfuvf.GET_SmartPaymentIP();
          vfuvf.BF_TerminalId = vfuvf.GET_SmartPaymentTid();

          // The 1970 start value is replaced by the out value of API_get_Module.
          DateTime abon_valid_date = new DateTime(1970, 01, 01);
          // Subscription rule shared by all terminal branches: API_get_Module must return true,
          // the date's year must be over 2000, and at least one whole day must remain. A date 12
          // hours ahead gives Days = 0 and counts as expired; 3 days ahead gives 3 and sets
          // TerminalReady. A year at or below 2000 clears TerminalReady without a message.
          if (vfuvf.API_get_Module("SmartPayment", out abon_valid_date)) {
            if (abon_valid_date.Year > 2000) { //avem valid pana la data
              if ((abon_valid_date - DateTime.Now).Days <= 0) {
                MessageBox.Show("Atentie! Abonamentul dvs pentru driverul POS a expirat!", "Eroare terminal", MessageBoxButtons.OK, MessageBoxIcon.Error);
                TerminalReady = false;
              }
              else {
                TerminalReady = true;
              }
            }
            else {
              TerminalReady = false;
            }
          }
          else {
            MessageBox.Show("Atentie! Nu aveti abonament activ pentru driverul de POS!", "Eroare terminal", MessageBoxButtons.OK, MessageBoxIcon.Error);
            TerminalReady = false;
          }

          // The live status query runs only when the subscription is valid, and its result
          // overwrites TerminalReady.
          if (TerminalReady) { //daca e activ verificam si status-ul
            ObneTra.SmartPayment myterm = new ObneTra.SmartPayment(vfuvf);
            TerminalReady = myterm.GetStatus();
            if (!TerminalReady) {
              MessageBox.Show("Atentie! Terminalul bancar nu este conectat sau driverul nu este pornit!", "Eroare terminal", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
          }
        }

        // Besides the driver DLL and the subscription check, this branch always resets myposready
        // to false.
        if (terminal_model == vfuvf.TERMINAL_M) {
          if (!File.Exists(vfu.root_path + "/myPOSTerminal.dll")) {
            WebClient client = new WebClient();
            client.DownloadFile(vfuvf.elnotix_link_resurse + "/mypos/myPOSTerminal.dll", Application.StartupPath + "/myPOSTerminal.dll");
            client.Dispose();
          }

          DateTime abon_valid_date = new DateTime(1970, 01, 01);
          if (vfuvf.API_get_Module("MyPos", out abon_valid_date)) {
            if (abon_valid_date.Year > 2000) { //avem valid pana la data
              if ((abon_valid_date - DateTime.Now).Days <= 0) {
                MessageBox.Show("Atentie! Abonamentul dvs pentru driverul MyPos a expirat!", "Eroare terminal", MessageBoxButtons.OK, MessageBoxIcon.Error);
                TerminalReady = false;
              }
              else {
                TerminalReady = true;
              }
            }
            else {
              TerminalReady = false;
            }
          }
          else {
            MessageBox.Show("Atentie! Nu aveti abonament activ pentru driverul de MyPos!", "Eroare terminal", MessageBoxButtons.OK, MessageBoxIcon.Error);
            TerminalReady = false;
          }

          myposready = false;
        }

        // terminal_ip is read before the subscription check, so it is set even when the
        // subscription is not valid.
        if (terminal_model == vfuvf.TERMINAL_V) {
          terminal_ip = vfuvf.GET_VivaWalletIP();

          DateTime abon_valid_date = new DateTime(1970, 01, 01);
          if (vfuvf.API_get_Module("VivaWallet", out abon_valid_date)) {
            if (abon_valid_date.Year > 2000) { //avem valid pana la data
              if ((abon_valid_date - DateTime.Now).Days <= 0) {
                MessageBox.Show("Atentie! Abonamentul dvs pentru driverul Viva Wallet a expirat!", "Eroare terminal", MessageBoxButtons.OK, MessageBoxIcon.Error);
                TerminalReady = false;
              }
              else {
                TerminalReady = true;
              }
            }
            else {
              TerminalReady = false;
            }
          }
          else {
            MessageBox.Show("Atentie! Nu aveti abonament activ pentru driverul de Viva Wallet!", "Eroare terminal", MessageBoxButtons.OK, MessageBoxIcon.Error);
            TerminalReady = false;
          }
        }

        // Uses the same module name as the TERMINAL_2 branch but makes no status query, so
        // TerminalReady depends on the subscription date alone.
        if (terminal_model == vfuvf.TERMINAL_P) {
          DateTime abon_valid_date = new DateTime(1970, 01, 01);
          if (vfuvf.API_get_Module("SmartPayment", out abon_valid_date)) {
            if (abon_valid_date.Year > 2000) { //avem valid pana la data
              if ((abon_valid_date - DateTime.Now).Days <= 0) {
                MessageBox.Show("Atentie! Abonamentul dvs pentru driverul de pos bancar a expirat!", "Eroare terminal", MessageBoxButtons.OK, MessageBoxIcon.Error);
                TerminalReady = false;
              }
              else {
                TerminalReady = true;
              }
            }
            else {
              TerminalReady = false;
            }
          }
          else {
            MessageBox.Show("Atentie! Nu aveti abonament activ pentru driverul de pos bancar!", "Eroare terminal", MessageBoxButtons.OK, MessageBoxIcon.Error);
            TerminalReady = false;
          }
        }

        //N3
        if (vfuvf.BF_casa_model == vfuvf.CASA_N3) {
          // Fiscal-printer driver for CASA_N3, downloaded only when that model is configured.
          if (!File.Exists(vfu.root_path + "/ACEC.dll")) {
            WebClient client = new WebClient();
            client.DownloadFile(vfuvf.elnotix_link_resurse + "/sam4s/ACEC.dll", Application.StartupPath + "/ACEC.dll");
            client.Dispose();
          }
        }

        // Fiscal-printer driver for CASA_N4, downloaded only when that model is configured.
        if (vfuvf.BF_casa_model == vfuvf.CASA_N4) {
          if (!File.Exists(vfu.root_path + "/EcrDriver.dll")) {
            WebClient client = new WebClient();
            client.DownloadFile(vfuvf.elnotix_link_resurse + "/olivetti/EcrDriver.dll", Application.StartupPath + "/EcrDriver.dll");
            client.Dispose();
          }
        }
      }
      catch (Exception ex) {
        // Any uncaught download or terminal failure ends the method here with a log entry; startup
        // does not stop.
        mylog.LogMessage("FastFood::CheckResources " + ex.ToString());
      }
    }

    /// <summary>
    /// Runs when the form loads: scale port, customer display, fiscal day opening for CASA_N3, then
    /// the timers.
    /// </summary>
    private void MasaDetail_Load(object sender, EventArgs e) {
      // The scale serial port is opened only when automatic weighing is configured.
      if (auto_cintar) {
        OpenPort();
      }

      // Only the two listed display models get the secondary display window.
      if (model_display == vfuvf.DISPLAY_X || model_display == vfuvf.DISPLAY_Y) {
        ShowSecondaryDisplay();
      }

      // The Z.txt marker in root_path makes CASA_N3 open a new fiscal day. The operator must
      // confirm the current clock time first, because a wrong date would be written to fiscal
      // memory.
      if (vfuvf.BF_casa_model == vfuvf.CASA_N3 && File.Exists(vfu.root_path + "/Z.txt")) {
        string curdatetime = DateTime.Now.ToString("yyyy.MM.dd HH:mm:ss");
        // Answering No leaves Z.txt in place, so the same prompt appears on the next form load.
        if (MessageBox.Show(
              "Deschidere zi...\nData corecta este:" + curdatetime + "?\nDeschiderea zilei curente cu data gresita poate distruge memoria fiscala!",
              "Deschidere zi",
              MessageBoxButtons.YesNo,
              MessageBoxIcon.Question
            ) == DialogResult.Yes) {
          String ret = new ObneTra.BFPrinterN(vfdbcon, vfuvf).PrintDeschidereZi();
          // PrintDeschidereZi counts as successful when it returns "OK" or an empty string; any
          // other text is shown to the user.
          if (ret != "OK" && ret != "") {
            MessageBox.Show("Eroare deschidere zi! " + ret, "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Error);
          }
          if (ret != "OK" && ret != "") {
            MessageBox.Show("Eroare deschidere zi! " + ret, "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Error);
          }
          // The marker is deleted after a confirmed attempt, even if the printer reported an
          // error.
          File.Delete(vfu.root_path + "/Z.txt");
        }
      }

      // The clock timer always starts; the self-order timer starts only on POS 1, with self-order
      // active and card confirmation turned off.
      timer_ora_curenta.Start();

      if (vfu.selfOrderActiv && vfu.posnr == 1 && !vfu.selfOrderConfirmaCard) {
        timer_selfOrder.Start();
      }
    }

    private void dataGridView_facturate_CurrentCellChanged(object sender, EventArgs e) {

    }

    /// <summary>
    /// Only the Return key processes the entry; other keys just edit box_filter.
    /// </summary>
    private void box_filter_KeyUp(object sender, KeyEventArgs e) {
      if (e.KeyCode == Keys.Return) {
        // AutoSignOut stays cleared while the entry is processed. It is set again only after the
        // exit timer is reset, so the idle period starts from this key press.
        AutoSignOut = false;
        EnterPressed();
        ResetExitTimer();
        AutoSignOut = true;
      }
    }

    /// <summary>
    /// Routes the box_filter text. With no logged-in user it goes to CheckUserStatus; otherwise any
    /// entry longer than one character is handled as shown below, and a single character is
    /// ignored.
    /// </summary>
    private void EnterPressed() {
      try {
        if (vfu.loggeduserid == -1) {
          CheckUserStatus();
        }
        else {

          string cecaut = box_filter.Text;

          bool do_not_del = false;

          // do_not_del is set to false just above, so only the length test decides here.
          if (cecaut.Length > 1 && !do_not_del) {
            string cod_tip = cecaut.Substring(0, 1);
            string cod_ultimul = cecaut.Substring(cecaut.Length - 1).ToLower();
            // A trailing "x" or "*" sets the quantity for the next item: "2.5x" puts "2.5" into
            // box_cant2add. This test comes before the self-order test, so "s3x" is read as a
            // quantity, fails the numeric check and shows an error.
            if (cod_ultimul == "x" || cod_ultimul=="*") {
              string cantde = cecaut.Substring(0, cecaut.Length - 1);
              if (vfu.isNumeric(cantde, System.Globalization.NumberStyles.Float)) {
                box_cant2add.Text = cantde;
                box_filter.Text = "";
                box_filter.Focus();
              }
              else {
                box_filter.Text = "";
                box_filter.Focus();
                MessageBox.Show("Cantitate invalida! " + cantde, "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Error);
              }
            }
            else if(cod_tip.ToLower()=="s") {
              // An entry starting with "s" or "S" is a self-order ticket. The loader dialog is
              // modal, and its products are copied into the cart for cash orders, or for card
              // orders when selfOrderConfirmaCard is on.
              box_filter.Text = "";
              SelfOrderLoader sol = new SelfOrderLoader(vfdbcon, vfu, vfuvf);
              sol.barcode = cecaut;
              sol.ShowDialog();
              if (sol.FinalStatus == "cash" || (sol.FinalStatus == "card" && vfu.selfOrderConfirmaCard)) {
                SelforderId = sol.orderNr;
                Selforderbarcode = sol.barcode;
                SelforderLaPachet = sol.laPachet;
                LoadSelforderProducts();
              }
              sol.Dispose();
              box_filter.Focus();
            }
            else {
              // Anything else is a barcode or client card, passed through vfu.ClearClientCard
              // before the lookup.
              CautaBarcode(vfu.ClearClientCard(cecaut));
            }
          }
        }
      }
      catch (Exception ex) {
        mylog.LogMessage("FF:EnterPressed:" + ex.ToString());
      }
    }

    /// <summary>
    /// Copies the rows of SELFORDER_PROD for SelforderId into the cart through AddToCart with the
    /// last flag set to true. Only the product id, quantity, VALOARE_CU_TVA and OBS are passed; a
    /// null column keeps its default of empty, 0 or 0.
    /// </summary>
    private void LoadSelforderProducts() {
      try {
        // SelforderId of zero or less means no order is loaded, and nothing is read.
        if (SelforderId > 0) {
          IDbCommand cmd = this.vfdbcon.CreateCommand();
          string strSQLCommand = "SELECT PRODID,PRODUS,CANT, TVA_ID,VALOARE_FARA_TVA,VALOARE_TVA,VALOARE_CU_TVA,OBS,DISC_SUT,DISC_VAL,BRUT_ORIG FROM SELFORDER_PROD WHERE ORDER_ID=@orderid";
          cmd.CommandText = strSQLCommand;
          IDbDataParameter orderParam = cmd.CreateParameter();
          orderParam.ParameterName = "@orderid";
          // The order id is bound as its string form through a named parameter.
          orderParam.Value = SelforderId.ToString();
          cmd.Parameters.Add(orderParam);
          IDataReader selReader = cmd.ExecuteReader();
          while (selReader.Read()) {
            string curProdId = ""; decimal curCant = 0; string curObs = "";
            decimal curPret = 0;
            if (!selReader.IsDBNull(0))
              curProdId = selReader.GetString(0);
            if (!selReader.IsDBNull(1))
              selReader.GetString(1);
            if (!selReader.IsDBNull(2))
              curCant = selReader.GetDecimal(2);
            if (!selReader.IsDBNull(3))
              selReader.GetInt32(3);
            if (!selReader.IsDBNull(4))
              selReader.GetDecimal(4);
            if (!selReader.IsDBNull(5))
              selReader.GetDecimal(5);
            if (!selReader.IsDBNull(6))
              curPret = selReader.GetDecimal(6);
            if (!selReader.IsDBNull(7))
              curObs = selReader.GetString(7);
            #region AddboxAFTER
            // Each row gets its own AddToCart call, so an order with two rows for the same product
            // makes two calls.
            AddToCart(curProdId, curCant, curObs, curPret, true);
            #endregion
          }
          selReader.Close();
          selReader.Dispose();
          cmd.Dispose();
        }
      }
      catch (Exception ex) {
        mylog.LogMessage("FF:LoadSelforderProducts: " + ex.ToString());
      }
    }

    /// <summary>
    /// Resolves one scanned code. It tries, in this order, a barcode equivalent, a scale code, a
    /// client card in DISTRIBUITORI, and a product barcode. box_filter is cleared at the end on
    /// every path, including after an exception.
    /// </summary>
    private void CautaBarcode(string cecaut) {
      try {
        // If an equivalent barcode exists, it replaces the scanned code and is echoed into
        // box_filter.
        string cecaut_echivalent = vfuvf.GetBarcodeEchivalent(cecaut);
        if (cecaut_echivalent != cecaut) {
          cecaut = cecaut_echivalent;
          box_filter.Text = cecaut;
        }
        // Codes of two characters or fewer do nothing beyond the final clear of box_filter.
        if (cecaut.Length > 2) {
          string cod_prefix = cecaut.Substring(0, 2);
          // A "99" prefix builds a 13-character scale code from the scale prefix, the rest of the
          // code and the box_cant2add quantity, with the dot removed, plus "0". With a
          // two-character prefix and five-character AddZeros results, quantity "01500" lands at
          // positions 7–11, which CheckCantarCode reads as 1.500.
          if (cod_prefix == "99" && vfu.codcantar != "0") {
            cecaut = vfu.codcantar + vfu.AddZeros(cecaut.Substring(2), 5) + vfu.AddZeros(vfu.ZeroFormatNumber(box_cant2add.Text, 3).Replace(".", ""), 5) + "0";
            cod_prefix = vfu.codcantar;
          }
          // The prefix comparison uses the first two characters, so it matches only a
          // two-character codcantar. A codcantar of "0" turns scale handling off.
          if (cod_prefix == vfu.codcantar && vfu.codcantar != "0") {
            CheckCantarCode(cecaut);
          }
          else {
            // When the marker file exists, the code is parsed as a decimal number and replaced by
            // the last four hex digits: "123456" becomes hex "1E240", then "E240". A failed parse
            // gives 0, whose hex "0" is too short, so the code stays as scanned.
            if (File.Exists(vfu.root_path + "/yazaki.txt")) {
              Int64 coddec = 0;
              Int64.TryParse(cecaut, out coddec);
              string codhex = coddec.ToString("X");
              if (codhex.Length >= 4) {
                cecaut = codhex.Substring(codhex.Length - 4);
              }
            }
            decimal discount = 0;
            FbCommand selcmd = vfdbcon.CreateCommand();
            // Client cards are looked up by CARDID in DISTRIBUITORI with a bound parameter.
            selcmd.CommandText = "SELECT ID,CARDEXPIRE,NUMEFIRMA,DISCOUNT FROM DISTRIBUITORI WHERE CARDID=@cardid";
            selcmd.Parameters.AddWithValue("@cardid", cecaut);
            FbDataReader selReader = selcmd.ExecuteReader();

            // Client fields are reset before the read, so a code that matches no card leaves
            // client_id at -1 and no client name on screen.
            client_id = -1;
            selected_client_card_expire = DateTime.Now;
            selected_client_name = "";
            selected_client_card = "";

            // Only the first matching row is read; a row with a null ID keeps client_id at -1 and
            // is then treated as a product barcode.
            if (selReader.Read()) {
              selected_client_card = cecaut;
              if (!selReader.IsDBNull(0))
                client_id = selReader.GetInt32(0);
              if (!selReader.IsDBNull(1))
                selected_client_card_expire = selReader.GetDateTime(1);
              if (!selReader.IsDBNull(2))
                selected_client_name = selReader.GetString(2);
              if (!selReader.IsDBNull(3))
                discount = selReader.GetDecimal(3);

            }

            selReader.Close();
            selReader.Dispose();
            selcmd.Dispose();

            // A client_id above zero means a card was found. An expired card only shows a warning
            // and leaves the earlier selected_client_discount unchanged.
            if (client_id > 0) {
              // The expiry is compared with the current time, so a card that expires today at
              // midnight already counts as expired during the day.
              if (selected_client_card_expire < DateTime.Now) {
                MessageBox.Show("CARD EXPIRAT! la " + selected_client_card_expire.ToString(vfu.clientdateformat), "Card expirat", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
              }
              else {
                selected_client_discount = discount;
                lbl_msg_out.Text = selected_client_name + " DISC:" + discount + "%";
                lbl_msg_out.Visible = true;
                // Every existing grid row is repriced with the new discount, not just rows added
                // later.
                for (int i = 0; i < dataGridView_facturate.Rows.Count; i++) {
                  RecalculeazaDiscountPeLinie(i);
                }

                // These fiscal printer models show the client on their built-in display; any set
                // model_display also gets the auxiliary display.
                if (vfuvf.BF_casa_model == vfuvf.CASA_N1FP || vfuvf.BF_casa_model == vfuvf.CASA_N14 || model_display != "" || vfuvf.BF_casa_model == vfuvf.CASA_N10FP || vfuvf.BF_casa_model == vfuvf.CASA_N16FP) {
                  // Each display line is padded by AddSpaces and cut to 20 characters.
                  string disp_line1 = vfu.AddSpaces(selected_client_name, 20);
                  if (disp_line1.Length > 20) { disp_line1 = disp_line1.Substring(0, 20); }

                  string disp_line2 = vfu.AddSpaces(" DISC:" + discount + "%", 20);
                  if (disp_line2.Length > 20) { disp_line2 = disp_line2.Substring(0, 20); }
                  if (vfuvf.BF_casa_model == vfuvf.CASA_N1FP || vfuvf.BF_casa_model == vfuvf.CASA_N14 || vfuvf.BF_casa_model == vfuvf.CASA_N10FP || vfuvf.BF_casa_model == vfuvf.CASA_N16FP) {
                    ObneTra.BFPrinterN bfp = new ObneTra.BFPrinterN(vfdbcon, vfuvf);
                    bfp.ShowTextOnDisplay(disp_line1, disp_line2);
                  }
                  if (model_display != "") {
                    SendToAuxDisplay(disp_line1, disp_line2, "");
                  }
                }
                Application.DoEvents();
              }
            }
            else {
              // Not a client card: the code is looked up as a product barcode, with the flag
              // passed as true.
              string prod_id = vfu.GetProductByBarcode(cecaut, true);
              if (prod_id != "") {
                // decimal.Parse throws on a non-numeric quantity; the outer catch logs it, and the
                // item is not added.
                decimal curcant = decimal.Parse(box_cant2add.Text);
                AddToCart(prod_id, curcant);
                box_filter.Text = "";
                box_filter.Focus();
              }
              else {
                // An unknown code plays error.wav from root_path if present, otherwise a 100 Hz
                // beep for 800 ms, and brings the error picture to the front.
                System.Media.SoundPlayer player;
                if (File.Exists(vfu.root_path + "/error.wav")) {
                  player = new System.Media.SoundPlayer(vfu.root_path + "/error.wav");
                  player.Play();
                }
                else {
                  Console.Beep(100, 800);
                }
                picture_barcode_error.Visible = true;
                picture_barcode_error.BringToFront();
              }
            }
          }
        }
      }
      catch (Exception ex) {
        mylog.LogMessage("FF::CautaBarcode(" + cecaut + ") " + ex.ToString());
      }
      // Runs after the try/catch, so box_filter is emptied even when the lookup threw.
      box_filter.Text = "";
    }

    /// <summary>
    /// Reprices one grid row from the catalog gross price with the current client discount, then
    /// recomputes the totals. Exceptions, including a null quantity or total cell, are logged and
    /// leave the row unchanged.
    /// </summary>
    private void RecalculeazaDiscountPeLinie(int selected_row_index) {
      try {
        // Rows without a product id are skipped.
        if (dataGridView_facturate.Rows[selected_row_index].Cells["F_IdColumn"].Value != null) {
          string prod_id = dataGridView_facturate.Rows[selected_row_index].Cells["F_IdColumn"].Value.ToString();
          decimal curcant = 0;
          // An unparsable quantity leaves curcant at 0, which gives a line total of 0.
          decimal.TryParse(dataGridView_facturate.Rows[selected_row_index].Cells["F_CantColumn"].Value.ToString(), out curcant);
          // The base price comes from vfuvf.GetPretBrutProdus, not from the grid, so any price
          // edited by hand on the row is replaced.
          decimal curprice = vfuvf.GetPretBrutProdus(prod_id);
          decimal oldbrut = 0;
          decimal.TryParse(dataGridView_facturate.Rows[selected_row_index].Cells["F_BrutTotColumn"].Value.ToString(), out oldbrut);
          // Only rows whose current gross total is positive are repriced; rows at zero keep their
          // values.
          if (oldbrut > 0) {
            // The new unit price, the line total rounded to 2 decimals away from zero, the
            // discount percent and the undiscounted price are written to the row.
            decimal newprice4db = CalculPretCuDiscount(prod_id, curprice);
            if (newprice4db >= 0) {
              dataGridView_facturate.Rows[selected_row_index].Cells["F_BrutColumn"].Value = newprice4db;
              dataGridView_facturate.Rows[selected_row_index].Cells["F_BrutTotColumn"].Value = System.Math.Round(newprice4db * curcant, 2, MidpointRounding.AwayFromZero);
              dataGridView_facturate.Rows[selected_row_index].Cells["F_DiscountSutColumn"].Value = System.Math.Round(selected_client_discount, 2, MidpointRounding.AwayFromZero);
              dataGridView_facturate.Rows[selected_row_index].Cells["F_BrutFaraDiscountColumn"].Value = curprice;
              // CalculPretTotal runs once per repriced row, so a loop over n rows recomputes the
              // totals n times.
              CalculPretTotal();
            }
            else {
              MessageBox.Show("ATENTIE LA PRET!", "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
          }
        }
      }
      catch (Exception ex) {
        mylog.LogMessage("FF::RecalculeazaDiscountPeLinie" + ex.ToString());
      }
    }

    /// <summary>
    /// Derives a unit price from pret_original and selected_client_discount, rounded to 2 decimals
    /// with midpoint away from zero. prod_id is not used in the calculation.
    /// </summary>
    private decimal CalculPretCuDiscount(string prod_id, decimal pret_original) {
      decimal answer = 0;
      try {
        answer = pret_original;
        decimal val_discount = System.Math.Round((pret_original * selected_client_discount) / 100, 2, MidpointRounding.AwayFromZero);
        answer = pret_original + val_discount;
        answer = System.Math.Round(answer, 2, MidpointRounding.AwayFromZero);
      }
      catch (Exception ex) {
        mylog.LogMessage("FF::CalculPretCuDiscount" + ex.ToString());
      }
      // Runs after the catch too, so a failed calculation still returns a rounded value:
      // pret_original if the failure came after the first assignment.
      answer = System.Math.Round(answer, 2, MidpointRounding.AwayFromZero);
      // Negative results are clamped to 0.
      if (answer < 0) {
        answer = 0;
      }
      return answer;
    }

    /// <summary>
    /// Reads and checks the box_cant2add quantity. It returns 0 after any rejection, so callers get
    /// 0 rather than an exception.
    /// </summary>
    private decimal GetCurrentCant(string product_id) {
      decimal curcant = 0;
      try {
        curcant = decimal.Parse(box_cant2add.Text);
      }
      catch (Exception) {
        MessageBox.Show("Cantitatea trebue sa fie numerica! Folositi doar cifre si .", "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Error);
        return 0;
      }
      // Order of checks: negative values are rejected first, then values above 10000 need
      // confirmation, and exactly 0 is rejected last.
      if (curcant < 0) {
        MessageBox.Show("Cantitatea trebue sa fie pozitiva!", "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Error);
        return 0;
      }
      else if (curcant > 10000) {
        // Declining a large quantity resets the box to "1" and selects it for retyping; confirming
        // returns the large value.
        if (MessageBox.Show("Confirmati cantitatea " + curcant + " ?", "Atentie la cantitate!", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) {
          box_cant2add.Text = "1";
          box_cant2add.Focus();
          box_cant2add.SelectAll();
          return 0;
        }
      }
      else if (curcant == 0) {
        // Zero gets its own message because the positive check above lets 0 through.
        MessageBox.Show("Cantitatea trebue sa fie POZITIVA!", "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Error);
        return 0;
      }
      return curcant;
    }

    /// <summary>
    /// Overload that reads box_filter itself. Its scale prefix comes from vfuvf.codcantar, while
    /// the other overload uses vfu.codcantar.
    /// </summary>
    private void CautaBarcode() {
      string cecaut = box_filter.Text;
      if (cecaut.Length > 2) {
        // The first two characters are compared with the scale prefix; a match sends the whole
        // code to CheckCantarCode.
        if (cecaut.Substring(0, 2) == vfuvf.codcantar) {
          CheckCantarCode(cecaut);
        }
        else {
          string prod_id = vfu.GetProductByBarcode(cecaut, true);
          if (prod_id != "") {
            decimal curcant = GetCurrentCant(prod_id);
            // Selling past stock is questioned only when stock is below the quantity,
            // ATT_STOC_NEGATIV is set and the product type is PROD_MARFA; otherwise the item is
            // added at once.
            if (vfuvf.GetStocProdus(prod_id, def_grtouch) < curcant && this.ATT_STOC_NEGATIV && vfuvf.GetProdusType(prod_id) == vfuvf.PROD_MARFA) {
              if (MessageBox.Show("Stoc insuficient!\nDoriti vanzarea in avans al acestui produs?", "Stoc lipsa", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) {
                box_cant2add.Focus();
                AddToCart(prod_id, curcant);
              }
              else {
                box_cant2add.Focus();
              }
            }
            else {
              AddToCart(prod_id, curcant);

              box_filter.Text = "";
              box_filter.Focus();
            }

          }
          else {
            string message = "Eroare citire cd bare\n" + cecaut;
            MessageBox.Show(message, "Eroare barcode", MessageBoxButtons.OK, MessageBoxIcon.Error);
            box_filter.Text = "";
            box_filter.Focus();
          }
        }
      }
      // Always clears box_filter, including after the stock prompt where the branches above do
      // not.
      box_filter.Text = "";
    }

    /// <summary>
    /// Decodes a 13-character weighed-item barcode. Example "2512345012504": positions 7–8 "01"
    /// give 1, positions 9–11 "250" give 0.250, so the quantity is 1.250; the product is then found
    /// by "2512345000000". Position 12 is not read.
    /// </summary>
    private void CheckCantarCode(string cod_cintar) {
      try {
        // Shorter codes are rejected before Substring could throw; longer codes pass, and only
        // their first 12 characters are used.
        if (cod_cintar.Length < 13) {
          MessageBox.Show("Codul de bare cantaribila trebue sa contina 13 caractere!", "Eroare cod cintar", MessageBoxButtons.OK, MessageBoxIcon.Error);
          mylog.LogMessage("CASA::CheckCantarCode::Error parse LENGTH for CODE: " + cod_cintar);
          return;
        }
        // The whole part has two digits, so the quantity is at most 99.999.
        string cant_int_str = cod_cintar.Substring(7, 2);
        string cant_zec_str = cod_cintar.Substring(9, 3);
        decimal cant_int = 0;
        decimal cant_zec = 0;
        decimal cant = 0;
        try {
          cant_int = decimal.Parse(cant_int_str);
        }
        catch (Exception ex) {
          MessageBox.Show("Eroare citire cantitate produs!", "Eroare cod cintar", MessageBoxButtons.OK, MessageBoxIcon.Error);
          mylog.LogMessage("CASA::CheckCantarCode::Error parse INT for CODE: " + cod_cintar + ex.ToString());
          return;
        }
        try {
          // The three digits become the fraction by parsing "0." plus the digits with
          // InvariantCulture, so the dot works whatever the system culture.
          cant_zec = decimal.Parse("0." + cant_zec_str, System.Globalization.CultureInfo.InvariantCulture);
        }
        catch (Exception ex) {
          MessageBox.Show("Eroare citire cantitate produs!", "Eroare cod cintar", MessageBoxButtons.OK, MessageBoxIcon.Error);
          mylog.LogMessage("CASA::CheckCantarCode::Error parse ZEC for CODE: " + cod_cintar + ex.ToString());
          return;
        }

        cant = cant_int + cant_zec;
        // The product barcode is the first seven characters with the quantity and final digit
        // zeroed, so every weight maps to one catalog code.
        string newcod = cod_cintar.Substring(0, 7) + "000000";
        string prod_id = vfu.GetProductByBarcode(newcod, true);
        if (prod_id == "") {
          MessageBox.Show("Eroare citire cod produs!", "Eroare cod cintar", MessageBoxButtons.OK, MessageBoxIcon.Error);
          mylog.LogMessage("CASA::CheckCantarCode::Error LOAD BARCODE for CODE: " + cod_cintar);
          return;
        }
        // Same stock rule as the no-argument CautaBarcode; answering No adds nothing and puts
        // focus on the quantity box.
        if (vfuvf.GetStocProdus(prod_id, def_grtouch) < cant && this.ATT_STOC_NEGATIV && vfuvf.GetProdusType(prod_id) == vfuvf.PROD_MARFA) {
          if (MessageBox.Show("Stoc insuficient!\nDoriti vanzarea in avans al acestui produs?", "Stoc lipsa", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) {
            box_cant2add.Focus();
            AddToCart(prod_id, cant);
          }
          else {
            box_cant2add.Focus();
          }
        }
        else {
          AddToCart(prod_id, cant);
        }
      }
      catch (Exception ex) {
        mylog.LogMessage("CASA::CheckCantarCode: " + ex.ToString());
      }
    }

    /// <summary>
    /// box_filter is cleared on leaving focus, so a half-typed code is not kept.
    /// </summary>
    private void box_filter_Leave(object sender, EventArgs e) {
      box_filter.Text = "";
    }

    /// <summary>
    /// box_filter is also cleared on entering focus, so every scan starts from an empty box.
    /// </summary>
    private void box_filter_Enter(object sender, EventArgs e) {
      box_filter.Text = "";
    }
    #endregion
  }
}
