/*
 * Loads a self-service order from the SELFORDER table, shows its position, number, date and total
 * in a small borderless window, and then settles it according to how it was paid and what state it
 * is in. An order arrives either through a barcode set before the form loads, or through
 * ProcessSelfOrderCommands, which walks the READY rows and runs ProcessOrder for each.
 * ProcessOrder does one of four things: it reports an existing fiscal receipt, hands the order
 * back through FinalStatus, copies it into COMENZI with SalvareSiTiparireComanda and prints it
 * with stock deduction, or, for a card order in status BF, builds and prints a fiscal receipt. The
 * methods pass orderNr, barcode and laPachet to one another as fields, so these must be set before
 * ProcessOrder runs. Most paths end by starting a one-second timer that counts TimerCount down and
 * then closes the form.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ObneTra;

namespace AlmeRen
{
	/// <summary>
	/// Summary description for SelfOrderLoader.
	/// </summary>
	public partial class SelfOrderLoader : System.Windows.Forms.Form
	{
		/// <summary>
		/// Set by the caller before the form loads; with 12 or more characters, Load processes it
		/// at once. Shorter values make ProcessOrder use orderNr and take the barcode from the
		/// database row instead.
		/// </summary>
		public string barcode="";
		private vflog mylog;
		private VFUtils vfu;
		/// <summary>
		/// Second utility object: supplies the log_all switch and stock reads and writes, and is
		/// passed to both printers. The other one, vfu, supplies settings, formats and the
		/// logged-in user.
		/// </summary>
		private VFUtils vfuvf;
		/// <summary>
		/// Every query and update in this form runs on this one connection, each as its own command
		/// with no transaction around them.
		/// </summary>
		FirebirdSql.Data.FirebirdClient.FbConnection vfdbcon;
		/// <summary>
		/// Count shown on the close button before the auto-close timer shuts the form. The tick
		/// closes only once the count drops below zero, so 5 gives about six seconds, 1 about two
		/// and 0 about one.
		/// </summary>
		private int TimerCount=5;
		/// <summary>
		/// Stays empty unless ProcessOrder hands the order back. It becomes "cash" or "card" when
		/// confirmation for that payment kind is enabled, or "cash" for a cash order already in
		/// status BF.
		/// </summary>
		public string FinalStatus ="";
		/// <summary>
		/// SELFORDER id being handled. It is read from the barcode or set by the queue loop, and
		/// reset to 0 at the end of any ProcessOrder run that doesn't return early.
		/// </summary>
		public int orderNr;
		/// <summary>
		/// Set to true when LAPACHET is 1. The queue run sets it back to false before each order.
		/// </summary>
		public bool laPachet;

		/// <summary>
		/// Container for designer components; the auto-close timer is created inside it, so Dispose
		/// releases the timer too.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label lbl_pos;
		private System.Windows.Forms.Label lbl_comanda;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label lbl_msg;
		private System.Windows.Forms.Button btn__close;
		private System.Windows.Forms.Label lbl_datacmd;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label lbl_total;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Timer timer_autoclose;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label label2;

		/// <summary>
		/// Keeps the shared connection and both utility objects. Because barcode starts empty,
		/// nothing is processed until a caller sets it or calls ProcessSelfOrderCommands.
		/// </summary>
		public SelfOrderLoader(FirebirdSql.Data.FirebirdClient.FbConnection vfdbcon, VFUtils vfu,ObneTra.VFUtils vfuvf)
		{
			barcode="";
			InitializeComponent();
			this.vfdbcon = vfdbcon;
			this.vfu = vfu;
			this.vfuvf = vfuvf;
			mylog =new vflog();
		}
		
		private void SelfOrderLoader_Load(object sender, System.EventArgs e)
		{
			// A barcode shorter than 12 characters, including the default empty one, means no
			// order is processed on load.
			if(barcode.Length>=12)
				ProcessOrder();
		}

		/// <summary>
		/// Processes queued orders in id order. When cash orders need confirmation
		/// (selfOrderConfirmaCash), only card-paid READY orders are picked up here. ProcessOrder
		/// catches its own exceptions, so a failing order is logged and the loop moves on; only a
		/// failure of the query or reader itself ends the run.
		/// </summary>
		public void ProcessSelfOrderCommands(){
			try
			{
				IDbCommand dbcom = vfdbcon.CreateCommand();
				string sqlcommand = "SELECT ID FROM SELFORDER WHERE STATUS='READY'";
				if(vfu.selfOrderConfirmaCash)
				{
					sqlcommand = sqlcommand + " AND PAYED='CARD'";
					if(vfuvf.log_all)
						mylog.LogMessage("card only! ");
				}
				sqlcommand = sqlcommand + " ORDER BY ID";
				dbcom.CommandText =sqlcommand;
				IDataReader dbrdr =  dbcom.ExecuteReader();
				while(dbrdr.Read()){
					// On a NULL id, orderNr keeps whatever value the previous order left behind.
					if(!dbrdr.IsDBNull(0))
						orderNr = dbrdr.GetInt32(0);
					barcode = ""; // each queued order is read by its own id, not by the last one's barcode
					if(vfuvf.log_all)
						mylog.LogMessage("Selforder: Found order: "+orderNr);
					laPachet = false;
					ProcessOrder();
				}
				dbrdr.Close();
				dbrdr.Dispose();
				dbcom.Dispose();
			}
			catch(Exception ex){
				mylog.LogMessage("SelfOrderLoader- ProcessOrder "+ex.ToString());
			}
		}
		
		/// <summary>
		/// Returns the COMENZI id linked to a SELFORDER id. With several matches the last row read
		/// wins; with none, or after a logged error, the result is 0.
		/// </summary>
		public int GetOrderIdForSelf(int selfId){
			int cmd =0;
			try
			{
				FirebirdSql.Data.FirebirdClient.FbCommand dbcom = vfdbcon.CreateCommand();
				dbcom.CommandText ="SELECT ID FROM COMENZI WHERE SELFORDERID="+selfId;
				IDataReader dbrdr =  dbcom.ExecuteReader();
				while(dbrdr.Read()){
					if(!dbrdr.IsDBNull(0))
						cmd = dbrdr.GetInt32(0);
					// The log line prints the orderNr field rather than selfId; the two are equal
					// when called from SalvareSiTiparireComanda.
					if(vfuvf.log_all)
						mylog.LogMessage("Selforder: Found Order Id "+cmd+ " for selforder "+orderNr);
				}
				dbrdr.Close();
				dbrdr.Dispose();
				dbcom.Dispose();
			}
			catch(Exception ex){
				mylog.LogMessage("SelfOrderLoader - GetOrderIdForSelf "+ex.ToString());
			}
			return cmd;
		}

		/// <summary>
		/// Settles one order: it loads the SELFORDER row, fills the labels, then picks a path by
		/// BFID, payment kind and status. Any exception is logged and the rest of the run is
		/// skipped, including the timer start.
		/// </summary>
		private void ProcessOrder(){
			try
			{
				int pos =0;
				if(barcode.Length>=12){
					// Character 0 is skipped, characters 1–2 give the POS number and the rest give
					// the order id. For "105000012345", pos is 5 and orderNr is 12345. A failed
					// TryParse leaves 0 in its target.
					int.TryParse(barcode.Substring(1,2),out pos);
					int.TryParse(barcode.Substring(3),out orderNr);
				}
				lbl_pos.Text = pos.ToString();
				lbl_comanda.Text = orderNr.ToString();

				if(vfuvf.log_all)
					mylog.LogMessage("Selforder: Process order: "+orderNr+ " bardode:"+barcode);

				//request order
				int BF_ID=0;
				string PAYED="";
				string OBS="";
				decimal VALOARE_CU_TVA=0;
				string status="";
				DateTime DATA_ADD = new DateTime(1970,1,1);
				int lapachet=0;
				// POS number defaults to 1 when the column is NULL or no row is found.
				int posnr = 1;
				FirebirdSql.Data.FirebirdClient.FbCommand dbcom2 =  vfdbcon.CreateCommand();
				
				dbcom2.CommandText = "SELECT BFID,PAYED,OBS,DATA_ADD,VALOARE_CU_TVA,STATUS,BARCODE,LAPACHET,POSNR FROM SELFORDER WHERE ID="+orderNr;
				IDataReader dbrdr2 =  dbcom2.ExecuteReader();
				// If no row matches, every value keeps its default: BFID 0, an empty payment
				// (treated as cash below), an empty status and the default date set above.
				if (dbrdr2.Read())
				{
					if(!dbrdr2.IsDBNull(0))BF_ID = dbrdr2.GetInt32(0);
					if(!dbrdr2.IsDBNull(1))PAYED = dbrdr2.GetString(1);
					if(!dbrdr2.IsDBNull(2))OBS = dbrdr2.GetString(2);
					if(!dbrdr2.IsDBNull(3))DATA_ADD = dbrdr2.GetDateTime(3);
					if(!dbrdr2.IsDBNull(4))VALOARE_CU_TVA = dbrdr2.GetDecimal(4);
					if(!dbrdr2.IsDBNull(5))status = dbrdr2.GetString(5);
					// The barcode from the row is used only when no barcode of 12+ characters was
					// given, so a scanned barcode wins. PrintComanda later prints whichever
					// barcode is held.
					if(barcode.Length<12)
						if(!dbrdr2.IsDBNull(6))barcode = dbrdr2.GetString(6);
					if(!dbrdr2.IsDBNull(7))lapachet = dbrdr2.GetInt32(7);
					if(!dbrdr2.IsDBNull(8))posnr = dbrdr2.GetInt32(8);
				}
				dbrdr2.Close();
				dbrdr2.Dispose();
				dbcom2.Dispose();
				
				lbl_datacmd.Text = DATA_ADD.ToString(vfu.fullclientdateformat);
				lbl_total.Text = VALOARE_CU_TVA+" "+vfu.ExchangeId;
				
				if(lapachet ==1)
					laPachet = true;

				// Payment kind is the lowercased first four characters of PAYED, so "CARD" gives
				// "card". Anything shorter than four characters stays "cash", and any other prefix
				// matches neither branch below, so that order is only shown.
				string plata = "cash";
				if(PAYED.Length>=4)
					plata = PAYED.Substring(0,4).ToLower();

				// A receipt already exists: show its number, date, payment place and employee, and
				// mark the SELFORDER CLOSED if it isn't yet. The timer keeps its current count,
				// which is 5 on a fresh form.
				if(BF_ID>0){
					if(vfuvf.log_all)
						mylog.LogMessage("Selforder: BF Found: "+BF_ID);
					//BF gasit - order paid on site
					FirebirdSql.Data.FirebirdClient.FbCommand dbcom3 =  vfdbcon.CreateCommand();
					string sqlcomandait ="SELECT ANGAJAT_ID,VALOARE_CU_TVA,DATA_ADD FROM BON_FISCAL WHERE ID='"+BF_ID+"'";
					dbcom3.CommandText =sqlcomandait;
					IDataReader dbrdrit =  dbcom3.ExecuteReader();
					int angajatid=0;
					decimal valoarecutva=0;
					DateTime dataadd = new DateTime(1970,1,1);
					if (dbrdrit.Read())
					{
						if(!dbrdrit.IsDBNull(0))angajatid = dbrdrit.GetInt32(0);
						if(!dbrdrit.IsDBNull(1))valoarecutva = dbrdrit.GetDecimal(1);
						if(!dbrdrit.IsDBNull(2))dataadd = dbrdrit.GetDateTime(2);
					}
					dbrdrit.Close();
					dbrdrit.Dispose();
					dbcom3.Dispose();
					
					string met="La pult";
					if(plata=="card") met = "La touch";
					lbl_msg.Text = "Achitat BF."+BF_ID+"/"+dataadd.ToString(vfu.fullclientdateformat)+" "+met+"\nAngajat: "+vfu.GetNumeAngajat(angajatid);
					timer_autoclose.Start();
					if(status != "CLOSED"){ // still open
						string strcommand = "UPDATE SELFORDER SET STATUS='CLOSED' WHERE ID="+orderNr;
						FirebirdSql.Data.FirebirdClient.FbCommand dbcom6 =  vfdbcon.CreateCommand();
						dbcom6.CommandText =strcommand;
						dbcom6.ExecuteNonQuery();
						dbcom6.Dispose();
					}
				}else{
					// not found - new order must continue with BF?
					if(vfuvf.log_all)
						mylog.LogMessage("Selforder: BF NOT found");

					if(plata == "cash")
					{
						// With cash confirmation on, the order is handed back untouched with
						// TimerCount 0, so the form closes after the first tick. The early return
						// also leaves orderNr set.
						if(vfu.selfOrderConfirmaCash)
						{
							if(vfuvf.log_all)
								mylog.LogMessage("Selforder: Payment - cash - load product");
							FinalStatus = "cash";
							TimerCount = 0;	
							timer_autoclose.Start();
							return;
						}
						else
						{
							//seful just send order print it and set closed
							if(status=="READY")
								SalvareSiTiparireComanda(posnr);
							// status still holds the value read before SalvareSiTiparireComanda
							// switched the row to BF, so a READY order gets no FinalStatus in the
							// same run.
							if(status == "BF")
								FinalStatus = "cash";
							TimerCount = 0;
							timer_autoclose.Start();
							return;
						}
					}
					else
					if(plata == "card")
					{
						// Same hand-back as for cash, driven by the card confirmation setting.
						if(vfu.selfOrderConfirmaCard)
						{
							if(vfuvf.log_all)
								mylog.LogMessage("Selforder: Payment - card - load product");
							FinalStatus = "card";
							TimerCount = 0;	
							timer_autoclose.Start();
							return;
						}
						else
						{
							if(vfuvf.log_all)
								mylog.LogMessage("Selforder: Payment - "+plata+" - orderstatus: "+status);
							//seful just send order print it and set closed
							if(status=="READY")
								SalvareSiTiparireComanda(posnr);
							if(status=="BF")
							{
								if(vfuvf.log_all)
									mylog.LogMessage("Selforder: Status BF");
								// The receipt title joins the order note and the barcode, and is
								// sent as a parameter. The five payment amounts fill CASH, CARD,
								// CEC, TICHET and PROTOCOL in that order, so the total lands in
								// CARD.
								string titlu=OBS+"#Comanda: "+barcode;
								string strdisc="0,"+VALOARE_CU_TVA+",0,0,0";
								if(plata=="cash") strdisc=VALOARE_CU_TVA+",0,0,0,0";
								// The receipt header starts with zero totals and status OPEN;
								// RETURNING ID hands back its new id for the product rows.
								string strcommand = "INSERT INTO BON_FISCAL(NR, ANGAJAT_ID,DATA_ADD,VALOARE_FARA_TVA,VALOARE_TVA,VALOARE_CU_TVA,MASA,STATUS,CAMERA,CASH,CARD,CEC,TICHET,PROTOCOL,POSNR,NOTASUBS,PUNCTE,HOTEL,REST,CLIENT_ID) VALUES ('',"+vfu.loggeduserid+",'"+DateTime.Now.ToString(vfu.dbextradateformat)+"',0,0,0,0,'OPEN',-1,"+strdisc+","+vfu.posnr+",@titlu,0,0,0,0) RETURNING ID";
								FirebirdSql.Data.FirebirdClient.FbCommand dbcom4 =  vfdbcon.CreateCommand();
								dbcom4.CommandText =strcommand;
								dbcom4.Parameters.AddWithValue("@titlu", titlu);
								int lastbf =(int)dbcom4.ExecuteScalar();
								dbcom4.Dispose();
								
								if(vfuvf.log_all)
									mylog.LogMessage("Selforder: Generate BF - "+lastbf);

							
								IDbCommand dbcom5 =  vfdbcon.CreateCommand();
								string sqlbonitems ="SELECT PRODID,PRODUS,CANT, TVA_ID,VALOARE_FARA_TVA,VALOARE_TVA,VALOARE_CU_TVA,OBS,DISC_SUT,DISC_VAL,BRUT_ORIG FROM SELFORDER_PROD WHERE ORDER_ID='"+orderNr+"'";
								dbcom5.CommandText =sqlbonitems;
								IDataReader dbrdrbi =  dbcom5.ExecuteReader();
								while(dbrdrbi.Read()){
									string prodid="";
									string produs="";
									decimal cant=0;
									int tvaid=0;
									decimal valoarefaratva=0;
									decimal valoaretva=0;
									decimal valoarecutva=0;
									string obs="";
									if(!dbrdrbi.IsDBNull(0))prodid = dbrdrbi.GetString(0);
									if(!dbrdrbi.IsDBNull(1))produs = dbrdrbi.GetString(1);
									if(!dbrdrbi.IsDBNull(2))cant = dbrdrbi.GetDecimal(2);
									if(!dbrdrbi.IsDBNull(3))tvaid = dbrdrbi.GetInt32(3);
									if(!dbrdrbi.IsDBNull(4))valoarefaratva = dbrdrbi.GetDecimal(4);
									if(!dbrdrbi.IsDBNull(5))valoaretva = dbrdrbi.GetDecimal(5);
									if(!dbrdrbi.IsDBNull(6))valoarecutva = dbrdrbi.GetDecimal(6);
									if(!dbrdrbi.IsDBNull(7))obs = dbrdrbi.GetString(7);
									
									// Gross value per unit equals the with-VAT value; no discount
									// is applied, so DISCOUNT and VALOARE_DISCOUNT are written as
									// 0.
									decimal bf_bruto = valoarecutva;
									
									
									if(vfuvf.log_all)
										mylog.LogMessage("Selforder: Add product to BF - "+produs);

									strcommand = "INSERT INTO BON_FISCAL_PROD(BON_ID, PRODID,PRODUS,CANT, TVA_ID,VALOARE_FARA_TVA,VALOARE_TVA,VALOARE_CU_TVA,DISCOUNT,VALOARE_FARA_DISCOUNT,VALOARE_DISCOUNT) VALUES ("+lastbf+",@prodid,@produs,"+cant+","+tvaid+","+valoarefaratva+","+valoaretva+","+valoarecutva+",0,"+bf_bruto+",0)  RETURNING ID";
									FirebirdSql.Data.FirebirdClient.FbCommand dbc = vfdbcon.CreateCommand();
									dbc.CommandText =strcommand;
									dbc.Parameters.AddWithValue("@prodid", prodid);
									dbc.Parameters.AddWithValue("@produs", produs);
									dbc.ExecuteNonQuery();
									dbc.Dispose();
						

									// Item rows keep unit values, while the header totals get unit
									// value times quantity: 10.50 with quantity 2 adds 21.00 to
									// VALOARE_CU_TVA. The header becomes CLOSED with the first
									// product row, so an order without products leaves it OPEN
									// with zero totals.
									decimal vft = valoarefaratva*cant;
									decimal vcutva = bf_bruto*cant;
									decimal vtva = valoaretva*cant;

									
									strcommand = "UPDATE BON_FISCAL SET VALOARE_FARA_TVA = VALOARE_FARA_TVA + "+vft+",VALOARE_TVA = VALOARE_TVA + "+vtva+",VALOARE_CU_TVA = VALOARE_CU_TVA + "+vcutva+",STATUS='CLOSED' WHERE ID="+lastbf;
									FirebirdSql.Data.FirebirdClient.FbCommand dbc2 = vfdbcon.CreateCommand();
									dbc2.CommandText =strcommand;
									dbc2.ExecuteNonQuery();
									dbc2.Dispose();
								}
								dbrdrbi.Close();
								dbrdrbi.Dispose();
								dbcom5.Dispose();
								if(vfuvf.log_all)
									mylog.LogMessage("Selforder: Set status to CLOSED");

								// Linking BFID makes any later run of this order take the BFID > 0
								// branch instead of issuing a second receipt.
								string strcommand3 = "UPDATE SELFORDER SET BFID="+lastbf+",STATUS='CLOSED' WHERE ID="+orderNr;
								FirebirdSql.Data.FirebirdClient.FbCommand dbc3 = vfdbcon.CreateCommand();
								dbc3.CommandText =strcommand3;
								dbc3.ExecuteNonQuery();
								dbc3.Dispose();
								
								if(vfuvf.log_all)
									mylog.LogMessage("Selforder: Print BF - "+lastbf);

								lbl_msg.Text = "Tiparire BF...";
								// Lets the form repaint the message before printing blocks the UI
								// thread.
								Application.DoEvents();
								ObneTra.BFPrinterN bfpn = new ObneTra.BFPrinterN(vfdbcon, vfuvf);
								bfpn.PrintBonFiscal(lastbf);
							}
							lbl_msg.Text = "Terminat...OK";
							if(vfuvf.log_all)
								mylog.LogMessage("Selforder: DONE.");
							
							// Shows 1 on the button, then closes on the second tick.
							TimerCount = 1;
							timer_autoclose.Start();
						}
					}
				}
				Application.DoEvents();
				// Clears the order id so a later call with no barcode does not reuse it.
				orderNr = 0;
			}
			catch(Exception ex){
				mylog.LogMessage("SelfOrderLoader- ProcessOrder "+ex.ToString());
			}
		}

		/// <summary>
		/// Copies a READY order into COMENZI, reusing an order already linked by SELFORDERID or
		/// inserting a new one. It adds each SELFORDER_PROD line with its totals, sets the
		/// SELFORDER to BF and the order to CLOSED, then prints. Errors are logged and rethrown, so
		/// ProcessOrder logs them again and skips its timer start.
		/// </summary>
		private void SalvareSiTiparireComanda(int posNr){
			try
			{
				lbl_msg.Text = "Status READY, Caut comanda...";
				Application.DoEvents();
				int ID_COMANDA = GetOrderIdForSelf(orderNr);
				if(ID_COMANDA<=0){
					// MASA is 998 for a normal self order and 0 when laPachet is set.
					int lapach =998;
					if(laPachet) lapach = 0;
					string err = "INSERT INTO COMENZI(NR, ANGAJAT_ID,DATA_ADD,VALOARE_FARA_TVA,VALOARE_TVA,VALOARE_CU_TVA,MASA,STATUS,CLIENT_ID,ADRESA_LIVRARE,SELFORDERID,POSNR) VALUES ('',"+vfu.loggeduserid+",'"+DateTime.Now.ToString(vfu.dblongdateformat)+"',0,0,0,"+lapach+",'CLOSED',0,'',"+orderNr+","+posNr+") RETURNING ID";
					FirebirdSql.Data.FirebirdClient.FbCommand dbc = vfdbcon.CreateCommand();
					dbc.CommandText =err;
					ID_COMANDA = (int) dbc.ExecuteScalar();
					dbc.Dispose();
					if(vfuvf.log_all)
						mylog.LogMessage("Selforder: Generate order - "+ID_COMANDA);
				}
				IDbCommand dbcom5 =  vfdbcon.CreateCommand();
				string sqlbonitems ="SELECT PRODID,PRODUS,CANT, TVA_ID,VALOARE_FARA_TVA,VALOARE_TVA,VALOARE_CU_TVA,OBS,DISC_SUT,DISC_VAL,BRUT_ORIG FROM SELFORDER_PROD WHERE ORDER_ID='"+orderNr+"'";
				dbcom5.CommandText =sqlbonitems;
				IDataReader dbrdrbi =  dbcom5.ExecuteReader();
				while(dbrdrbi.Read()){
					string prodid="";
					string produs="";
					decimal cant=0;
					int tvaid=0;
					decimal valoarefaratva=0;
					decimal valoaretva=0;
					decimal valoarecutva=0;
					string obs="";
					// Both discount values stay 0 for every line, and BRUT_ORIG is written from
					// the with-VAT value.
					decimal dscsut=0;
					decimal dscval=0;
					if(!dbrdrbi.IsDBNull(0))prodid = dbrdrbi.GetString(0);
					if(!dbrdrbi.IsDBNull(1))produs = dbrdrbi.GetString(1);
					if(!dbrdrbi.IsDBNull(2))cant = dbrdrbi.GetDecimal(2);
					if(!dbrdrbi.IsDBNull(3))tvaid = dbrdrbi.GetInt32(3);
					if(!dbrdrbi.IsDBNull(4))valoarefaratva = dbrdrbi.GetDecimal(4);
					if(!dbrdrbi.IsDBNull(5))valoaretva = dbrdrbi.GetDecimal(5);
					if(!dbrdrbi.IsDBNull(6))valoarecutva = dbrdrbi.GetDecimal(6);
					if(!dbrdrbi.IsDBNull(7))obs = dbrdrbi.GetString(7);

					decimal pretbaza = valoarecutva;
					if(vfuvf.log_all)
						mylog.LogMessage("Selforder: Add product to order: "+produs);

					string strcommand2 = "INSERT INTO COMENZI_PROD(COMANDA_ID, PRODID,PRODUS,CANT, TVA_ID,VALOARE_FARA_TVA,VALOARE_TVA,VALOARE_CU_TVA,CANT_ACHITAT,PRODUCTIE,OBS,DISC_SUT,DISC_VAL,BRUT_ORIG) VALUES ("+ID_COMANDA+",@prodid,@produs,"+cant+","+tvaid+","+valoarefaratva+","+valoaretva+","+valoarecutva+",0,0,@obs,"+dscsut+","+dscval+","+pretbaza+")";
					FirebirdSql.Data.FirebirdClient.FbCommand dbc = vfdbcon.CreateCommand();
					dbc.CommandText =strcommand2;
					dbc.Parameters.AddWithValue("@prodid", prodid);
					dbc.Parameters.AddWithValue("@produs", produs);
					dbc.Parameters.AddWithValue("@obs", obs);
					dbc.ExecuteNonQuery();
					dbc.Dispose();

					// Order totals grow by unit value times quantity on each line, just as on the
					// fiscal receipt.
					decimal vft = valoarefaratva*cant;
					decimal vcutva = (pretbaza)*cant;
					decimal vtva = valoaretva*cant;

					strcommand2 = "UPDATE COMENZI SET VALOARE_FARA_TVA = VALOARE_FARA_TVA + "+vft+", VALOARE_TVA = VALOARE_TVA + "+vtva+", VALOARE_CU_TVA = VALOARE_CU_TVA + "+vcutva+" WHERE ID="+ID_COMANDA;
					FirebirdSql.Data.FirebirdClient.FbCommand dbc2 = vfdbcon.CreateCommand();
					dbc2.CommandText =strcommand2;
					dbc2.ExecuteNonQuery();
					dbc2.Dispose();
				}
				dbrdrbi.Close();
				dbrdrbi.Dispose();
				dbcom5.Dispose();
				if(vfuvf.log_all)
					mylog.LogMessage("Selforder: Set status to BF");

				// Status BF marks the order as copied. A later ProcessOrder run on it sets
				// FinalStatus to "cash" for cash, or issues the fiscal receipt for card, when
				// confirmation is off.
				string strcommand = "UPDATE SELFORDER SET STATUS='BF' WHERE ID="+orderNr;
				FirebirdSql.Data.FirebirdClient.FbCommand dbc97 = vfdbcon.CreateCommand();
				dbc97.CommandText =strcommand;
				dbc97.ExecuteNonQuery();
				dbc97.Dispose();

				string strcommand5 = "UPDATE COMENZI SET STATUS='CLOSED' WHERE ID="+ID_COMANDA;
				FirebirdSql.Data.FirebirdClient.FbCommand dbc8 = vfdbcon.CreateCommand();
				dbc8.CommandText =strcommand5;
				dbc8.ExecuteNonQuery();
				dbc8.Dispose();

				if(vfuvf.log_all)
					mylog.LogMessage("Selforder: Print order - "+ID_COMANDA);
				
				lbl_msg.Text = "Tiparire comanda...";
				Application.DoEvents();
				PrintComanda(ID_COMANDA);
			}catch(Exception ex){
				mylog.LogMessage("SelfOrderLoader - SalvareSiTiparireComanda "+ex.ToString());
				throw;
			}
		}

		private void btn__close_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// Runs once a second: shows the count, then decrements it, and closes only after the count
		/// goes below zero.
		/// </summary>
		private void timer_autoclose_Tick(object sender, System.EventArgs e)
		{
			btn__close.Text = TimerCount.ToString();
			Application.DoEvents();
			TimerCount--;
			if(TimerCount<0)
			{
				timer_autoclose.Stop();
				Close();
			}
		}
		/// <summary>
		/// Prints the COMENZI order with the self-order barcode and a SELFORDER label, then lowers
		/// stock for each line in the product's management group. When scadeingredientele is on, it
		/// also lowers stock for each recipe ingredient. Printing runs first in the same try block,
		/// so a printing exception skips the whole stock update.
		/// </summary>
		private void PrintComanda(int comanda_id)
		{
			try
			{
				Bar.ComandaPrinter _bcp = new Bar.ComandaPrinter(vfdbcon,vfuvf);
				_bcp.SelfOrderBarcode = barcode;
				_bcp.SelfOrderPlata = " *** SELFORDER ***";
				_bcp.PrintDocument(comanda_id);

				//Modificam stocul si incarcam retetele (scadere materie prima)
				IDbCommand dbcom = vfdbcon.CreateCommand();
				dbcom.CommandText = "SELECT PRODID,CANT,VALOARE_CU_TVA,PRODUS FROM COMENZI_PROD WHERE COMANDA_ID ="+comanda_id+" ORDER BY ID";
				IDataReader dbrdr =  dbcom.ExecuteReader();
				while(dbrdr.Read()){
					string prodid="";
					decimal cantitate =0;
					decimal pret=0;
					if(!dbrdr.IsDBNull(0))prodid =dbrdr.GetString(0);
					if(!dbrdr.IsDBNull(1)){
						cantitate =dbrdr.GetDecimal(1);
						cantitate = Math.Round(cantitate,3);
					}
					if(!dbrdr.IsDBNull(2)){
						pret =dbrdr.GetDecimal(2);
						pret = Math.Round(pret, 2);//valoare_cu_tva
					}
					
					int gestcatgrupid = vfu.GetGestCatGrup(vfu.GetCatProdus(prodid));
					
					// New stock is the current stock minus the quantity rounded to three decimals;
					// the price recorded with the movement is rounded to two.
					decimal stocprod = vfuvf.GetStocProdus(prodid,gestcatgrupid)-cantitate;
					
					vfuvf.SetStocProdus(prodid, stocprod, gestcatgrupid,"Comanda "+comanda_id,"SELFORDER",pret,DateTime.Now,vfu.loggeduserid);
					
					if(vfu.scadeingredientele)//verificam daca se scad ingredientele
					{
						FirebirdSql.Data.FirebirdClient.FbCommand dbcom2 = vfdbcon.CreateCommand();
						string sqlcmmandrt ="SELECT INGRID,CANT,UM FROM RETETE WHERE PRODID=@prodid";
						dbcom2.CommandText =sqlcmmandrt;
						dbcom2.Parameters.AddWithValue("@prodid", prodid);
						IDataReader dbrdr2 =  dbcom2.ExecuteReader();
						while(dbrdr2.Read()){
							// Each ingredient line has its own try, so one bad line is logged and
							// the rest are still deducted from the product's group.
							try{
								string ingridud="";
								decimal cantitated=0;
								int umd=0;
								if(!dbrdr2.IsDBNull(0))ingridud =dbrdr2.GetString(0);
								if(!dbrdr2.IsDBNull(1))cantitated =dbrdr2.GetDecimal(1);
								if(!dbrdr2.IsDBNull(2))umd =dbrdr2.GetInt32(2);
								// Ingredient use is the recipe quantity times the product
								// quantity, rounded to three decimals away from zero. For example,
								// 2 portions of 0.0125 give 0.025, and 0.0005 × 1 rounds to 0.001.
								cantitated = cantitate*cantitated;
								cantitated = Math.Round(cantitated,3, MidpointRounding.AwayFromZero);
								decimal stocproddentr = vfuvf.GetStocProdus(ingridud,gestcatgrupid)-cantitated;
								vfuvf.SetStocProdus(ingridud, stocproddentr,gestcatgrupid,"Comanda "+comanda_id+"(Scadere ca Mat.Prima)","SELFORDER",0,DateTime.Now,vfu.loggeduserid);
							}
							catch(Exception ex2){
								mylog.LogMessage("SELFORDER.ExtrageConfRetete::ERROR LOADING LINE! "+ex2.ToString());
							}
						}
						dbrdr2.Close();
						dbrdr2.Dispose();
						dbcom2.Dispose();
					}
				}
				dbrdr.Close();
				dbrdr.Dispose();
				dbcom.Dispose();
			}
			catch(Exception ex){
				mylog.LogMessage("SelfOrderLoader - PrintComanda("+comanda_id+")"+ex.ToString());
			}
		}


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Releases the designer components, the timer among them, only on an explicit dispose.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.label1 = new System.Windows.Forms.Label();
			this.lbl_pos = new System.Windows.Forms.Label();
			this.lbl_comanda = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.lbl_msg = new System.Windows.Forms.Label();
			this.btn__close = new System.Windows.Forms.Button();
			this.lbl_datacmd = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.lbl_total = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.timer_autoclose = new System.Windows.Forms.Timer(this.components);
			this.panel1 = new System.Windows.Forms.Panel();
			this.label2 = new System.Windows.Forms.Label();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Font = new System.Drawing.Font("Roboto", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label1.Location = new System.Drawing.Point(8, 6);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(33, 18);
			this.label1.TabIndex = 0;
			this.label1.Text = "Pos:";
			// 
			// lbl_pos
			// 
			this.lbl_pos.AutoSize = true;
			this.lbl_pos.Font = new System.Drawing.Font("Roboto", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lbl_pos.Location = new System.Drawing.Point(77, 6);
			this.lbl_pos.Name = "lbl_pos";
			this.lbl_pos.Size = new System.Drawing.Size(29, 18);
			this.lbl_pos.TabIndex = 1;
			this.lbl_pos.Text = "000";
			// 
			// lbl_comanda
			// 
			this.lbl_comanda.AutoSize = true;
			this.lbl_comanda.Font = new System.Drawing.Font("Roboto", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lbl_comanda.Location = new System.Drawing.Point(77, 25);
			this.lbl_comanda.Name = "lbl_comanda";
			this.lbl_comanda.Size = new System.Drawing.Size(29, 18);
			this.lbl_comanda.TabIndex = 3;
			this.lbl_comanda.Text = "000";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Font = new System.Drawing.Font("Roboto", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label3.Location = new System.Drawing.Point(8, 25);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(65, 18);
			this.label3.TabIndex = 2;
			this.label3.Text = "Comanda:";
			// 
			// lbl_msg
			// 
			this.lbl_msg.AutoSize = true;
			this.lbl_msg.Font = new System.Drawing.Font("Roboto", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lbl_msg.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
			this.lbl_msg.Location = new System.Drawing.Point(11, 88);
			this.lbl_msg.Name = "lbl_msg";
			this.lbl_msg.Size = new System.Drawing.Size(11, 18);
			this.lbl_msg.TabIndex = 4;
			this.lbl_msg.Text = ".";
			// 
			// btn__close
			// 
			this.btn__close.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btn__close.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
			this.btn__close.FlatAppearance.BorderSize = 0;
			this.btn__close.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btn__close.Font = new System.Drawing.Font("Roboto", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btn__close.Location = new System.Drawing.Point(268, 4);
			this.btn__close.Name = "btn__close";
			this.btn__close.Size = new System.Drawing.Size(25, 25);
			this.btn__close.TabIndex = 283;
			this.btn__close.Text = "x";
			this.btn__close.UseVisualStyleBackColor = false;
			this.btn__close.Click += new System.EventHandler(this.btn__close_Click);
			// 
			// lbl_datacmd
			// 
			this.lbl_datacmd.AutoSize = true;
			this.lbl_datacmd.Font = new System.Drawing.Font("Roboto", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lbl_datacmd.Location = new System.Drawing.Point(77, 45);
			this.lbl_datacmd.Name = "lbl_datacmd";
			this.lbl_datacmd.Size = new System.Drawing.Size(29, 18);
			this.lbl_datacmd.TabIndex = 285;
			this.lbl_datacmd.Text = "000";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Font = new System.Drawing.Font("Roboto", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label4.Location = new System.Drawing.Point(8, 45);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(39, 18);
			this.label4.TabIndex = 284;
			this.label4.Text = "Data:";
			// 
			// lbl_total
			// 
			this.lbl_total.AutoSize = true;
			this.lbl_total.Font = new System.Drawing.Font("Roboto", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lbl_total.Location = new System.Drawing.Point(77, 67);
			this.lbl_total.Name = "lbl_total";
			this.lbl_total.Size = new System.Drawing.Size(29, 18);
			this.lbl_total.TabIndex = 287;
			this.lbl_total.Text = "000";
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Font = new System.Drawing.Font("Roboto", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label5.Location = new System.Drawing.Point(8, 67);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(40, 18);
			this.label5.TabIndex = 286;
			this.label5.Text = "Total:";
			// 
			// timer_autoclose
			// 
			this.timer_autoclose.Interval = 1000;
			this.timer_autoclose.Tick += new System.EventHandler(this.timer_autoclose_Tick);
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(35)))), ((int)(((byte)(40)))), ((int)(((byte)(53)))));
			this.panel1.Controls.Add(this.label2);
			this.panel1.Controls.Add(this.lbl_datacmd);
			this.panel1.Controls.Add(this.btn__close);
			this.panel1.Controls.Add(this.lbl_total);
			this.panel1.Controls.Add(this.label1);
			this.panel1.Controls.Add(this.label5);
			this.panel1.Controls.Add(this.lbl_pos);
			this.panel1.Controls.Add(this.label3);
			this.panel1.Controls.Add(this.label4);
			this.panel1.Controls.Add(this.lbl_comanda);
			this.panel1.Controls.Add(this.lbl_msg);
			this.panel1.Location = new System.Drawing.Point(1, 1);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(302, 141);
			this.panel1.TabIndex = 288;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Font = new System.Drawing.Font("Roboto", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(136)))), ((int)(((byte)(198)))), ((int)(((byte)(101)))));
			this.label2.Location = new System.Drawing.Point(138, 6);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(109, 21);
			this.label2.TabIndex = 288;
			this.label2.Text = "ELNOTIX SelfOrder";
			// 
			// SelfOrderLoader
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(304, 143);
			this.Controls.Add(this.panel1);
			this.ForeColor = System.Drawing.Color.White;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "SelfOrderLoader";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "SelfOrderLoader";
			this.Load += new System.EventHandler(this.SelfOrderLoader_Load);
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
