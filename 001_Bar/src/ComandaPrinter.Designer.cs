using System;
using System.IO;
using System.Drawing.Printing;
using System.Data;

using System.Drawing;

using FirebirdSql.Data.FirebirdClient;
using System.Windows.Forms;


namespace Bar
{
	public partial class ComandaPrinter
	{
		private Graphics mypage;
		private int banda=57;
		private StreamWriter sw;
		private bool imp_fisc_kube=false;
		///////////////
		private string produse_cate_una="";
		private bool second_copy=false;
		public string SelfOrderBarcode="";
		public string SelfOrderPlata="";
		private int masa_id=-1;
 		private bool etichete_tiparite_deja=false;

		public System.Resources.ResourceManager rm;
		public System.Globalization.CultureInfo ci;
		public bool translate = false;

		private Font Font_6N = new Font( "Arial", 6, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(0)) );
		private Font Font_7N = new Font( "Arial", 7, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(0)) );
		private Font Font_8I = new Font( "Arial", 8, FontStyle.Italic, GraphicsUnit.Point, ((Byte)(0)) );
		private Font Font_8B = new Font( "Arial", 8, FontStyle.Bold, GraphicsUnit.Point, ((Byte)(0)) );
		private Font Font_8N = new Font( "Arial", 8, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(0)) );
		private Font Font_9B = new Font( "Arial", 9, FontStyle.Bold, GraphicsUnit.Point, ((Byte)(0)) );
		private Font Font_9N = new Font( "Arial", 9, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(0)) );
		private Font Font_9I = new Font( "Arial", 9, FontStyle.Italic, GraphicsUnit.Point, ((Byte)(0)) );
		private Font Font_10N = new Font( "Arial", 10, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(0)) );
		private Font Font_11N = new Font( "Arial", 11, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(0)) );
		private Font Font_11B = new Font( "Arial", 11, FontStyle.Bold, GraphicsUnit.Point, ((Byte)(0)) );
		private Font Font_12N = new Font( "Arial", 12, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(0)) );
		private Font Font_12B = new Font( "Arial", 12, FontStyle.Bold, GraphicsUnit.Point, ((Byte)(0)) );
		private Font Font_14N = new Font( "Arial", 14, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(0)) );
		private Font Font_14B = new Font( "Arial", 14, FontStyle.Bold, GraphicsUnit.Point, ((Byte)(0)) );
		private Font Font_16B = new Font( "Arial", 16, FontStyle.Bold, GraphicsUnit.Point, ((Byte)(0)) );
		private Font Font_20B = new Font( "Arial", 20, FontStyle.Bold, GraphicsUnit.Point, ((Byte)(0)) );


		private System.Windows.Forms.PrintDialog printDialog1;
		private System.Drawing.Printing.PrintDocument printDocument1;
		private System.Windows.Forms.PrintPreviewDialog printPreviewDialog1;
        private System.Drawing.Brush brush = new SolidBrush(Color.Black);

        private System.Drawing.Brush brushw = new SolidBrush(Color.White);

        private System.Drawing.Pen BlackPen = new Pen(Color.Black);
		private System.Drawing.Pen WhitePen = new Pen(Color.White);

		private FirebirdSql.Data.FirebirdClient.FbConnection vfdbcon;
		private vflog mylog;
		private ObneTra.VFUtils vfuvf;
		private int page_number=0;

		private int gestiune2load=-1;
		private int printer2load=-1;
		private int printercnt=1;
		private int eticheteTiparite=0;
		private int page_left=0;
		private int page_right=200;
		private int page_top=10;
		int poz_cant=140;
		int poz_pret=205;
		int poz_total=280;
		int py=0;
		private int comanda_id=-1;
		private string refer="";
		private decimal total_plata=0;


		public ComandaPrinter(FbConnection vfdbcon, ObneTra.VFUtils	vfuvf )
		{
			this.vfdbcon = vfdbcon;
			this.vfuvf	 = vfuvf;

			this.mylog	 = new vflog ();
			
			this.InitializeComponent();

			this.banda=this.vfuvf.SET_banda (1);
			ResetValues();
			if (this.banda == 80)
			{
				page_right = 258;
				poz_cant = 190;
				poz_pret = 210;

			}

			produse_cate_una=vfuvf.SET_produse_separat_pe_comanda();
		}


		private void InitializeComponent()
		{
			BlackPen.Width = 0.5f;
			BlackPen.LineJoin = System.Drawing.Drawing2D.LineJoin.Bevel;
			
			WhitePen.Width = 0.5f;
			WhitePen.LineJoin = System.Drawing.Drawing2D.LineJoin.Bevel;
		 
		}


		private void GoNextLine(int pix)
		{
			py += pix;
		}

		private void ResetValues()
		{
			second_copy=false;
			printDocument1 = new System.Drawing.Printing.PrintDocument();
			printDocument1.BeginPrint += new System.Drawing.Printing.PrintEventHandler(OnBeginPrint);
			printDocument1.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(OnPrintPage);

			printDialog1 = new System.Windows.Forms.PrintDialog();
			printDialog1.Document = printDocument1;
		 	printDialog1.AllowPrintToFile = true;
		 	printDialog1.AllowSelection = false;
		 	printDialog1.AllowSomePages = false;
		 	    
		 	printPreviewDialog1 = new System.Windows.Forms.PrintPreviewDialog();

			printPreviewDialog1.AutoScrollMargin = new System.Drawing.Size(0, 0);
			printPreviewDialog1.AutoScrollMinSize = new System.Drawing.Size(0, 0);
			printPreviewDialog1.ClientSize = new System.Drawing.Size(400, 300);
			printPreviewDialog1.Document = printDocument1;
			printPreviewDialog1.Enabled = true;
			printPreviewDialog1.Location = new System.Drawing.Point(88, 116);
			printPreviewDialog1.MinimumSize = new System.Drawing.Size(375, 250);
			printPreviewDialog1.Name = "printPreviewDialog1";
			printPreviewDialog1.TransparencyKey = System.Drawing.Color.Empty;
			printPreviewDialog1.Visible = false;
			
			page_number=0;
			total_plata=0;
		}


		public void BuildHead()
		{
			try
			{
                string lapachet_1 = "LA PACHET";
                string lapachet_2 = "2GO";
                string comanda = "Comanda";
                string ospatar = "Ospătar";
                string denumire = "Denumire";
                string cant = "Cant";
                string masamsg = "Masa";

                if (translate)
                {
                    lapachet_1 = vfuvf.Translate("lapachet", rm, ci);
                    lapachet_2 = vfuvf.Translate("lapachetsc", rm, ci);
                    comanda = vfuvf.Translate("comanda", rm, ci);
                    ospatar = vfuvf.Translate("ospatar", rm, ci);
                    denumire = vfuvf.Translate("denumire", rm, ci);
                    cant = vfuvf.Translate("cantitate_pr", rm, ci);
                    masamsg = vfuvf.Translate("masa", rm, ci);
                }
                int angajat_id = -1;
                string nr_comanda = "";

                int pos = 0;
                int zcnt = 0;
                DateTime dt_comanda = DateTime.Now;

                FbCommand mycom = vfdbcon.CreateCommand();
				mycom.CommandText = "SELECT ANGAJAT_ID,DATA_ADD,MASA,VALOARE_CU_TVA,NR,POSNR,DAYCNT FROM COMENZI WHERE ID=@comanda_id";
				mycom.Parameters.AddWithValue("@comanda_id", comanda_id);
				System.Data.IDataReader myread = mycom.ExecuteReader ();
				if (myread.Read ())
				{
					if (!myread.IsDBNull(0)) angajat_id=myread.GetInt32(0);
					if (!myread.IsDBNull(1)) dt_comanda=myread.GetDateTime(1);
					if (!myread.IsDBNull(2)) masa_id=myread.GetInt32(2);
					if (!myread.IsDBNull(4)) nr_comanda=myread.GetString(4);
					if (!myread.IsDBNull(5)) pos=myread.GetInt32(5);
					if (!myread.IsDBNull(6)) zcnt=myread.GetInt32(6);
				}
				myread.Close();
				myread.Dispose();
				mycom.Dispose();

                int vanz_cnt_at_gest = 0;
                if (vfuvf.numeroteaza_separat_comenzile)
                {
                    FbCommand mycom2 = vfdbcon.CreateCommand();
                    mycom2.CommandText = "SELECT COMANDA_ID_GEST FROM COMENZI_ID WHERE COMANDA_ID=@comanda_id AND GEST_ID=@gest_id";
                    mycom2.Parameters.AddWithValue("@comanda_id", comanda_id);
                    mycom2.Parameters.AddWithValue("@gest_id", gestiune2load);

                    System.Data.IDataReader myread2 = mycom2.ExecuteReader();
                    if (myread2.Read())
                    {
                        if (!myread2.IsDBNull(0)) vanz_cnt_at_gest = myread2.GetInt32(0);
                    }
                    myread2.Close();
                    myread2.Dispose();
                    mycom2.Dispose();

                    // daca e nealocata o alocam
                    if (vanz_cnt_at_gest == 0)
                    {
                        int maxvanz = 0;
                        mycom2 = vfdbcon.CreateCommand();
                        mycom2.CommandText = "SELECT MAX(COMANDA_ID_GEST) FROM COMENZI_ID WHERE GEST_ID=@gest_id";
                        mycom2.Parameters.AddWithValue("@gest_id", gestiune2load);

                        myread2 = mycom2.ExecuteReader();
                        if (myread2.Read())
                        {
                            if (!myread2.IsDBNull(0)) maxvanz = myread2.GetInt32(0);
                        }
                        myread2.Close();
                        myread2.Dispose();
                        mycom2.Dispose();

                        vanz_cnt_at_gest = maxvanz + 1;

                        mycom2 = vfdbcon.CreateCommand();
                        mycom2.CommandText = "INSERT INTO COMENZI_ID(COMANDA_ID,GEST_ID,COMANDA_ID_GEST) VALUES(@comanda_id,@gest_id,@comanda_id_gest)";
                        mycom2.Parameters.AddWithValue("@comanda_id", comanda_id);
                        mycom2.Parameters.AddWithValue("@gest_id", gestiune2load);
                        mycom2.Parameters.AddWithValue("@comanda_id_gest", vanz_cnt_at_gest);
                        mycom2.ExecuteNonQuery();
                        mycom2.Dispose();
                    }

                }

                string angajat = vfuvf.GetNumeAngajat(angajat_id);
				string catname = vfuvf.GetNumeCategorie(gestiune2load);
				string mas_poz_rap="";

				if (masa_id == 999)
				{
					try
					{
						if (nr_comanda.Length>10)
						{
							if (nr_comanda.Substring(0,10)=="MOVE_FROM_")
							{
								int mas_id=int.Parse(nr_comanda.Substring(10));
								mas_poz_rap=vfuvf.GetNumeMasa (mas_id);
							}
						}
					}
					catch (Exception er99)
					{
						mylog.LogMessage  ("RETUR PRINTER - error load masa ID: (" + nr_comanda + ")" + er99);
					}
				}

				if (this.imp_fisc_kube)
				{
					if (masa_id == 0)
						sw.WriteLine("21;5;!!! " + lapachet_1 +" !!!") ;
					else if (masa_id == 999)
					{
						sw.WriteLine("21;5;!!! ANULARE !!!") ;
						sw.WriteLine("21;5;De pe masa: " + mas_poz_rap);
					}
					else                                                        
						sw.WriteLine("21;5;" + masamsg + ": " + vfuvf.GetNumeMasa (masa_id)); 

					sw.WriteLine("21;4;" + vfuvf.AddSpacesAfter(comanda + " "  + vfuvf.AddZeros(comanda_id.ToString(),5,false) + "  " + catname ,32));
					sw.WriteLine("21;1;" + vfuvf.AddSpacesAfter(ospatar + ": " + vfuvf.AddSpacesAfter(angajat,10)+ dt_comanda.ToString(vfuvf.fullclientdateformat),32));
				}
				else
				{
                    string NumeMasa = vfuvf.GetNumeMasa(masa_id);
                    if (refer == "FF") NumeMasa = masa_id.ToString();
                    if (masa_id == 0) NumeMasa = lapachet_2;
                    if (masa_id == 999) NumeMasa = "DEL";
                    if (masa_id == 998) NumeMasa = "MAS";
					NumeMasa=vfuvf.AddZeros(NumeMasa,3);

					string comanda_nr=vfuvf.AddZeros(comanda_id.ToString(),5,false);
					string comanda1=comanda_nr.Substring(0,comanda_nr.Length-3);
					string comanda2=comanda_nr.Substring(comanda_nr.Length-3,3);

					if (vfuvf.numerotareZilnicaComenzi)
					{
						comanda1="";
						comanda2=zcnt.ToString () ;
					}

					if (vfuvf.comanda_compacta)
					{
						if (catname.Length > 3) catname=catname.Substring(0,3);
						if (angajat.Length > 3) angajat=angajat.Substring(0,3);
  
						if (banda == 80)
						{
							if (masa_id==1000) // comanda pos
							{
								mypage.DrawString("POS", Font_9N, brush, page_left, py - 5);
								mypage.DrawString(vfuvf.AddZeros(pos.ToString(), 2), Font_16B, brush, page_left, py + 9);
							}
							else
							{
								mypage.DrawString(masamsg.ToUpper(), Font_9N, brush, page_left, py - 5);
								mypage.DrawString(NumeMasa, Font_16B, brush, page_left, py + 9);

								mypage.DrawString("POS", Font_9N, brush, page_right - 50, py - 5);
								mypage.DrawString(vfuvf.AddZeros(pos.ToString(), 2), Font_16B, brush, page_right - 50, py + 9);
							}

							mypage.DrawString(comanda1, Font_9N, brush, (float)(page_left + 62), (float)py);

							string comand = comanda2 + " " + catname.ToUpper() + " " + angajat.ToUpper();
							mypage.DrawString(comand, Font_11N, brush, page_left + 60 + mypage.MeasureString(comanda1, Font_9N).Width + 3, py);

							GoNextLine(18);
							mypage.DrawString(dt_comanda.ToString(vfuvf.fullclientdateformat), Font_11N, brush, page_left + 60, py);

							GoNextLine(20);

						}
						else
						{
							if (masa_id==1000) // comanda pos
							{
								mypage.DrawString("POS", Font_9N, brush, page_left, py - 5);
								mypage.DrawString(vfuvf.AddZeros(pos.ToString(), 2), Font_16B, brush, page_left, py + 9);
							}
							else
							{
								mypage.DrawString(masamsg.ToUpper() + "/P", Font_9N, brush, page_left, py - 5);
								mypage.DrawString(NumeMasa + "/" + pos.ToString(), Font_14B, brush, page_left, py + 9);
							}

							mypage.DrawString(comanda1, Font_9N, brush, (float)(page_left + 62), (float)py);

							string comand = comanda2 + " " + catname.ToUpper() + " " + angajat.ToUpper();
							mypage.DrawString(comand, Font_11N, brush, page_left + 60 + mypage.MeasureString(comanda1, Font_9N).Width + 3, py);

							GoNextLine(18);
							mypage.DrawString(dt_comanda.ToString(vfuvf.fullclientdateformat), Font_11N, brush, page_left + 60, py);

							GoNextLine(20);
						}

					}
					else
					{
						if (masa_id == 0)
						{
							mypage.DrawString("!!! " + lapachet_1 + " !!!", Font_9B,brush, (float)page_left, (float)py);
							GoNextLine(19);
						}
						else  if (masa_id == 999)
						{
							mypage.DrawString("!!! ANULARE !!!", Font_9B,brush, (float)page_left, (float)py);
							GoNextLine(19);	
							mypage.DrawString("De pe masa: " + mas_poz_rap, Font_9B,brush, (float)page_left, (float)py);
							GoNextLine(19);	
						}
						else
						{
							mypage.DrawString("Pos: " + pos.ToString(), Font_12B,brush, (float)page_left, (float)py);
							GoNextLine(20);

							if (masa_id != 1000)
							{
								mypage.DrawString("Masa: " + NumeMasa, Font_14B,brush, (float)page_left, (float)py);
								GoNextLine(22);
							}
						}

						// print comanda mai mare
						if (banda==57)
						{
							string catname2=catname;
							if (catname.Length>5) catname2=catname.Substring(0,5);

							mypage.DrawString(comanda,Font_8N,brush, (float)(page_left + 120), (float)(py + 3));
							mypage.DrawString(catname2,Font_8N,brush, (float)(page_left + 120), (float)(py + 15));
							if (vfuvf.numeroteaza_separat_comenzile)
								mypage.DrawString(vfuvf.AddZeros(vanz_cnt_at_gest.ToString(),5,false),Font_11B,brush, (float)(page_left + 20), (float)(py + 25));
						
							mypage.DrawString(comanda1,Font_11B,brush, page_left, py);
							mypage.DrawString(comanda2,Font_20B,brush, page_left + mypage.MeasureString(comanda1,Font_11B).Width+5, py-3);
							GoNextLine(27);

							mypage.DrawString(ospatar + ": " + angajat,Font_10N,brush, (float)page_left, (float)py);
							GoNextLine(15);
							mypage.DrawString(dt_comanda.ToString(vfuvf.fullclientdateformat),Font_10N,brush, (float)page_left, (float)py);
							GoNextLine(17);
						}

						// print comanda mai mare
						if (banda==80)
						{
							string catname2=catname;
							if (catname.Length > 10) catname2=catname.Substring(0,10);

							mypage.DrawString(comanda,Font_8N,brush, (float)(page_left + 110), (float)(py + 3));
							mypage.DrawString(catname2,Font_8N,brush, (float)(page_left + 110), (float)(py + 15));

							mypage.DrawString(comanda1,Font_11B,brush, page_left, py);
							mypage.DrawString(comanda2,Font_20B,brush, page_left + mypage.MeasureString(comanda1,Font_11B).Width+5, py-3);

							if (vfuvf.numeroteaza_separat_comenzile)
								mypage.DrawString(vfuvf.AddZeros(vanz_cnt_at_gest.ToString(),5,false),Font_14B,brush, (float)(page_left + 180), (float)(py + 7));
						
							GoNextLine(27);

							mypage.DrawString(ospatar + ": " + angajat,Font_10N,brush, (float)page_left, (float)py);
							GoNextLine(15);
							mypage.DrawString(dt_comanda.ToString(vfuvf.fullclientdateformat),Font_10N,brush, (float)page_left, (float)py);
							GoNextLine(17);

							mypage.DrawString(denumire,Font_11B,brush, (float)page_left, (float)py);
							mypage.DrawString(cant,Font_11B,brush, (float)(poz_cant-10), (float)py);
                            if (vfuvf.afiseaza_pret_pe_comanda)
                            {
                                mypage.DrawString("Pret UM", Font_11B, brush, (float)poz_pret, (float)py);
                            }



                            GoNextLine(15);

							mypage.DrawString("- - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - ",Font_8N,brush, (float)page_left, (float)py);
							GoNextLine(9);
						}
					}
				}
			}
			catch (Exception er)
			{
				mylog.LogMessage  ("PrintComanda:BuildHead(" + comanda_id + ")" + er.ToString());
			}

		}


		public void BuildFoot()
		{
			try
			{
				if (this.imp_fisc_kube)
				{
                    if (vfuvf.afiseaza_pret_pe_comanda)
                    {
                        sw.WriteLine("21;4;" + vfuvf.AddSpacesAfter("Total:              " + total_plata+ " " + vfuvf.ExchangeId, 32));
                    }
					if (comanda_id>0) sw.WriteLine("21;4;" + vfuvf.AddSpacesAfter("* COMANDA: " + comanda_id + " *", 32));

					sw.WriteLine("21;3;(c)Imperial Bar /// www.posvendor.example  ");
				}
				else
				{
                    if (banda == 57 && vfuvf.afiseaza_pret_pe_comanda)
                    {
                        GoNextLine(7);

                        mypage.DrawString("- - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - ", Font_8N, brush, (float)page_left, (float)py);
                        GoNextLine(7);

                        mypage.DrawString("Total: " + total_plata + " " + vfuvf.ExchangeId, Font_10N, brush, (float)page_left, (float)py);
                        GoNextLine(15);
                    }

                    if (banda == 80 && vfuvf.afiseaza_pret_pe_comanda)
                    {
                        mypage.DrawString("- - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - ", Font_8N, brush, (float)page_left, (float)py);
                        GoNextLine(7);

                        string total_s = vfuvf.ZeroFormatNumber(total_plata.ToString(), 2);

                        mypage.DrawString("Total: ", Font_11N, brush, (float)page_left, (float)py);
                        mypage.DrawString(total_s + " " + vfuvf.ExchangeId, Font_11N, brush, (float)poz_cant, (float)py);

                        GoNextLine(25);

                    }

					GoNextLine(3);

					string companyname="Imperial Bar";

					if (
						(!File.Exists(vfuvf.root_path+"/nobarcode.txt")) 
						|| (SelfOrderBarcode.Length > 0)
						)
					{
						string barcode=vfuvf.AddZeros(comanda_id.ToString(),5);

						if (SelfOrderBarcode.Length > 0) barcode=SelfOrderBarcode;
					
						if (SelfOrderBarcode.Length > 0) // este selforder
						{
							Image barcodeimg=ObneTra.Code128Rendering.MakeBarcodeImage(barcode, 1, false);
                            mypage.DrawImage(barcodeimg, 2, py);
                            GoNextLine(barcodeimg.Height + 3);

							mypage.DrawString("Plata: " + SelfOrderPlata, Font_10N,brush, (float)page_left, (float)py);
							GoNextLine(20);
							companyname="Imperial Bar - SelfOrder";
						}
						else
							if (comanda_id > 0)
							{
								Image barcodeimg=ObneTra.Code128Rendering.MakeBarcodeImage(barcode, 2, false);
                                mypage.DrawImage(barcodeimg, 2, py);

                                GoNextLine(barcodeimg.Height + 3);
							}
					}

					
					mypage.DrawString("(c)" + companyname + " /// www.posvendor.example",Font_8N,brush, (float)page_left, (float)py);

					GoNextLine(30);
					mypage.DrawString(".",Font_8N,brush, (float)page_left, (float)py);
					if (vfuvf.doublebrnota)
					{
						GoNextLine(30);
						mypage.DrawString(".",Font_8N,brush, (float)page_left, (float)py);
					}
				}
			}
			catch (Exception er)
			{
				mylog.LogMessage  ("PrintMasa:BuildFoot(" + comanda_id +")" + er.ToString());
			}
		}

		private bool Print4ThisGestiune()
		{
			bool doit=false;

			try
			{
				FbCommand myscom = vfdbcon.CreateCommand ();
				myscom.CommandText = "SELECT PRODID FROM COMENZI_PROD WHERE COMANDA_ID =@comanda_id";
				myscom.Parameters.AddWithValue("@comanda_id", comanda_id);

				System.Data.IDataReader myret = myscom.ExecuteReader ();

				while (myret.Read ()) 
				{
					string codpr="";

					if (!myret.IsDBNull(0)) codpr=myret.GetString(0);

					if (codpr!="SEPARATOR")
					{
						int vfcatprod=vfuvf.GetCatProdus(codpr); 
						if (vfuvf.GetGestCatGrup(vfcatprod) == gestiune2load) doit=true;
					}
				}
		
				myret.Close();
				myret.Dispose();
				myscom.Dispose();

				return doit;
			}
			catch (Exception er)
			{
				mylog.LogMessage  ("Print4ThisGestiune(" + comanda_id + ")" + er.ToString());
				return false;
			}
		}

		private bool Print4ThisPrinter()
		{
			bool doit=false;

			try
			{
				FbCommand myscom = vfdbcon.CreateCommand ();
				myscom.CommandText = "SELECT PRODID FROM COMENZI_PROD WHERE COMANDA_ID =@comanda_id";
				myscom.Parameters.AddWithValue("@comanda_id", comanda_id);

				System.Data.IDataReader myret = myscom.ExecuteReader ();

				while (myret.Read ()) 
				{
					string codpr="";

					if (!myret.IsDBNull(0)) codpr=myret.GetString(0);

					if (codpr!="SEPARATOR")
					{
						int vfcatprod=vfuvf.GetCatProdus(codpr); 
						IDbCommand myscom2 = vfdbcon.CreateCommand ();
						int zprintid=vfuvf.GetPrinterForCatProd(vfcatprod,printercnt);

						// duplicate print de pe un printer
						if (printercnt == 2 && vfuvf.GetPrinterForCatProd(vfcatprod,1)==zprintid) zprintid=9;


						if (zprintid ==	printer2load) doit=true;
					}
				}
		
				myret.Close();
				myret.Dispose();
				myscom.Dispose();

				return doit;
			}
			catch (Exception er)
			{
				mylog.LogMessage  ("Print4ThisGestiune(" + comanda_id + ")" + er.ToString());
				return false;
			}
		}



		private bool BuildComandaPeGestiune()
		{
			int cnt2=0;
			try
			{
				FbCommand myscom = vfdbcon.CreateCommand ();
				myscom.CommandText = "SELECT PRODID,CANT,VALOARE_CU_TVA,PRODUS,OBS FROM COMENZI_PROD WHERE COMANDA_ID =@comanda_id ORDER BY ID";
				myscom.Parameters.AddWithValue("@comanda_id", comanda_id);

				System.Data.IDataReader myret = myscom.ExecuteReader ();

				while (myret.Read ()) 
				{
					cnt2++;
					string codpr="";
					decimal cant=0,din_valoare=0;
					string produs="";
					string obs="";

					if (!myret.IsDBNull(0)) codpr=myret.GetString(0);
					if (!myret.IsDBNull(1)) 
					{
						cant=myret.GetDecimal(1);
						cant=Math.Round(cant,3);
					}
					if (!myret.IsDBNull(2)) 
					{
						din_valoare=myret.GetDecimal(2);
						din_valoare=Math.Round(din_valoare,2);
					}
					if (!myret.IsDBNull(3)) produs=myret.GetString(3);
					if (!myret.IsDBNull(4)) obs=myret.GetString(4);

					int vfcatprod=vfuvf.GetGestCatGrup(vfuvf.GetCatProdus(codpr)); 
					if (codpr == "SEPARATOR") vfcatprod=gestiune2load;

					if (vfcatprod == gestiune2load)
					{
						if (codpr!="SEPARATOR")
						{
							if (banda==57)
							{
								if (vfuvf.afiseaza_pret_pe_comanda)
								{
									string wobs = this.WrapText(cant + " x " + produs, 190, Font_14N);
									mypage.DrawString(wobs,
										Font_14N,brush,(float)page_left, (float)py);

									GoNextLine((int)mypage.MeasureString(wobs, Font_14N).Height);
									                                     
									mypage.DrawString(din_valoare + " "+ vfuvf.ExchangeId,
										Font_11N,brush, (float)(page_left + 30), (float)py);
								
									GoNextLine((int)mypage.MeasureString(" ", Font_14N).Height);	
								}
								else
								{
									string wobs=this.WrapText(cant + " x " + produs, 190, Font_14N);
									mypage.DrawString(wobs,
										Font_14N,brush,(float)page_left, (float)py);

									GoNextLine((int)mypage.MeasureString(wobs, Font_14N).Height);
								}
								
								if (obs!="")
								{
									string wobs=this.WrapText("* "+obs, 190, Font_12N);
									mypage.DrawString(wobs,
										Font_12N,brush,(float)page_left, (float)py);

									GoNextLine((int)mypage.MeasureString(wobs, Font_12N).Height);
								}
							}

							if (banda==80)
							{
								string cant_s=vfuvf.ZeroFormatNumber(cant.ToString(),2);

								cant_s=cant_s.Replace (".00","   ");

								string val_s=vfuvf.ZeroFormatNumber(din_valoare.ToString(),2);

								string wprodus = this.WrapText(produs, 150, Font_11N);
								mypage.DrawString(wprodus,
									Font_11N,brush,(float)page_left, (float)py);

								mypage.DrawString(cant_s,
									Font_11N,brush, poz_pret - mypage.MeasureString(cant_s,Font_11N).Width - 10 , (float)py);
								
                                if (vfuvf.afiseaza_pret_pe_comanda)
                                {
                                    mypage.DrawString(val_s,
                                        Font_11N, brush, poz_total - mypage.MeasureString(val_s, Font_11N).Width - 10, (float)py);
                                }

								GoNextLine((int)mypage.MeasureString(wprodus, Font_11N).Height);

								if (obs!="")
								{
									string wobs=this.WrapText("* "+obs, 260, Font_12N);
									mypage.DrawString(wobs,
										Font_12N,brush,(float)page_left, (float)py);

									GoNextLine((int)mypage.MeasureString(wobs, Font_12N).Height);
								}

							}
						} //separator
						else
						{
							mypage.DrawString(produs.ToUpper(),
								Font_10N,brush,page_left, py);
							GoNextLine(17);
						}
				
					
						total_plata+=din_valoare*cant;
					}
				}

				myret.Close();
				myret.Dispose();
				myscom.Dispose();

				return false;
			}
			catch (Exception er)
			{
				mylog.LogMessage  ("BuildComandaPeGestiune(" + comanda_id  + ")" + er.ToString());
				return false;
			}
		}

		private bool BuildComandaPePrinter(int printer_cnt)
		{
			int	cnt2=0;
			try
			{
				FbCommand myscom = vfdbcon.CreateCommand ();
				myscom.CommandText = "SELECT PRODID,CANT,VALOARE_CU_TVA,PRODUS,OBS FROM COMENZI_PROD WHERE COMANDA_ID =@comanda_id ORDER BY ID";
				myscom.Parameters.AddWithValue("@comanda_id", comanda_id);

				System.Data.IDataReader myret = myscom.ExecuteReader ();

				while (myret.Read ()) 
				{
					cnt2++;
					string codpr="";
					decimal cant=0,din_valoare=0;
					string produs="";
					string obs="";

					if (!myret.IsDBNull(0)) codpr=myret.GetString(0);
					if (!myret.IsDBNull(1)) 
					{
						cant=myret.GetDecimal(1);
						cant=Math.Round(cant,3);
					}
					if (!myret.IsDBNull(2)) 
					{
						din_valoare=myret.GetDecimal(2);
						din_valoare=Math.Round(din_valoare,2);
					}
					if (!myret.IsDBNull(3)) produs=myret.GetString(3);
					if (!myret.IsDBNull(4)) obs=myret.GetString(4);

					int vfcatprod=vfuvf.GetCatProdus(codpr); 
					int zprintid=vfuvf.GetPrinterForCatProd(vfcatprod,printercnt);
					// duplicate print de pe un printer
					if (printercnt == 2 && vfuvf.GetPrinterForCatProd(vfcatprod,1)==zprintid) zprintid=9;
					if (codpr == "SEPARATOR") zprintid=printer2load;

					if (zprintid ==	printer2load)
					{
						if (imp_fisc_kube)
						{
							if (codpr!="SEPARATOR")
							{
                                if (vfuvf.afiseaza_pret_pe_comanda)
                                {
                                    string produsln = vfuvf.AddSpacesAfter(produs, 20) + vfuvf.AddSpaces(cant.ToString(), 5) + vfuvf.AddSpaces(vfuvf.ZeroFormatNumber(din_valoare.ToString(), 2), 7);
                                    sw.WriteLine("21;4;" + produsln);
                                }
                                else
                                {
                                    string produsln = vfuvf.AddSpacesAfter(produs, 27) + vfuvf.AddSpaces(cant.ToString(), 5);
                                    sw.WriteLine("21;4;" + produsln);
                                }
							}
							else
							{
								sw.WriteLine("21;4;" + vfuvf.AddSpacesAfter(produs,32));
							}
						}
						else
						{
							if (codpr!="SEPARATOR")
							{
								if (banda==57)
								{
                                    if (vfuvf.afiseaza_pret_pe_comanda)
                                    {
                                        string wobs = this.WrapText(cant + " x " + produs, 190, Font_14N);
                                        mypage.DrawString(wobs,
                                            Font_14N, brush, (float)page_left, (float)py);

                                        GoNextLine((int)mypage.MeasureString(wobs, Font_14N).Height);

                                        mypage.DrawString(din_valoare + " " + vfuvf.ExchangeId,
                                            Font_11N, brush, (float)(page_left + 30), (float)py);

                                        GoNextLine((int)mypage.MeasureString(" ", Font_14N).Height);
                                    }
                                    else
                                    {
                                        string wobs = this.WrapText(cant + " x " + produs, 190, Font_14N);
                                        mypage.DrawString(wobs,
                                            Font_14N, brush, (float)page_left, (float)py);

                                        GoNextLine((int)mypage.MeasureString(wobs, Font_14N).Height);
                                    }
									
									if (obs!="")
									{
										string wobs=this.WrapText("* "+obs, 190, Font_12N);
										mypage.DrawString(wobs,
											Font_12N,brush,(float)page_left, (float)py);

										GoNextLine((int)mypage.MeasureString(wobs, Font_12N).Height);
									}
								}

								if (banda==80)
								{
									string cant_s=vfuvf.ZeroFormatNumber(cant.ToString(),2);
									cant_s=cant_s.Replace (".00","   ");

									string val_s=vfuvf.ZeroFormatNumber(din_valoare.ToString(),2);

									string wprodus = this.WrapText(produs, 128, Font_11N);
									mypage.DrawString(wprodus,
										Font_11N,brush,(float)page_left, (float)py);

									mypage.DrawString(cant_s,
										Font_11N,brush, poz_pret - mypage.MeasureString(cant_s,Font_11N).Width - 10 , (float)py);
									
                                    if (vfuvf.afiseaza_pret_pe_comanda)
                                    {
                                        mypage.DrawString(val_s,
                                            Font_11N, brush, poz_total - mypage.MeasureString(val_s, Font_11N).Width - 10, (float)py);
                                    }

									GoNextLine((int)mypage.MeasureString(wprodus, Font_11N).Height);

									if (obs!="")
									{
										string wobs=this.WrapText("* "+obs, 260, Font_12N);
										mypage.DrawString(wobs,
											Font_12N,brush,(float)page_left, (float)py);

										GoNextLine((int)mypage.MeasureString(wobs, Font_12N).Height);
									}
								}
							} //separator
							else
							{
								mypage.DrawString(produs.ToUpper(),
									Font_10N,brush,page_left, py);
								GoNextLine(17);
							}
						}

						this.total_plata+=din_valoare*cant;
					}
				}
		
				myret.Close();
				myret.Dispose();
				myscom.Dispose();

				return false;
			}
			catch (Exception er)
			{
				mylog.LogMessage  ("BuildComandaPePrinter(" + comanda_id  + ")" + er.ToString());
				return false;
			}
		}

		// Routine to create Page Contents
		bool BuildContent()
		{
			BuildHead();
			if (vfuvf.printer_cat)
				BuildComandaPePrinter(this.printer2load);
			else
				BuildComandaPeGestiune();
			BuildFoot();
			return false;
		}

		private void OnPrintPage(object sender,
			PrintPageEventArgs e)
		{
			py = page_top;
			page_number++;
			mypage = e.Graphics;
			if (BuildContent())
			{
				e.HasMorePages = true;
			}
			else
			{
				e.HasMorePages = false;
			}
		}

		private void OnBeginPrint(object sender,
			PrintEventArgs e)
		{
		}


		private string WrapText(string text2split, int width_pixeli, Font myfont)
		{
			string retval="";
			try
			{
				int lincnt=0;

				text2split=text2split.Replace("#"," ");
				for (int i=0; i<text2split.Length; i++)
				{
					retval+=text2split.Substring(i,1);

					if ((mypage.MeasureString(retval, myfont).Width - lincnt*mypage.MeasureString("#", myfont).Width) >
						((lincnt+1)*width_pixeli))
					{
						retval+="#";
						lincnt++;
					}
				}

				retval=retval.Replace("#","\n");
			}
			catch (Exception err1)
			{
				mylog.LogMessage  ("ComandaPrint:WRAPTEXT " + err1.ToString());
			}

			return retval;
		}



		public string PrintDocument(int id_comanda)
		{
			return PrintDocument(id_comanda,"");
		}
		public string PrintDocument(int id_comanda, string refer)
		{
			comanda_id=id_comanda;
			this.refer=refer;
			
			try
			{
                if (vfuvf.printer_cat)
                {
                    for (int printer2load_cnt = 1; printer2load_cnt < 5; printer2load_cnt++)
                    {
                        string curr_printer = vfuvf.SET_printer(printer2load_cnt);
                        int cntprint = vfuvf.SET_printerEx(printer2load_cnt);

                        if (curr_printer != vfuvf.NO_PRINTER)
                        {
                            printer2load = printer2load_cnt;

                            printercnt = 1;
                            while (printercnt <= 2)
                            {
                                if (this.Print4ThisPrinter())
                                {
                                    for (int cntx = 1; cntx <= cntprint; cntx++)
                                    {
                                        this.ResetValues();
                                        printDocument1.PrinterSettings.PrinterName = curr_printer;
                                        printDocument1.Print();
                                    }
                                }
                                printercnt++;
                            }
                        }
                    }
                }
                else
                {
                    IDbCommand myscom = vfdbcon.CreateCommand();
                    myscom.CommandText = "SELECT ID,PRINTER,PRINTER2 FROM GRUP_PRODUSE WHERE PARENT=0";

                    System.Data.IDataReader myret = myscom.ExecuteReader();

                    while (myret.Read())
                    {
                        int pri_id = 1;
                        int pri_id2 = 2;
                        this.total_plata = 0;

                        if (!myret.IsDBNull(0)) this.gestiune2load = myret.GetInt32(0);
                        if (!myret.IsDBNull(1)) pri_id = myret.GetInt32(1);
                        if (!myret.IsDBNull(2)) pri_id2 = myret.GetInt32(2);

                        string curr_printer = vfuvf.SET_printer(pri_id);
                        string curr_printer2 = vfuvf.SET_printer(pri_id2);

                        int cntprint = vfuvf.SET_printerEx(pri_id);
                        int cntprint2 = vfuvf.SET_printerEx(pri_id2);

                        if (curr_printer != vfuvf.NO_PRINTER)
                        {
                            if (!this.Print4ThisGestiune()) continue;
                            for (int cntx = 1; cntx <= cntprint; cntx++)
                            {
                                this.ResetValues();
                                printDocument1.PrinterSettings.PrinterName = curr_printer;
                                printDocument1.Print();
                            }

                            if (pri_id2 != pri_id) // adica avem 2 printere diferite
                            {
                                for (int cntx2 = 1; cntx2 <= cntprint2; cntx2++)
                                {
                                    this.ResetValues();
                                    this.second_copy = true;
                                    printDocument1.PrinterSettings.PrinterName = curr_printer2;
                                    printDocument1.Print();
                                }
                            }
                        }
                    }

                    myret.Close();
                    myret.Dispose();
                    myscom.Dispose();
                }
                return "OK";
			}
			catch (Exception er)
			{
				mylog.LogMessage  ("ComandaDirPrint:" + er.ToString());
				return "OK";
			}
		
		}


	}
}
