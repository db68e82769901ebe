/*
 * Lets the user pick a date-time range and prints the card-paid order report for it through
 * SelfOrderRapPrinter. The constructor keeps the shared connection and utilities, builds the
 * controls, then sets default dates.
 */
using System;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;
using ObneTra;
using Bar;
using VFUtils = ObneTra.VFUtils;

namespace AlmeRen
{
    public partial class SelfOrderReport : Form
    {
        FbConnection vfdbcon;
        vflog mylog;
        VFUtils vfuvf;

        public SelfOrderReport(FbConnection vfdbcon, VFUtils vfuvf)
        {
            this.vfdbcon = vfdbcon;
            this.vfuvf = vfuvf;
            this.mylog = new vflog();
            InitializeComponent();
            // Must follow InitializeComponent, since the pickers do not exist before it runs.
            ResetFields();
        }

        private void ResetFields()
        {
            // Defaults the range to today's midnight through now, e.g. 00:00 to 14:35.
            dt_dela.Value = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 0, 0, 0);
            dt_pinala.Value = DateTime.Now;
        }

        private void btn_card_Click(object sender, EventArgs e)
        {
            SelfOrderRapPrinter selfOrderPrinter = new SelfOrderRapPrinter(vfdbcon, vfuvf);
            selfOrderPrinter.dt_start = dt_dela.Value;
            selfOrderPrinter.dt_stop = dt_pinala.Value;
            // All printer settings are set before PrintDocument runs; the form then closes.
            selfOrderPrinter.DoarCardFaraBf = true;
            selfOrderPrinter.PrintDocument();
            this.Close();
        }
    }
}
