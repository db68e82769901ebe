/*
 * Edits one guest record: the constructor fills the country list from COUNTRY_LIST, and Load
 * copies the record for selected_turist_id into the fields through the helper lookups. Saving
 * trims and cleans the field values, then inserts or updates the DISTRIBUITORI row. It then
 * inserts or updates a DELEGAT row found by full name and linked to that record. The caller sets
 * selected_turist_id before the form loads, and after a successful save the field holds the saved
 * ID. Errors are only written to the log, so a failed load or save leaves the form open and shows
 * no message.
 */
using System;
using System.Windows.Forms;

namespace Hotel
{
	public class FrmClient: System.Windows.Forms.Form
	{
		HotelUtils vfu;
		ObneTra.VFUtils vfuvf;
		FirebirdSql.Data.FirebirdClient.FbConnection vfdbcon;
		vflog mylog;

		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Button btn_save_turist;
		private System.Windows.Forms.TextBox box_idclient;
		private System.Windows.Forms.TextBox box_bulnr;
		private System.Windows.Forms.Label label24;
		private System.Windows.Forms.Label label23;
		private System.Windows.Forms.TextBox box_bulseria;
		private System.Windows.Forms.TextBox box_nr;
		private System.Windows.Forms.Label label22;
		private System.Windows.Forms.TextBox box_strada;
		private System.Windows.Forms.Label label21;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.TextBox box_altele;
		private System.Windows.Forms.DateTimePicker dt_data_nasterii;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.TextBox box_locul_nasterii;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.TextBox box_tipactid;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.TextBox box_localitatea;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.TextBox box_prenume;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox box_nume;
		private System.Windows.Forms.ComboBox combo_tara;
		private System.Windows.Forms.Button btn_close;


		public FrmClient(
			FirebirdSql.Data.FirebirdClient.FbConnection vfdbcon,
			HotelUtils vfu,
			ObneTra.VFUtils vfuvf
		)
		{
			InitializeComponent();

			this.vfu=vfu;
			this.vfuvf=vfuvf;
			this.vfdbcon=vfdbcon;
			mylog=new vflog();

			// The country list is filled here, before Load, so that FillTuristData has items to
			// match the stored country against.
			FillTari();
		}

		/// <summary>
		/// -1 is the default, and FillTuristData copies it into box_idclient as "-1". The save
		/// handler reads that as a new guest and takes the insert path.
		/// </summary>
		public int selected_turist_id=-1;
		void FillTuristData()
		{
			box_idclient.Text="";
			try
			{
				// The ID is written before any lookup, so box_idclient keeps it even if a later
				// lookup throws.
				box_idclient.Text=this.selected_turist_id.ToString();
				// The stored name is split on spaces: the first word becomes nume, the rest
				// becomes prenume. For example, "POPESCU ION VASILE" gives "POPESCU" and "ION
				// VASILE".
				string[] aux=this.vfuvf.GetNumeDistribuitor(this.selected_turist_id).Split(' ');
				// Split always returns at least one element, so an empty stored name gives an
				// empty nume, not an index error.
				string nume=aux[0];
				string prenume="";
				for(int i=1;i<aux.Length;i++)
				{
					prenume+=aux[i]+" ";
				}
				string tara_cod=vfu.GetTaraDistribuitor(this.selected_turist_id);
				string tara=vfu.GetCountryLongName(tara_cod);

				this.box_nume.Text=nume;
				this.box_prenume.Text=prenume.TrimEnd(' ');

				// REGCOM is split the same way: "AB 123456" gives seria "AB" and nr "123456".
				string[] bul=this.vfuvf.GetRegComDistribuitor(this.selected_turist_id).Split(' ');
				string seria=bul[0];
				string nr="";
				for(int i=1;i<bul.Length;i++)
				{
					nr+=bul[i]+" ";
				}
				this.box_tipactid.Text=vfu.GetTipActIdDistribuitor(this.selected_turist_id);
				this.box_bulseria.Text=seria;
				this.box_bulnr.Text=nr.TrimEnd(' ');
				this.box_localitatea.Text=vfu.GetOrasDistribuitor(this.selected_turist_id);
				this.box_strada.Text=vfu.GetStradaDistribuitor(this.selected_turist_id);
				this.box_nr.Text=vfu.GetNrAdresaDistribuitor(this.selected_turist_id);
				this.box_altele.Text=vfu.GetObsDistribuitor(this.selected_turist_id);
				this.box_locul_nasterii.Text=vfu.GetLocNastDistribuitor(this.selected_turist_id);
				this.dt_data_nasterii.Value=vfu.GetDataNasteriiDistribuitor(this.selected_turist_id);


				// ind starts at 0 and any later match overwrites it, so an unmatched country
				// selects the first item and duplicates select the last one. This replaces the
				// ROMANIA default set by FillTari.
				int ind=0;
				for(int i=0;i<this.combo_tara.Items.Count;i++)
				{
					if(this.combo_tara.Items[i].ToString()==tara)
					{
						ind=i;
					}
				}
				this.combo_tara.SelectedIndex=ind;
			}
			catch(Exception ex)
			{
				mylog.LogMessage("IntroducereTurist:FillTuristData(TuristID:"+this.selected_turist_id+")"+ex.ToString());
			}
		}


