/*
 * A dialog that creates, edits and deletes one task row in the CRM_SARCINI table through a shared
 * Firebird connection. The constructor fills the fixed combo lists and the category list, resets
 * every field, and then loads the row when a task ID is given. The search buttons open modal
 * pickers that set the client, vehicle and equipment IDs kept in fields. Saving either updates the
 * loaded row or inserts new rows, one per repetition, all linked by a common series ID. Deleting
 * removes the row and can also remove its whole series.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using FirebirdSql.Data.FirebirdClient;

namespace ObneTra
{
    public class CRM_Contract : Form
    {
        /// <summary>
        /// Connection supplied by the caller and used by every query here; nothing in this form
        /// opens or closes it.
        /// </summary>
        private FbConnection vfdbcon;
        vflog mylog;
        VFUtils vfu;

        private System.ComponentModel.IContainer components = null;
        private ComboBox combo_categorie;
        private Label label4;
        private Button btn_echip;
        private TextBox box_echipament;
        private Label label7;
        private Button btn_cauta_masina;
        private TextBox box_masina;
        private Label label6;
        private TextBox box_client;
        private Label label3;
        private Button btn_cauta_client;
        private Label label2;
        private Label label8;
        private ComboBox combo_prioritate;
        private DateTimePicker dt_pinala;
        private DateTimePicker dt_dela;
        private Label label1;
        private Label label5;
        private Label label9;
        private TextBox box_id;
        private Label label10;
        private TextBox box_angajat_nume;
        private Label label11;
        private TextBox box_data_add;
        private ComboBox combo_repeta;
        private Button button_save;
        private Button button_inchide;
        private TextBox box_descriere;
        private TextBox box_titlu;
        private Label label12;
        private Label label13;
        private ComboBox combo_stare;
        private Label label14;
        private TextBox box_log;
        private Label label15;
        private Button btn_sterge;

        /// <summary>
        /// IDs come from the search dialogs or from the loaded row, and -1 means none. They are
        /// inlined into the INSERT or UPDATE as they are, so -1 is stored when nothing was picked.
        /// </summary>
        int sel_client_id = -1;
        int sel_car_id = -1;        
        int sel_echipament_id = -1;

        /// <summary>
        /// -1 marks a new task. It decides whether LoadSarcina runs and whether delete does
        /// anything, while save decides between insert and update from box_id instead.
        /// </summary>
        int crmid = -1;

        /// <summary>
        /// Series key shared by every row that one repeating save inserts; -1 means no series. For
        /// a new repeating task it becomes the ID of the first inserted row.
        /// </summary>
        int repeat_id = -1;

        public CRM_Contract(FbConnection vfdbcon, VFUtils vfu, int crmid)
        {
            InitializeComponent();
            this.vfdbcon = vfdbcon;
            this.vfu = vfu;
            this.crmid = crmid;
            mylog = new vflog();
            
            // Item order carries meaning: index i is stored as PRIORITATE i+1, so "3 Medie" at
            // index 2 saves as 3.
            combo_prioritate.Items.Clear();
            combo_prioritate.Items.Add("1 Foarte slab");
            combo_prioritate.Items.Add("2 Slab");
            combo_prioritate.Items.Add("3 Medie");
            combo_prioritate.Items.Add("4 Important");
            combo_prioritate.Items.Add("5 Foarte important");
            combo_prioritate.SelectedIndex = 0;

            // Indexes 1 to 4 match the codes "1ZI", "1SAPT", "1LUNA" and "1AN" in both LoadSarcina
            // and save, so reordering these items changes what is stored.
            combo_repeta.Items.Clear();
            combo_repeta.Items.Add("Nu se repeta");
            combo_repeta.Items.Add("In fiecare zi");
            combo_repeta.Items.Add("O data pe saptamana");
            combo_repeta.Items.Add("O data pe luna");
            combo_repeta.Items.Add("O data pe an");

            // Index i is stored as STADIU i+1, the same mapping as priority.
            combo_stare.Items.Clear();
            combo_stare.Items.Add("Neinceputa");
            combo_stare.Items.Add("In lucru");
            combo_stare.Items.Add("Incheiata");

            // Must run before ResetFields, which sets combo_categorie to index 0 and so needs at
            // least the "Toate" item to exist.
            FillCategoriiCrm();

            // Defaults come first so that LoadSarcina only overwrites them; if no row matches
            // crmid, the defaults stay.
            ResetFields();          

            if(crmid>-1)
            {
                LoadSarcina();
            }
        }


        /// <summary>
        /// Clears the picked IDs and the lookup boxes, but leaves the title and description as they
        /// are. The creator and the creation time shown are the logged-in user and now.
        /// </summary>
        private void ResetFields()
        {
            dt_dela.Value = DateTime.Now;
            dt_pinala.Value = DateTime.Now;

            combo_prioritate.SelectedIndex = 0;
            combo_categorie.SelectedIndex = 0;
            combo_repeta.SelectedIndex = 0;
            combo_stare.SelectedIndex = 0;

            sel_client_id = -1;
            sel_car_id = -1;
            sel_echipament_id = -1;

            box_client.Text = "";
            box_masina.Text = "";
            box_echipament.Text = "";

            box_id.Text = "";
            box_data_add.Text = DateTime.Now.ToString(vfu.fullclientdateformat);
            box_angajat_nume.Text = vfu.loggedusername;    
        }

        private void FillCategoriiCrm()
        {
            try
            {
                // "Toate" always sits at index 0. Only names are listed, and the matching ID is
                // looked up again from the name when saving.
                combo_categorie.Items.Clear();
                combo_categorie.Items.Add("Toate");
                string myselectstring = "SELECT ID,NUME FROM CRM_CAT_SARCINI ORDER BY NUME";

                IDbCommand cmdmx = vfdbcon.CreateCommand();
                cmdmx.CommandText = myselectstring;
                IDataReader rdmx = cmdmx.ExecuteReader();
                while (rdmx.Read())
                {
                    int mycatid = -1;
                    if (!rdmx.IsDBNull(0)) mycatid = rdmx.GetInt32(0);

                    string mycatnume = "";
                    if (!rdmx.IsDBNull(1)) mycatnume = rdmx.GetString(1);

                    combo_categorie.Items.Add(mycatnume);
                }
                rdmx.Close();
                rdmx.Dispose();
                cmdmx.Dispose();
            }
            catch (Exception ex)
            {
                // On failure the list keeps whatever items were added before the error.
                mylog.ShowError("CRMSarcina - Eroare citire date CRM_ListaSarcini-ListaSarcini! " + ex.ToString());
            }
        }

        /// <summary>
        /// Reads the row whose ID equals crmid, and the reader positions must follow the SELECT
        /// column order. A null column falls back to the default written next to it.
        /// </summary>
        private void LoadSarcina()
        {
            try
            {
                string myselectstring = "SELECT ID,NUME,DESCRIERE,PRIORITATE,ANGAJAT_ID,ANGAJAT_NUME,DATA_ADD,DATA_START,DATA_STOP,CLIENT_ID,MASINA_ID,ECHIPAMENT_ID,CATEGORIA,STADIU,REPEATID,REPEATVAL FROM CRM_SARCINI WHERE ID="+crmid;

                IDbCommand cmdmx = vfdbcon.CreateCommand();
                cmdmx.CommandText = myselectstring;
                IDataReader rdmx = cmdmx.ExecuteReader();
                if(rdmx.Read())
                {
                    int mysarcinaid = -1;
                    if (!rdmx.IsDBNull(0)) mysarcinaid = rdmx.GetInt32(0);
                    box_id.Text = mysarcinaid.ToString();

                    string mynume = "";
                    if (!rdmx.IsDBNull(1)) mynume = rdmx.GetString(1);
                    box_titlu.Text = mynume;

                    string mydescriere = "";
                    if (!rdmx.IsDBNull(2)) mydescriere = rdmx.GetString(2);
                    box_descriere.Text = mydescriere;

                    int myprioritate = 1;
                    if (!rdmx.IsDBNull(3)) myprioritate = rdmx.GetInt32(3);
                    // A null priority gives 1 and so index 0. A stored value outside 1 to 5 throws
                    // here, and the catch below then skips loading every later field.
                    combo_prioritate.SelectedIndex = myprioritate - 1;

                    //ANGAJAT_ID
                    if (!rdmx.IsDBNull(4)) rdmx.GetInt32(4);

                    //ANGAJAT_NUME
                    string myuser = "";
                    if (!rdmx.IsDBNull(5)) myuser = rdmx.GetString(5);
                    box_angajat_nume.Text = myuser;

                    // A null creation date shows the current time.
                    DateTime myadd = DateTime.Now;
                    if (!rdmx.IsDBNull(6)) myadd = rdmx.GetDateTime(6);
                    box_data_add.Text = myadd.ToString(vfu.fullclientdateformat);

                    DateTime dela = DateTime.Now;
                    if (!rdmx.IsDBNull(7)) dela = rdmx.GetDateTime(7);
                    dt_dela.Value = dela;

                    DateTime dpanala = DateTime.Now;
                    if (!rdmx.IsDBNull(8)) dpanala = rdmx.GetDateTime(8);
                    dt_pinala.Value = dpanala;

                    //CLIENT_ID
                    sel_client_id = -1;
                    if (!rdmx.IsDBNull(9)) sel_client_id = rdmx.GetInt32(9);
                    // A null CLIENT_ID passes -1 to the name lookup.
                    box_client.Text = vfu.GetNumeDistribuitor(sel_client_id);

                    //MASINA_ID
                    sel_car_id = -1;
                    if (!rdmx.IsDBNull(10)) sel_car_id = rdmx.GetInt32(10);
                    box_masina.Text = vfu.GetMasinaNr(sel_car_id);

                    //ECHIPAMENT_ID
                    sel_echipament_id = -1;
                    if (!rdmx.IsDBNull(11)) sel_echipament_id = rdmx.GetInt32(11);
                    box_echipament.Text = vfu.GetEchipamentSeria(sel_echipament_id);

                    //CATEGORIA
                    int mycategorie = -1;
                    if (!rdmx.IsDBNull(12)) mycategorie = rdmx.GetInt32(12);
                    // The category is stored as an ID but selected by matching its name. If
                    // nothing matches, index 0 from ResetFields stays; if several names match, the
                    // last one wins.
                    string numecat = vfu.GetCrmCategorieNume(mycategorie);
                    for (int i = 0; i < combo_categorie.Items.Count; i++)
                    {
                        if (combo_categorie.Items[i].ToString() == numecat) combo_categorie.SelectedIndex = i;
                    }

                    //STADIU
                    int mystadiu = 1;
                    if (!rdmx.IsDBNull(13)) mystadiu = rdmx.GetInt32(13);
                    // Same mapping as priority, so a value outside 1 to 3 throws.
                    combo_stare.SelectedIndex = mystadiu - 1;

                    //REPEATID
                    repeat_id = -1;
                    // Kept for later use, since save tags new series rows with it and delete
                    // offers to remove the series.
                    if (!rdmx.IsDBNull(14)) repeat_id = rdmx.GetInt32(14);

                    //REPEATVAL
                    string repeatval = "";
                    if (!rdmx.IsDBNull(15)) repeatval = rdmx.GetString(15);
                    // An empty or unknown code leaves "Nu se repeta" selected.
                    combo_repeta.SelectedIndex = 0;
                    if (repeatval == "1ZI") combo_repeta.SelectedIndex = 1;
                    if (repeatval == "1SAPT") combo_repeta.SelectedIndex = 2;
                    if (repeatval == "1LUNA") combo_repeta.SelectedIndex = 3;
                    if (repeatval == "1AN") combo_repeta.SelectedIndex = 4;
                }
                rdmx.Close();
                rdmx.Dispose();
                cmdmx.Dispose();
            }
            catch (Exception ex)
            {
                mylog.ShowError("Eroare citire date CRM_ListaSarcini-ListaSarcini! " + ex.ToString());
            }
        }

        private void button_inchide_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Modal picker; selected_client is read however the dialog was closed, so the current
        /// choice is always replaced by whatever it reports.
        /// </summary>
        private void btn_cauta_client_Click(object sender, EventArgs e)
        {
            SearchDalnoraCustomers s = new SearchDalnoraCustomers(vfdbcon, vfu);
            s.ShowDialog();

            sel_client_id = s.selected_client;
            // The name is fetched again through vfu, while the vehicle and equipment handlers take
            // their display text straight from the dialog.
            box_client.Text = vfu.GetNumeDistribuitor(sel_client_id);

            s.Dispose();
        }

        private void btn_cauta_masina_Click(object sender, EventArgs e)
        {
            SearchMasini s = new SearchMasini(vfdbcon, vfu);
            s.ShowDialog();

            sel_car_id = s.selected_masina;
            box_masina.Text = s.selected_masina_nr;

            s.Dispose();
        }

        private void btn_echip_Click(object sender, EventArgs e)
        {
            SearchEchipamente s = new SearchEchipamente(vfdbcon, vfu);
            s.ShowDialog();

            sel_echipament_id = s.selected_echipament;
            box_echipament.Text = s.selected_echipament_seria;

            s.Dispose();
        }

        /// <summary>
        /// Checks the row limit, gathers and normalises the inputs, checks the dates, then either
        /// inserts one or more rows or updates one. The form closes only when no exception occurs.
        /// </summary>
        private void button_save_Click(object sender, EventArgs e)
        {
            try
            {
                // When the flag is false, the save is refused once the table holds 10 or more
                // rows. The check runs before the new-or-existing branch, so edits are blocked as
                // well.
                if (!vfu.ThisVersionCan_CRM)
                {
                    FbCommand cmdx = vfdbcon.CreateCommand();
                    cmdx.CommandText = "SELECT count(ID) FROM CRM_SARCINI";
                    IDataReader rdx = cmdx.ExecuteReader(CommandBehavior.SingleRow);
                    int mycount = 0;
                    if (rdx.Read()) if (!rdx.IsDBNull(0)) mycount = rdx.GetInt32(0);
                    rdx.Close();
                    rdx.Dispose();
                    cmdx.Dispose();

                    if (mycount >= 10)
                    {
                        MessageBox.Show("Ati depasit numarul maxim de sarcini permise in versiunea demo(10)!\nPentru a folosi modulul CRM este necesar achizitionarea unei licente.", "CRM Demo", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                }

                int mycrmid = -1;
                // box_id is filled only by LoadSarcina, so an empty box means an insert.
                if (box_id.Text != "") mycrmid = int.Parse(box_id.Text);

                string mytitlu = box_titlu.Text;
                // Apostrophes become backticks before the text is bound as a parameter.
                mytitlu = mytitlu.Replace("'", "`");

                string mydesrciere = box_descriere.Text;
                mydesrciere = mydesrciere.Replace("'", "`");

                int myprioritate = 1;
                if (combo_prioritate.SelectedIndex > -1) myprioritate = combo_prioritate.SelectedIndex + 1;

                int myuserid = vfu.loggeduserid;
                string myusername = vfu.loggedusername;

                DateTime myadd = DateTime.Now;
                DateTime datestart = dt_dela.Value;
                DateTime datepanala = dt_pinala.Value;

                int mycategsel = -1;
                // Every selected name, "Toate" included, is mapped back to an ID through vfu
                // before it is stored.
                if (combo_categorie.SelectedIndex>-1) mycategsel = vfu.GetCrmCategorieId(combo_categorie.SelectedItem.ToString());

                int mystare = 1;
                if (combo_stare.SelectedIndex > -1) mystare = combo_stare.SelectedIndex + 1;

                string repeatval = "";
                if (combo_repeta.SelectedIndex == 1) repeatval = "1ZI";
                if (combo_repeta.SelectedIndex == 2) repeatval = "1SAPT";
                if (combo_repeta.SelectedIndex == 3) repeatval = "1LUNA";
                if (combo_repeta.SelectedIndex == 4) repeatval = "1AN";

                // Only an end date earlier than the start is rejected. Both pickers hold a time of
                // day, so equal dates with different times still count.
                if (datepanala < datestart)
                {
                    MessageBox.Show("Data eronata: DE LA - PANA LA!", "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Insert path: each pass takes a new ID, writes one row, then moves datestart
                // forward by the repeat step.
                if (mycrmid == -1)
                {
                    bool done = false;
                    while (!done)
                    {
                        FbCommand cmdx = vfdbcon.CreateCommand();
                        // The next ID is max+1. An empty table returns null, which gives 0 and so
                        // ID 1.
                        cmdx.CommandText = "SELECT max(ID) FROM CRM_SARCINI";
                        IDataReader rdx = cmdx.ExecuteReader(CommandBehavior.SingleRow);
                        int mycurrentid = 0;
                        if (rdx.Read()) if (!rdx.IsDBNull(0)) mycurrentid = rdx.GetInt32(0);
                        mycrmid = mycurrentid + 1;
                        rdx.Close();
                        rdx.Dispose();
                        cmdx.Dispose();

                        // Only the first row of a new series sets repeat_id; the later passes
                        // reuse it.
                        if (repeatval != "" && repeat_id == -1)
                            repeat_id = mycrmid;

                        box_log.Text = "Salvare sarcina ID:" + mycrmid + " Data:" + datestart.ToString(vfu.clientdateformat);
                        // Lets the log box repaint between inserts while the loop runs.
                        Application.DoEvents();

                        cmdx = vfdbcon.CreateCommand();
                        // Numbers and dates are inlined, with dates quoted in
                        // vfu.dblongdateformat, while the text values go through parameters. Every
                        // row of a series keeps the same DATA_STOP.
                        string cmdy = "INSERT INTO CRM_SARCINI" +
                                                "(ID,NUME,DESCRIERE,PRIORITATE,ANGAJAT_ID,ANGAJAT_NUME,DATA_ADD,DATA_START,DATA_STOP,CLIENT_ID,MASINA_ID,ECHIPAMENT_ID,CATEGORIA,STADIU,REPEATID,REPEATVAL) " +
                                                "VALUES (" + mycrmid + ",@NUME,@DESCRIERE," + myprioritate + "," +
                                                myuserid + ",@ANGAJAT_NUME,'" + myadd.ToString(vfu.dblongdateformat) +
                                                "','" + datestart.ToString(vfu.dblongdateformat) + "','" + datepanala.ToString(vfu.dblongdateformat) + "'," +
                                                sel_client_id + "," + sel_car_id + "," + sel_echipament_id + "," + mycategsel + "," + mystare + "," + repeat_id + ",@REPEATVAL)";
                        cmdx.CommandText = cmdy;
                        cmdx.Parameters.AddWithValue("@NUME", mytitlu);
                        cmdx.Parameters.AddWithValue("@DESCRIERE", mydesrciere);
                        cmdx.Parameters.AddWithValue("@ANGAJAT_NUME", myusername);
                        cmdx.Parameters.AddWithValue("@REPEATVAL", repeatval);
                        cmdx.ExecuteNonQuery();
                        cmdx.Dispose();
                                                                        
                        // Example: a daily repeat from 1 Mar to 3 Mar writes rows for the 1st, 2nd
                        // and 3rd, stopping when the start becomes 4 Mar. A weekly repeat from 1
                        // Mar to 10 Mar writes the 1st and the 8th. AddMonths on 31 Jan gives the
                        // end of February, and later months keep that day.
                        if (repeatval == "")
                        {
                            done = true;
                        }
                        else
                        {
                            if (repeatval == "1ZI") datestart = datestart.AddDays(1);
                            if (repeatval == "1SAPT") datestart = datestart.AddDays(7);
                            if (repeatval == "1LUNA") datestart = datestart.AddMonths(1);
                            if (repeatval == "1AN") datestart = datestart.AddYears(1);

                            if (datestart > datepanala)
                            {
                                done = true;
                            }
                        }
                    }
                }
                else
                {
                    // Update path: the creator, the creation date, REPEATID and REPEATVAL are left
                    // untouched, so changing the repeat choice on an existing task changes
                    // nothing.
                    FbCommand cmdx = vfdbcon.CreateCommand();
                    string cmdy = "UPDATE CRM_SARCINI SET NUME=@NUME,DESCRIERE=@DESCRIERE,PRIORITATE=" + myprioritate +
                        ",DATA_START='" + datestart.ToString(vfu.dblongdateformat) + "',DATA_STOP='" + datepanala.ToString(vfu.dblongdateformat) +
                        "',CLIENT_ID=" + sel_client_id + ",MASINA_ID=" + sel_car_id + ",ECHIPAMENT_ID=" + sel_echipament_id + ",CATEGORIA=" + mycategsel + ",STADIU=" + mystare +
                        " WHERE ID=" + mycrmid;
                    cmdx.CommandText = cmdy;
                    cmdx.Parameters.AddWithValue("@NUME", mytitlu);
                    cmdx.Parameters.AddWithValue("@DESCRIERE", mydesrciere);
                    cmdx.ExecuteNonQuery();
                    cmdx.Dispose();
                }

                // On an exception the form stays open behind the error message.
                Close();
            }
            catch (Exception ex)
            {
                mylog.ShowError("CRMSarcina - SAVE! "+ex.ToString());
            }
        }

        /// <summary>
        /// Nothing happens for a new task. The series question comes even after the single delete
        /// was declined, and the series delete matches REPEATID, which also covers this row. The
        /// form closes whichever answers are given.
        /// </summary>
        private void btn_sterge_Click(object sender, EventArgs e)
        {
            if (crmid != -1)
            {
                if (MessageBox.Show("Doriti sa stergeti sarcina selectata? (" + crmid + ")?", "Atentie", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    FbCommand dcmd = vfdbcon.CreateCommand();
                    dcmd.CommandText = "DELETE FROM CRM_SARCINI WHERE ID =" + crmid;
                    dcmd.ExecuteNonQuery();
                    dcmd.Dispose();
                }

                if (repeat_id > -1)
                {
                    if (MessageBox.Show("Sarcina aleasa face parte dintro serie de sarcini. Doriti sa stergeti toata seria? (" + repeat_id + ")?", "Atentie", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        FbCommand dcmd = vfdbcon.CreateCommand();
                        dcmd.CommandText = "DELETE FROM CRM_SARCINI WHERE REPEATID =" + repeat_id;
                        dcmd.ExecuteNonQuery();
                        dcmd.Dispose();
                    }
                }

                Close();
            }
        }

        /// <summary>
        /// Releases designer components before the base Form cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. It makes the client, vehicle, equipment, ID, creator and date boxes
        /// disabled and read-only, so the lookups change only through the search buttons. It also
        /// wires the Click handlers of the six buttons and fixes the dialog size.
        /// </summary>
        private void InitializeComponent()
        {
            this.combo_categorie = new ComboBox();
            this.label4 = new Label();
            this.btn_echip = new Button();
            this.box_echipament = new TextBox();
            this.label7 = new Label();
            this.btn_cauta_masina = new Button();
            this.box_masina = new TextBox();
            this.label6 = new Label();
            this.box_client = new TextBox();
            this.label3 = new Label();
            this.btn_cauta_client = new Button();
            this.label2 = new Label();
            this.label8 = new Label();
            this.combo_prioritate = new ComboBox();
            this.dt_pinala = new DateTimePicker();
            this.dt_dela = new DateTimePicker();
            this.label1 = new Label();
            this.label5 = new Label();
            this.label9 = new Label();
            this.box_id = new TextBox();
            this.label10 = new Label();
            this.box_angajat_nume = new TextBox();
            this.label11 = new Label();
            this.box_data_add = new TextBox();
            this.combo_repeta = new ComboBox();
            this.button_save = new Button();
            this.button_inchide = new Button();
            this.box_descriere = new TextBox();
            this.box_titlu = new TextBox();
            this.label12 = new Label();
            this.label13 = new Label();
            this.combo_stare = new ComboBox();
            this.label14 = new Label();
            this.box_log = new TextBox();
            this.label15 = new Label();
            this.btn_sterge = new Button();
            this.SuspendLayout();

            this.combo_categorie.DropDownStyle = ComboBoxStyle.DropDownList;
            this.combo_categorie.Location = new Point(16, 221);
            this.combo_categorie.Name = "combo_categorie";
            this.combo_categorie.Size = new Size(196, 21);
            this.combo_categorie.TabIndex = 236;

            this.label4.AutoSize = true;
            this.label4.ForeColor = Color.White;
            this.label4.Location = new Point(13, 205);
            this.label4.Name = "label4";
            this.label4.Size = new Size(52, 13);
            this.label4.TabIndex = 235;
            this.label4.Text = "Categorie";

            this.btn_echip.ForeColor = Color.Black;
            this.btn_echip.Location = new Point(345, 338);
            this.btn_echip.Name = "btn_echip";
            this.btn_echip.Size = new Size(28, 23);
            this.btn_echip.TabIndex = 234;
            this.btn_echip.Text = "...";
            this.btn_echip.UseVisualStyleBackColor = true;
            this.btn_echip.Click += new EventHandler(this.btn_echip_Click);

            this.box_echipament.BackColor = Color.LightGray;
            this.box_echipament.Enabled = false;
            this.box_echipament.ForeColor = Color.Black;
            this.box_echipament.Location = new Point(14, 340);
            this.box_echipament.Name = "box_echipament";
            this.box_echipament.ReadOnly = true;
            this.box_echipament.Size = new Size(325, 20);
            this.box_echipament.TabIndex = 233;

            this.label7.AutoSize = true;
            this.label7.ForeColor = Color.White;
            this.label7.Location = new Point(13, 324);
            this.label7.Name = "label7";
            this.label7.Size = new Size(66, 13);
            this.label7.TabIndex = 232;
            this.label7.Text = "Echipament:";

            this.btn_cauta_masina.ForeColor = Color.Black;
            this.btn_cauta_masina.Location = new Point(345, 299);
            this.btn_cauta_masina.Name = "btn_cauta_masina";
            this.btn_cauta_masina.Size = new Size(28, 23);
            this.btn_cauta_masina.TabIndex = 231;
            this.btn_cauta_masina.Text = "...";
            this.btn_cauta_masina.UseVisualStyleBackColor = true;
            this.btn_cauta_masina.Click += new EventHandler(this.btn_cauta_masina_Click);

            this.box_masina.BackColor = Color.LightGray;
            this.box_masina.Enabled = false;
            this.box_masina.ForeColor = Color.Black;
            this.box_masina.Location = new Point(14, 301);
            this.box_masina.Name = "box_masina";
            this.box_masina.ReadOnly = true;
            this.box_masina.Size = new Size(325, 20);
            this.box_masina.TabIndex = 230;

            this.label6.AutoSize = true;
            this.label6.ForeColor = Color.White;
            this.label6.Location = new Point(13, 285);
            this.label6.Name = "label6";
            this.label6.Size = new Size(45, 13);
            this.label6.TabIndex = 229;
            this.label6.Text = "Vehicul:";

            this.box_client.BackColor = Color.Gainsboro;
            this.box_client.Enabled = false;
            this.box_client.ForeColor = Color.Black;
            this.box_client.Location = new Point(14, 262);
            this.box_client.Name = "box_client";
            this.box_client.ReadOnly = true;
            this.box_client.Size = new Size(325, 20);
            this.box_client.TabIndex = 228;

            this.label3.AutoSize = true;
            this.label3.ForeColor = Color.White;
            this.label3.Location = new Point(14, 245);
            this.label3.Name = "label3";
            this.label3.Size = new Size(36, 13);
            this.label3.TabIndex = 227;
            this.label3.Text = "Client:";

            this.btn_cauta_client.BackColor = Color.DimGray;
            this.btn_cauta_client.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btn_cauta_client.ForeColor = Color.Black;
            this.btn_cauta_client.ImageAlign = ContentAlignment.MiddleLeft;
            this.btn_cauta_client.Location = new Point(345, 260);
            this.btn_cauta_client.Name = "btn_cauta_client";
            this.btn_cauta_client.Size = new Size(28, 23);
            this.btn_cauta_client.TabIndex = 226;
            this.btn_cauta_client.Text = "...";
            this.btn_cauta_client.UseVisualStyleBackColor = true;
            this.btn_cauta_client.Click += new EventHandler(this.btn_cauta_client_Click);

            this.label2.AutoSize = true;
            this.label2.ForeColor = Color.White;
            this.label2.Location = new Point(15, 166);
            this.label2.Name = "label2";
            this.label2.Size = new Size(48, 13);
            this.label2.TabIndex = 225;
            this.label2.Text = "Prioritate";

            this.label8.AutoSize = true;
            this.label8.ForeColor = Color.White;
            this.label8.Location = new Point(108, 104);
            this.label8.Name = "label8";
            this.label8.Size = new Size(10, 13);
            this.label8.TabIndex = 224;
            this.label8.Text = "-";

            this.combo_prioritate.DropDownStyle = ComboBoxStyle.DropDownList;
            this.combo_prioritate.Location = new Point(16, 182);
            this.combo_prioritate.Name = "combo_prioritate";
            this.combo_prioritate.Size = new Size(196, 21);
            this.combo_prioritate.TabIndex = 223;

            this.dt_pinala.CustomFormat = "dd-MMM-yyyy";
            this.dt_pinala.Format = DateTimePickerFormat.Custom;
            this.dt_pinala.Location = new Point(124, 100);
            this.dt_pinala.Name = "dt_pinala";
            this.dt_pinala.Size = new Size(88, 20);
            this.dt_pinala.TabIndex = 222;

            this.dt_dela.CustomFormat = "dd-MMM-yyyy";
            this.dt_dela.Format = DateTimePickerFormat.Custom;
            this.dt_dela.Location = new Point(16, 101);
            this.dt_dela.Name = "dt_dela";
            this.dt_dela.Size = new Size(88, 20);
            this.dt_dela.TabIndex = 221;

            this.label1.AutoSize = true;
            this.label1.ForeColor = Color.White;
            this.label1.Location = new Point(14, 84);
            this.label1.Name = "label1";
            this.label1.Size = new Size(94, 13);
            this.label1.TabIndex = 220;
            this.label1.Text = "Perioada executiei";

            this.label5.AutoSize = true;
            this.label5.ForeColor = Color.White;
            this.label5.Location = new Point(15, 124);
            this.label5.Name = "label5";
            this.label5.Size = new Size(53, 13);
            this.label5.TabIndex = 237;
            this.label5.Text = "Se repeta";

            this.label9.AutoSize = true;
            this.label9.ForeColor = Color.White;
            this.label9.Location = new Point(12, 11);
            this.label9.Name = "label9";
            this.label9.Size = new Size(18, 13);
            this.label9.TabIndex = 238;
            this.label9.Text = "ID";

            this.box_id.BackColor = Color.Gainsboro;
            this.box_id.Enabled = false;
            this.box_id.ForeColor = Color.Black;
            this.box_id.Location = new Point(36, 6);
            this.box_id.Name = "box_id";
            this.box_id.ReadOnly = true;
            this.box_id.Size = new Size(71, 20);
            this.box_id.TabIndex = 239;

            this.label10.AutoSize = true;
            this.label10.ForeColor = Color.White;
            this.label10.Location = new Point(13, 39);
            this.label10.Name = "label10";
            this.label10.Size = new Size(65, 13);
            this.label10.TabIndex = 240;
            this.label10.Text = "Adaugat de:";

            this.box_angajat_nume.BackColor = Color.Gainsboro;
            this.box_angajat_nume.Enabled = false;
            this.box_angajat_nume.ForeColor = Color.Black;
            this.box_angajat_nume.Location = new Point(109, 32);
            this.box_angajat_nume.Name = "box_angajat_nume";
            this.box_angajat_nume.ReadOnly = true;
            this.box_angajat_nume.Size = new Size(264, 20);
            this.box_angajat_nume.TabIndex = 241;

            this.label11.AutoSize = true;
            this.label11.ForeColor = Color.White;
            this.label11.Location = new Point(12, 63);
            this.label11.Name = "label11";
            this.label11.Size = new Size(85, 13);
            this.label11.TabIndex = 242;
            this.label11.Text = "Adaugat la data:";

            this.box_data_add.BackColor = Color.Gainsboro;
            this.box_data_add.Enabled = false;
            this.box_data_add.ForeColor = Color.Black;
            this.box_data_add.Location = new Point(109, 58);
            this.box_data_add.Name = "box_data_add";
            this.box_data_add.ReadOnly = true;
            this.box_data_add.Size = new Size(264, 20);
            this.box_data_add.TabIndex = 243;

            this.combo_repeta.DropDownStyle = ComboBoxStyle.DropDownList;
            this.combo_repeta.Location = new Point(16, 140);
            this.combo_repeta.Name = "combo_repeta";
            this.combo_repeta.Size = new Size(196, 21);
            this.combo_repeta.TabIndex = 244;

            this.button_save.BackColor = Color.FromArgb(51, 146, 46);
            this.button_save.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.button_save.ForeColor = Color.White;
            this.button_save.Location = new Point(670, 364);
            this.button_save.Name = "button_save";
            this.button_save.Size = new Size(85, 29);
            this.button_save.TabIndex = 245;
            this.button_save.Text = "Salveaza";
            this.button_save.UseVisualStyleBackColor = false;
            this.button_save.Click += new EventHandler(this.button_save_Click);

            this.button_inchide.Location = new Point(16, 364);
            this.button_inchide.Name = "button_inchide";
            this.button_inchide.Size = new Size(75, 29);
            this.button_inchide.TabIndex = 246;
            this.button_inchide.Text = "Inchide";
            this.button_inchide.UseVisualStyleBackColor = true;
            this.button_inchide.Click += new EventHandler(this.button_inchide_Click);

            this.box_descriere.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right));
            this.box_descriere.Location = new Point(221, 101);
            this.box_descriere.MaxLength = 3000;
            this.box_descriere.Multiline = true;
            this.box_descriere.Name = "box_descriere";
            this.box_descriere.Size = new Size(534, 141);
            this.box_descriere.TabIndex = 247;

            this.box_titlu.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right));
            this.box_titlu.Location = new Point(379, 21);
            this.box_titlu.MaxLength = 500;
            this.box_titlu.Multiline = true;
            this.box_titlu.Name = "box_titlu";
            this.box_titlu.Size = new Size(376, 60);
            this.box_titlu.TabIndex = 248;

            this.label12.AutoSize = true;
            this.label12.ForeColor = Color.White;
            this.label12.Location = new Point(379, 5);
            this.label12.Name = "label12";
            this.label12.Size = new Size(64, 13);
            this.label12.TabIndex = 249;
            this.label12.Text = "Titlu sarcina";

            this.label13.AutoSize = true;
            this.label13.ForeColor = Color.White;
            this.label13.Location = new Point(218, 84);
            this.label13.Name = "label13";
            this.label13.Size = new Size(52, 13);
            this.label13.TabIndex = 250;
            this.label13.Text = "Descriere";

            this.combo_stare.DropDownStyle = ComboBoxStyle.DropDownList;
            this.combo_stare.Location = new Point(382, 262);
            this.combo_stare.Name = "combo_stare";
            this.combo_stare.Size = new Size(177, 21);
            this.combo_stare.TabIndex = 252;

            this.label14.AutoSize = true;
            this.label14.ForeColor = Color.White;
            this.label14.Location = new Point(379, 246);
            this.label14.Name = "label14";
            this.label14.Size = new Size(32, 13);
            this.label14.TabIndex = 251;
            this.label14.Text = "Stare";

            this.box_log.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right));
            this.box_log.BackColor = SystemColors.ActiveCaptionText;
            this.box_log.ForeColor = Color.White;
            this.box_log.Location = new Point(382, 301);
            this.box_log.MaxLength = 500;
            this.box_log.Multiline = true;
            this.box_log.Name = "box_log";
            this.box_log.ReadOnly = true;
            this.box_log.Size = new Size(376, 60);
            this.box_log.TabIndex = 253;

            this.label15.AutoSize = true;
            this.label15.ForeColor = Color.White;
            this.label15.Location = new Point(379, 286);
            this.label15.Name = "label15";
            this.label15.Size = new Size(25, 13);
            this.label15.TabIndex = 254;
            this.label15.Text = "Log";

            this.btn_sterge.BackColor = Color.FromArgb(139, 1, 0);
            this.btn_sterge.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btn_sterge.ForeColor = Color.White;
            this.btn_sterge.Location = new Point(571, 364);
            this.btn_sterge.Name = "btn_sterge";
            this.btn_sterge.Size = new Size(93, 29);
            this.btn_sterge.TabIndex = 255;
            this.btn_sterge.Text = "Sterge";
            this.btn_sterge.UseVisualStyleBackColor = false;
            this.btn_sterge.Click += new EventHandler(this.btn_sterge_Click);

            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(9, 79, 139);
            this.ClientSize = new Size(763, 397);
            this.Controls.Add(this.btn_sterge);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.box_log);
            this.Controls.Add(this.combo_stare);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.box_titlu);
            this.Controls.Add(this.box_descriere);
            this.Controls.Add(this.button_inchide);
            this.Controls.Add(this.button_save);
            this.Controls.Add(this.combo_repeta);
            this.Controls.Add(this.box_data_add);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.box_angajat_nume);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.box_id);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.combo_categorie);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.btn_echip);
            this.Controls.Add(this.box_echipament);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.btn_cauta_masina);
            this.Controls.Add(this.box_masina);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.box_client);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.btn_cauta_client);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.combo_prioritate);
            this.Controls.Add(this.dt_pinala);
            this.Controls.Add(this.dt_dela);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.MaximumSize = new Size(773, 427);
            this.MinimizeBox = false;
            this.Name = "CRM_Sarcina";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "CRM detalii sarcina";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
