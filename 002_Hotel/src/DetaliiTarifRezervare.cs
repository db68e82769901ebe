/*
 * A modal dialog for editing the tariff side of a reservation: nightly price, billed service,
 * included meals and their prices, card guarantee, advance payment, invoice series and number, and
 * whom the invoice is issued to. The caller fills the public fields and then shows the form. Load
 * copies those fields into the controls and locks values already set for users who are not admins.
 * Save reads the controls back into the same fields, validates them, and closes with savechanges
 * set to true only if every check passed. Two child dialogs supply the billed service and the
 * invoiced client.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Text;
using FirebirdSql.Data.FirebirdClient;
using ObneTra;


namespace Hotel
{
    public partial class DetaliiTarifRezervare : Form
    {

        HotelUtils vfu;
        VFUtils vfuvf;
        FbConnection vfdbcon;
        vflog mylog;

        /// <summary>
        /// These public fields are both the dialog's input and its output. Read them after the form
        /// closes, and only when savechanges is true.
        /// </summary>
        public string factura_seria = "";
        public string factura_nr = "";
        public bool savechanges = false;
        /// <summary>
        /// -1 means the invoice goes to the tourist. Any other value is a client id passed to
        /// GetNumeDistribuitor.
        /// </summary>
        public int facturat_pe = -1;
        public bool garantat = false;
        public string garantat_text = "";
        public bool avans = false;
        public string avans_text = "";
        /// <summary>
        /// brutzi is the price per night shown in box_pret and validated on save.
        /// </summary>
        public decimal brutzi = 0;
        public string prodcaz_id = "";
        public bool micdejun = false;
        public bool prinz = false;
        public bool cina = false;
        public decimal micdejun_pret = 0;
        public decimal prinz_pret = 0;
        public decimal cina_pret = 0;
        public bool checkedIn = false;

        public DetaliiTarifRezervare(
            FbConnection vfdbcon, 
            HotelUtils vfu, 
            VFUtils vfuvf)
        {
            InitializeComponent();
            this.vfu = vfu;
            this.vfuvf = vfuvf;
            this.vfdbcon = vfdbcon;
            mylog = new vflog();
        }

        /// <summary>
        /// Each section follows the same rule. If its value is already set (true, non-empty or
        /// above zero), it stays editable only when the logged user is "admin" or has rights "ADM".
        /// Otherwise AutoCheck is turned off so clicks cannot toggle the check box, and the text
        /// box is disabled. Unset values keep the designer's editable state.
        /// </summary>
        private void DetaliiTarifRezervare_Load(object sender, EventArgs e)
        {
            box_factura_seria.Text = factura_seria;
            box_factura_nr.Text = factura_nr;

            check_garantat.Checked = garantat;
            box_garantatcu.Text = garantat_text;
            if(garantat == true)
            {
                if(vfuvf.loggedusername=="admin" || vfuvf.loggeduserrights=="ADM")
                {
                    check_garantat.AutoCheck = true;
                    box_garantatcu.Enabled = true;
                } else
                {
                    check_garantat.AutoCheck = false;
                    box_garantatcu.Enabled = false;
                }
            }

            check_avans.Checked = avans;
            box_avansdet.Text = avans_text;
            if (avans == true)
            {
                if (vfuvf.loggedusername == "admin"|| vfuvf.loggeduserrights == "ADM")
                {
                    check_avans.AutoCheck = true;
                    box_avansdet.Enabled = true;
                }
                else
                {
                    check_avans.AutoCheck = false;
                    box_avansdet.Enabled = false;
                }
            }

            box_prodcode.Text = prodcaz_id;
            // The name is looked up even when prodcaz_id is empty. The locking below applies only
            // to a non-empty id.
            box_prodname.Text = vfuvf.GetNumeProdus(prodcaz_id);
            if (prodcaz_id.Length > 0)
            {
                if (vfuvf.loggedusername == "admin" || vfuvf.loggeduserrights == "ADM")
                {
                    button_alege_prod.Enabled = true;
                } else
                {
                    button_alege_prod.Enabled = false;
                }
            }

            box_pret.Text = brutzi.ToString();
            if (brutzi > 0)
            {
                if (vfuvf.loggedusername == "admin"|| vfuvf.loggeduserrights == "ADM")
                {
                    box_pret.Enabled = true;
                } else
                {
                    box_pret.Enabled = false;
                }
            }

            check_mic_dejun.Checked = micdejun;
            box_pret_md.Text = micdejun_pret.ToString();
            // After check-in, a meal is locked for non-admins even if it was never selected.
            if ((micdejun == true) || (checkedIn == true))
            {
                if (vfuvf.loggedusername == "admin" || vfuvf.loggeduserrights == "ADM")
                {
                    check_mic_dejun.AutoCheck = true;
                    box_pret_md.Enabled = true;
                } else
                {
                    check_mic_dejun.AutoCheck = false;
                    box_pret_md.Enabled = false;
                }
            }

            check_prinz.Checked = prinz;
            box_pret_prinz.Text = prinz_pret.ToString();
            if ((prinz == true) || (checkedIn == true))
            {
                if (vfuvf.loggedusername == "admin" || vfuvf.loggeduserrights == "ADM")
                {
                    check_prinz.AutoCheck = true;
                    box_pret_prinz.Enabled = true;
                } else
                {
                    check_prinz.AutoCheck = false;
                    box_pret_prinz.Enabled = false;
                }
            }

            check_cina.Checked = cina;
            box_pret_cina.Text = cina_pret.ToString();
            if ((cina == true) || (checkedIn == true))
            {
                if (vfuvf.loggedusername == "admin" || vfuvf.loggeduserrights == "ADM")
                {
                    check_cina.AutoCheck = true;
                    box_pret_cina.Enabled = true;
                }
                else
                {
                    check_cina.AutoCheck = false;
                    box_pret_cina.Enabled = false;
                }
            }

            // The label is filled before SetFacturatPe("F") because that branch keeps the label
            // text. For example, facturat_pe 12 shows that client's name with PJ selected, while
            // -1 selects PF and clears the label.
            if (facturat_pe > -1)
            {
                lbl_facturat_pe.Text = vfu.GetNumeDistribuitor(facturat_pe);
                SetFacturatPe("F");
            } else
            {
                SetFacturatPe("T");
            }
        }

        private void btn_close_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btn_save_Click(object sender, EventArgs e)
        {
            // The flag is set only after every check below has passed.
            savechanges = false;

            factura_seria = box_factura_seria.Text;
            // Apostrophes are removed, then the text is cut to the text box's MaxLength of 10. For
            // example, "AB'C" becomes "ABC".
            factura_seria = factura_seria.Replace("'", "");
            if(factura_seria.Length > 10)
            {
                factura_seria = factura_seria.Substring(0, 10);
            }

            factura_nr = box_factura_nr.Text;
            factura_nr = factura_nr.Replace("'", "");
            if (factura_nr.Length > 15)
            {
                factura_nr = factura_nr.Substring(0, 15);
            }

            garantat = check_garantat.Checked;
            garantat_text = box_garantatcu.Text.Trim();

            avans = check_avans.Checked;
            avans_text = box_avansdet.Text.Trim();

            brutzi = 0;
            micdejun = check_mic_dejun.Checked;
            prinz = check_prinz.Checked;
            cina = check_cina.Checked;
            micdejun_pret = 0;
            prinz_pret = 0;
            cina_pret = 0;
            // TryParse writes 0 when parsing fails, so text like "abc" becomes a price of 0.
            // Parsing uses the current culture's decimal separator.
            decimal.TryParse(box_pret_md.Text, out micdejun_pret);
            decimal.TryParse(box_pret_prinz.Text, out prinz_pret);
            decimal.TryParse(box_pret_cina.Text, out cina_pret);
            decimal.TryParse(box_pret.Text, out brutzi);
            // A negative price is clamped to 0, so it then goes through the free-stay question
            // below.
            if (brutzi < 0)
            {
                brutzi = 0;
            }
            if(prodcaz_id.Length < 1)
            {
                MessageBox.Show("Alegeti un serviciu, ce va fi facturat!", "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // A zero price is saved only if the user confirms a free stay. Answering No returns to
            // the price box without closing.
            if (brutzi == 0)
            {
                if(MessageBox.Show("Clientul se cazează GRATUIT?", "Atentie!", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                {
                    MessageBox.Show("Introduceti valoarea serviciului de cazare!", "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    box_pret.Focus();
                    return;
                }
            }
            // Invoicing to a firm needs a positive client id from the search dialog. Choosing the
            // tourist resets the id to -1 so the caller stores no client.
            if(radio_facturat_pe_firma.Checked == true)
            {
                if(facturat_pe <= 0)
                {
                    MessageBox.Show("Alegeti clientul pe care vor fi facturate serviciile!", "Eroare", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }
            else
            {
                facturat_pe = -1;
            }

            savechanges = true;
            Close();
        }

        /// <summary>
        /// "T" selects the tourist radio and clears the client label. "F" selects the firm radio
        /// and keeps the label. Any other string changes nothing. Setting Checked raises the
        /// radios' CheckedChanged handlers, which call back here with the same choice, so the state
        /// settles without looping.
        /// </summary>
        private void SetFacturatPe(string facturat_pe)
        {
            if (facturat_pe == "T")
            {
                radio_facturat_pe_turist.Checked = true;
                radio_facturat_pe_firma.Checked = false;
                lbl_facturat_pe.Text = "";
            }
            if (facturat_pe == "F")
            {
                radio_facturat_pe_turist.Checked = false;
                radio_facturat_pe_firma.Checked = true;
            }
        }

        /// <summary>
        /// After the tariff dialog returns, its selected price, id and name replace the current
        /// values, whatever way it was closed. The child form is disposed only after its fields are
        /// read.
        /// </summary>
        private void button_alege_prod_Click(object sender, EventArgs e)
        {
            AlegeTarifCamera rf = new AlegeTarifCamera(vfdbcon, vfu, vfuvf);
            
            rf.ShowDialog();

            brutzi = rf.selected_brut;
            box_pret.Text = brutzi.ToString();

            prodcaz_id = rf.selected_id;
            box_prodcode.Text = prodcaz_id;
            box_prodname.Text = rf.selected_name;

            rf.Dispose();
        }

        /// <summary>
        /// The two radios share a container and uncheck each other, so both handlers fire on every
        /// switch. Each maps its own state to the matching SetFacturatPe call.
        /// </summary>
        private void radio_facturat_pe_turist_CheckedChanged(object sender, EventArgs e)
        {
            if(radio_facturat_pe_turist.Checked == true)
            {
                SetFacturatPe("T");
            } else
            {
                SetFacturatPe("F");
            }
        }

        private void radio_facturat_pe_firma_CheckedChanged(object sender, EventArgs e)
        {
            if (radio_facturat_pe_firma.Checked == true)
            {
                SetFacturatPe("F");
            } else
            {
                SetFacturatPe("T");
            }
        }

        /// <summary>
        /// The id chosen in the customer search becomes facturat_pe. The label is refreshed from it
        /// and the firm radio is selected, so saving then checks that id is above zero.
        /// </summary>
        private void btn_cauta_firma_Click(object sender, EventArgs e)
        {
            SearchDalnoraCustomers sc = new SearchDalnoraCustomers(vfdbcon, vfuvf);
            sc.ShowhotelFields = true;
            sc.ShowDialog();

            facturat_pe = sc.selected_client;
            sc.Dispose();

            lbl_facturat_pe.Text = vfu.GetNumeDistribuitor(facturat_pe);
            SetFacturatPe("F");
        }
    }
}