		private void btn_close_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		void FillTari()
		{
			try
			{
				this.combo_tara.Items.Clear();
				FirebirdSql.Data.FirebirdClient.FbCommand cmd=this.vfdbcon.CreateCommand() as FirebirdSql.Data.FirebirdClient.FbCommand;
				cmd.CommandText="SELECT NAME FROM COUNTRY_LIST ORDER BY NAME";

				FirebirdSql.Data.FirebirdClient.FbDataReader rdr=cmd.ExecuteReader();
		
				// If no row reads "ROMANIA", item 0 is preselected. If the table is empty, setting
				// SelectedIndex to 0 throws and the exception is logged.
				int romania_index=0;
				int cindex=0;
				while(rdr.Read())
				{
					// A NULL country name is listed as "N/A" so that item positions still line up
					// with cindex.
					string val="N/A";
					if(!rdr.IsDBNull(0))
					{
						val=rdr.GetString(0);
					}
					if(val=="ROMANIA")
					{
						romania_index=cindex;
					}
					this.combo_tara.Items.Add(val);
					cindex++;
				}

				rdr.Close();
				rdr.Dispose();

				cmd.Dispose();

				this.combo_tara.SelectedIndex=romania_index;
			}
			catch(Exception ex)
			{
				mylog.LogMessage("DalnoraTuristi:FillTari:"+ex.ToString());
			}
		}

