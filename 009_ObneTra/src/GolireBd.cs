/*
 * A tool window that deletes chosen parts of a Firebird database, plus a few files under
 * vfu.root_path. The user ticks checkboxes, presses the button and confirms; btn_cat_Click then
 * runs one step for each ticked box, in a fixed order, over the shared connection. An optional
 * cutoff day read from datadel.txt narrows several steps to older rows; without it, the
 * date-filtered steps compare against a point one day after now. Each step reports progress to the
 * on-screen event list and sends its errors to vflog, so a failed step does not stop the ones
 * after it. The CheckedChanged handlers keep linked boxes consistent, and the combo filled by
 * FillGest chooses which gestiune a stock reset touches.
 */
using FirebirdSql.Data.FirebirdClient;
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace ObneTra
{
    /// <summary>
    /// Never opens or closes the connection it is given. Every command is created from vfdbcon
    /// exactly as passed in, so the caller must hand over an open connection and keep it open while
    /// the form is in use.
    /// </summary>
    public class GolireBd : Form
    {
        /// <summary>
        /// The order of these calls matters. InitializeComponent must create combo_gest before
        /// FillGest fills it, and vfdbcon must be stored before FillGest queries it. mylog is
        /// created before FillGest runs, so a failing query there can already be logged.
        /// </summary>
        public GolireBd(FbConnection vfdbcon, VFUtils vfu)
        {
            this.InitializeComponent();
            this.vfdbcon = vfdbcon;
            this.vfu = vfu;
            this.mylog = new vflog();
            this.FillGest();
        }

        /// <summary>
        /// Builds the gestiune list that the stock reset reads. Index 0 is always the all-gestiuni
        /// entry, and the root rows of GRUP_PRODUSE (PARENT = 0) follow it, sorted by name.
        /// btn_cat_Click depends on this layout: it treats index 0 as every gestiune and turns any
        /// other item back into an id by its text.
        /// </summary>
        private void FillGest()
        {
            try
            {
                // Clearing first means each call rebuilds the list from scratch instead of adding
                // to entries already present.
                this.combo_gest.Items.Clear();
                // This fixed first entry is what SelectedIndex 0 stands for in the stock reset.
                // Because it is added before the query, it is present even if the query then
                // throws.
                this.combo_gest.Items.Add("Toate gestiunile");
                IDbCommand command = this.vfdbcon.CreateCommand();
                // The rows with PARENT = 0 are the gestiuni. The categories checkbox later deletes
                // every other row of this same table, and the gestiuni checkbox deletes exactly
                // these.
                command.CommandText = "SELECT DENUMIRE FROM GRUP_PRODUSE WHERE PARENT = 0 ORDER BY DENUMIRE";
                IDataReader reader = command.ExecuteReader();
                while (reader.Read())
                {
                    // A null name is shown as N/A rather than skipped, so the list keeps one entry
                    // for each root row returned.
                    string item = "N/A";
                    if (!reader.IsDBNull(0))
                    {
                        item = reader.GetString(0);
                    }

                    this.combo_gest.Items.Add(item);
                }

                // The reader is closed before its command is disposed, and neither is needed after
                // the loop.
                reader.Close();
                reader.Dispose();
                command.Dispose();
                // Selecting the first entry makes all gestiuni the default target of a stock
                // reset. If anything above throws, this assignment is skipped and the catch only
                // logs the error. The combo then keeps whatever items were added, with no
                // selection.
                this.combo_gest.SelectedIndex = 0;
            }
            catch (Exception ex)
            {
                // The form still opens after a failure here; only a log line records it.
                this.mylog.LogMessage("GolireBD:FillGest:" + ex.ToString());
            }
        }

        /// <summary>
        /// Disposes the designer container if one exists, then lets the base Form dispose its child
        /// controls. InitializeComponent never assigns components, so in practice only the base
        /// call does any work.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }
        #region Cod generat de Windows Form Designer

        /// <summary>
        /// Designer layout. Every checkbox inside groupBox_general, groupBox_bar, groupBox_hotel,
        /// groupBox_service and groupBox_stoc is reached by check_delall. The "doar duplicate" box
        /// and check_delall sit directly on the form, so the select-all pass never sets them. The
        /// button's Click goes to btn_cat_Click, and three boxes raise CheckedChanged: serii,
        /// golire_z and delall. The three green M labels sit beside the products, received-invoice
        /// and fiscal-receipt boxes. Those are the three steps that also clear a METRO_ table.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.ofd = new OpenFileDialog();
            this.eventlist = new ListBox();
            this.check_golire_cat = new CheckBox();
            this.groupBox_general = new GroupBox();
            this.check_dispoz = new CheckBox();
            this.check_fidelizare = new CheckBox();
            this.check_serii = new CheckBox();
            this.check_rapgest = new CheckBox();
            this.check_gestiuni = new CheckBox();
            this.check_clienti = new CheckBox();
            this.check_facturi_receptionate = new CheckBox();
            this.check_bf = new CheckBox();
            this.check_del_barcodes = new CheckBox();
            this.check_plati = new CheckBox();
            this.check_incasari = new CheckBox();
            this.check_fact = new CheckBox();
            this.check_prof = new CheckBox();
            this.check_aviz = new CheckBox();
            this.check_bc = new CheckBox();
            this.check_nir = new CheckBox();
            this.check_golire_tva = new CheckBox();
            this.check_golire_prod = new CheckBox();
            this.check_reset_stoc = new CheckBox();
            this.check_comenzi = new CheckBox();
            this.btn_golire = new Button();
            this.check_golire_retete = new CheckBox();
            this.check_fact_rec_doar_duplicate = new CheckBox();
            this.check_operatiuni_deviz = new CheckBox();
            this.groupBox_service = new GroupBox();
            this.check_devize = new CheckBox();
            this.groupBox_bar = new GroupBox();
            this.check_self = new CheckBox();
            this.check_mese = new CheckBox();
            this.check_pdabar = new CheckBox();
            this.check_productie = new CheckBox();
            this.check_golire_z = new CheckBox();
            this.groupBox_stoc = new GroupBox();
            this.label2 = new Label();
            this.combo_gest = new ComboBox();
            this.groupBox_hotel = new GroupBox();
            this.check_hot_turisti = new CheckBox();
            this.check_hot_rezervari = new CheckBox();
            this.check_hot_cheltueli = new CheckBox();
            this.check_hot_camere = new CheckBox();
            this.check_hot_misc = new CheckBox();
            this.check_delall = new CheckBox();
            this.label3 = new Label();
            this.label4 = new Label();
            this.label5 = new Label();
            this.groupBox_general.SuspendLayout();
            this.groupBox_service.SuspendLayout();
            this.groupBox_bar.SuspendLayout();
            this.groupBox_stoc.SuspendLayout();
            this.groupBox_hotel.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.label1.ForeColor = Color.FromArgb(245, 128, 0);
            this.label1.Location = new Point(31, 12);
            this.label1.Name = "label1";
            this.label1.Size = new Size(559, 20);
            this.label1.TabIndex = 0;
            this.label1.Text = "ATENTIE!! DATELE STERSE NU POT FI RECUPERATE ULTERIOR!";
            // 
            // ofd
            // 
            this.ofd.Filter = "fisiere CSV (*.csv)|*.csv|Toate fisierele (*.*)|*.*";
            // 
            // eventlist
            // 
            this.eventlist.Location = new Point(182, 43);
            this.eventlist.Name = "eventlist";
            this.eventlist.Size = new Size(426, 212);
            this.eventlist.TabIndex = 119;
            // 
            // check_golire_cat
            // 
            this.check_golire_cat.AutoSize = true;
            this.check_golire_cat.ForeColor = Color.White;
            this.check_golire_cat.Location = new Point(7, 38);
            this.check_golire_cat.Name = "check_golire_cat";
            this.check_golire_cat.Size = new Size(107, 17);
            this.check_golire_cat.TabIndex = 121;
            this.check_golire_cat.Text = "categorii produse";
            // 
            // groupBox_general
            // 
            this.groupBox_general.Controls.Add(this.label5);
            this.groupBox_general.Controls.Add(this.label4);
            this.groupBox_general.Controls.Add(this.label3);
            this.groupBox_general.Controls.Add(this.check_dispoz);
            this.groupBox_general.Controls.Add(this.check_fidelizare);
            this.groupBox_general.Controls.Add(this.check_serii);
            this.groupBox_general.Controls.Add(this.check_rapgest);
            this.groupBox_general.Controls.Add(this.check_gestiuni);
            this.groupBox_general.Controls.Add(this.check_clienti);
            this.groupBox_general.Controls.Add(this.check_facturi_receptionate);
            this.groupBox_general.Controls.Add(this.check_bf);
            this.groupBox_general.Controls.Add(this.check_del_barcodes);
            this.groupBox_general.Controls.Add(this.check_plati);
            this.groupBox_general.Controls.Add(this.check_incasari);
            this.groupBox_general.Controls.Add(this.check_fact);
            this.groupBox_general.Controls.Add(this.check_prof);
            this.groupBox_general.Controls.Add(this.check_aviz);
            this.groupBox_general.Controls.Add(this.check_bc);
            this.groupBox_general.Controls.Add(this.check_nir);
            this.groupBox_general.Controls.Add(this.check_golire_tva);
            this.groupBox_general.Controls.Add(this.check_golire_cat);
            this.groupBox_general.Controls.Add(this.check_golire_prod);
            this.groupBox_general.ForeColor = Color.White;
            this.groupBox_general.Location = new Point(8, 33);
            this.groupBox_general.Name = "groupBox_general";
            this.groupBox_general.Size = new Size(168, 456);
            this.groupBox_general.TabIndex = 123;
            this.groupBox_general.TabStop = false;
            this.groupBox_general.Text = "Stergere";
            // 
            // check_dispoz
            // 
            this.check_dispoz.AutoSize = true;
            this.check_dispoz.ForeColor = Color.White;
            this.check_dispoz.Location = new Point(7, 390);
            this.check_dispoz.Name = "check_dispoz";
            this.check_dispoz.Size = new Size(138, 17);
            this.check_dispoz.TabIndex = 139;
            this.check_dispoz.Text = "Dispozitii incasare/plata";
            // 
            // check_fidelizare
            // 
            this.check_fidelizare.AutoSize = true;
            this.check_fidelizare.ForeColor = Color.White;
            this.check_fidelizare.Location = new Point(7, 372);
            this.check_fidelizare.Name = "check_fidelizare";
            this.check_fidelizare.Size = new Size(132, 17);
            this.check_fidelizare.TabIndex = 138;
            this.check_fidelizare.Text = "Date fidelizare(puncte)";
            // 
            // check_serii
            // 
            this.check_serii.AutoSize = true;
            this.check_serii.ForeColor = Color.White;
            this.check_serii.Location = new Point(7, 353);
            this.check_serii.Name = "check_serii";
            this.check_serii.Size = new Size(121, 17);
            this.check_serii.TabIndex = 137;
            this.check_serii.Text = "Serii facturi/chitante";
            this.check_serii.CheckedChanged += new EventHandler(this.check_serii_CheckedChanged);
            // 
            // check_rapgest
            // 
            this.check_rapgest.AutoSize = true;
            this.check_rapgest.ForeColor = Color.White;
            this.check_rapgest.Location = new Point(7, 315);
            this.check_rapgest.Name = "check_rapgest";
            this.check_rapgest.Size = new Size(116, 17);
            this.check_rapgest.TabIndex = 136;
            this.check_rapgest.Text = "Raport de gestiune";
            // 
            // check_gestiuni
            // 
            this.check_gestiuni.AutoSize = true;
            this.check_gestiuni.ForeColor = Color.White;
            this.check_gestiuni.Location = new Point(7, 19);
            this.check_gestiuni.Name = "check_gestiuni";
            this.check_gestiuni.Size = new Size(62, 17);
            this.check_gestiuni.TabIndex = 135;
            this.check_gestiuni.Text = "gestiuni";
            // 
            // check_clienti
            // 
            this.check_clienti.AutoSize = true;
            this.check_clienti.ForeColor = Color.White;
            this.check_clienti.Location = new Point(7, 296);
            this.check_clienti.Name = "check_clienti";
            this.check_clienti.Size = new Size(94, 17);
            this.check_clienti.TabIndex = 134;
            this.check_clienti.Text = "furnizori/clienti";
            // 
            // check_facturi_receptionate
            // 
            this.check_facturi_receptionate.AutoSize = true;
            this.check_facturi_receptionate.ForeColor = Color.White;
            this.check_facturi_receptionate.Location = new Point(7, 102);
            this.check_facturi_receptionate.Name = "check_facturi_receptionate";
            this.check_facturi_receptionate.Size = new Size(106, 17);
            this.check_facturi_receptionate.TabIndex = 131;
            this.check_facturi_receptionate.Text = "fact.receptionate";
            // 
            // check_bf
            // 
            this.check_bf.AutoSize = true;
            this.check_bf.ForeColor = Color.White;
            this.check_bf.Location = new Point(7, 278);
            this.check_bf.Name = "check_bf";
            this.check_bf.Size = new Size(88, 17);
            this.check_bf.TabIndex = 129;
            this.check_bf.Text = "bonuri fiscale";
            // 
            // check_del_barcodes
            // 
            this.check_del_barcodes.AutoSize = true;
            this.check_del_barcodes.ForeColor = Color.White;
            this.check_del_barcodes.Location = new Point(7, 334);
            this.check_del_barcodes.Name = "check_del_barcodes";
            this.check_del_barcodes.Size = new Size(136, 17);
            this.check_del_barcodes.TabIndex = 133;
            this.check_del_barcodes.Text = "Sterge codurile de bare";
            // 
            // check_plati
            // 
            this.check_plati.AutoSize = true;
            this.check_plati.ForeColor = Color.White;
            this.check_plati.Location = new Point(7, 259);
            this.check_plati.Name = "check_plati";
            this.check_plati.Size = new Size(45, 17);
            this.check_plati.TabIndex = 128;
            this.check_plati.Text = "plati";
            // 
            // check_incasari
            // 
            this.check_incasari.AutoSize = true;
            this.check_incasari.ForeColor = Color.White;
            this.check_incasari.Location = new Point(7, 240);
            this.check_incasari.Name = "check_incasari";
            this.check_incasari.Size = new Size(62, 17);
            this.check_incasari.TabIndex = 127;
            this.check_incasari.Text = "incasari";
            // 
            // check_fact
            // 
            this.check_fact.AutoSize = true;
            this.check_fact.ForeColor = Color.White;
            this.check_fact.Location = new Point(7, 221);
            this.check_fact.Name = "check_fact";
            this.check_fact.Size = new Size(55, 17);
            this.check_fact.TabIndex = 126;
            this.check_fact.Text = "facturi";
            // 
            // check_prof
            // 
            this.check_prof.AutoSize = true;
            this.check_prof.ForeColor = Color.White;
            this.check_prof.Location = new Point(7, 200);
            this.check_prof.Name = "check_prof";
            this.check_prof.Size = new Size(67, 17);
            this.check_prof.TabIndex = 125;
            this.check_prof.Text = "proforme";
            // 
            // check_aviz
            // 
            this.check_aviz.AutoSize = true;
            this.check_aviz.ForeColor = Color.White;
            this.check_aviz.Location = new Point(7, 179);
            this.check_aviz.Name = "check_aviz";
            this.check_aviz.Size = new Size(51, 17);
            this.check_aviz.TabIndex = 124;
            this.check_aviz.Text = "avize";
            // 
            // check_bc
            // 
            this.check_bc.AutoSize = true;
            this.check_bc.ForeColor = Color.White;
            this.check_bc.Location = new Point(7, 159);
            this.check_bc.Name = "check_bc";
            this.check_bc.Size = new Size(95, 17);
            this.check_bc.TabIndex = 123;
            this.check_bc.Text = "bonuri consum";
            // 
            // check_nir
            // 
            this.check_nir.AutoSize = true;
            this.check_nir.ForeColor = Color.White;
            this.check_nir.Location = new Point(7, 138);
            this.check_nir.Name = "check_nir";
            this.check_nir.Size = new Size(88, 17);
            this.check_nir.TabIndex = 122;
            this.check_nir.Text = "note receptie";
            // 
            // check_golire_tva
            // 
            this.check_golire_tva.AutoSize = true;
            this.check_golire_tva.ForeColor = Color.White;
            this.check_golire_tva.Location = new Point(7, 59);
            this.check_golire_tva.Name = "check_golire_tva";
            this.check_golire_tva.Size = new Size(90, 17);
            this.check_golire_tva.TabIndex = 121;
            this.check_golire_tva.Text = "categorii TVA";
            // 
            // check_golire_prod
            // 
            this.check_golire_prod.AutoSize = true;
            this.check_golire_prod.ForeColor = Color.White;
            this.check_golire_prod.Location = new Point(7, 81);
            this.check_golire_prod.Name = "check_golire_prod";
            this.check_golire_prod.Size = new Size(64, 17);
            this.check_golire_prod.TabIndex = 121;
            this.check_golire_prod.Text = "produse";
            // 
            // check_reset_stoc
            // 
            this.check_reset_stoc.AutoSize = true;
            this.check_reset_stoc.ForeColor = Color.White;
            this.check_reset_stoc.Location = new Point(7, 16);
            this.check_reset_stoc.Name = "check_reset_stoc";
            this.check_reset_stoc.Size = new Size(174, 17);
            this.check_reset_stoc.TabIndex = 130;
            this.check_reset_stoc.Text = "Resetare stoc produse pt. gest.";
            // 
            // check_comenzi
            // 
            this.check_comenzi.AutoSize = true;
            this.check_comenzi.ForeColor = Color.White;
            this.check_comenzi.Location = new Point(6, 35);
            this.check_comenzi.Name = "check_comenzi";
            this.check_comenzi.Size = new Size(117, 17);
            this.check_comenzi.TabIndex = 130;
            this.check_comenzi.Text = "Sterge comenzi bar";
            // 
            // btn_golire
            // 
            this.btn_golire.BackColor = Color.FromArgb(136, 198, 101);
            this.btn_golire.FlatAppearance.BorderColor = Color.FromArgb(85, 88, 103);
            this.btn_golire.FlatStyle = FlatStyle.Flat;
            this.btn_golire.ForeColor = Color.White;
            this.btn_golire.Location = new Point(451, 429);
            this.btn_golire.Name = "btn_golire";
            this.btn_golire.Size = new Size(145, 55);
            this.btn_golire.TabIndex = 115;
            this.btn_golire.Text = "GOLIRE";
            this.btn_golire.UseVisualStyleBackColor = false;
            this.btn_golire.Click += new EventHandler(this.btn_cat_Click);
            // 
            // check_golire_retete
            // 
            this.check_golire_retete.AutoSize = true;
            this.check_golire_retete.ForeColor = Color.White;
            this.check_golire_retete.Location = new Point(6, 15);
            this.check_golire_retete.Name = "check_golire_retete";
            this.check_golire_retete.Size = new Size(122, 17);
            this.check_golire_retete.TabIndex = 131;
            this.check_golire_retete.Text = "Sterge toate retetele";
            // 
            // check_fact_rec_doar_duplicate
            // 
            this.check_fact_rec_doar_duplicate.ForeColor = Color.White;
            this.check_fact_rec_doar_duplicate.Location = new Point(34, 152);
            this.check_fact_rec_doar_duplicate.Name = "check_fact_rec_doar_duplicate";
            this.check_fact_rec_doar_duplicate.Size = new Size(110, 24);
            this.check_fact_rec_doar_duplicate.TabIndex = 132;
            this.check_fact_rec_doar_duplicate.Text = "doar duplicate";
            // 
            // check_operatiuni_deviz
            // 
            this.check_operatiuni_deviz.ForeColor = Color.White;
            this.check_operatiuni_deviz.Location = new Point(6, 19);
            this.check_operatiuni_deviz.Name = "check_operatiuni_deviz";
            this.check_operatiuni_deviz.Size = new Size(170, 24);
            this.check_operatiuni_deviz.TabIndex = 134;
            this.check_operatiuni_deviz.Text = "Sterge toate operatiunile";
            // 
            // groupBox_service
            // 
            this.groupBox_service.Controls.Add(this.check_devize);
            this.groupBox_service.Controls.Add(this.check_operatiuni_deviz);
            this.groupBox_service.ForeColor = Color.White;
            this.groupBox_service.Location = new Point(182, 262);
            this.groupBox_service.Name = "groupBox_service";
            this.groupBox_service.Size = new Size(207, 70);
            this.groupBox_service.TabIndex = 135;
            this.groupBox_service.TabStop = false;
            this.groupBox_service.Text = "AutoDeviz";
            // 
            // check_devize
            // 
            this.check_devize.ForeColor = Color.White;
            this.check_devize.Location = new Point(5, 39);
            this.check_devize.Name = "check_devize";
            this.check_devize.Size = new Size(170, 24);
            this.check_devize.TabIndex = 135;
            this.check_devize.Text = "Sterge devizele existente";
            // 
            // groupBox_bar
            // 
            this.groupBox_bar.Controls.Add(this.check_self);
            this.groupBox_bar.Controls.Add(this.check_mese);
            this.groupBox_bar.Controls.Add(this.check_pdabar);
            this.groupBox_bar.Controls.Add(this.check_productie);
            this.groupBox_bar.Controls.Add(this.check_golire_z);
            this.groupBox_bar.Controls.Add(this.check_golire_retete);
            this.groupBox_bar.Controls.Add(this.check_comenzi);
            this.groupBox_bar.ForeColor = Color.White;
            this.groupBox_bar.Location = new Point(182, 338);
            this.groupBox_bar.Name = "groupBox_bar";
            this.groupBox_bar.Size = new Size(420, 64);
            this.groupBox_bar.TabIndex = 136;
            this.groupBox_bar.TabStop = false;
            this.groupBox_bar.Text = "Imperial Bar";
            // 
            // check_self
            // 
            this.check_self.AutoSize = true;
            this.check_self.ForeColor = Color.White;
            this.check_self.Location = new Point(330, 14);
            this.check_self.Name = "check_self";
            this.check_self.Size = new Size(83, 17);
            this.check_self.TabIndex = 136;
            this.check_self.Text = "C. SelfOrder";
            // 
            // check_mese
            // 
            this.check_mese.AutoSize = true;
            this.check_mese.ForeColor = Color.White;
            this.check_mese.Location = new Point(233, 35);
            this.check_mese.Name = "check_mese";
            this.check_mese.Size = new Size(52, 17);
            this.check_mese.TabIndex = 135;
            this.check_mese.Text = "Mese";
            // 
            // check_pdabar
            // 
            this.check_pdabar.AutoSize = true;
            this.check_pdabar.ForeColor = Color.White;
            this.check_pdabar.Location = new Point(233, 15);
            this.check_pdabar.Name = "check_pdabar";
            this.check_pdabar.Size = new Size(91, 17);
            this.check_pdabar.TabIndex = 134;
            this.check_pdabar.Text = "Comenzi PDA";
            // 
            // check_productie
            // 
            this.check_productie.AutoSize = true;
            this.check_productie.ForeColor = Color.White;
            this.check_productie.Location = new Point(133, 35);
            this.check_productie.Name = "check_productie";
            this.check_productie.Size = new Size(94, 17);
            this.check_productie.TabIndex = 133;
            this.check_productie.Text = "Rap.Productie";
            // 
            // check_golire_z
            // 
            this.check_golire_z.AutoSize = true;
            this.check_golire_z.ForeColor = Color.White;
            this.check_golire_z.Location = new Point(133, 15);
            this.check_golire_z.Name = "check_golire_z";
            this.check_golire_z.Size = new Size(63, 17);
            this.check_golire_z.TabIndex = 132;
            this.check_golire_z.Text = "Golire Z";
            this.check_golire_z.CheckedChanged += new EventHandler(this.check_golire_z_CheckedChanged);
            // 
            // groupBox_stoc
            // 
            this.groupBox_stoc.Controls.Add(this.label2);
            this.groupBox_stoc.Controls.Add(this.combo_gest);
            this.groupBox_stoc.Controls.Add(this.check_reset_stoc);
            this.groupBox_stoc.ForeColor = Color.White;
            this.groupBox_stoc.Location = new Point(395, 255);
            this.groupBox_stoc.Name = "groupBox_stoc";
            this.groupBox_stoc.Size = new Size(207, 80);
            this.groupBox_stoc.TabIndex = 137;
            this.groupBox_stoc.TabStop = false;
            this.groupBox_stoc.Text = "Stocuri";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(7, 61);
            this.label2.Name = "label2";
            this.label2.Size = new Size(102, 13);
            this.label2.TabIndex = 265;
            this.label2.Text = "+ golire fise magazie";
            // 
            // combo_gest
            // 
            this.combo_gest.Anchor = ((AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Right));
            this.combo_gest.BackColor = Color.White;
            this.combo_gest.DropDownStyle = ComboBoxStyle.DropDownList;
            this.combo_gest.ForeColor = Color.Black;
            this.combo_gest.FormattingEnabled = true;
            this.combo_gest.Location = new Point(6, 35);
            this.combo_gest.Name = "combo_gest";
            this.combo_gest.Size = new Size(195, 21);
            this.combo_gest.TabIndex = 264;
            // 
            // groupBox_hotel
            // 
            this.groupBox_hotel.Controls.Add(this.check_hot_turisti);
            this.groupBox_hotel.Controls.Add(this.check_hot_rezervari);
            this.groupBox_hotel.Controls.Add(this.check_hot_cheltueli);
            this.groupBox_hotel.Controls.Add(this.check_hot_camere);
            this.groupBox_hotel.Controls.Add(this.check_hot_misc);
            this.groupBox_hotel.ForeColor = Color.White;
            this.groupBox_hotel.Location = new Point(182, 408);
            this.groupBox_hotel.Name = "groupBox_hotel";
            this.groupBox_hotel.Size = new Size(251, 81);
            this.groupBox_hotel.TabIndex = 138;
            this.groupBox_hotel.TabStop = false;
            this.groupBox_hotel.Text = "Imperial Rooms";
            // 
            // check_hot_turisti
            // 
            this.check_hot_turisti.AutoSize = true;
            this.check_hot_turisti.ForeColor = Color.White;
            this.check_hot_turisti.Location = new Point(6, 58);
            this.check_hot_turisti.Name = "check_hot_turisti";
            this.check_hot_turisti.Size = new Size(54, 17);
            this.check_hot_turisti.TabIndex = 134;
            this.check_hot_turisti.Text = "Turisti";
            // 
            // check_hot_rezervari
            // 
            this.check_hot_rezervari.AutoSize = true;
            this.check_hot_rezervari.ForeColor = Color.White;
            this.check_hot_rezervari.Location = new Point(132, 35);
            this.check_hot_rezervari.Name = "check_hot_rezervari";
            this.check_hot_rezervari.Size = new Size(71, 17);
            this.check_hot_rezervari.TabIndex = 133;
            this.check_hot_rezervari.Text = "Rezervari";
            // 
            // check_hot_cheltueli
            // 
            this.check_hot_cheltueli.AutoSize = true;
            this.check_hot_cheltueli.ForeColor = Color.White;
            this.check_hot_cheltueli.Location = new Point(133, 15);
            this.check_hot_cheltueli.Name = "check_hot_cheltueli";
            this.check_hot_cheltueli.Size = new Size(104, 17);
            this.check_hot_cheltueli.TabIndex = 132;
            this.check_hot_cheltueli.Text = "Cheltueli camera";
            // 
            // check_hot_camere
            // 
            this.check_hot_camere.AutoSize = true;
            this.check_hot_camere.ForeColor = Color.White;
            this.check_hot_camere.Location = new Point(6, 15);
            this.check_hot_camere.Name = "check_hot_camere";
            this.check_hot_camere.Size = new Size(103, 17);
            this.check_hot_camere.TabIndex = 131;
            this.check_hot_camere.Text = "Sterge camerele";
            // 
            // check_hot_misc
            // 
            this.check_hot_misc.AutoSize = true;
            this.check_hot_misc.ForeColor = Color.White;
            this.check_hot_misc.Location = new Point(6, 35);
            this.check_hot_misc.Name = "check_hot_misc";
            this.check_hot_misc.Size = new Size(120, 17);
            this.check_hot_misc.TabIndex = 130;
            this.check_hot_misc.Text = "Miscarile pe camere";
            // 
            // check_delall
            // 
            this.check_delall.AutoSize = true;
            this.check_delall.ForeColor = Color.FromArgb(245, 128, 0);
            this.check_delall.Location = new Point(451, 408);
            this.check_delall.Name = "check_delall";
            this.check_delall.Size = new Size(82, 17);
            this.check_delall.TabIndex = 139;
            this.check_delall.Text = "Sterge TOT";
            this.check_delall.CheckedChanged += new EventHandler(this.check_delall_CheckedChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ForeColor = Color.Green;
            this.label3.Location = new Point(146, 103);
            this.label3.Name = "label3";
            this.label3.Size = new Size(16, 13);
            this.label3.TabIndex = 140;
            this.label3.Text = "M";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.ForeColor = Color.Green;
            this.label4.Location = new Point(146, 85);
            this.label4.Name = "label4";
            this.label4.Size = new Size(16, 13);
            this.label4.TabIndex = 141;
            this.label4.Text = "M";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.ForeColor = Color.Green;
            this.label5.Location = new Point(146, 278);
            this.label5.Name = "label5";
            this.label5.Size = new Size(16, 13);
            this.label5.TabIndex = 142;
            this.label5.Text = "M";
            // 
            // GolireBd
            // 
            AutoScaleBaseSize = new Size(5, 13);
            this.BackColor = Color.FromArgb(48, 55, 74);
            this.ClientSize = new Size(618, 496);
            this.Controls.Add(this.check_delall);
            this.Controls.Add(this.groupBox_hotel);
            this.Controls.Add(this.groupBox_stoc);
            this.Controls.Add(this.groupBox_bar);
            this.Controls.Add(this.groupBox_service);
            this.Controls.Add(this.check_fact_rec_doar_duplicate);
            this.Controls.Add(this.groupBox_general);
            this.Controls.Add(this.eventlist);
            this.Controls.Add(this.btn_golire);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "GolireBd";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Golire baza de date";
            this.groupBox_general.ResumeLayout(false);
            this.groupBox_general.PerformLayout();
            this.groupBox_service.ResumeLayout(false);
            this.groupBox_bar.ResumeLayout(false);
            this.groupBox_bar.PerformLayout();
            this.groupBox_stoc.ResumeLayout(false);
            this.groupBox_stoc.PerformLayout();
            this.groupBox_hotel.ResumeLayout(false);
            this.groupBox_hotel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        /// <summary>
        /// Closes the form through the base Form.Close.
        /// </summary>
        private void btn_inchide_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        /// <summary>
        /// Appends one line to a daily import log under root_path/log and also shows the line in
        /// the event list. The file name joins year, month and day without zero padding, so month
        /// 3, day 5 ends in _3_5.log. File.AppendText creates the file on first use and appends on
        /// later calls.
        /// </summary>
        private void WriteImportLog(string logline)
        {
            // The folder is created only when it is missing. AppendText cannot create a file
            // inside a folder that does not exist.
            if(!Directory.Exists(vfu.root_path + "/log"))
            {
                Directory.CreateDirectory(vfu.root_path + "/log");
            }
            StreamWriter streamWriter = File.AppendText(string.Concat(new object[]
            {
                this.vfu.root_path,
                "/log/import_log_",
                DateTime.Now.Year,
                "_",
                DateTime.Now.Month,
                "_",
                DateTime.Now.Day,
                ".log"
            }));
            // In the file, each line starts with the long time and an underscore. The event list
            // receives the bare text, with no time.
            streamWriter.WriteLine(DateTime.Now.ToLongTimeString() + "_" + logline);
            this.eventlist.Items.Add(logline);
            streamWriter.Close();
        }

        /// <summary>
        /// Works exactly like WriteImportLog but writes to export_log_ files. The two methods
        /// differ only in the file name prefix.
        /// </summary>
        private void WriteExportLog(string logline)
        {
            if (!Directory.Exists(this.vfu.root_path + "/log"))
            {
                Directory.CreateDirectory(this.vfu.root_path + "/log");
            }

            StreamWriter streamWriter = File.AppendText(string.Concat(new object[]
            {
                this.vfu.root_path,
                "/log/export_log_",
                DateTime.Now.Year,
                "_",
                DateTime.Now.Month,
                "_",
                DateTime.Now.Day,
                ".log"
            }));
            streamWriter.WriteLine(DateTime.Now.ToLongTimeString() + "_" + logline);
            this.eventlist.Items.Add(logline);
            streamWriter.Close();
        }


        /// <summary>
        /// Runs every ticked deletion step in a fixed order, after one Yes/No confirmation. The
        /// fields dbcmd and clear_query are overwritten by each step, so they only ever hold the
        /// latest command and SQL text. A step that fails is logged inside its own try/catch and
        /// the run moves on. A failure outside those inner blocks lands in the outer catch, which
        /// ends the run at that point.
        /// </summary>
        private void btn_cat_Click(object sender, EventArgs e)
        {
            // Nothing happens unless the user answers Yes. A No leaves the database, the image
            // folders and datadel.txt untouched.
            if (MessageBox.Show("ATENTIE! Aceasta operatiune este ireversibila! Toate datele existente vor fi sterse. Doriti sa continuati?", "Atentie", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                try
                {
                    // hasCutoffDate decides whether the header/detail steps delete old rows one by
                    // one or empty whole tables. The default cutoff of now plus one day is still
                    // used by the steps that always compare dates. Without a file, their condition
                    // therefore reaches one day past the moment of the click.
                    bool hasCutoffDate = false;
                    DateTime cutoffDate = DateTime.Now.AddDays(1.0);
                    // The cutoff comes only from datadel.txt under root_path. If the file is
                    // absent, both defaults set above stay in place.
                    if (File.Exists(vfu.root_path + "/datadel.txt"))
                    {
                        using (StreamReader streamReader = File.OpenText(vfu.root_path + "/datadel.txt"))
                        {
                        string line;
                        // Every line is read. Each line that splits into exactly three
                        // dash-separated parts replaces the cutoff, so the last such line wins.
                        // Other lines are skipped: a blank line gives one part, and text with a
                        // single dash gives two.
                        while ((line = streamReader.ReadLine()) != null)
                        {
                            string[] parts = line.Split(new char[]
                            {
                                '-'
                            });
                            if (parts.Length == 3)
                            {
                                // The parts are read as year, month and day, in that order, and
                                // the cutoff has no time part. A part that is not an integer, or a
                                // day that does not exist, throws here. The outer catch then logs
                                // it, no step runs, and the file stays for the next attempt.
                                cutoffDate = new DateTime(int.Parse(parts[0]), int.Parse(parts[1]), int.Parse(parts[2]));
                                hasCutoffDate = true;
                            }
                        }
                        // The using block disposes the reader again when it ends. Calling Close or
                        // Dispose more than once on a StreamReader has no further effect.
                        streamReader.Close();
                        streamReader.Dispose();
                        }
                    }
                    // Steps run in the order written here, not the order of the boxes on screen.
                    // For example, the products step runs before the stock reset, and the gestiuni
                    // step runs before the lookup by gestiune name.
                    if (this.check_golire_cat.Checked)
                    {
                        try
                        {
                            // Only non-root rows go here. The root rows (PARENT = 0) are the
                            // gestiuni and are left for the gestiuni step.
                            this.clear_query = "DELETE FROM GRUP_PRODUSE WHERE PARENT != 0";
                            this.dbcmd = this.vfdbcon.CreateCommand();
                            // This list entry is added before the delete runs, so it appears even
                            // when the delete then throws. Most steps below follow the same
                            // pattern.
                            this.eventlist.Items.Add("category table cleared");
                            this.dbcmd.CommandText = this.clear_query;
                            this.dbcmd.ExecuteNonQuery();
                            this.dbcmd.Dispose();
                            // The grupa_img folder and everything in it are removed recursively.
                            // This line is only reached when the delete above succeeded.
                            if (Directory.Exists(this.vfu.root_path + "/grupa_img"))
                            {
                                Directory.Delete(this.vfu.root_path + "/grupa_img", true);
                            }
                        }
                        catch (Exception ex)
                        {
                            this.mylog.LogMessage("GolireBd::Import:GolireCategorii" + ex.ToString());
                        }
                    }
                    if (this.check_gestiuni.Checked)
                    {
                        try
                        {
                            // Removes the same root rows that FillGest listed. The combo is not
                            // refilled, so it keeps showing the names loaded when the form opened.
                            this.clear_query = "DELETE FROM GRUP_PRODUSE WHERE PARENT = 0";
                            this.dbcmd = this.vfdbcon.CreateCommand();
                            this.eventlist.Items.Add("GESTIUNI table cleared");
                            this.dbcmd.CommandText = this.clear_query;
                            this.dbcmd.ExecuteNonQuery();
                            this.dbcmd.Dispose();
                        }
                        catch (Exception ex)
                        {
                            this.mylog.LogMessage("GolireBd::Import:GolireGESTIUNI" + ex.ToString());
                        }
                    }
                    if (this.check_golire_tva.Checked)
                    {
                        try
                        {
                            // The whole TVA table is emptied. Like the series, client, recipe and
                            // hotel steps, this one ignores the cutoff entirely.
                            this.clear_query = "DELETE FROM TVA";
                            this.dbcmd = this.vfdbcon.CreateCommand();
                            this.eventlist.Items.Add("TVA table cleared");
                            this.dbcmd.CommandText = this.clear_query;
                            this.dbcmd.ExecuteNonQuery();
                            this.dbcmd.Dispose();
                        }
                        catch (Exception ex)
                        {
                            this.mylog.LogMessage("GolireBd::Import:GolireTva" + ex.ToString());
                        }
                    }
                    if (this.check_serii.Checked)
                    {
                        try
                        {
                            // Ticking this box also forces the avize, proforme, facturi and
                            // incasari boxes on through check_serii_CheckedChanged. All of those
                            // steps therefore run in the same click.
                            this.clear_query = "DELETE FROM SERII_FACT";
                            this.dbcmd = this.vfdbcon.CreateCommand();
                            this.eventlist.Items.Add("SERII_FACT table cleared");
                            this.dbcmd.CommandText = this.clear_query;
                            this.dbcmd.ExecuteNonQuery();
                            this.dbcmd.Dispose();
                        }
                        catch (Exception ex)
                        {
                            this.mylog.LogMessage("GolireBd::Import:SERII_FACT" + ex.ToString());
                        }
                    }
                    if (this.check_clienti.Checked)
                    {
                        try
                        {
                            // Empties DISTRIBUITORI completely, whatever the cutoff.
                            this.clear_query = "DELETE FROM DISTRIBUITORI";
                            this.dbcmd = this.vfdbcon.CreateCommand();
                            this.eventlist.Items.Add("CLIENTI table cleared");
                            this.dbcmd.CommandText = this.clear_query;
                            this.dbcmd.ExecuteNonQuery();
                            this.dbcmd.Dispose();
                        }
                        catch (Exception ex)
                        {
                            this.mylog.LogMessage("GolireBd::Import:GolireClienti" + ex.ToString());
                        }
                    }
                    if (this.check_golire_prod.Checked)
                    {
                        try
                        {
                            // PRODUSE, the prod_img folder and METRO_CODES are handled inside one
                            // try. If the PRODUSE delete throws, the folder and METRO_CODES are
                            // left as they are.
                            this.clear_query = "DELETE FROM PRODUSE";
                            this.dbcmd = this.vfdbcon.CreateCommand();
                            this.eventlist.Items.Add("PRODUCT table cleared");
                            this.dbcmd.CommandText = this.clear_query;
                            this.dbcmd.ExecuteNonQuery();
                            this.dbcmd.Dispose();
                            if (Directory.Exists(this.vfu.root_path + "/prod_img"))
                            {
                                Directory.Delete(this.vfu.root_path + "/prod_img", true);
                            }
                            // METRO_CODES is emptied only after the products delete and the folder
                            // removal have both succeeded.
                            this.clear_query = "DELETE FROM METRO_CODES";
                            this.dbcmd = this.vfdbcon.CreateCommand();
                            this.eventlist.Items.Add("METRO(prod) table cleared");
                            this.dbcmd.CommandText = this.clear_query;
                            this.dbcmd.ExecuteNonQuery();
                            this.dbcmd.Dispose();
                        }
                        catch (Exception ex)
                        {
                            this.mylog.LogMessage("GolireBd::Import:GolireProduse" + ex.ToString());
                        }
                    }
                    // Works in one of two modes. With the duplicate-only box ticked, only repeated
                    // receptions are removed. Otherwise every reception dated before the cutoff
                    // goes, and METRO_FACTURI is emptied. Both modes apply cutoffDate even without
                    // datadel.txt, because cutoffDate always holds a value.
                    if (this.check_facturi_receptionate.Checked)
                    {
                        try
                        {
                            if (this.check_fact_rec_doar_duplicate.Checked)
                            {
                                this.eventlist.Items.Add("RECEPTII MULTIPLE");
                                this.dbcmd = this.vfdbcon.CreateCommand();
                                // Sorting by invoice number, then supplier, then ID puts the rows
                                // of each pair next to each other, with the lowest ID first. The
                                // comparison below relies on that order.
                                this.dbcmd.CommandText = "SELECT ID,NR_FACTURA,FURNIZOR FROM RECEPTIE_FACTURI WHERE DATA_ADD<'" + cutoffDate.ToString(this.vfu.dbdateformat) + "' ORDER BY NR_FACTURA,FURNIZOR,ID";
                                IDataReader reader = this.dbcmd.ExecuteReader();
                                // lastFurnizor and lastFactura hold the invoice/supplier pair of
                                // the last row that was kept.
                                int lastFurnizor = -1;
                                string lastFactura = "";
                                while (reader.Read())
                                {
                                    int receptieId = -1;
                                    if (!reader.IsDBNull(0))
                                    {
                                        receptieId = reader.GetInt32(0);
                                    }
                                    string nrFactura = "";
                                    if (!reader.IsDBNull(1))
                                    {
                                        nrFactura = reader.GetString(1);
                                    }
                                    int furnizor = -1;
                                    if (!reader.IsDBNull(2))
                                    {
                                        furnizor = reader.GetInt32(2);
                                    }
                                    // A row that repeats the kept pair is deleted; a new pair
                                    // becomes the kept one. Example: IDs 7, 9 and 12 all with
                                    // invoice A1 from supplier 3 keep 7 and delete 9 and 12. A
                                    // following A1 row from supplier 4 is then kept and becomes
                                    // the new reference.
                                    if (lastFactura == nrFactura && lastFurnizor == furnizor)
                                    {
                                        IDbCommand deleteCmd = this.vfdbcon.CreateCommand();
                                        // Each duplicate is deleted with its own command, on the
                                        // same connection, while the reader is still open.
                                        deleteCmd.CommandText = "DELETE FROM RECEPTIE_FACTURI WHERE ID=" + receptieId;
                                        deleteCmd.ExecuteNonQuery();
                                        this.eventlist.Items.Add(string.Concat(new object[]
                                        {
                                            "CLEARED:",
                                            receptieId,
                                            " (FACT:",
                                            nrFactura,
                                            ")"
                                        }));
                                        deleteCmd.Dispose();
                                    }
                                    else
                                    {
                                        lastFurnizor = furnizor;
                                        lastFactura = nrFactura;
                                    }
                                }
                                reader.Close();
                                reader.Dispose();
                            }
                            else
                            {
                                // In full mode, only receptions with DATA_ADD before the cutoff
                                // are deleted.
                                this.clear_query = "DELETE FROM RECEPTIE_FACTURI WHERE DATA_ADD<'" + cutoffDate.ToString(this.vfu.dbdateformat) + "'";
                                this.dbcmd = this.vfdbcon.CreateCommand();
                                this.eventlist.Items.Add("RECEPTIE FACTURI table cleared");
                                this.dbcmd.CommandText = this.clear_query;
                                this.dbcmd.ExecuteNonQuery();
                                this.dbcmd.Dispose();
                                // METRO_FACTURI has no date filter here, so it is emptied
                                // completely even when datadel.txt set a cutoff.
                                this.clear_query = "DELETE FROM METRO_FACTURI;";
                                this.dbcmd = this.vfdbcon.CreateCommand();
                                this.dbcmd.CommandText = this.clear_query;
                                this.dbcmd.ExecuteNonQuery();
                                this.dbcmd.Dispose();
                            }
                        }
                        catch (Exception ex)
                        {
                            this.mylog.LogMessage("GolireBd::Import:GolireTva" + ex.ToString());
                        }
                    }
                    // This step sets the header/detail pattern that several later steps repeat.
                    // With a cutoff, the IDs of old RECEPTIE rows are read, and each header is
                    // deleted followed by its RECEPTIE_PROD lines, matched on REC_ID. Without a
                    // cutoff, both tables are emptied whole.
                    if (this.check_nir.Checked)
                    {
                        try
                        {
                            if (hasCutoffDate)
                            {
                                this.dbcmd = this.vfdbcon.CreateCommand();
                                // Only the cutoff path gets here, so the date always comes from
                                // datadel.txt, never from the default.
                                this.dbcmd.CommandText = "SELECT ID FROM RECEPTIE WHERE DATA_ADD<'" + cutoffDate.ToString(this.vfu.dbdateformat) + "' ORDER BY ID";
                                IDataReader reader = this.dbcmd.ExecuteReader();
                                while (reader.Read())
                                {
                                    // A null ID becomes -1, and the two deletes then target ID -1
                                    // and REC_ID -1.
                                    int recId = -1;
                                    if (!reader.IsDBNull(0))
                                    {
                                        recId = reader.GetInt32(0);
                                    }

                                    // The header is deleted before its detail lines. If the detail
                                    // delete throws, the header is already gone, and the catch
                                    // ends the whole step, leaving the rest of the IDs alone.
                                    this.clear_query = "DELETE FROM RECEPTIE WHERE ID=" + recId;
                                    FbCommand deleteCmd = this.vfdbcon.CreateCommand();
                                    this.eventlist.Items.Add("STERGERE RECEPTIA " + recId);
                                    deleteCmd.CommandText = this.clear_query;
                                    deleteCmd.ExecuteNonQuery();
                                    deleteCmd.Dispose();
                                    this.clear_query = "DELETE FROM RECEPTIE_PROD WHERE REC_ID=" + recId;
                                    FbCommand deleteProdCmd = this.vfdbcon.CreateCommand();
                                    deleteProdCmd.CommandText = this.clear_query;
                                    deleteProdCmd.ExecuteNonQuery();
                                    deleteProdCmd.Dispose();
                                }
                                reader.Close();
                                reader.Dispose();
                                // The SELECT command in dbcmd is disposed only after its reader
                                // has been closed.
                                this.dbcmd.Dispose();
                            }
                            else
                            {
                                // Without a cutoff, the header table is emptied first and the
                                // detail table after it.
                                this.clear_query = "DELETE FROM RECEPTIE;";
                                FbCommand deleteCmd = this.vfdbcon.CreateCommand();
                                this.eventlist.Items.Add("STERGERE RECEPTII.. ");
                                deleteCmd.CommandText = this.clear_query;
                                deleteCmd.ExecuteNonQuery();
                                deleteCmd.Dispose();
                                this.clear_query = "DELETE FROM RECEPTIE_PROD;";
                                FbCommand deleteProdCmd = this.vfdbcon.CreateCommand();
                                deleteProdCmd.CommandText = this.clear_query;
                                deleteProdCmd.ExecuteNonQuery();
                                deleteProdCmd.Dispose();
                            }
                        }
                        catch (Exception ex)
                        {
                            this.mylog.LogMessage("GolireBd::Import:Golirenir" + ex.ToString());
                        }
                    }
                    // Same header/detail pattern on BON_CONSUM and BON_CONSUM_PROD. Rows are
                    // filtered on DATA_EMITERII, and detail lines are matched on BON_ID.
                    if (this.check_bc.Checked)
                    {
                        try
                        {
                            if (hasCutoffDate)
                            {
                                this.dbcmd = this.vfdbcon.CreateCommand();
                                // This step compares DATA_EMITERII, where receptions compare
                                // DATA_ADD; each table uses its own date column.
                                this.dbcmd.CommandText = "SELECT ID FROM BON_CONSUM WHERE DATA_EMITERII<'" + cutoffDate.ToString(this.vfu.dbdateformat) + "' ORDER BY ID";
                                IDataReader reader = this.dbcmd.ExecuteReader();
                                while (reader.Read())
                                {
                                    int bonId = -1;
                                    if (!reader.IsDBNull(0))
                                    {
                                        bonId = reader.GetInt32(0);
                                    }

                                    this.clear_query = "DELETE FROM BON_CONSUM WHERE ID=" + bonId;
                                    FbCommand deleteCmd = this.vfdbcon.CreateCommand();
                                    this.eventlist.Items.Add("STERGERE BON CONSUM " + bonId);
                                    deleteCmd.CommandText = this.clear_query;
                                    deleteCmd.ExecuteNonQuery();
                                    deleteCmd.Dispose();
                                    this.clear_query = "DELETE FROM BON_CONSUM_PROD WHERE BON_ID=" + bonId;
                                    FbCommand deleteProdCmd = this.vfdbcon.CreateCommand();
                                    deleteProdCmd.CommandText = this.clear_query;
                                    deleteProdCmd.ExecuteNonQuery();
                                    deleteProdCmd.Dispose();
                                }
                                reader.Close();
                                reader.Dispose();
                                this.dbcmd.Dispose();
                            }
                            else
                            {
                                this.clear_query = "DELETE FROM BON_CONSUM";
                                FbCommand deleteCmd = this.vfdbcon.CreateCommand();
                                this.eventlist.Items.Add("STERGERE BON CONSUM... ");
                                deleteCmd.CommandText = this.clear_query;
                                deleteCmd.ExecuteNonQuery();
                                deleteCmd.Dispose();
                                this.clear_query = "DELETE FROM BON_CONSUM_PROD";
                                FbCommand deleteProdCmd = this.vfdbcon.CreateCommand();
                                deleteProdCmd.CommandText = this.clear_query;
                                deleteProdCmd.ExecuteNonQuery();
                                deleteProdCmd.Dispose();
                            }
                        }
                        catch (Exception ex)
                        {
                            this.mylog.LogMessage("GolireBd::Import:GolireBC" + ex.ToString());
                        }
                    }
                    // Always filtered by INS_DATE, against either the file's cutoff or the
                    // default. The two report tables are cleared in sequence, so if the first
                    // delete throws, the second is skipped.
                    if (this.check_rapgest.Checked)
                    {
                        try
                        {
                            this.clear_query = "DELETE FROM RAP_GEST_DATA WHERE INS_DATE<'" + cutoffDate.ToString(this.vfu.dbdateformat) + "'";
                            this.dbcmd = this.vfdbcon.CreateCommand();
                            this.eventlist.Items.Add("RAP_GEST_DATA table cleared");
                            this.dbcmd.CommandText = this.clear_query;
                            this.dbcmd.ExecuteNonQuery();
                            this.dbcmd.Dispose();
                            this.clear_query = "DELETE FROM RAP_GEST_ZI WHERE INS_DATE<'" + cutoffDate.ToString(this.vfu.dbdateformat) + "'";
                            this.dbcmd = this.vfdbcon.CreateCommand();
                            this.eventlist.Items.Add("RAP_GEST_ZI table cleared");
                            this.dbcmd.CommandText = this.clear_query;
                            this.dbcmd.ExecuteNonQuery();
                            this.dbcmd.Dispose();
                        }
                        catch (Exception ex)
                        {
                            this.mylog.LogMessage("GolireBd::Import:GolireRapgest" + ex.ToString());
                        }
                    }
                    // Same header/detail pattern on AVIZE and AVIZE_PROD. Detail lines are matched
                    // on AVIZ_ID, and headers are filtered on DATA_EMITERII.
                    if (this.check_aviz.Checked)
                    {
                        try
                        {
                            if (hasCutoffDate)
                            {
                                this.dbcmd = this.vfdbcon.CreateCommand();
                                this.dbcmd.CommandText = "SELECT ID FROM AVIZE WHERE DATA_EMITERII<'" + cutoffDate.ToString(this.vfu.dbdateformat) + "' ORDER BY ID";
                                IDataReader reader = this.dbcmd.ExecuteReader();
                                while (reader.Read())
                                {
                                    int avizId = -1;
                                    if (!reader.IsDBNull(0))
                                    {
                                        avizId = reader.GetInt32(0);
                                    }

                                    this.clear_query = "DELETE FROM AVIZE WHERE ID=" + avizId;
                                    FbCommand deleteCmd = this.vfdbcon.CreateCommand();
                                    this.eventlist.Items.Add("STERGERE AVIZ " + avizId);
                                    deleteCmd.CommandText = this.clear_query;
                                    deleteCmd.ExecuteNonQuery();
                                    deleteCmd.Dispose();
                                    this.clear_query = "DELETE FROM AVIZE_PROD WHERE AVIZ_ID=" + avizId;
                                    FbCommand deleteProdCmd = this.vfdbcon.CreateCommand();
                                    deleteProdCmd.CommandText = this.clear_query;
                                    deleteProdCmd.ExecuteNonQuery();
                                    deleteProdCmd.Dispose();
                                }
                                reader.Close();
                                reader.Dispose();
                                this.dbcmd.Dispose();
                            }
                            else
                            {
                                this.clear_query = "DELETE FROM AVIZE";
                                FbCommand deleteCmd = this.vfdbcon.CreateCommand();
                                this.eventlist.Items.Add("STERGERE AVIZE... ");
                                deleteCmd.CommandText = this.clear_query;
                                deleteCmd.ExecuteNonQuery();
                                deleteCmd.Dispose();
                                this.clear_query = "DELETE FROM AVIZE_PROD";
                                FbCommand deleteProdCmd = this.vfdbcon.CreateCommand();
                                deleteProdCmd.CommandText = this.clear_query;
                                deleteProdCmd.ExecuteNonQuery();
                                deleteProdCmd.Dispose();
                            }
                        }
                        catch (Exception ex)
                        {
                            this.mylog.LogMessage("GolireBd::Import:GolireAVIZE" + ex.ToString());
                        }
                    }
                    // Same header/detail pattern on PROFORME and PROFORME_PROD. Detail lines are
                    // matched on PROF_ID, and headers are filtered on DATA_EMITERII.
                    if (this.check_prof.Checked)
                    {
                        try
                        {
                            if (hasCutoffDate)
                            {
                                this.dbcmd = this.vfdbcon.CreateCommand();
                                this.dbcmd.CommandText = "SELECT ID FROM PROFORME WHERE DATA_EMITERII<'" + cutoffDate.ToString(this.vfu.dbdateformat) + "' ORDER BY ID";
                                IDataReader reader = this.dbcmd.ExecuteReader();
                                while (reader.Read())
                                {
                                    int profId = -1;
                                    if (!reader.IsDBNull(0))
                                    {
                                        profId = reader.GetInt32(0);
                                    }

                                    this.clear_query = "DELETE FROM PROFORME WHERE ID=" + profId;
                                    FbCommand deleteCmd = this.vfdbcon.CreateCommand();
                                    this.eventlist.Items.Add("STERGERE PROFORMA " + profId);
                                    deleteCmd.CommandText = this.clear_query;
                                    deleteCmd.ExecuteNonQuery();
                                    deleteCmd.Dispose();
                                    this.clear_query = "DELETE FROM PROFORME_PROD WHERE PROF_ID=" + profId;
                                    FbCommand deleteProdCmd = this.vfdbcon.CreateCommand();
                                    deleteProdCmd.CommandText = this.clear_query;
                                    deleteProdCmd.ExecuteNonQuery();
                                    deleteProdCmd.Dispose();
                                }
                                reader.Close();
                                reader.Dispose();
                                this.dbcmd.Dispose();
                            }
                            else
                            {
                                // Here the command is created before clear_query is set. The order
                                // has no effect, because CommandText is taken from clear_query
                                // just after.
                                FbCommand deleteCmd = this.vfdbcon.CreateCommand();
                                this.clear_query = "DELETE FROM PROFORME";
                                this.eventlist.Items.Add("STERGERE PROFORME... ");
                                deleteCmd.CommandText = this.clear_query;
                                deleteCmd.ExecuteNonQuery();
                                deleteCmd.Dispose();
                                this.clear_query = "DELETE FROM PROFORME_PROD";
                                FbCommand deleteProdCmd = this.vfdbcon.CreateCommand();
                                deleteProdCmd.CommandText = this.clear_query;
                                deleteProdCmd.ExecuteNonQuery();
                                deleteProdCmd.Dispose();
                            }
                        }
                        catch (Exception ex)
                        {
                            this.mylog.LogMessage("GolireBd::Import:GolirePROFORME" + ex.ToString());
                        }
                    }

                    // Same header/detail pattern on FACTURI and FACTURI_PROD. Detail lines are
                    // matched on FACT_ID, and headers are filtered on DATA_EMITERII.
                    if (this.check_fact.Checked)
                    {
                        try
                        {
                            if (hasCutoffDate)
                            {
                                this.dbcmd = this.vfdbcon.CreateCommand();
                                this.dbcmd.CommandText = "SELECT ID FROM FACTURI WHERE DATA_EMITERII<'" + cutoffDate.ToString(this.vfu.dbdateformat) + "' ORDER BY ID";
                                IDataReader reader = this.dbcmd.ExecuteReader();
                                while (reader.Read())
                                {
                                    int factId = -1;
                                    if (!reader.IsDBNull(0))
                                    {
                                        factId = reader.GetInt32(0);
                                    }

                                    this.clear_query = "DELETE FROM FACTURI WHERE ID=" + factId;
                                    FbCommand deleteCmd = this.vfdbcon.CreateCommand();
                                    this.eventlist.Items.Add("STERGERE FACTURA " + factId);
                                    deleteCmd.CommandText = this.clear_query;
                                    deleteCmd.ExecuteNonQuery();
                                    deleteCmd.Dispose();
                                    this.clear_query = "DELETE FROM FACTURI_PROD WHERE FACT_ID=" + factId;
                                    FbCommand deleteProdCmd = this.vfdbcon.CreateCommand();
                                    deleteProdCmd.CommandText = this.clear_query;
                                    deleteProdCmd.ExecuteNonQuery();
                                    deleteProdCmd.Dispose();
                                }
                                reader.Close();
                                reader.Dispose();
                                this.dbcmd.Dispose();
                            }
                            else
                            {
                                this.clear_query = "DELETE FROM FACTURI";
                                FbCommand deleteCmd = this.vfdbcon.CreateCommand();
                                this.eventlist.Items.Add("STERGERE FACTURI...");
                                deleteCmd.CommandText = this.clear_query;
                                deleteCmd.ExecuteNonQuery();
                                deleteCmd.Dispose();
                                this.clear_query = "DELETE FROM FACTURI_PROD";
                                FbCommand deleteProdCmd = this.vfdbcon.CreateCommand();
                                deleteProdCmd.CommandText = this.clear_query;
                                deleteProdCmd.ExecuteNonQuery();
                                deleteProdCmd.Dispose();
                            }
                        }
                        catch (Exception ex)
                        {
                            this.mylog.LogMessage("GolireBd::Import:GolireFACTURI" + ex.ToString());
                        }
                    }
                    // Always filtered on DATA_INC against the cutoff. Without datadel.txt, the
                    // default one day ahead applies.
                    if (this.check_incasari.Checked)
                    {
                        try
                        {
                            this.clear_query = "DELETE FROM INCASARI WHERE DATA_INC<'" + cutoffDate.ToString(this.vfu.dbdateformat) + "'";
                            this.dbcmd = this.vfdbcon.CreateCommand();
                            this.eventlist.Items.Add("INCASARI table cleared");
                            this.dbcmd.CommandText = this.clear_query;
                            this.dbcmd.ExecuteNonQuery();
                            this.dbcmd.Dispose();
                        }
                        catch (Exception ex)
                        {
                            this.mylog.LogMessage("GolireBd::Import:GolireIncasari" + ex.ToString());
                        }
                    }
                    if (this.check_plati.Checked)
                    {
                        try
                        {
                            // PLATI is filtered on a column that is also named DATA_INC, with the
                            // same cutoff rule as incasari.
                            this.clear_query = "DELETE FROM PLATI WHERE DATA_INC<'" + cutoffDate.ToString(this.vfu.dbdateformat) + "'";
                            this.dbcmd = this.vfdbcon.CreateCommand();
                            this.eventlist.Items.Add("PLATI table cleared");
                            this.dbcmd.CommandText = this.clear_query;
                            this.dbcmd.ExecuteNonQuery();
                            this.dbcmd.Dispose();
                        }
                        catch (Exception ex)
                        {
                            this.mylog.LogMessage("GolireBd::Import:GolirePLATI" + ex.ToString());
                        }
                    }
                    // Empties BAR_MESE completely; no date filter applies.
                    if (this.check_mese.Checked)
                    {
                        try
                        {
                            this.clear_query = "DELETE FROM BAR_MESE";
                            this.dbcmd = this.vfdbcon.CreateCommand();
                            this.eventlist.Items.Add("MESE table cleared");
                            this.dbcmd.CommandText = this.clear_query;
                            this.dbcmd.ExecuteNonQuery();
                            this.dbcmd.Dispose();
                        }
                        catch (Exception ex)
                        {
                            this.mylog.LogMessage("GolireBd::Import:GolireMESE" + ex.ToString());
                        }
                    }
                    // Same header/detail pattern on BON_FISCAL and BON_FISCAL_PROD, matched on
                    // BON_ID. The no-cutoff branch also empties METRO_RAPOARTE, which the cutoff
                    // branch leaves untouched.
                    if (this.check_bf.Checked)
                    {
                        try
                        {
                            if (hasCutoffDate)
                            {
                                this.dbcmd = this.vfdbcon.CreateCommand();
                                this.dbcmd.CommandText = "SELECT ID FROM BON_FISCAL WHERE DATA_ADD<'" + cutoffDate.ToString(this.vfu.dbdateformat) + "' ORDER BY ID";
                                IDataReader reader = this.dbcmd.ExecuteReader();
                                while (reader.Read())
                                {
                                    int bonId = -1;
                                    if (!reader.IsDBNull(0))
                                    {
                                        bonId = reader.GetInt32(0);
                                    }

                                    FbCommand deleteCmd = this.vfdbcon.CreateCommand();
                                    deleteCmd.CommandText = "DELETE FROM BON_FISCAL WHERE ID=" + bonId;
                                    deleteCmd.ExecuteNonQuery();
                                    deleteCmd.Dispose();
                                    FbCommand deleteProdCmd = this.vfdbcon.CreateCommand();
                                    deleteProdCmd.CommandText = "DELETE FROM BON_FISCAL_PROD WHERE BON_ID=" + bonId;
                                    deleteProdCmd.ExecuteNonQuery();
                                    deleteProdCmd.Dispose();
                                    // Unlike most steps, the list line is added after both
                                    // deletes. It therefore names only receipts whose deletes have
                                    // already run.
                                    this.eventlist.Items.Add("STERGERE BF: " + bonId);
                                }
                                reader.Close();
                                reader.Dispose();
                                this.dbcmd.Dispose();
                            }
                            else
                            {
                                FbCommand deleteCmd = this.vfdbcon.CreateCommand();
                                deleteCmd.CommandText = "DELETE FROM BON_FISCAL";
                                deleteCmd.ExecuteNonQuery();
                                deleteCmd.Dispose();
                                FbCommand deleteProdCmd = this.vfdbcon.CreateCommand();
                                deleteProdCmd.CommandText = "DELETE FROM BON_FISCAL_PROD";
                                deleteProdCmd.ExecuteNonQuery();
                                deleteProdCmd.Dispose();
                                FbCommand deleteRapoarteCmd = this.vfdbcon.CreateCommand();
                                deleteRapoarteCmd.CommandText = "DELETE FROM METRO_RAPOARTE";
                                deleteRapoarteCmd.ExecuteNonQuery();
                                deleteRapoarteCmd.Dispose();
                                this.eventlist.Items.Add("STERGERE BF...OK");
                            }
                        }
                        catch (Exception ex)
                        {
                            this.mylog.LogMessage("GolireBd::Import:GolireBF" + ex.ToString());
                        }
                        // The update_ff_2 and update_ff_4 files are deleted outside this step's
                        // try, so they go even when the database part failed. An error while
                        // deleting them is caught only by the outer catch, which skips every later
                        // step and keeps datadel.txt.
                        string ff2Path = this.vfu.root_path + "/update_ff_2.log";
                        if (File.Exists(ff2Path))
                        {
                            File.Delete(ff2Path);
                        }
                        string ff4Path = this.vfu.root_path + "/update_ff_4.log";
                        if (File.Exists(ff4Path))
                        {
                            File.Delete(ff4Path);
                        }
                    }
                    // Same header/detail pattern on COMENZI and COMENZI_PROD, matched on
                    // COMANDA_ID. While Golire Z is ticked, this box is forced on and locked, so
                    // the two steps always run together.
                    if (this.check_comenzi.Checked)
                    {
                        try
                        {
                            if (hasCutoffDate)
                            {
                                this.dbcmd = this.vfdbcon.CreateCommand();
                                this.dbcmd.CommandText = "SELECT ID FROM COMENZI WHERE DATA_ADD<'" + cutoffDate.ToString(this.vfu.dbdateformat) + "' ORDER BY ID";
                                IDataReader reader = this.dbcmd.ExecuteReader();
                                while (reader.Read())
                                {
                                    int comandaId = -1;
                                    if (!reader.IsDBNull(0))
                                    {
                                        comandaId = reader.GetInt32(0);
                                    }

                                    this.clear_query = "DELETE FROM COMENZI WHERE ID=" + comandaId;
                                    FbCommand deleteCmd = this.vfdbcon.CreateCommand();
                                    this.eventlist.Items.Add("STERGERE COMANDA " + comandaId);
                                    deleteCmd.CommandText = this.clear_query;
                                    deleteCmd.ExecuteNonQuery();
                                    deleteCmd.Dispose();
                                    this.clear_query = "DELETE FROM COMENZI_PROD WHERE COMANDA_ID=" + comandaId;
                                    FbCommand deleteProdCmd = this.vfdbcon.CreateCommand();
                                    deleteProdCmd.CommandText = this.clear_query;
                                    deleteProdCmd.ExecuteNonQuery();
                                    deleteProdCmd.Dispose();
                                }
                                reader.Close();
                                reader.Dispose();
                                this.dbcmd.Dispose();
                            }
                            else
                            {
                                this.clear_query = "DELETE FROM COMENZI";
                                FbCommand deleteCmd = this.vfdbcon.CreateCommand();
                                this.eventlist.Items.Add("STERGERE COMENZI... ");
                                deleteCmd.CommandText = this.clear_query;
                                deleteCmd.ExecuteNonQuery();
                                deleteCmd.Dispose();
                                this.clear_query = "DELETE FROM COMENZI_PROD";
                                FbCommand deleteProdCmd = this.vfdbcon.CreateCommand();
                                deleteProdCmd.CommandText = this.clear_query;
                                deleteProdCmd.ExecuteNonQuery();
                                deleteProdCmd.Dispose();
                            }
                            // update_ff_1 and update_ff_3 are deleted inside the try. They are
                            // removed only after the table deletes have succeeded.
                            string ff1Path = this.vfu.root_path + "/update_ff_1.log";
                            if (File.Exists(ff1Path))
                            {
                                File.Delete(ff1Path);
                            }
                            string ff3Path = this.vfu.root_path + "/update_ff_3.log";
                            if (File.Exists(ff3Path))
                            {
                                File.Delete(ff3Path);
                            }
                        }
                        catch (Exception ex)
                        {
                            this.mylog.LogMessage("GolireBd::Import:GolireComenzi" + ex.ToString());
                        }
                    }
                    // Same header/detail pattern on SELFORDER and SELFORDER_PROD, matched on
                    // ORDER_ID.
                    if (this.check_self.Checked)
                    {
                        try
                        {
                            if (hasCutoffDate)
                            {
                                this.dbcmd = this.vfdbcon.CreateCommand();
                                this.dbcmd.CommandText = "SELECT ID FROM SELFORDER WHERE DATA_ADD<'" + cutoffDate.ToString(this.vfu.dbdateformat) + "' ORDER BY ID";
                                IDataReader reader = this.dbcmd.ExecuteReader();
                                while (reader.Read())
                                {
                                    int orderId = -1;
                                    if (!reader.IsDBNull(0))
                                    {
                                        orderId = reader.GetInt32(0);
                                    }

                                    this.clear_query = "DELETE FROM SELFORDER WHERE ID=" + orderId;
                                    FbCommand deleteCmd = this.vfdbcon.CreateCommand();
                                    this.eventlist.Items.Add("STERGERE COMANDA SO " + orderId);
                                    deleteCmd.CommandText = this.clear_query;
                                    deleteCmd.ExecuteNonQuery();
                                    deleteCmd.Dispose();
                                    this.clear_query = "DELETE FROM SELFORDER_PROD WHERE ORDER_ID=" + orderId;
                                    FbCommand deleteProdCmd = this.vfdbcon.CreateCommand();
                                    deleteProdCmd.CommandText = this.clear_query;
                                    deleteProdCmd.ExecuteNonQuery();
                                    deleteProdCmd.Dispose();
                                }
                                reader.Close();
                                reader.Dispose();
                                this.dbcmd.Dispose();
                            }
                            else
                            {
                                this.clear_query = "DELETE FROM SELFORDER";
                                FbCommand deleteCmd = this.vfdbcon.CreateCommand();
                                this.eventlist.Items.Add("STERGERE COMENZI SELFORDER... ");
                                deleteCmd.CommandText = this.clear_query;
                                deleteCmd.ExecuteNonQuery();
                                deleteCmd.Dispose();
                                this.clear_query = "DELETE FROM SELFORDER_PROD";
                                FbCommand deleteProdCmd = this.vfdbcon.CreateCommand();
                                deleteProdCmd.CommandText = this.clear_query;
                                deleteProdCmd.ExecuteNonQuery();
                                deleteProdCmd.Dispose();
                            }
                            // The update_so_ files are removed inside the try, only after both
                            // table deletes have succeeded.
                            string so1Path = this.vfu.root_path + "/update_so_1.log";
                            if (File.Exists(so1Path))
                            {
                                File.Delete(so1Path);
                            }
                            string so2Path = this.vfu.root_path + "/update_so_2.log";
                            if (File.Exists(so2Path))
                            {
                                File.Delete(so2Path);
                            }
                        }
                        catch (Exception ex)
                        {
                            this.mylog.LogMessage("GolireBd::Import:GolireComenzi" + ex.ToString());
                        }
                    }
                    // Resets stock in three parts. STOC becomes 0 on every PRODUSE row, whichever
                    // gestiune is chosen. MODIFICARI_STOC rows before the cutoff are deleted. Then
                    // STOC and FISA_MAGAZIE are cleared either for all gestiuni or for the one
                    // picked in combo_gest.
                    if (this.check_reset_stoc.Checked)
                    {
                        try
                        {
                            // This runs after the products step. If that step already emptied
                            // PRODUSE, this update touches no rows.
                            this.clear_query = "UPDATE PRODUSE SET STOC=0";
                            this.dbcmd = this.vfdbcon.CreateCommand();
                            this.dbcmd.CommandText = this.clear_query;
                            this.dbcmd.ExecuteNonQuery();
                            this.dbcmd.Dispose();
                            this.eventlist.Items.Add("RESET :: STOC");
                            this.clear_query = "DELETE FROM MODIFICARI_STOC WHERE DATA_MODIF<'" + cutoffDate.ToString(this.vfu.dbdateformat) + "'";
                            this.dbcmd = this.vfdbcon.CreateCommand();
                            this.dbcmd.CommandText = this.clear_query;
                            this.dbcmd.ExecuteNonQuery();
                            this.dbcmd.Dispose();
                            this.eventlist.Items.Add("RESET :: STOC :: STERGERE EVENIMENTE STOC");
                            // Index 0 is the all-gestiuni entry that FillGest always puts first.
                            if (this.combo_gest.SelectedIndex == 0)
                            {
                                // STOC is emptied with no date filter. The FISA_MAGAZIE delete
                                // that follows keeps rows dated on or after the cutoff.
                                this.clear_query = "DELETE FROM STOC";
                                this.dbcmd = this.vfdbcon.CreateCommand();
                                this.dbcmd.CommandText = this.clear_query;
                                this.dbcmd.ExecuteNonQuery();
                                this.dbcmd.Dispose();
                                this.eventlist.Items.Add("RESET :: STOC :: STERGERE STOC pe GESTIUNI (TOATE)");
                                this.clear_query = "DELETE FROM FISA_MAGAZIE WHERE DATA_ADD<'" + cutoffDate.ToString(this.vfu.dbdateformat) + "'";
                                this.dbcmd = this.vfdbcon.CreateCommand();
                                this.dbcmd.CommandText = this.clear_query;
                                this.dbcmd.ExecuteNonQuery();
                                this.dbcmd.Dispose();
                                this.eventlist.Items.Add("RESET :: STOC :: STERGERE FISA MAGAZIE (TOATE)");
                            }
                            else
                            {
                                // The displayed name is turned back into an id through
                                // vfu.GetIdCategorie. That id then filters STOC by GESTIUNE_ID and
                                // FISA_MAGAZIE by GEST_ID.
                                string gestiune = this.combo_gest.SelectedItem.ToString();
                                int idCategorie = this.vfu.GetIdCategorie(gestiune, true);
                                this.clear_query = "DELETE FROM STOC WHERE GESTIUNE_ID=" + idCategorie;
                                this.dbcmd = this.vfdbcon.CreateCommand();
                                this.dbcmd.CommandText = this.clear_query;
                                this.dbcmd.ExecuteNonQuery();
                                this.dbcmd.Dispose();
                                this.eventlist.Items.Add("RESET :: STOC :: STERGERE STOC pe GESTIUNEA " + gestiune);
                                // In the single-gestiune case, the gestiune id and the cutoff are
                                // combined into one condition on FISA_MAGAZIE.
                                this.clear_query = string.Concat(new object[]
                                {
                                    "DELETE FROM FISA_MAGAZIE WHERE GEST_ID=",
                                    idCategorie,
                                    " AND DATA_ADD<'",
                                    cutoffDate.ToString(this.vfu.dbdateformat),
                                    "'"
                                });
                                this.dbcmd = this.vfdbcon.CreateCommand();
                                this.dbcmd.CommandText = this.clear_query;
                                this.dbcmd.ExecuteNonQuery();
                                this.dbcmd.Dispose();
                                this.eventlist.Items.Add("RESET :: STOC :: STERGERE FISA MAGAZIE (GESTIUNEA " + gestiune + ")");
                            }
                        }
                        catch (Exception ex)
                        {
                            this.mylog.LogMessage("GolireBd::RESET STOC" + ex.ToString());
                        }
                    }
                    if (this.check_golire_retete.Checked)
                    {
                        try
                        {
                            // Empties RETETE completely, whatever the cutoff.
                            this.clear_query = "DELETE FROM RETETE";
                            this.dbcmd = this.vfdbcon.CreateCommand();
                            this.dbcmd.CommandText = this.clear_query;
                            this.dbcmd.ExecuteNonQuery();
                            this.dbcmd.Dispose();
                            this.eventlist.Items.Add("GOLIRE :: RETETE");
                        }
                        catch (Exception ex)
                        {
                            this.mylog.LogMessage("GolireBd::RESET RETETE" + ex.ToString());
                        }
                    }
                    if (this.check_del_barcodes.Checked)
                    {
                        try
                        {
                            // Clears the PRODIMG column to an empty string on every product. The
                            // product rows themselves stay.
                            this.clear_query = "UPDATE PRODUSE SET PRODIMG=''";
                            this.dbcmd = this.vfdbcon.CreateCommand();
                            this.dbcmd.CommandText = this.clear_query;
                            this.dbcmd.ExecuteNonQuery();
                            this.dbcmd.Dispose();
                            this.eventlist.Items.Add("GOLIRE :: BARCODE");
                        }
                        catch (Exception ex)
                        {
                            this.mylog.LogMessage("GolireBd::RESET BARCODE" + ex.ToString());
                        }
                    }
                    if (this.check_operatiuni_deviz.Checked)
                    {
                        try
                        {
                            // Empties OPERATIUNI completely.
                            this.clear_query = "DELETE FROM OPERATIUNI";
                            this.dbcmd = this.vfdbcon.CreateCommand();
                            this.eventlist.Items.Add("OPERATIUNI table cleared");
                            this.dbcmd.CommandText = this.clear_query;
                            this.dbcmd.ExecuteNonQuery();
                            this.dbcmd.Dispose();
                        }
                        catch (Exception ex)
                        {
                            this.mylog.LogMessage("GolireBd::Import:GolireOperatiuni" + ex.ToString());
                        }
                    }
                    // Empties four tables in order, then sets DEVIZ_SER.SERIA_NEXT to 1 so
                    // numbering starts again at 1. A failure part-way leaves the remaining tables
                    // and the counter as they were.
                    if (this.check_devize.Checked)
                    {
                        try
                        {
                            this.clear_query = "DELETE FROM DEVIZE";
                            this.dbcmd = this.vfdbcon.CreateCommand();
                            this.eventlist.Items.Add("DEVIZE table cleared");
                            this.dbcmd.CommandText = this.clear_query;
                            this.dbcmd.ExecuteNonQuery();
                            this.dbcmd.Dispose();
                            this.clear_query = "DELETE FROM DEVIZ_LUCRARI";
                            this.dbcmd = this.vfdbcon.CreateCommand();
                            this.eventlist.Items.Add("DEVIZ LUCRARI table cleared");
                            this.dbcmd.CommandText = this.clear_query;
                            this.dbcmd.ExecuteNonQuery();
                            this.dbcmd.Dispose();
                            this.clear_query = "DELETE FROM DEVIZ_MATERIALE";
                            this.dbcmd = this.vfdbcon.CreateCommand();
                            this.eventlist.Items.Add("DEVIZ MATERIALE table cleared");
                            this.dbcmd.CommandText = this.clear_query;
                            this.dbcmd.ExecuteNonQuery();
                            this.dbcmd.Dispose();
                            this.clear_query = "DELETE FROM DEVIZ_OPERATIUNI";
                            this.dbcmd = this.vfdbcon.CreateCommand();
                            this.eventlist.Items.Add("DEVIZ OPERATIUNI table cleared");
                            this.dbcmd.CommandText = this.clear_query;
                            this.dbcmd.ExecuteNonQuery();
                            this.dbcmd.Dispose();
                            this.clear_query = "UPDATE DEVIZ_SER SET SERIA_NEXT=1";
                            this.dbcmd = this.vfdbcon.CreateCommand();
                            this.eventlist.Items.Add("DEVIZ SET NEXT = Nr. 1");
                            this.dbcmd.CommandText = this.clear_query;
                            this.dbcmd.ExecuteNonQuery();
                            this.dbcmd.Dispose();
                        }
                        catch (Exception ex)
                        {
                            this.mylog.LogMessage("GolireBd::Import:GolireOperatiuni" + ex.ToString());
                        }
                    }
                    // Same header/detail pattern on RAP_Z and RAP_Z_PROD, matched on Z_ID, with
                    // the list line added after each pair of deletes. Both branches then insert a
                    // fresh RAP_Z row.
                    if (this.check_golire_z.Checked)
                    {
                        try
                        {
                            if (hasCutoffDate)
                            {
                                this.dbcmd = this.vfdbcon.CreateCommand();
                                this.dbcmd.CommandText = "SELECT ID FROM RAP_Z WHERE DATA_ADD<'" + cutoffDate.ToString(this.vfu.dbdateformat) + "' ORDER BY ID";
                                IDataReader reader = this.dbcmd.ExecuteReader();
                                while (reader.Read())
                                {
                                    int zId = -1;
                                    if (!reader.IsDBNull(0))
                                    {
                                        zId = reader.GetInt32(0);
                                    }

                                    FbCommand deleteCmd = this.vfdbcon.CreateCommand();
                                    deleteCmd.CommandText = "DELETE FROM RAP_Z WHERE ID=" + zId;
                                    deleteCmd.ExecuteNonQuery();
                                    deleteCmd.Dispose();
                                    FbCommand deleteProdCmd = this.vfdbcon.CreateCommand();
                                    deleteProdCmd.CommandText = "DELETE FROM RAP_Z_PROD WHERE Z_ID=" + zId;
                                    deleteProdCmd.ExecuteNonQuery();
                                    deleteProdCmd.Dispose();
                                    this.eventlist.Items.Add("STERS Z: " + zId);
                                }
                                reader.Close();
                                reader.Dispose();
                                this.dbcmd.Dispose();
                            }
                            else
                            {
                                FbCommand deleteCmd = this.vfdbcon.CreateCommand();
                                deleteCmd.CommandText = "DELETE FROM RAP_Z";
                                deleteCmd.ExecuteNonQuery();
                                deleteCmd.Dispose();
                                FbCommand deleteProdCmd = this.vfdbcon.CreateCommand();
                                deleteProdCmd.CommandText = "DELETE FROM RAP_Z_PROD";
                                deleteProdCmd.ExecuteNonQuery();
                                deleteProdCmd.Dispose();
                                this.eventlist.Items.Add("STERS Z...");
                            }
                            this.dbcmd = this.vfdbcon.CreateCommand();
                            // The inserted row has ID 0, the current moment as DATA_ADD and 0 as
                            // VALOARE_CU_TVA. It uses vfu.dblongdateformat, not the dbdateformat
                            // used for the cutoff. The insert shares the try with the deletes, so
                            // a failed delete skips it.
                            this.dbcmd.CommandText = "INSERT INTO RAP_Z(ID,DATA_ADD,VALOARE_CU_TVA) VALUES(0,'" + DateTime.Now.ToString(this.vfu.dblongdateformat) + "',0)";
                            this.dbcmd.ExecuteNonQuery();
                            this.dbcmd.Dispose();
                        }
                        catch (Exception ex)
                        {
                            this.mylog.LogMessage("GolireBd::Import:Golire z bar" + ex.ToString());
                        }
                    }
                    // Header/detail pattern on PRODUCTIE and PRODUCTIE_PROD, matched on
                    // PRODUCTIE_ID. Here a single command object runs both deletes: its
                    // CommandText is swapped between them and it is disposed once.
                    if (this.check_productie.Checked)
                    {
                        try
                        {
                            if (hasCutoffDate)
                            {
                                this.dbcmd = this.vfdbcon.CreateCommand();
                                this.dbcmd.CommandText = "SELECT ID FROM PRODUCTIE WHERE DATA_ADD<'" + cutoffDate.ToString(this.vfu.dbdateformat) + "' ORDER BY ID";
                                IDataReader reader = this.dbcmd.ExecuteReader();
                                while (reader.Read())
                                {
                                    int productieId = -1;
                                    if (!reader.IsDBNull(0))
                                    {
                                        productieId = reader.GetInt32(0);
                                    }

                                    FbCommand deleteCmd = this.vfdbcon.CreateCommand();
                                    this.eventlist.Items.Add("STERGERE PRODUCTIE " + productieId);
                                    deleteCmd.CommandText = "DELETE FROM PRODUCTIE WHERE ID=" + productieId;
                                    deleteCmd.ExecuteNonQuery();
                                    // Reusing deleteCmd works because ExecuteNonQuery has finished
                                    // before CommandText is replaced.
                                    deleteCmd.CommandText = "DELETE FROM PRODUCTIE_PROD WHERE PRODUCTIE_ID=" + productieId;
                                    deleteCmd.ExecuteNonQuery();
                                    deleteCmd.Dispose();
                                }
                                reader.Close();
                                reader.Dispose();
                                this.dbcmd.Dispose();
                            }
                            else
                            {
                                FbCommand deleteCmd = this.vfdbcon.CreateCommand();
                                this.eventlist.Items.Add("STERGERE PRODUCTIE ");
                                deleteCmd.CommandText = "DELETE FROM PRODUCTIE";
                                deleteCmd.ExecuteNonQuery();
                                deleteCmd.CommandText = "DELETE FROM PRODUCTIE_PROD";
                                deleteCmd.ExecuteNonQuery();
                                deleteCmd.Dispose();
                            }
                        }
                        catch (Exception ex)
                        {
                            this.mylog.LogMessage("GolireBd::Import:Golire PRODUCTIE" + ex.ToString());
                        }
                    }
                    if (this.check_fidelizare.Checked)
                    {
                        try
                        {
                            this.dbcmd = this.vfdbcon.CreateCommand();
                            // Always filtered on DATA_ADD against the cutoff, with or without
                            // datadel.txt.
                            this.dbcmd.CommandText = "DELETE FROM FIDELIZARE WHERE DATA_ADD<'" + cutoffDate.ToString(this.vfu.dbdateformat) + "'";
                            this.dbcmd.ExecuteNonQuery();
                            this.dbcmd.Dispose();
                            this.eventlist.Items.Add("FIDELIZARE table cleared");
                        }
                        catch (Exception ex)
                        {
                            this.mylog.LogMessage("GolireBd::Import:Golire FIDELIZARE" + ex.ToString());
                        }
                    }
                    // Each hotel step empties one whole table, with no cutoff, in its own try. One
                    // failing table does not stop the others.
                    if (this.check_hot_camere.Checked)
                    {
                        try
                        {
                            this.dbcmd = this.vfdbcon.CreateCommand();
                            this.dbcmd.CommandText = "DELETE FROM HOTEL_CAMERE";
                            this.dbcmd.ExecuteNonQuery();
                            this.dbcmd.Dispose();
                            this.eventlist.Items.Add("CAMERE table cleared");
                        }
                        catch (Exception ex)
                        {
                            this.mylog.LogMessage("GolireBd::Import:Golire CAMERE" + ex.ToString());
                        }
                    }
                    if (this.check_hot_cheltueli.Checked)
                    {
                        try
                        {
                            this.dbcmd = this.vfdbcon.CreateCommand();
                            this.dbcmd.CommandText = "DELETE FROM HOTEL_CHELTUELI";
                            this.dbcmd.ExecuteNonQuery();
                            this.dbcmd.Dispose();
                            this.eventlist.Items.Add("CHELTUELI table cleared");
                        }
                        catch (Exception ex)
                        {
                            this.mylog.LogMessage("GolireBd::Import:Golire CHELTUELI" + ex.ToString());
                        }
                    }
                    if (this.check_hot_misc.Checked)
                    {
                        try
                        {
                            this.dbcmd = this.vfdbcon.CreateCommand();
                            this.dbcmd.CommandText = "DELETE FROM HOTEL_MISCARI";
                            this.dbcmd.ExecuteNonQuery();
                            this.dbcmd.Dispose();
                            this.eventlist.Items.Add("HOTEL_MISCARI table cleared");
                        }
                        catch (Exception ex)
                        {
                            this.mylog.LogMessage("GolireBd::Import:Golire MISCARI" + ex.ToString());
                        }
                    }
                    if (this.check_hot_rezervari.Checked)
                    {
                        try
                        {
                            this.dbcmd = this.vfdbcon.CreateCommand();
                            this.dbcmd.CommandText = "DELETE FROM HOTEL_REZERVARI";
                            this.dbcmd.ExecuteNonQuery();
                            this.dbcmd.Dispose();
                            this.eventlist.Items.Add("REZERVARI table cleared");
                        }
                        catch (Exception ex)
                        {
                            this.mylog.LogMessage("GolireBd::Import:Golire REZERVARI" + ex.ToString());
                        }
                    }
                    if (this.check_hot_turisti.Checked)
                    {
                        try
                        {
                            this.dbcmd = this.vfdbcon.CreateCommand();
                            this.dbcmd.CommandText = "DELETE FROM HOTEL_TURISTI";
                            this.dbcmd.ExecuteNonQuery();
                            this.dbcmd.Dispose();
                            this.eventlist.Items.Add("TURISTI table cleared");
                        }
                        catch (Exception ex)
                        {
                            this.mylog.LogMessage("GolireBd::Import:Golire TURISTI" + ex.ToString());
                        }
                    }
                    if (this.check_pdabar.Checked)
                    {
                        try
                        {
                            this.dbcmd = this.vfdbcon.CreateCommand();
                            // Empties the CMD table completely.
                            this.dbcmd.CommandText = "DELETE FROM CMD";
                            this.dbcmd.ExecuteNonQuery();
                            this.dbcmd.Dispose();
                            this.eventlist.Items.Add("CMD table cleared");
                        }
                        catch (Exception ex)
                        {
                            this.mylog.LogMessage("GolireBd::Import:Golire PDA BAR" + ex.ToString());
                        }
                        // update_ff_5 is deleted outside the try, so it goes even if the CMD
                        // delete failed. An error here falls to the outer catch, which skips every
                        // later step.
                        string ff5Path = this.vfu.root_path + "/update_ff_5.log";
                        if (File.Exists(ff5Path))
                        {
                            File.Delete(ff5Path);
                        }
                    }
                    if (this.check_dispoz.Checked)
                    {
                        try
                        {
                            // The detail table DISPOZITIE_PROD is emptied before DISPOZITIE;
                            // neither delete uses the cutoff.
                            this.clear_query = "DELETE FROM DISPOZITIE_PROD";
                            this.dbcmd = this.vfdbcon.CreateCommand();
                            this.eventlist.Items.Add("DISPOZITIE_DATA table cleared");
                            this.dbcmd.CommandText = this.clear_query;
                            this.dbcmd.ExecuteNonQuery();
                            this.dbcmd.Dispose();
                            this.clear_query = "DELETE FROM DISPOZITIE";
                            this.dbcmd = this.vfdbcon.CreateCommand();
                            this.eventlist.Items.Add("DISPOZITIE table cleared");
                            this.dbcmd.CommandText = this.clear_query;
                            this.dbcmd.ExecuteNonQuery();
                            this.dbcmd.Dispose();
                        }
                        catch (Exception ex)
                        {
                            this.mylog.LogMessage("GolireBd::Import:GolireRapgest" + ex.ToString());
                        }
                    }
                    // This line is added whenever the outer try gets this far, even if some steps
                    // only logged errors.
                    this.eventlist.Items.Add("***************** DONE ****************");
                    // The cutoff file is removed only once a confirmed run has gone through the
                    // steps; a No or an unreadable cutoff keeps it. A cutoff therefore applies to
                    // one run at most and has to be written again before the next one.
                    if (File.Exists(this.vfu.root_path + "/datadel.txt"))
                    {
                        File.Delete(this.vfu.root_path + "/datadel.txt");
                    }
                }
                catch (Exception ex)
                {
                    // Reached by an unusable cutoff line or by a file delete that sits outside a
                    // step's own try. The steps after the failure are skipped, and datadel.txt is
                    // kept.
                    this.mylog.LogMessage("GolireBd::GOLIRE " + ex.ToString());
                }
            }
        }

        /// <summary>
        /// Ticking series forces avize, proforme, facturi and incasari on and locks them, so those
        /// steps always run with it. Unticking only unlocks the four boxes; they stay ticked until
        /// the user clears them.
        /// </summary>
        private void check_serii_CheckedChanged(object sender, EventArgs e)
        {
            if (this.check_serii.Checked)
            {
                // The four boxes are set before they are disabled. Checked can still be changed in
                // code while a box is disabled.
                this.check_aviz.Checked = true;
                this.check_prof.Checked = true;
                this.check_fact.Checked = true;
                this.check_incasari.Checked = true;
                this.check_aviz.Enabled = false;
                this.check_prof.Enabled = false;
                this.check_fact.Enabled = false;
                this.check_incasari.Enabled = false;
                return;
            }
            this.check_aviz.Enabled = true;
            this.check_prof.Enabled = true;
            this.check_fact.Enabled = true;
            this.check_incasari.Enabled = true;
        }

        /// <summary>
        /// Keeps the orders box equal to the Z box and locks it while Z is ticked. Unlike the
        /// series handler, unticking Z also unticks the orders box.
        /// </summary>
        private void check_golire_z_CheckedChanged(object sender, EventArgs e)
        {
            this.check_comenzi.Checked = this.check_golire_z.Checked;
            this.check_comenzi.Enabled = !this.check_golire_z.Checked;
        }

        /// <summary>
        /// Sets every checkbox in the five group boxes to match check_delall; labels and the combo
        /// are skipped by the type test. Setting check_serii and check_golire_z here fires their
        /// own handlers, which may lock or unlock the boxes they control. The duplicate-only box
        /// lies outside these groups and keeps its state.
        /// </summary>
        private void check_delall_CheckedChanged(object sender, EventArgs e)
        {
            // In groupBox_general the series box comes before the four boxes it controls. When
            // ticking, the handler sets them first, and the loop then sets them to the same value.
            foreach (Control control in this.groupBox_general.Controls)
            {
                if (control is CheckBox)
                {
                    ((CheckBox)control).Checked = this.check_delall.Checked;
                }
            }
            foreach (Control control in this.groupBox_bar.Controls)
            {
                if (control is CheckBox)
                {
                    ((CheckBox)control).Checked = this.check_delall.Checked;
                }
            }
            foreach (Control control in this.groupBox_hotel.Controls)
            {
                if (control is CheckBox)
                {
                    ((CheckBox)control).Checked = this.check_delall.Checked;
                }
            }
            foreach (Control control in this.groupBox_service.Controls)
            {
                if (control is CheckBox)
                {
                    ((CheckBox)control).Checked = this.check_delall.Checked;
                }
            }
            // groupBox_stoc holds check_reset_stoc, so selecting everything also resets stock,
            // using whatever gestiune is chosen in combo_gest.
            foreach (Control control in this.groupBox_stoc.Controls)
            {
                if (control is CheckBox)
                {
                    ((CheckBox)control).Checked = this.check_delall.Checked;
                }
            }
        }

        private Label label1;

        private Button btn_golire;

        private OpenFileDialog ofd;

        /// <summary>
        /// Connection shared by FillGest and every step of btn_cat_Click. It is used as given and
        /// never opened or closed here.
        /// </summary>
        private FbConnection vfdbcon;

        /// <summary>
        /// Overwritten by most steps, so it only ever refers to the latest command. In the cutoff
        /// paths it also holds the SELECT command whose reader is open during the loop.
        /// </summary>
        private IDbCommand dbcmd;

        /// <summary>
        /// Holds the SQL text of the latest statement. It is set just before each use and carries
        /// no meaning between steps.
        /// </summary>
        private string clear_query;

        /// <summary>
        /// Receives the full exception text from every catch in the form.
        /// </summary>
        private vflog mylog;

        /// <summary>
        /// Supplies root_path for files and folders, the two date formats used in SQL text, and
        /// GetIdCategorie for the gestiune lookup.
        /// </summary>
        private VFUtils vfu;

        /// <summary>
        /// Progress shown on screen. Steps add plain text lines to it, and the two log writers also
        /// echo their lines here.
        /// </summary>
        private ListBox eventlist;

        private CheckBox check_golire_cat;

        private GroupBox groupBox_general;

        private CheckBox check_golire_tva;

        private CheckBox check_golire_prod;

        private CheckBox check_nir;

        private CheckBox check_bc;

        private CheckBox check_aviz;

        private CheckBox check_prof;

        private CheckBox check_fact;

        private CheckBox check_incasari;

        private CheckBox check_plati;

        private CheckBox check_bf;

        /// <summary>
        /// The only step that reads combo_gest.
        /// </summary>
        private CheckBox check_reset_stoc;

        private CheckBox check_comenzi;

        private CheckBox check_golire_retete;
        private CheckBox check_facturi_receptionate;
        /// <summary>
        /// Only consulted when check_facturi_receptionate is ticked. It sits on the form itself,
        /// outside the group boxes, so check_delall never changes it.
        /// </summary>
        private CheckBox check_fact_rec_doar_duplicate;
        private CheckBox check_del_barcodes;
        private CheckBox check_operatiuni_deviz;
        private GroupBox groupBox_service;
        private CheckBox check_devize;
        private GroupBox groupBox_bar;
        /// <summary>
        /// Drives check_comenzi through its CheckedChanged handler.
        /// </summary>
        private CheckBox check_golire_z;
        private CheckBox check_clienti;
        private CheckBox check_gestiuni;
        private GroupBox groupBox_stoc;
        /// <summary>
        /// A drop-down list, so only the entries FillGest added can be chosen; index 0 always means
        /// all gestiuni.
        /// </summary>
        private ComboBox combo_gest;
        private CheckBox check_productie;
        private CheckBox check_rapgest;
        /// <summary>
        /// Drives the four document boxes through its CheckedChanged handler.
        /// </summary>
        private CheckBox check_serii;
        private CheckBox check_fidelizare;
        private GroupBox groupBox_hotel;
        private CheckBox check_hot_cheltueli;
        private CheckBox check_hot_camere;
        private CheckBox check_hot_misc;
        private CheckBox check_hot_turisti;
        private CheckBox check_hot_rezervari;
        private CheckBox check_pdabar;
        private Label label2;
        private CheckBox check_dispoz;
        /// <summary>
        /// Select-all switch. It sits outside the group boxes, so its own state is never touched by
        /// the loops it starts.
        /// </summary>
        private CheckBox check_delall;
        private CheckBox check_mese;
        private CheckBox check_self;
        private Label label5;
        private Label label4;
        private Label label3;
        /// <summary>
        /// Never assigned in InitializeComponent, so Dispose finds it null.
        /// </summary>
        private System.ComponentModel.Container components;
    }
}
