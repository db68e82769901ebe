/*
 * Shows a reports panel: on load it fills the room counts and occupancy and booking percentages
 * from MF.hut, and each button builds one report through the shared MF.vfdbcon, MF.hut and
 * MF.vfuvf. Some reports open as modal dialogs that are disposed once closed; others return a PDF
 * path that is opened in RalvoRo.exe, where an empty path means there is nothing to show. The
 * daily report button runs each checked section in a fixed order for the date captured when the
 * tab was built, all inside one try block.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;

namespace Hotel
{
    public partial class TabRapoarte : Form
    {
        /// <summary>
        /// Receives the exception text from LoadGradOcupare and from the daily report.
        /// </summary>
        ObneTra.vflog mylog;
        MainFormHotel MF;
        /// <summary>
        /// Set again in the constructor; the daily report button and its caption both use this
        /// value, so they keep the construction date rather than the time of the click.
        /// </summary>
        DateTime today = DateTime.Now;

        public TabRapoarte(MainFormHotel MF)
        {
            InitializeComponent();
            this.MF = MF;
            mylog = new ObneTra.vflog();

            today = DateTime.Now;
            // The caption shows the same date that btn_rap_today_Click reports on, in the client's
            // date format.
            btn_rap_today.Text = "Raport " + today.ToString(MF.vfuvf.clientdateformat);
        }

        /// <summary>
        /// Counts all rooms, then the rooms occupied and reserved at the current moment, and shows
        /// each share as a whole percent rounded half away from zero, e.g. 7 occupied of 40 gives
        /// 17.5, shown as 18%. With zero rooms both stay 0% and no division happens. On an
        /// exception, labels already set keep their new text and the rest keep their old text.
        /// </summary>
        public void LoadGradOcupare()
        {
            try
            {
                int total_camere = MF.hut.CountCamere();
                lbl_total_camere.Text = total_camere.ToString();
                int camere_ocupate = MF.hut.CountCamereOcupate(DateTime.Now);
                lbl_camere_ocupate.Text = camere_ocupate.ToString();
                int camere_rezervate = MF.hut.CountCamereRezervate(DateTime.Now);
                lbl_camere_rezervate.Text = camere_rezervate.ToString();
                decimal grad_ocupare = 0; decimal grad_rezervare = 0;
                if (total_camere > 0)
                {
                    grad_ocupare = Math.Round(camere_ocupate * 100m / total_camere, 0, MidpointRounding.AwayFromZero); ;
                    grad_rezervare = Math.Round(camere_rezervate * 100m / total_camere, 0, MidpointRounding.AwayFromZero); ;
                }
                lbl_grad_ocupare.Text = grad_ocupare.ToString() + "%";
                lbl_grad_rezervare.Text = grad_rezervare.ToString() + "%";
            }
            catch (Exception exp)
            {
                mylog.LogMessage("Main:LoadGradOcupare" + exp.ToString());
            }
            // Processes pending window messages so the new label texts repaint before the method
            // returns.
            Application.DoEvents();
        }

        private void btn_rap_chelt_Click(object sender, EventArgs e)
        {
            RaportCheltueli rapdlg = new RaportCheltueli(MF.vfdbcon, MF.hut, MF.vfuvf);
            rapdlg.ShowDialog();
            rapdlg.Dispose();
        }

        private void btn_rap_miscari_Click(object sender, EventArgs e)
        {
            RaportMiscari rapdlg = new RaportMiscari(MF.vfdbcon, MF.hut, MF.vfuvf, -1);
           
            rapdlg.ShowDialog();
            rapdlg.Dispose();
        }

        private void btn_analiza_zil_Click(object sender, EventArgs e)
        {
            Raport_AnalizaZilnicaASpatiului rapanaliza = new Raport_AnalizaZilnicaASpatiului(MF.vfdbcon, MF.hut, MF.vfuvf);
            // Returns an empty string when no PDF was produced, and the viewer is then not
            // started.
            string pdfsrap = rapanaliza.PrintRaport(DateTime.Now);
            if (pdfsrap != "")
            {
                Process p = new Process();
                p.StartInfo.FileName = "RalvoRo.exe";
                p.StartInfo.Arguments = pdfsrap;
                if (!p.Start()) { }
            }
        }

        private void TabRapoarte_Load(object sender, EventArgs e)
        {
            LoadGradOcupare();
        }

        /// <summary>Shows a report PDF in RalvoRo.exe; an empty path means none was made.</summary>
        private void ShowPdf(string pdf)
        {
            if (pdf != "") Process.Start("RalvoRo.exe", "\"" + pdf + "\"");
        }

        private void btn_curatenie_Click(object sender, EventArgs e)
        {
            ShowPdf(new Raport_Curatenie(MF.vfdbcon, MF.hut, MF.vfuvf).PrintRaport());
        }

        private void btn_lista7zile_Click(object sender, EventArgs e)
        {
            ShowPdf(new Raport_lista7zile(MF.vfdbcon, MF.vfuvf).PrintRaport());
        }

        private void btn_stare_camere_Click(object sender, EventArgs e)
        {
            ShowPdf(new Raport_StareaCamerelor(MF.vfdbcon, MF.hut, MF.vfuvf).PrintRaport(DateTime.Now));
        }

        private void btn_lista_rezervari_Click(object sender, EventArgs e)
        {
            // "toate" is the filter for this list; the guaranteed-bookings button passes "gnep" to
            // the same report.
            ShowPdf(new Raport_ListaRezervari(MF.vfdbcon, MF.vfuvf).PrintRaport(DateTime.Now, "toate"));
        }

        /// <summary>Guaranteed bookings whose guest has not arrived ("gnep").</summary>
        private void btn_rez_garantate_Click(object sender, EventArgs e)
        {
            ShowPdf(new Raport_ListaRezervari(MF.vfdbcon, MF.vfuvf).PrintRaport(DateTime.Now, "gnep"));
        }

        private void btn_mancare_Click(object sender, EventArgs e)
        {
            // With nothing chosen, the first entry ("MIC DEJUN") is selected, so the report always
            // gets one of the three listed meal names.
            if (combo_masa.SelectedIndex < 0) combo_masa.SelectedIndex = 0;
            ShowPdf(new Raport_Mancare(MF.vfdbcon, MF.hut, MF.vfuvf, combo_masa.Text).PrintRaport());
        }

        private void btn_facturi_emise_Click(object sender, EventArgs e)
        {
            ListaFacturiEmise lf = new ListaFacturiEmise(MF.vfdbcon, MF.hut, MF.vfuvf);
            lf.ShowDialog();
            lf.Dispose();
        }

        /// <summary>
        /// Runs the checked sections in order: movements, services, Bf list, points. All four boxes
        /// start checked.
        /// </summary>
        private void btn_rap_today_Click(object sender, EventArgs e)
        {
            try
            {
                if (check_r_miscari.Checked)
                {
                    RaportMiscari rapdlg = new RaportMiscari(MF.vfdbcon, MF.hut, MF.vfuvf, -1);
                    // Arrivals and departures are two separate loads on one dialog instance, which
                    // is disposed afterwards without being shown.
                    rapdlg.AutoLoadDay(today, "in");
                    rapdlg.AutoLoadDay(today, "out");
                    rapdlg.Dispose();
                }
                if (check_r_servicii.Checked)
                {
                    RaportCheltueli rapchelt = new RaportCheltueli(MF.vfdbcon, MF.hut, MF.vfuvf);
                    rapchelt.AutoLoadDay(today);
                    rapchelt.Dispose();
                }
                if (check_r_bf.Checked)
                {
                    ObneTra.BF_DetPrinter vfbfr = new ObneTra.BF_DetPrinter(MF.vfdbcon, MF.vfuvf);
                    Int32 f_tipbf = -1;
                    Int32 f_idsucursala = -1;
                    Int32 f_simfacturi = 0;
                    Int32 f_idgestiune = -1;
                    Int32 f_fixat = -1;
                    // Spans the whole calendar day of today from 00:00:00 to 23:59:59, e.g. 14:30
                    // on a given day gives 00:00:00 through 23:59:59 of that day.
                    DateTime f_data1 = new DateTime(today.Year, today.Month, today.Day, 0, 0, 0);
                    DateTime f_data2 = new DateTime(today.Year, today.Month, today.Day, 23, 59, 59);
                    string abf = vfbfr.PrintBFList(f_data1, f_data2, true, true, true,f_idgestiune, true, f_fixat, true, true, f_idsucursala, f_tipbf, f_simfacturi, true, false, false, "");
                    
                    if (abf != "")
                    {
                        Process p = new Process();
                        p.StartInfo.FileName = "RalvoRo.exe";
                        p.StartInfo.Arguments = abf;
                        if (!p.Start()) { }
                    }
                }
                if (check_r_puncte.Checked)
                {
                    ObneTra.ClientHistory cltp = new ObneTra.ClientHistory(MF.vfdbcon, MF.vfuvf);
                    // Set before AutoLoadDay so the load runs for "ALLCARDS" instead of a single
                    // client card.
                    cltp.selected_client_card = "ALLCARDS";
                    cltp.AutoLoadDay(today);
                    cltp.Dispose();
                }


            }
            catch (Exception exp)
            {
                // One exception skips every section after the failing one; it is only logged, and
                // the user sees no message.
                mylog.LogMessage("Main:Tabrap-today-" + exp.ToString());
            }
        }
    }
}