		private void btn_save_turist_Click(object sender, System.EventArgs e)
		{
			try
			{
				
				int selected_client_id=-1;
				// box_idclient is hidden and read-only and is filled only by FillTuristData, so it
				// normally holds "-1" or an existing ID.
				if(box_idclient.Text.Length>0)
				{
					selected_client_id=selected_client_id=int.Parse(box_idclient.Text);
				}

				string nume=box_nume.Text;
				string prenume=box_prenume.Text;	
				DateTime nastere=dt_data_nasterii.Value;
				string locul=box_locul_nasterii.Text;
				string tipactid=box_tipactid.Text;
				string seria=box_bulseria.Text;
				string nr=box_bulnr.Text;
				string localitatea=box_localitatea.Text;
				string strada=box_strada.Text;
				string numar=box_nr.Text;
				// If no country is selected, SelectedItem is null and this throws, so nothing is
				// saved.
				string tara=this.combo_tara.SelectedItem.ToString();
				string tara_cod=this.vfu.GetCountryIsoName(tara);
				string altele=box_altele.Text;


				// This rebuilds the "seria nr" form that FillTuristData splits apart. For example,
				// seria "AB" and nr "123456" give "AB 123456", which is then capped at 30
				// characters.
				string _bulina=seria+" "+nr; 
				
				_bulina=_bulina.Replace("'","_");
				if(_bulina.Length>30)
				{
					_bulina=_bulina.Substring(0,30);
				}
				// The caps are checked per field. nume and prenume are each cut to 100 characters,
				// so the joined NUMEFIRMA can be up to 201. Apostrophes become spaces in name,
				// place and ID-type fields and are removed from address fields. altele is only
				// length-capped.
				if(nume.Length>100)
				{
					nume=nume.Substring(0,100);
				}
				nume=nume.Replace("'"," ");

				if(prenume.Length>100)
				{
					prenume=prenume.Substring(0,100);
				}
				prenume=prenume.Replace("'"," ");

				if(locul.Length>100)
				{
					locul=locul.Substring(0,100);
				}
				locul=locul.Replace("'"," ");

				if(tipactid.Length>20)
				{
					tipactid=tipactid.Substring(0,20);
				}
				tipactid=tipactid.Replace("'"," ");

				if(tipactid.Length>20)
				{
					tipactid=tipactid.Substring(0,20);
				}
				tipactid=tipactid.Replace("'"," ");

				if(localitatea.Length>100)
				{
					localitatea=localitatea.Substring(0,100);
				}
				localitatea=localitatea.Replace("'","");

				if(localitatea.Length>100)
				{
					localitatea=localitatea.Substring(0,100);
				}
				localitatea=localitatea.Replace("'","");

				if(strada.Length>250)
				{
					strada=strada.Substring(0,250);
				}
				strada=strada.Replace("'","");

				if(numar.Length>10)
				{
					numar=numar.Substring(0,10);
				}
				numar=numar.Replace("'","");

				if(altele.Length>1000)
				{
					altele=altele.Substring(0,1000);
				}

// SAVE TURIST ====================================
				if(selected_client_id==-1)
				{
					// The new ID is max(ID)+1. An empty table returns NULL, so id stays 0 and the
					// first guest gets 1. For example, a max of 41 gives 42.
					FirebirdSql.Data.FirebirdClient.FbCommand cmd=this.vfdbcon.CreateCommand() as FirebirdSql.Data.FirebirdClient.FbCommand;
					cmd.CommandText="SELECT max(ID) FROM DISTRIBUITORI";
					FirebirdSql.Data.FirebirdClient.FbDataReader rdr=cmd.ExecuteReader(System.Data.CommandBehavior.SingleRow);
					int id=0;
					if(rdr.Read())
					{
						if(!rdr.IsDBNull(0))
						{
							id=rdr.GetInt32(0);
						}
					}
					selected_client_id=id+1;
					rdr.Close();
					rdr.Dispose();
					cmd.Dispose();

					cmd=this.vfdbcon.CreateCommand() as FirebirdSql.Data.FirebirdClient.FbCommand;
					// The ID and the fixed defaults are built into the SQL text, and every value
					// from the form is bound as a parameter. CARDEXPIRE receives the current time.
					// Dates are sent as strings formatted with vfu.dblongdateformat.
					cmd.CommandText=
						"INSERT INTO DISTRIBUITORI"+
						"(ID, NUMEFIRMA, BLOC, SCARA, APARTAMENT, "+
						"LOCALITATE,STRADA,NUMAR, JUDET, CODPOSTAL, "+
						"CUI, REGCOM, CIF, TEL, FAX, "+
						"EMAIL, WEB, IBAN, BANCA,"+
						"DISCOUNT_SEPARAT, CODCLIENT_AVIZ, CODCLIENT_PE_FACTURA, PARENT,"+
						"DISCOUNT,CARDID,CARDEXPIRE,ABONAMENT,DATANAST,"+
						"LOCNAST,TARA,OBS,TIPACTID) "+
						"VALUES ("+
						selected_client_id+
						",@NUMEFIRMA,"+
						"'',"+		//BLOC
						"'',"+		//SCARA
						"'',"+		//APARTAMENT
						"@LOCALITATE,"+//LOCALITATE
						"@STRADA,"+//STRADA
						"@NUMAR,"+//NUMAR
						"1,"+		//JUDET
						"'',"+		//CODPOSTAL
						"'',"+		//CUI			
						"@REGCOM,"+		//REGCOM	
						"'',"+		//CIF		
						"'',"+		//TEL		
						"'',"+		//FAX		
						"'',"+		//EMAIL			
						"'',"+		//WEB				
						"'',"+		//IBAN				
						"'',"+		//BANCA			
						"'NO',"+		//DISCOUNT_SEPARAT
						"'NO',"+		//CODCLIENT_AVIZ
						"'NO',"+		//CODCLIENT_PE_FACTURA
						"-1,"+		//PARENT			
						"'0',"+		//DISCOUNT		
						"'',"+		//CARDID			
						"@CARDEXPIRE,"+		//CARDEXPIRE			
						"0,"+		//ABONAMENT			
						"@DATANAST,"+		//DATANASTERII			
						"@LOCNAST,"+		//LOCUL NASTERII			
						"@TARA,"+		//TARA		
						"@OBS,"+		//OBS
						"@TIPACTID"+//TIPACTID
						")";
					cmd.Parameters.AddWithValue("@NUMEFIRMA",nume+" "+prenume);
					cmd.Parameters.AddWithValue("@LOCALITATE",localitatea);
					cmd.Parameters.AddWithValue("@STRADA",strada);
					cmd.Parameters.AddWithValue("@NUMAR",numar);
					cmd.Parameters.AddWithValue("@REGCOM",_bulina);
					cmd.Parameters.AddWithValue("@CARDEXPIRE",DateTime.Now.ToString(this.vfu.dblongdateformat));
					cmd.Parameters.AddWithValue("@DATANAST",nastere.ToString(this.vfu.dblongdateformat));
					cmd.Parameters.AddWithValue("@LOCNAST",locul);
					cmd.Parameters.AddWithValue("@TARA",tara_cod);
					cmd.Parameters.AddWithValue("@OBS",altele);
					cmd.Parameters.AddWithValue("@TIPACTID",tipactid);
					cmd.ExecuteNonQuery();
					cmd.Dispose();
				}
				else
				{
					FirebirdSql.Data.FirebirdClient.FbCommand cmd=this.vfdbcon.CreateCommand() as FirebirdSql.Data.FirebirdClient.FbCommand;
					// Only the ten columns that come from the form are changed. Columns set only
					// at insert, such as JUDET, PARENT and CARDEXPIRE, keep their values.
					cmd.CommandText="UPDATE DISTRIBUITORI SET NUMEFIRMA = @NUMEFIRMA,"+
					"LOCALITATE=@LOCALITATE,"+
					"STRADA=@STRADA,"+
					"NUMAR=@NUMAR,"+
					"REGCOM=@REGCOM, "+
					"DATANAST=@DATANAST,"+
					"LOCNAST=@LOCNAST,"+
					"TARA=@TARA, "+
					"OBS=@OBS,"+
					"TIPACTID=@TIPACTID "+
					"WHERE ID="+selected_client_id;
					cmd.Parameters.AddWithValue("@NUMEFIRMA",nume+" "+prenume);
					cmd.Parameters.AddWithValue("@LOCALITATE",localitatea);
					cmd.Parameters.AddWithValue("@STRADA",strada);
					cmd.Parameters.AddWithValue("@NUMAR",numar);
					cmd.Parameters.AddWithValue("@REGCOM",_bulina);
					cmd.Parameters.AddWithValue("@DATANAST",nastere.ToString(this.vfu.dblongdateformat));
					cmd.Parameters.AddWithValue("@LOCNAST",locul);
					cmd.Parameters.AddWithValue("@TARA",tara_cod);
					cmd.Parameters.AddWithValue("@OBS",altele);
					cmd.Parameters.AddWithValue("@TIPACTID",tipactid);
					cmd.ExecuteNonQuery();
					cmd.Dispose();

				}
// SAVE TURIST ====================================

				this.selected_turist_id=selected_client_id;	// the caller reads back the guest saved
				// The delegate is found by the same "nume prenume" string stored in NUMEFIRMA, and
				// -1 means no match. A match is relinked to this guest through CLIENT.
				int delegat_id=this.vfu.GetIdDelegat(nume+" "+prenume);
				// These caps apply only to the DELEGAT columns. REGCOM was already built from the
				// uncut values above.
				if(seria.Length>2)
				{
					seria=seria.Substring(0,2);
				}
				if(nr.Length>20)
				{
					nr=nr.Substring(0,20);
				}
				if(delegat_id==-1)
				{
					FirebirdSql.Data.FirebirdClient.FbCommand cmd=this.vfdbcon.CreateCommand() as FirebirdSql.Data.FirebirdClient.FbCommand;
					cmd.CommandText="SELECT max(ID) FROM DELEGAT";
					// This uses the same max(ID)+1 scheme as for DISTRIBUITORI, so an empty
					// DELEGAT table gives ID 1.
					FirebirdSql.Data.FirebirdClient.FbDataReader rdr=cmd.ExecuteReader(System.Data.CommandBehavior.SingleRow);
				
					int id=0;
					if(rdr.Read())
					{
						if(!rdr.IsDBNull(0))
						{
							id=rdr.GetInt32(0);
						}
					}
					delegat_id=id+1;
					rdr.Close();
					rdr.Dispose();

					cmd.Dispose();


					cmd=this.vfdbcon.CreateCommand() as FirebirdSql.Data.FirebirdClient.FbCommand;
					cmd.CommandText="INSERT INTO DELEGAT(ID, NUME, BUL_SERIA, BUL_NR, BUL_ELIB, CNP, AUTONR, CLIENT,STATUS) "+
									"VALUES ("+
						delegat_id+",@NUME,@BUL_SERIA,@BUL_NR,'','','',"+selected_client_id+",'OK')";
					cmd.Parameters.AddWithValue("@NUME",nume+" "+prenume);
					cmd.Parameters.AddWithValue("@BUL_SERIA",seria);
					cmd.Parameters.AddWithValue("@BUL_NR",nr);
					cmd.ExecuteNonQuery();
					cmd.Dispose();
				}
				else
				{
					FirebirdSql.Data.FirebirdClient.FbCommand cmd=this.vfdbcon.CreateCommand() as FirebirdSql.Data.FirebirdClient.FbCommand;
					cmd.CommandText="UPDATE DELEGAT SET NUME=@NUME,BUL_SERIA=@BUL_SERIA,BUL_NR=@BUL_NR,CLIENT="+selected_client_id+",STATUS='OK' WHERE ID="+delegat_id;
					cmd.Parameters.AddWithValue("@NUME",nume+" "+prenume);
					cmd.Parameters.AddWithValue("@BUL_SERIA",seria);
					cmd.Parameters.AddWithValue("@BUL_NR",nr);
					cmd.ExecuteNonQuery();
					cmd.Dispose();
				}
				// This is reached only after both the guest write and the delegate write succeed.
				// An exception skips both the message and Close.
				System.Windows.Forms.MessageBox.Show("Datele turistului au fost salvate!","Salvare client",System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Information);
					this.Close();
			}
			catch(Exception ex)
			{
				mylog.LogMessage("IntroducereTuristi:UpdateTuristData:"+ex.ToString());
			}
		}

		/// <summary>
		/// FillTuristData runs here rather than in the constructor, so the caller can set
		/// selected_turist_id between creating the form and showing it.
		/// </summary>
		private void FrmClient_Load(object sender, System.EventArgs e)
		{
			FillTuristData();
		}

		protected override void Dispose(bool disposing)
		{
			if(disposing && components!=null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// This is designer layout code. box_idclient is created hidden and disabled, and
		/// combo_tara uses DropDownList, so the country can only be one of the loaded names.
		/// </summary>
		private void InitializeComponent()
		{
			this.btn_save_turist=new System.Windows.Forms.Button();
			this.box_idclient=new System.Windows.Forms.TextBox();
			this.box_bulnr=new System.Windows.Forms.TextBox();
			this.label24=new System.Windows.Forms.Label();
			this.label23=new System.Windows.Forms.Label();
			this.box_bulseria=new System.Windows.Forms.TextBox();
			this.box_nr=new System.Windows.Forms.TextBox();
			this.label22=new System.Windows.Forms.Label();
			this.box_strada=new System.Windows.Forms.TextBox();
			this.label21=new System.Windows.Forms.Label();
			this.label11=new System.Windows.Forms.Label();
			this.box_altele=new System.Windows.Forms.TextBox();
			this.dt_data_nasterii=new System.Windows.Forms.DateTimePicker();
			this.label10=new System.Windows.Forms.Label();
			this.box_locul_nasterii=new System.Windows.Forms.TextBox();
			this.label9=new System.Windows.Forms.Label();
			this.label8=new System.Windows.Forms.Label();
			this.box_tipactid=new System.Windows.Forms.TextBox();
			this.label7=new System.Windows.Forms.Label();
			this.box_localitatea=new System.Windows.Forms.TextBox();
			this.label6=new System.Windows.Forms.Label();
			this.label5=new System.Windows.Forms.Label();
			this.box_prenume=new System.Windows.Forms.TextBox();
			this.label4=new System.Windows.Forms.Label();
			this.box_nume=new System.Windows.Forms.TextBox();
			this.combo_tara=new System.Windows.Forms.ComboBox();
			this.btn_close=new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// btn_save_turist
			// 
			this.btn_save_turist.BackColor=System.Drawing.Color.FromArgb(136,198,101);
			this.btn_save_turist.FlatAppearance.BorderColor=System.Drawing.Color.FromArgb(85,88,103);
			this.btn_save_turist.FlatStyle=System.Windows.Forms.FlatStyle.Flat;
			this.btn_save_turist.ForeColor=System.Drawing.Color.White;
			this.btn_save_turist.Location=new System.Drawing.Point(284,267);
			this.btn_save_turist.Name="btn_save_turist";
			this.btn_save_turist.Size=new System.Drawing.Size(92,27);
			this.btn_save_turist.TabIndex=202;
			this.btn_save_turist.Text="Salvare turist";
			this.btn_save_turist.UseVisualStyleBackColor=false;
			this.btn_save_turist.Click+=new System.EventHandler(this.btn_save_turist_Click);
			// 
			// box_idclient
			// 
			this.box_idclient.BackColor=System.Drawing.Color.White;
			this.box_idclient.Enabled=false;
			this.box_idclient.ForeColor=System.Drawing.Color.Black;
			this.box_idclient.Location=new System.Drawing.Point(139,175);
			this.box_idclient.Name="box_idclient";
			this.box_idclient.ReadOnly=true;
			this.box_idclient.Size=new System.Drawing.Size(48,20);
			this.box_idclient.TabIndex=201;
			this.box_idclient.Visible=false;
			// 
			// box_bulnr
			// 
			this.box_bulnr.BackColor=System.Drawing.Color.White;
			this.box_bulnr.ForeColor=System.Drawing.Color.Black;
			this.box_bulnr.Location=new System.Drawing.Point(261,124);
			this.box_bulnr.Name="box_bulnr";
			this.box_bulnr.Size=new System.Drawing.Size(117,20);
			this.box_bulnr.TabIndex=200;
			// 
			// label24
			// 
			this.label24.AutoSize=true;
			this.label24.Location=new System.Drawing.Point(234,129);
			this.label24.Name="label24";
			this.label24.Size=new System.Drawing.Size(21,13);
			this.label24.TabIndex=199;
			this.label24.Text="Nr:";
			// 
			// label23
			// 
			this.label23.AutoSize=true;
			this.label23.Location=new System.Drawing.Point(132,130);
			this.label23.Name="label23";
			this.label23.Size=new System.Drawing.Size(34,13);
			this.label23.TabIndex=198;
			this.label23.Text="Seria:";
			// 
			// box_bulseria
			// 
			this.box_bulseria.BackColor=System.Drawing.Color.White;
			this.box_bulseria.ForeColor=System.Drawing.Color.Black;
			this.box_bulseria.Location=new System.Drawing.Point(168,123);
			this.box_bulseria.Name="box_bulseria";
			this.box_bulseria.Size=new System.Drawing.Size(61,20);
			this.box_bulseria.TabIndex=197;
			// 
			// box_nr
			// 
			this.box_nr.BackColor=System.Drawing.Color.White;
			this.box_nr.ForeColor=System.Drawing.Color.Black;
			this.box_nr.Location=new System.Drawing.Point(308,100);
			this.box_nr.Name="box_nr";
			this.box_nr.Size=new System.Drawing.Size(70,20);
			this.box_nr.TabIndex=196;
			// 
			// label22
			// 
			this.label22.AutoSize=true;
			this.label22.Location=new System.Drawing.Point(283,107);
			this.label22.Name="label22";
			this.label22.Size=new System.Drawing.Size(21,13);
			this.label22.TabIndex=195;
			this.label22.Text="Nr:";
			// 
			// box_strada
			// 
			this.box_strada.BackColor=System.Drawing.Color.White;
			this.box_strada.ForeColor=System.Drawing.Color.Black;
			this.box_strada.Location=new System.Drawing.Point(67,100);
			this.box_strada.Name="box_strada";
			this.box_strada.Size=new System.Drawing.Size(210,20);
			this.box_strada.TabIndex=194;
			// 
			// label21
			// 
			this.label21.AutoSize=true;
			this.label21.Location=new System.Drawing.Point(7,106);
			this.label21.Name="label21";
			this.label21.Size=new System.Drawing.Size(41,13);
			this.label21.TabIndex=193;
			this.label21.Text="Strada:";
			// 
			// label11
			// 
			this.label11.AutoSize=true;
			this.label11.Location=new System.Drawing.Point(7,178);
			this.label11.Name="label11";
			this.label11.Size=new System.Drawing.Size(126,13);
			this.label11.TabIndex=192;
			this.label11.Text="Observatii legate de turist";
			// 
			// box_altele
			// 
			this.box_altele.BackColor=System.Drawing.Color.White;
			this.box_altele.ForeColor=System.Drawing.Color.Black;
			this.box_altele.Location=new System.Drawing.Point(8,197);
			this.box_altele.Multiline=true;
			this.box_altele.Name="box_altele";
			this.box_altele.Size=new System.Drawing.Size(370,64);
			this.box_altele.TabIndex=191;
			// 
			// dt_data_nasterii
			// 
			this.dt_data_nasterii.CustomFormat="dd.MM.yyyy";
			this.dt_data_nasterii.Format=System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dt_data_nasterii.Location=new System.Drawing.Point(85,149);
			this.dt_data_nasterii.Name="dt_data_nasterii";
			this.dt_data_nasterii.Size=new System.Drawing.Size(97,20);
			this.dt_data_nasterii.TabIndex=190;
			// 
			// label10
			// 
			this.label10.AutoSize=true;
			this.label10.Location=new System.Drawing.Point(188,154);
			this.label10.Name="label10";
			this.label10.Size=new System.Drawing.Size(72,13);
			this.label10.TabIndex=189;
			this.label10.Text="Locul nasterii:";
			// 
			// box_locul_nasterii
			// 
			this.box_locul_nasterii.BackColor=System.Drawing.Color.White;
			this.box_locul_nasterii.ForeColor=System.Drawing.Color.Black;
			this.box_locul_nasterii.Location=new System.Drawing.Point(261,150);
			this.box_locul_nasterii.Name="box_locul_nasterii";
			this.box_locul_nasterii.Size=new System.Drawing.Size(117,20);
			this.box_locul_nasterii.TabIndex=188;
			// 
			// label9
			// 
			this.label9.AutoSize=true;
			this.label9.Location=new System.Drawing.Point(5,154);
			this.label9.Name="label9";
			this.label9.Size=new System.Drawing.Size(69,13);
			this.label9.TabIndex=187;
			this.label9.Text="Data nasterii:";
			// 
			// label8
			// 
			this.label8.AutoSize=true;
			this.label8.Location=new System.Drawing.Point(7,128);
			this.label8.Name="label8";
			this.label8.Size=new System.Drawing.Size(56,13);
			this.label8.TabIndex=186;
			this.label8.Text="Tip Act Id:";
			// 
			// box_tipactid
			// 
			this.box_tipactid.BackColor=System.Drawing.Color.White;
			this.box_tipactid.ForeColor=System.Drawing.Color.Black;
			this.box_tipactid.Location=new System.Drawing.Point(67,123);
			this.box_tipactid.Name="box_tipactid";
			this.box_tipactid.Size=new System.Drawing.Size(59,20);
			this.box_tipactid.TabIndex=185;
			// 
			// label7
			// 
			this.label7.AutoSize=true;
			this.label7.Location=new System.Drawing.Point(5,82);
			this.label7.Name="label7";
			this.label7.Size=new System.Drawing.Size(62,13);
			this.label7.TabIndex=184;
			this.label7.Text="Localitatea:";
			// 
			// box_localitatea
			// 
			this.box_localitatea.BackColor=System.Drawing.Color.White;
			this.box_localitatea.ForeColor=System.Drawing.Color.Black;
			this.box_localitatea.Location=new System.Drawing.Point(67,77);
			this.box_localitatea.Name="box_localitatea";
			this.box_localitatea.Size=new System.Drawing.Size(312,20);
			this.box_localitatea.TabIndex=183;
			// 
			// label6
			// 
			this.label6.AutoSize=true;
			this.label6.Location=new System.Drawing.Point(7,62);
			this.label6.Name="label6";
			this.label6.Size=new System.Drawing.Size(32,13);
			this.label6.TabIndex=182;
			this.label6.Text="Tara:";
			// 
			// label5
			// 
			this.label5.AutoSize=true;
			this.label5.Location=new System.Drawing.Point(7,35);
			this.label5.Name="label5";
			this.label5.Size=new System.Drawing.Size(52,13);
			this.label5.TabIndex=181;
			this.label5.Text="Prenume:";
			// 
			// box_prenume
			// 
			this.box_prenume.BackColor=System.Drawing.Color.White;
			this.box_prenume.ForeColor=System.Drawing.Color.Black;
			this.box_prenume.Location=new System.Drawing.Point(67,31);
			this.box_prenume.Name="box_prenume";
			this.box_prenume.Size=new System.Drawing.Size(312,20);
			this.box_prenume.TabIndex=180;
			// 
			// label4
			// 
			this.label4.AutoSize=true;
			this.label4.Location=new System.Drawing.Point(7,12);
			this.label4.Name="label4";
			this.label4.Size=new System.Drawing.Size(38,13);
			this.label4.TabIndex=179;
			this.label4.Text="Nume:";
			// 
			// box_nume
			// 
			this.box_nume.BackColor=System.Drawing.Color.White;
			this.box_nume.ForeColor=System.Drawing.Color.Black;
			this.box_nume.Location=new System.Drawing.Point(67,9);
			this.box_nume.Name="box_nume";
			this.box_nume.Size=new System.Drawing.Size(312,20);
			this.box_nume.TabIndex=178;
			// 
			// combo_tara
			// 
			this.combo_tara.BackColor=System.Drawing.Color.White;
			this.combo_tara.DropDownStyle=System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.combo_tara.ForeColor=System.Drawing.Color.Black;
			this.combo_tara.FormattingEnabled=true;
			this.combo_tara.Location=new System.Drawing.Point(67,54);
			this.combo_tara.Name="combo_tara";
			this.combo_tara.Size=new System.Drawing.Size(312,21);
			this.combo_tara.TabIndex=177;
			// 
			// btn_close
			// 
			this.btn_close.BackColor=System.Drawing.Color.FromArgb(245,128,0);
			this.btn_close.FlatAppearance.BorderColor=System.Drawing.Color.FromArgb(85,88,103);
			this.btn_close.FlatStyle=System.Windows.Forms.FlatStyle.Flat;
			this.btn_close.ForeColor=System.Drawing.Color.White;
			this.btn_close.Location=new System.Drawing.Point(185,267);
			this.btn_close.Name="btn_close";
			this.btn_close.Size=new System.Drawing.Size(92,27);
			this.btn_close.TabIndex=203;
			this.btn_close.Text="Inchide";
			this.btn_close.UseVisualStyleBackColor=false;
			this.btn_close.Click+=new System.EventHandler(this.btn_close_Click);
			// 
			// FrmClient
			// 
			this.AutoScaleDimensions=new System.Drawing.SizeF(6F,13F);
			this.AutoScaleMode=System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor=System.Drawing.Color.FromArgb(48,55,74);
			this.ClientSize=new System.Drawing.Size(388,298);
			this.Controls.Add(this.btn_close);
			this.Controls.Add(this.btn_save_turist);
			this.Controls.Add(this.box_idclient);
			this.Controls.Add(this.box_bulnr);
			this.Controls.Add(this.label24);
			this.Controls.Add(this.label23);
			this.Controls.Add(this.box_bulseria);
			this.Controls.Add(this.box_nr);
			this.Controls.Add(this.label22);
			this.Controls.Add(this.box_strada);
			this.Controls.Add(this.label21);
			this.Controls.Add(this.label11);
			this.Controls.Add(this.box_altele);
			this.Controls.Add(this.dt_data_nasterii);
			this.Controls.Add(this.label10);
			this.Controls.Add(this.box_locul_nasterii);
			this.Controls.Add(this.label9);
			this.Controls.Add(this.label8);
			this.Controls.Add(this.box_tipactid);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.box_localitatea);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.box_prenume);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.box_nume);
			this.Controls.Add(this.combo_tara);
			this.ForeColor=System.Drawing.Color.White;
			this.FormBorderStyle=System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name="FrmClient";
			this.StartPosition=System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text="Detalii turist";
			this.Load+=new System.EventHandler(this.FrmClient_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

	}
}
