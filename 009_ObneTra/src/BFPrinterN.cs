/*
 * Drives the fiscal printer selected by vfu.BF_casa_model and books its results in the Firebird
 * database behind vfdbcon. Most public methods are a chain of comparisons against the CASA_N
 * constants: the matching branch creates a new driver object, sends its commands and turns the
 * reply into a string result in which "OK" means success. PrintBonFiscal reads one saved receipt
 * from BON_FISCAL and BON_FISCAL_PROD, replays it to the printer as open, sell, texts, pay and
 * close, and then stamps its VERIFICAT column. PrintRaportZ closes the day on the printer and
 * books INCASARI, ZCASA and RAP_GEST_DATA rows through AddIncasare and AddRapGest, each new row ID
 * being max(ID)+1. Exceptions are caught inside each method and written to the vflog instance.
 */
using System;
using System.Data;
using System.IO;
using System.Security.Cryptography;
using System.Threading;
using FirebirdSql.Data.FirebirdClient;
using ObneTra;

namespace ObneTra
{
    /// <summary>
    /// Holds one database connection and one settings object for its whole lifetime. Driver objects
    /// are created anew inside each call and stored in fields, so the later stages of one
    /// PrintBonFiscal call (sell, text, pay, close) reach the same instance that opened the
    /// receipt.
    /// </summary>
    public class BFPrinterN
    {
        /// <summary>
        /// Shared connection used for every query and insert in this class; it is used as given and
        /// is never opened or closed here.
        /// </summary>
        FbConnection vfdbcon;
        /// <summary>
        /// Created in the constructor; every catch block writes the full exception text here,
        /// usually prefixed with the method's name.
        /// </summary>
        vflog mylog;
        /// <summary>
        /// Supplies the model selector BF_casa_model and the CASA_N constants it is compared
        /// against, the date formats used in SQL text, the POS number, the license serials and
        /// lookups for payment types, TVA rates and products.
        /// </summary>
        VFUtils vfu;

        /// <summary>
        /// One field per printer driver. Each is overwritten by a new instance whenever its model's
        /// branch runs, so every public call starts from a new driver object rather than one kept
        /// from an earlier call.
        /// </summary>
        fpr_sam4s myfpSam4S;
        fpr_activa myfpActiva;
        fpr_datecs myfpDatecs;
        fpr_daisy myfpDaisy;
        fpr_custom myfpCustom;
        fpr_succes myfpSucces;
        fpr_partner myfpPartner;
        fpr_olivetti myfpOlivetti;
        fpr_orgtech myfpOrgtech;
        fpr_zit myfpZit;
        fpr_eltrade myfpEltrade;

        /// <summary>
        /// Public and left at -1 unless a caller sets it. In PrintBonFiscal, -1 or the presence of
        /// gestdep.txt under vfu.root_path makes each sold line call vfu.GetGestCatGrup for its
        /// category.
        /// </summary>
        public int gest_vanzare = -1;
        /// <summary>
        /// Pause in milliseconds passed to Thread.Sleep in the CASA_N10/CASA_N10FP receipt path:
        /// after each sold line, before and after each payment, after each text line and after the
        /// close.
        /// </summary>
        int custom_timeout = 100;

        /// <summary>
        /// Stores the shared connection and settings object and creates the log; no database or
        /// printer call is made here.
        /// </summary>
        public BFPrinterN(FbConnection vfdbcon, VFUtils vfu)
        {
            try
            {
                this.vfdbcon = vfdbcon;
                this.vfu = vfu;
                mylog = new vflog();
            }
            catch (Exception xe)
            {
                mylog.LogMessage("BFPrinterN" + xe.ToString());
            }
        }

        /// <summary>
        /// Adds a named parameter through the provider-neutral IDbCommand API, so texts such as TVA
        /// names, explanations and the VERIFICAT value reach the SQL as parameters instead of being
        /// pasted into the statement.
        /// </summary>
        void AddParam(IDbCommand cmd, string name, object value)
        {
            IDbDataParameter prm = cmd.CreateParameter();
            prm.ParameterName = name;
            prm.Value = value;
            cmd.Parameters.Add(prm);
        }

        /// <summary>
        /// Runs the Z report on the printer, then books the day's takings into INCASARI and the VAT
        /// groups into ZCASA and RAP_GEST_DATA. Returns "OK" or the printer's error text. Exceptions
        /// are logged and their message is returned.
        /// </summary>
        public string PrintRaportZ()
        {
            // Stays "OK" unless the CASA_N3 close reply, a failed CASA_N1 read or an exception
            // replaces it. A bad CASA_N3 reply does not stop the bookings that follow; a bad
            // CASA_N1 read returns before any row is written.
            string result = "OK";

            try
            {
                // The license gate runs before any printer contact: the fiscal serial in
                // vfu.BF_casa_sn must equal a fixed literal or vfu.BF_casa_sn_lic. On a mismatch
                // the message is logged and returned at once, so no report is printed and nothing
                // is booked.
                bool licOk = false;
                if (vfu.BF_casa_sn == "0000000000" || vfu.BF_casa_sn == vfu.BF_casa_sn_lic)
                {
                    licOk = true;
                }

                if (!licOk)
                {
                    result = "Licenta invalida pentru seria fiscala: " + vfu.BF_casa_sn;
                    mylog.LogMessage(result);
                    return result;
                }

                // These totals are filled by ref by the driver of the matching model. Any total a
                // driver leaves untouched stays 0 and is then skipped by the > 0 checks at booking
                // time.
                decimal total_cash = 0;
                decimal total_card = 0;
                decimal total_cec = 0;
                decimal total_tichet = 0;
                decimal total_tva_9 = 0;
                decimal total_tva_20 = 0;
                decimal total_tva_5 = 0;
                decimal total_discount = 0;
                decimal total_retur = 0;
                decimal total_taxa = 0;
                decimal total_disc_value = 0;

                int disc_count = 0;
                // rdate starts as the current time and rnr as 0; drivers that take them by ref may
                // replace both, and they become the date and Z number of every booked row. CASA_N3
                // passes neither, and CASA_N1 sets only rnr, so for those models rdate stays the
                // current time.
                DateTime rdate = DateTime.Now;
                int rnr = 0;

                // CASA_N2 has an empty branch: no printer call is made and all totals stay 0, so
                // only the RAP-mode bookings from local receipts and the price-change load at the
                // end can write anything for this model.
                if (vfu.BF_casa_model == vfu.CASA_N2)
                {
                }
                else if (vfu.BF_casa_model == vfu.CASA_N3)
                {
                    // Declared as a local, this instance hides the myfpSam4S field, which stays
                    // unchanged. CloseDay reports success with the exact text "Operatiune
                    // reusita."; any other reply becomes the result, yet the method still goes on
                    // to book. No totals come back from this driver, so every printer total stays
                    // 0.
                    fpr_sam4s myfpSam4S = new fpr_sam4s(vfu);
                    string ret = myfpSam4S.CloseDay();
                    if (ret != "Operatiune reusita.")
                    {
                        result = ret;
                    }

                    // Appends the current time as one line to Z.txt under vfu.root_path every time
                    // this branch runs, whether CloseDay succeeded or not; File.AppendText creates
                    // the file when it does not exist.
                    System.IO.StreamWriter sw = System.IO.File.AppendText(vfu.root_path + "/Z.txt");
                    sw.WriteLine(DateTime.Now.ToLongTimeString());
                    sw.Close();
                    sw.Dispose();
                }
                else if (vfu.BF_casa_model == vfu.CASA_N6 || vfu.BF_casa_model == vfu.CASA_N7 || vfu.BF_casa_model == vfu.CASA_N8 || vfu.BF_casa_model == vfu.CASA_N13 || vfu.BF_casa_model == vfu.CASA_N14)
                {
                    // CASA_N6, N7, N8, N13 and N14 share one driver class. RaportZ receives all
                    // thirteen values by ref, including rnr and rdate; its return value is not
                    // read here, and booking follows with whatever the ref arguments hold.
                    myfpActiva = new fpr_activa(vfu);
                    myfpActiva.RaportZ(ref total_cash, ref total_card, ref total_cec, ref total_tichet, ref total_tva_9, ref total_tva_20, ref total_tva_5, ref total_taxa, ref total_discount, ref total_retur, ref rnr, ref rdate, ref total_disc_value);
                }
                else if (vfu.BF_casa_model == vfu.CASA_N1 || vfu.BF_casa_model == vfu.CASA_N1FP)
                {
                    // The CASA_N1 driver returns its figures as text through ref arguments and
                    // answers "OK" on success. Any other reply from one of the three reads is
                    // returned at once, before a single row is booked.
                    myfpDatecs = new fpr_datecs(vfu);
                    myfpDatecs.OpenConnection();

                    string rez = "";
                    string tcash = "0";
                    string tcard = "0";
                    string tcec = "0";
                    string ttichet = "0";
                    string res = myfpDatecs.GetDailySells(ref rez, ref tcash, ref tcard, ref tcec, ref ttichet);
                    if (res != "OK")
                    {
                        result = res;
                        return result;
                    }

                    // decimal.TryParse sets the target to 0 when the text does not parse, so an
                    // unreadable figure counts as no takings for that payment type instead of
                    // throwing.
                    decimal.TryParse(tcash, out total_cash);
                    decimal.TryParse(tcard, out total_card);
                    decimal.TryParse(tcec, out total_cec);
                    decimal.TryParse(ttichet, out total_tichet);

                    // Each of the three CASA_N1 reads runs on its own connection: it is closed
                    // after one query and reopened for the next, and after the third read it is
                    // closed for good.
                    myfpDatecs.CloseConnection();
                    myfpDatecs.OpenConnection();

                    rez = "";
                    string tdiscount = "0";
                    string ndiscount = "0";
                    res = myfpDatecs.GetDailyDiscounts(ref rez, ref tdiscount, ref ndiscount);
                    if (res != "OK")
                    {
                        result = res;
                        return result;
                    }

                    // The discount value may come back negative; the absolute value is kept, e.g.
                    // "-12.50" becomes 12.50, so the > 0 test at booking time still writes the
                    // discount row. disc_count feeds only the explanation text of that row.
                    decimal.TryParse(tdiscount, out total_disc_value);
                    int.TryParse(ndiscount, out disc_count);
                    if (total_disc_value < 0)
                    {
                        total_disc_value = -total_disc_value;
                    }

                    myfpDatecs.CloseConnection();
                    myfpDatecs.OpenConnection();

                    rez = "";
                    string rnrs = "";
                    string rtotal = "";
                    string r_tva_a = "";
                    string r_tva_b = "";
                    string r_tva_c = "";
                    string r_tva_d = "";
                    string r_tva_e = "";
                    string r_tva_f = "";
                    string r_tva_g = "";
                    string r_tva_h = "";

                    // This call returns the report number in rnrs and the text fields parsed
                    // below; only "OK" lets the method go on.
                    res = myfpDatecs.RaportZ(ref rez, ref rnrs, ref rtotal, ref r_tva_a, ref r_tva_b, ref r_tva_c, ref r_tva_d, ref r_tva_e, ref r_tva_f, ref r_tva_g, ref r_tva_h);
                    if (res != "OK")
                    {
                        result = res;
                        return result;
                    }

                    // The fields are mapped by position: rtotal goes to total_tva_9, r_tva_a to
                    // total_tva_20, r_tva_b to total_tva_5, r_tva_c to total_taxa, r_tva_d to
                    // total_discount and r_tva_e to total_retur. These totals later become printer
                    // groups 1 to 6 in AddRapGest.
                    decimal.TryParse(rtotal, out total_tva_9);
                    decimal.TryParse(r_tva_a, out total_tva_20);
                    decimal.TryParse(r_tva_b, out total_tva_5);
                    decimal.TryParse(r_tva_c, out total_taxa);
                    decimal.TryParse(r_tva_d, out total_discount);
                    decimal.TryParse(r_tva_e, out total_retur);
                    // If rnrs does not parse, rnr becomes 0 and every row of this Z is booked
                    // under number 0.
                    int.TryParse(rnrs, out rnr);

                    myfpDatecs.CloseConnection();
                }
                else if (vfu.BF_casa_model == vfu.CASA_N9)
                {
                    // CASA_N9, N10/N10FP, N11a/N11b, N16/N16FP, N17, N12, N4 and N15 follow the
                    // same pattern as the CASA_N6 group: one RaportZ call with all values by ref
                    // and no status check.
                    myfpDaisy = new fpr_daisy(vfu);
                    myfpDaisy.RaportZ(ref total_cash, ref total_card, ref total_cec, ref total_tichet, ref total_tva_9, ref total_tva_20, ref total_tva_5, ref total_taxa, ref total_discount, ref total_retur, ref rnr, ref rdate, ref total_disc_value);
                }
                else if (vfu.BF_casa_model == vfu.CASA_N10 || vfu.BF_casa_model == vfu.CASA_N10FP)
                {
                    myfpCustom = new fpr_custom(vfu);
                    myfpCustom.RaportZ(ref total_cash, ref total_card, ref total_cec, ref total_tichet, ref total_tva_9, ref total_tva_20, ref total_tva_5, ref total_taxa, ref total_discount, ref total_retur, ref rnr, ref rdate, ref total_disc_value);
                }
                else if (vfu.BF_casa_model == vfu.CASA_N11a || vfu.BF_casa_model == vfu.CASA_N11b)
                {
                    myfpSucces = new fpr_succes(vfu);
                    myfpSucces.RaportZ(ref total_cash, ref total_card, ref total_cec, ref total_tichet, ref total_tva_9, ref total_tva_20, ref total_tva_5, ref total_taxa, ref total_discount, ref total_retur, ref rnr, ref rdate, ref total_disc_value);
                }
                else if (vfu.BF_casa_model == vfu.CASA_N16 || vfu.BF_casa_model == vfu.CASA_N16FP)
                {
                    myfpZit = new fpr_zit(vfu);
                    myfpZit.RaportZ(ref total_cash, ref total_card, ref total_cec, ref total_tichet, ref total_tva_9, ref total_tva_20, ref total_tva_5, ref total_taxa, ref total_discount, ref total_retur, ref rnr, ref rdate, ref total_disc_value);
                }
                else if (vfu.BF_casa_model == vfu.CASA_N17)
                {
                    myfpEltrade = new fpr_eltrade(vfu);
                    myfpEltrade.RaportZ(ref total_cash, ref total_card, ref total_cec, ref total_tichet, ref total_tva_9, ref total_tva_20, ref total_tva_5, ref total_taxa, ref total_discount, ref total_retur, ref rnr, ref rdate, ref total_disc_value);
                }
                else if (vfu.BF_casa_model == vfu.CASA_N12)
                {
                    // ReqIndex_Bf on the shared vfu is set to 1 right before the CASA_N12 driver
                    // is built; every CASA_N12 branch in this class does the same.
                    vfu.ReqIndex_Bf = 1;
                    myfpPartner = new fpr_partner(vfu);
                    myfpPartner.RaportZ(ref total_cash, ref total_card, ref total_cec, ref total_tichet, ref total_tva_9, ref total_tva_20, ref total_tva_5, ref total_taxa, ref total_discount, ref total_retur, ref rnr, ref rdate, ref total_disc_value);
                }
                else if (vfu.BF_casa_model == vfu.CASA_N4)
                {
                    myfpOlivetti = new fpr_olivetti(vfu);
                    // The CASA_N4 driver is given an explicit OpenConnection before and
                    // CloseConnection after its command, as in every CASA_N4 branch of this class.
                    myfpOlivetti.OpenConnection();
                    myfpOlivetti.RaportZ(ref total_cash, ref total_card, ref total_cec, ref total_tichet, ref total_tva_9, ref total_tva_20, ref total_tva_5, ref total_taxa, ref total_discount, ref total_retur, ref rnr, ref rdate, ref total_disc_value);
                    myfpOlivetti.CloseConnection();
                }
                else if (vfu.BF_casa_model == vfu.CASA_N15)
                {
                    myfpOrgtech = new fpr_orgtech(vfu);
                    myfpOrgtech.RaportZ(ref total_cash, ref total_card, ref total_cec, ref total_tichet, ref total_tva_9, ref total_tva_20, ref total_tva_5, ref total_taxa, ref total_discount, ref total_retur, ref rnr, ref rdate, ref total_disc_value);
                }

                // Both lookups run for every model, including those with no printer branch.
                // gest_id goes into every booked row, and gestModeZ selects the bookings:
                // "RAP"/"RAPMARFA" books from local receipts, "YES"/"CASA" books printer payment
                // totals plus TVA groups, and any other value books only the printer payment
                // totals.
                int gest_id = vfu.SET_DEFAUL_GEST();

                string gestModeZ = vfu.SET_RapGest_ZCasa();
                // Only positive totals are booked. A zero or negative payment type creates no
                // INCASARI row. "RAP" and "RAPMARFA" book the takings from the local receipts
                // below instead, so they are not booked twice.
                if (gestModeZ != "RAP" && gestModeZ != "RAPMARFA")
                {
                    if (total_cash > 0) AddIncasare("CASH", total_cash, rnr, rdate, gest_id);
                    if (total_card > 0) AddIncasare("CARD", total_card, rnr, rdate, gest_id);
                    if (total_cec > 0) AddIncasare("CEC", total_cec, rnr, rdate, gest_id);
                    if (total_tichet > 0) AddIncasare("TICHET", total_tichet, rnr, rdate, gest_id);
                }

                if (gestModeZ == "YES" || gestModeZ == "CASA")
                {
                    // Each printer total goes to AddRapGest with a fixed group number 1 to 6 in
                    // the order of these calls and mode "CASA", which resolves the group to a TVA
                    // text and rate through vfu.GetProcTextByCasa. A zero or negative total writes
                    // neither a ZCASA nor a RAP_GEST_DATA row.
                    if (total_tva_9 > 0) AddRapGest(1, total_tva_9, rnr, rdate, gest_id, "CASA");
                    if (total_tva_20 > 0) AddRapGest(2, total_tva_20, rnr, rdate, gest_id, "CASA");
                    if (total_tva_5 > 0) AddRapGest(3, total_tva_5, rnr, rdate, gest_id, "CASA");
                    if (total_taxa > 0) AddRapGest(4, total_taxa, rnr, rdate, gest_id, "CASA");
                    if (total_discount > 0) AddRapGest(5, total_discount, rnr, rdate, gest_id, "CASA");
                    if (total_retur > 0) AddRapGest(6, total_retur, rnr, rdate, gest_id, "CASA");

                    // The printer's discount value becomes one extra RAP_GEST_DATA row of its own
                    // and gets no ZCASA row.
                    if (total_disc_value > 0)
                    {
                        // The new ID is max(ID)+1 read just before the insert; an empty table
                        // gives NULL, so newId stays 0 and the first ID is 1.
                        int did = 1;
                        IDbCommand cmdx1 = vfdbcon.CreateCommand();
                        cmdx1.CommandText = "SELECT max(ID) FROM RAP_GEST_DATA";
                        IDataReader rdx1 = cmdx1.ExecuteReader(CommandBehavior.SingleRow);
                        int newId = 0;
                        if (rdx1.Read() && !rdx1.IsDBNull(0))
                        {
                            newId = rdx1.GetInt32(0);
                        }

                        did = newId + 1;

                        rdx1.Close();
                        rdx1.Dispose();

                        // Builds the EXPLICATIE text, e.g. Z number 42 with 3 discounted positions
                        // gives "Discount conf.Z.42 din <date> (3 poz.)". The count part is left
                        // out when disc_count is 0, which holds for every model except CASA_N1.
                        string obsv = "Discount conf.Z." + rnr + " din " + rdate.ToString(vfu.clientdateformat);
                        if (disc_count > 0)
                        {
                            obsv += " (" + disc_count + " poz.)";
                        }

                        // The same command object is reused once its reader is closed. NRDOC has
                        // the form " Z.42.DISCOUNT" with a leading space, and INS_DATE uses
                        // vfu.dbdateformat, the same format AddRapGest uses for its RAP_GEST_DATA
                        // rows.
                        cmdx1.CommandText = "INSERT INTO RAP_GEST_DATA(ID,GEST,INS_DATE,MARFA,AMBALAJ,DOCTYPE,NRDOC,DIRECTION,EXPLICATIE) VALUES(" + did + "," + gest_id + ",'" + rdate.ToString(vfu.dbdateformat) + "'," + total_disc_value + ",0,'ZD',' Z." + rnr + ".DISCOUNT','OUT','" + obsv + "')";
                        cmdx1.ExecuteNonQuery();
                        cmdx1.Dispose();
                    }
                }

                // In these modes payment and TVA figures come from the local receipt tables rather
                // than the printer; the driver still supplies rnr and rdate, which date the window
                // and the booked rows.
                if (gestModeZ == "RAP" || gestModeZ == "RAPMARFA")
                {
                    // The window runs from the last Z of this POS, given by vfu.GetLastZ_Pos, up
                    // to rdate, both bounds inclusive; receipts of other POS numbers are excluded
                    // through POSNR.
                    DateTime lastZ = vfu.GetLastZ_Pos(vfu.posnr);

                    IDbCommand cmdX = vfdbcon.CreateCommand();
                    // Sums the receipt columns over the window in one row. SUM over no rows is
                    // NULL, which the IsDBNull checks turn into 0, so an empty window books no
                    // INCASARI rows.
                    string sqlstrX = "SELECT COUNT(ID),SUM(VALOARE_CU_TVA),SUM(CASH),SUM(CARD),SUM(CEC),SUM(TICHET),SUM(PROTOCOL),SUM(PUNCTE),SUM(HOTEL) FROM BON_FISCAL WHERE DATA_ADD>='" + lastZ.ToString(vfu.dblongdateformat) + "' AND DATA_ADD<='" + rdate.ToString(vfu.dblongdateformat) + "' AND POSNR=" + vfu.posnr + "";
                    cmdX.CommandText = sqlstrX;
                    IDataReader rdX = cmdX.ExecuteReader();
                    decimal posTotalCash = 0, posTotalCard = 0, posTotalCec = 0, posTotalTichet = 0;
                    if (rdX.Read())
                    {
                        if (!rdX.IsDBNull(0)) { int totalBonuri = rdX.GetInt32(0); }
                        if (!rdX.IsDBNull(1)) { decimal lastbonid = rdX.GetDecimal(1); }
                        if (!rdX.IsDBNull(2)) { posTotalCash = rdX.GetDecimal(2); }
                        if (!rdX.IsDBNull(3)) { posTotalCard = rdX.GetDecimal(3); }
                        if (!rdX.IsDBNull(4)) { posTotalCec = rdX.GetDecimal(4); }
                        if (!rdX.IsDBNull(5)) { posTotalTichet = rdX.GetDecimal(5); }
                        if (!rdX.IsDBNull(6)) { decimal posTotalProtocol = rdX.GetDecimal(6); }
                        if (!rdX.IsDBNull(7)) { decimal posTotalPuncte = rdX.GetDecimal(7); }
                        if (!rdX.IsDBNull(8)) { decimal posTotalHotel = rdX.GetDecimal(8); }
                    }
                    rdX.Close();
                    rdX.Dispose();
                    cmdX.Dispose();


                    // Takings are booked from the local receipts in this mode, not from the
                    // printer totals.
                    if (posTotalCash > 0) AddIncasare("CASH", posTotalCash, rnr, rdate, gest_id);
                    if (posTotalCard > 0) AddIncasare("CARD", posTotalCard, rnr, rdate, gest_id);
                    if (posTotalCec > 0) AddIncasare("CEC", posTotalCec, rnr, rdate, gest_id);
                    if (posTotalTichet > 0) AddIncasare("TICHET", posTotalTichet, rnr, rdate, gest_id);

                    IDbCommand cmdY = vfdbcon.CreateCommand();
                    // One pass per row of the TVA table, highest rate first. Every rate ends in an
                    // AddRapGest call in "POS" mode, even with a total of 0, so each Z in this
                    // mode writes one ZCASA and one RAP_GEST_DATA row per TVA rate.
                    string sqlstrY = "SELECT ID,TVA_NAME,TVA_VAL,CASA_GRUP FROM TVA ORDER BY TVA_VAL DESC";
                    cmdY.CommandText = sqlstrY;
                    IDataReader rdY = cmdY.ExecuteReader();
                    while (rdY.Read())
                    {
                        int vtvaid = -1;
                        if (!rdY.IsDBNull(0)) { vtvaid = rdY.GetInt32(0); }
                        string vtvaname = "";
                        if (!rdY.IsDBNull(1)) { vtvaname = rdY.GetString(1); }
                        decimal vtvaval = 0;
                        if (!rdY.IsDBNull(2)) { vtvaval = rdY.GetDecimal(2); }
                        int vtvagr = -1;
                        if (!rdY.IsDBNull(3)) { vtvagr = rdY.GetInt32(3); }

                        // nrb counts matching lines and vtvalpos sums their value for this rate;
                        // only vtvalpos is booked.
                        int nrb = 0;
                        decimal vtvalpos = 0;
                        IDbCommand cmdseltva1 = vfdbcon.CreateCommand();
                        // The receipt ID list is rebuilt for every TVA row with the same query and
                        // bounds, e.g. receipts 10 and 11 give "10,11".
                        string sqlstrseltva1 = "SELECT ID FROM BON_FISCAL WHERE DATA_ADD>='" + lastZ.ToString(vfu.dblongdateformat) + "' AND DATA_ADD<='" + rdate.ToString(vfu.dblongdateformat) + "' AND POSNR=" + vfu.posnr + "";
                        cmdseltva1.CommandText = sqlstrseltva1;
                        string valBonuri = "";
                        IDataReader rdseltva1 = cmdseltva1.ExecuteReader();
                        while (rdseltva1.Read())
                        {
                            int bID = -1;
                            if (!rdseltva1.IsDBNull(0)) { bID = rdseltva1.GetInt32(0); }
                            if (valBonuri.Length > 0) valBonuri += ",";
                            valBonuri += bID;
                        }

                        rdseltva1.Close();
                        rdseltva1.Dispose();
                        cmdseltva1.Dispose();

                        // With no receipts in the window the IN query is skipped, since "IN ()" is
                        // not valid SQL, and the rate is booked with 0.
                        if (valBonuri.Length > 0)
                        {
                            IDbCommand cmdseltva2 = vfdbcon.CreateCommand();
                            // Each line's value is VALOARE_CU_TVA times CANT, summed over lines of
                            // this TVA_ID; e.g. lines of 4.50 x 2 and 1.25 x 4 give 14.00. Lines
                            // with negative CANT lower the sum.
                            string sqlstrseltva2 = "SELECT COUNT(ID),SUM(VALOARE_CU_TVA * CANT) FROM BON_FISCAL_PROD WHERE BON_ID IN (" + valBonuri + ") AND TVA_ID=" + vtvaid + "";
                            cmdseltva2.CommandText = sqlstrseltva2;
                            IDataReader rdseltva2 = cmdseltva2.ExecuteReader();
                            int cntprods = 0;
                            decimal val1 = 0;
                            if (rdseltva2.Read())
                            {
                                if (!rdseltva2.IsDBNull(0))
                                {
                                    cntprods = rdseltva2.GetInt32(0);
                                }
                                if (!rdseltva2.IsDBNull(1))
                                {
                                    val1 = rdseltva2.GetDecimal(1);
                                }
                            }

                            rdseltva2.Close();
                            rdseltva2.Dispose();
                            cmdseltva2.Dispose();

                            // The sum is added only when at least one line matched, so a NULL SUM
                            // never reaches vtvalpos.
                            if (cntprods > 0)
                            {
                                nrb += cntprods;
                                vtvalpos += val1;
                            }
                        }

                        // Math.Round(decimal, int) rounds halves to even, e.g. 14.125 becomes
                        // 14.12 and 14.135 becomes 14.14.
                        decimal posTotalTva = Math.Round(vtvalpos, 2);

                        AddRapGest(vtvaid, posTotalTva, rnr, rdate, gest_id, "POS");
                    }

                    rdY.Close();
                    rdY.Dispose();
                    cmdY.Dispose();
                }

                // Runs after the bookings for every model and mode as long as no exception escaped
                // above; a failure anywhere earlier skips it.
                RapModifPret RaMPD = new RapModifPret(vfdbcon, vfu);
                RaMPD.AutoLoadDay();
                RaMPD.Dispose();
            }
            catch (Exception xe)
            {
                // The exception message becomes the result; rows inserted before the failure are
                // not removed by this method.
                mylog.LogMessage("PrintZ" + xe.ToString());
                result = xe.Message;
            }

            return result;
        }

        /// <summary>
        /// Writes one INCASARI row for one payment type of a Z report. The type string selects the
        /// payment-type ID from vfu and the SUMA_REP text; for ZNr 42, "CARD" and POS 3 the text is
        /// "Z.42 Casa CARD Pos.3". Exceptions are logged and swallowed, so the caller goes on with
        /// its next booking.
        /// </summary>
        void AddIncasare(string mod_incasare, decimal valoare, int ZNr, DateTime z_date, int gest_id)
        {
            try
            {
                // The choice is an exact, case-sensitive match; any other string keeps ID_tipp 0
                // and leaves a text of only " Pos." and the POS number.
                int ID_tipp = 0;
                string SerieChitanta = "";
                if (mod_incasare == "CASH")
                {
                    ID_tipp = vfu.GetTipPlataNumerar();
                    SerieChitanta = "Z." + ZNr + " Casa NUMERAR";
                }

                if (mod_incasare == "CARD")
                {
                    ID_tipp = vfu.GetTipPlataCard();
                    SerieChitanta = "Z." + ZNr + " Casa CARD";
                }

                if (mod_incasare == "CEC")
                {
                    ID_tipp = vfu.GetTipPlataVirament();
                    SerieChitanta = "Z." + ZNr + " Casa CEC";
                }

                if (mod_incasare == "TICHET")
                {
                    ID_tipp = vfu.GetTipPlataTichet();
                    SerieChitanta = "Z." + ZNr + " Casa TICHET";
                }

                SerieChitanta += " Pos." + vfu.posnr;

                IDbCommand cmdx1 = vfdbcon.CreateCommand();
                // The new ID is max(ID)+1 read right before the insert; an empty INCASARI table
                // yields 1.
                cmdx1.CommandText = "SELECT max(ID) FROM INCASARI";

                IDataReader rdx1 = cmdx1.ExecuteReader(CommandBehavior.SingleRow);
                int newId = 0;
                if (rdx1.Read() && !rdx1.IsDBNull(0))
                {
                    newId = rdx1.GetInt32(0);
                }

                int id = newId + 1;

                rdx1.Close();
                rdx1.Dispose();

                // CHITANTA holds the Z number as text, SERIA is the literal 'Z', EXT_MODE holds
                // the payment-type ID and the three TVA columns are written as 0. DATA_INC uses
                // the long date format, so the time of the Z is kept.
                string str_cmd = "INSERT INTO INCASARI(ID, DATA_INC, SUMA_REP,SUMA,CHITANTA,CLIENT_ID,NR_FACTURA,ANGAJAT_ID,EXCHANGE_ID,SERIA,EXT_MODE,GEST_ID,Z9TVA,Z20TVA,Z5TVA) VALUES (" + id + ",'" + z_date.ToString(vfu.dblongdateformat) + "','" + SerieChitanta + "'," + valoare + ",'" + ZNr + "'," + vfu.id_distribuitor_self + ",'',"+vfu.loggeduserid+"," + vfu.exchange_local_id + ",'Z'," + ID_tipp + "," + gest_id + ",0,0,0)";
                // vfdbcon.CreateCommand returns an FbCommand, so this insert uses the Firebird
                // command type directly while the rest of the class works through IDbCommand.
                FbCommand cmdreg = vfdbcon.CreateCommand();
                cmdreg.CommandText = str_cmd;
                cmdreg.ExecuteNonQuery();
                cmdreg.Dispose();
            }
            catch (Exception xe)
            {
                mylog.LogMessage("BFPr AddIncasare " + xe.ToString());
            }
        }

        /// <summary>
        /// Writes a ZCASA row and a RAP_GEST_DATA row for one TVA amount. modc "POS" means tva_id
        /// is an ID of the TVA table and the amount comes from local receipts; any other modc means
        /// tva_id is a printer group number from PrintRaportZ. Exceptions are logged and swallowed.
        /// </summary>
        void AddRapGest(int tva_id, decimal valoare, int ZNr, DateTime z_date, int gest_id, string modc)
        {
            try
            {
                string marfaname = "";
                int trueTvaId = tva_id;
                decimal tvaV;
                // Only one of the two amount columns is filled per row: BRUT_SELL in "POS" mode,
                // BRUT_FISCAL otherwise; the other is written as 0.
                decimal brutfiscal = 0;
                decimal bruteliberat = 0;

                if (modc == "POS")
                {
                    // In "POS" mode the TVA table ID is used directly for both the name and the
                    // rate, and TVAID keeps the passed value.
                    marfaname = vfu.GetNumeTva(tva_id);
                    tvaV = vfu.GetValueTva(tva_id);
                    bruteliberat = valoare;
                }
                else
                {
                    // GetProcTextByCasa returns the group's name and sets tvaV through out;
                    // GetTvaIdByValue then finds the TVA table ID with that rate for the TVAID
                    // column, while the NRDOC text below keeps the original group number.
                    marfaname = vfu.GetProcTextByCasa(tva_id, out tvaV);
                    trueTvaId = vfu.GetTvaIdByValue(tvaV);
                    brutfiscal = valoare;
                }

                IDbCommand cmdx1 = vfdbcon.CreateCommand();
                // TVA_NAME goes in as a parameter while numbers and date are concatenated. DATA_Z
                // uses vfu.dbextradateformat, unlike the RAP_GEST_DATA row below, which uses
                // vfu.dbdateformat.
                cmdx1.CommandText = "INSERT INTO ZCASA (NRZ,POSNR,TVAID,TVAVAL,TVA_NAME,BRUT_FISCAL,BRUT_SELL,DATA_Z) VALUES(" + ZNr + "," + vfu.posnr + "," + trueTvaId + "," + tvaV + ",@tvaname," + brutfiscal + "," + bruteliberat + ",'" + z_date.ToString(vfu.dbextradateformat) + "')";
                AddParam(cmdx1, "@tvaname", marfaname);
                cmdx1.ExecuteNonQuery();
                cmdx1.Dispose();

                // A new command is created after the ZCASA insert and reused for both the max(ID)
                // read and the insert; the new ID is max(ID)+1, or 1 for an empty table.
                cmdx1 = vfdbcon.CreateCommand();
                cmdx1.CommandText = "SELECT max(ID) FROM RAP_GEST_DATA";
                IDataReader rdx1 = cmdx1.ExecuteReader(CommandBehavior.SingleRow);
                int newId = 0;
                if (rdx1.Read() && !rdx1.IsDBNull(0))
                {
                    newId = rdx1.GetInt32(0);
                }

                int id = newId + 1;
                rdx1.Close();
                rdx1.Dispose();

                // NRDOC carries Z number, the passed tva_id and the POS number, e.g. ZNr 42, group
                // 2 and POS 3 give " Z.42.2.P.3". DOCTYPE 'ZD' and DIRECTION 'OUT' match the
                // discount row written in PrintRaportZ.
                cmdx1.CommandText = "INSERT INTO RAP_GEST_DATA(ID,GEST,INS_DATE,MARFA,AMBALAJ,DOCTYPE,NRDOC,DIRECTION,EXPLICATIE) VALUES(" + id + "," + gest_id + ",'" + z_date.ToString(vfu.dbdateformat) + "'," + valoare + ",0,'ZD',' Z." + ZNr + "." + tva_id + ".P." + vfu.posnr + "','OUT',@explicatie)";
                // EXPLICATIE reads e.g. "Vanzari conf. Z.42 Pos.3 din <date> <TVA name>" and goes
                // in as a parameter, so quotes in a TVA name do not reach the SQL text.
                AddParam(cmdx1, "@explicatie", "Vanzari conf. Z." + ZNr + " Pos." + vfu.posnr + " din " + z_date.ToString(vfu.clientdateformat) + " " + marfaname);
                cmdx1.ExecuteNonQuery();
                cmdx1.Dispose();

            }
            catch (Exception xe)
            {
                // If the ZCASA insert succeeded and the RAP_GEST_DATA step failed, the ZCASA row
                // stays in place.
                mylog.LogMessage("PFPr AddGest " + xe.ToString());
            }
        }

        /// <summary>
        /// Reads the rate of one TVA group from the printer. -1 comes back for models without a
        /// branch here (CASA_N2, CASA_N3 and every model not listed) and when an exception occurs
        /// before a value is set; only the CASA_N6/N7/N8/N13/N14 and CASA_N1/N1FP models query the
        /// printer.
        /// </summary>
        public decimal GetTvaValue(int tvaId)
        {
            decimal tvaVal = -1;

            try
            {
                if (vfu.BF_casa_model == vfu.CASA_N2)
                {

                }
                else if (vfu.BF_casa_model == vfu.CASA_N3)
                {

                }
                else if (vfu.BF_casa_model == vfu.CASA_N6 || vfu.BF_casa_model == vfu.CASA_N7 || vfu.BF_casa_model == vfu.CASA_N8 || vfu.BF_casa_model == vfu.CASA_N13 || vfu.BF_casa_model == vfu.CASA_N14)
                {
                    // The CASA_N6 group driver returns the rate directly as a decimal.
                    myfpActiva = new fpr_activa(vfu);
                    tvaVal = myfpActiva.ReadTva(tvaId);
                }
                else if (vfu.BF_casa_model == vfu.CASA_N1 || vfu.BF_casa_model == vfu.CASA_N1FP)
                {
                    myfpDatecs = new fpr_datecs(vfu);
                    myfpDatecs.OpenConnection();

                    string rez = "";
                    string tvaStr = "";

                    myfpDatecs.GetTvaValue(tvaId, ref rez, ref tvaStr);
                    // The CASA_N1 text is divided by 100, e.g. "2100" gives 21. When it does not
                    // parse, TryParse sets 0, so the result is 0 rather than -1. Any result above
                    // 100 is turned into -1.
                    decimal.TryParse(tvaStr, out tvaVal);

                    tvaVal = tvaVal / 100;
                    if (tvaVal > 100)
                    {
                        tvaVal = -1;
                    }

                    myfpDatecs.CloseConnection();
                }
            }
            catch (Exception xe)
            {
                mylog.LogMessage("PrintZ" + xe.ToString());
            }

            return tvaVal;
        }

        /// <summary>
        /// Sends the amount valrul and the negatives flag to the printer of the current model,
        /// after the same license gate as the reports. Only the CASA_N1 reply can change the
        /// result; an exception is logged and "OK" is still returned. CASA_N11b has a branch here,
        /// CASA_N11a does not.
        /// </summary>
        public string PrintFondRulment(decimal valrul, bool negatives)
        {
            string result = "OK";

            try
            {
                // Same gate as PrintRaportZ; the message is logged and returned without a newline.
                bool licOk = false;
                if (vfu.BF_casa_sn == "0000000000" || vfu.BF_casa_sn == vfu.BF_casa_sn_lic)
                {
                    licOk = true;
                }
                if (!licOk)
                {
                    result = "Licenta invalida pentru seria fiscala: " + vfu.BF_casa_sn;
                    mylog.LogMessage(result);
                    return result;
                }

                if (vfu.BF_casa_model == vfu.CASA_N2)
                {
                }
                else if (vfu.BF_casa_model == vfu.CASA_N3)
                {
                    fpr_sam4s myfpSam4S = new fpr_sam4s(vfu);
                    // As in PrintRaportZ, CASA_N3 uses a local instance that hides the field.
                    myfpSam4S.PrintFondRulment(valrul, negatives);
                }
                else if (vfu.BF_casa_model == vfu.CASA_N6 || vfu.BF_casa_model == vfu.CASA_N7 || vfu.BF_casa_model == vfu.CASA_N8 || vfu.BF_casa_model == vfu.CASA_N13 || vfu.BF_casa_model == vfu.CASA_N14)
                {
                    myfpActiva = new fpr_activa(vfu);
                    myfpActiva.PrintFondRulment(valrul, negatives);
                }
                else if (vfu.BF_casa_model == vfu.CASA_N1 || vfu.BF_casa_model == vfu.CASA_N1FP)
                {
                    myfpDatecs = new fpr_datecs(vfu);
                    myfpDatecs.OpenConnection();

                    string retErrCode = "";
                    string retbalance = "";
                    string retvalueIN = "";
                    string retvalueOUT = "";

                    // The four ref strings are filled by the driver, but only the returned status
                    // decides the result.
                    string ret = myfpDatecs.PrintFondRulment(valrul, negatives, ref retErrCode, ref retbalance, ref retvalueIN, ref retvalueOUT);
                    if (ret != "OK")
                    {
                        result = ret;
                    }

                    myfpDatecs.CloseConnection();
                }
                else if (vfu.BF_casa_model == vfu.CASA_N9)
                {
                    myfpDaisy = new fpr_daisy(vfu);
                    myfpDaisy.PrintFondRulment(valrul, negatives);
                }
                else if (vfu.BF_casa_model == vfu.CASA_N10 || vfu.BF_casa_model == vfu.CASA_N10FP)
                {
                    myfpCustom = new fpr_custom(vfu);
                    myfpCustom.PrintFondRulment(valrul, negatives);
                }
                else if (vfu.BF_casa_model == vfu.CASA_N12)
                {
                    vfu.ReqIndex_Bf = 1;
                    myfpPartner = new fpr_partner(vfu);
                    myfpPartner.PrintFondRulment(valrul, negatives);
                }
                else if (vfu.BF_casa_model == vfu.CASA_N11b)
                {
                    myfpSucces = new fpr_succes(vfu);
                    myfpSucces.PrintFondRulment(valrul, negatives);
                }
                else if (vfu.BF_casa_model == vfu.CASA_N16 || vfu.BF_casa_model == vfu.CASA_N16FP)
                {
                    myfpZit = new fpr_zit(vfu);
                    myfpZit.PrintFondRulment(valrul, negatives);
                }
                else if (vfu.BF_casa_model == vfu.CASA_N17)
                {
                    myfpEltrade = new fpr_eltrade(vfu);
                    myfpEltrade.PrintFondRulment(valrul, negatives);
                }
                else if (vfu.BF_casa_model == vfu.CASA_N4)
                {
                    // CASA_N4 brackets the call with OpenConnection and CloseConnection.
                    myfpOlivetti = new fpr_olivetti(vfu);
                    myfpOlivetti.OpenConnection();
                    myfpOlivetti.PrintFondRulment(valrul, negatives);
                    myfpOlivetti.CloseConnection();
                }
                else if (vfu.BF_casa_model == vfu.CASA_N15)
                {
                    myfpOrgtech = new fpr_orgtech(vfu);
                    myfpOrgtech.PrintFondRulment(valrul, negatives);
                }
            }
            catch (Exception xe)
            {
                // The log line is tagged "PrintZ" and the result stays "OK" after a logged
                // exception.
                mylog.LogMessage("PrintZ" + xe.ToString());
            }

            return result;
        }

        /// <summary>
        /// Only CASA_N10FP has a display call; every other model returns "OK" at once. The driver's
        /// reply is not read, so the result is "OK" on every path.
        /// </summary>
        public string ClearDisplay()
        {
            string result = "OK";

            try
            {
                if (vfu.BF_casa_model == vfu.CASA_N10FP)
                {
                    myfpCustom = new fpr_custom(vfu);
                    myfpCustom.ClearDisplay();
                }
            }
            catch (Exception xe)
            {
                mylog.LogMessage("ClearDisplay" + xe.ToString());
            }

            return result;
        }

        /// <summary>
        /// Sends two text lines to the display. The first chain has only empty branches; the second
        /// chain does the work for CASA_N1FP, CASA_N16FP, CASA_N10FP and CASA_N14, and only the
        /// CASA_N1FP reply can change the result.
        /// </summary>
        public string ShowTextOnDisplay(string line1, string line2)
        {
            string result = "OK";

            try
            {
                if (vfu.BF_casa_model == vfu.CASA_N2)
                {
                }
                else if (vfu.BF_casa_model == vfu.CASA_N3)
                {
                }
                else if (vfu.BF_casa_model == vfu.CASA_N6 || vfu.BF_casa_model == vfu.CASA_N7 || vfu.BF_casa_model == vfu.CASA_N8 || vfu.BF_casa_model == vfu.CASA_N13)
                {
                }
                else if (vfu.BF_casa_model == vfu.CASA_N14)
                {
                }

                if (vfu.BF_casa_model == vfu.CASA_N1FP)
                {
                    myfpDatecs = new fpr_datecs(vfu);
                    myfpDatecs.OpenConnection();
                    string retErrDesc = "";
                    // retErrDesc is filled by the driver, but only the status string becomes the
                    // result.
                    string ret = myfpDatecs.ShowTextOnDisplay(line1, line2, ref retErrDesc);
                    if (ret != "OK")
                    {
                        result = ret;
                    }

                    myfpDatecs.CloseConnection();
                }
                else if (vfu.BF_casa_model == vfu.CASA_N16FP)
                {
                    myfpZit = new fpr_zit(vfu);
                    myfpZit.ShowTextOnDisplay(line1, line2);
                }
                else if (vfu.BF_casa_model == vfu.CASA_N10FP)
                {
                    myfpCustom = new fpr_custom(vfu);
                    myfpCustom.ShowTextOnDisplay(line1, line2);
                }
                else if (vfu.BF_casa_model == vfu.CASA_N14)
                {
                    myfpActiva = new fpr_activa(vfu);
                    myfpActiva.ShowTextOnDisplay(line1, line2);
                }
            }
            catch (Exception xe)
            {
                mylog.LogMessage("PrintZ" + xe.ToString());
            }

            return result;
        }


        /// <summary>
        /// Prints an X report on the current model after the license gate. The result changes only
        /// when the CASA_N6 group or CASA_N1 driver answers with something other than "OK";
        /// exceptions are logged and "OK" is returned.
        /// </summary>
        public string PrintRaportX()
        {
            string result = "OK";

            try
            {
                bool licOk = false;
                if (vfu.BF_casa_sn == "0000000000" || vfu.BF_casa_sn == vfu.BF_casa_sn_lic)
                {
                    licOk = true;
                }
                if (!licOk)
                {
                    result = "Licenta invalida pentru seria fiscala: " + vfu.BF_casa_sn;
                    mylog.LogMessage(result);
                    return result;
                }

                if (vfu.BF_casa_model == vfu.CASA_N2)
                {
                }
                else if (vfu.BF_casa_model == vfu.CASA_N3)
                {
                    fpr_sam4s myfpSam4S = new fpr_sam4s(vfu);
                    myfpSam4S.RaportX();
                }
                else if (vfu.BF_casa_model == vfu.CASA_N6 || vfu.BF_casa_model == vfu.CASA_N7 || vfu.BF_casa_model == vfu.CASA_N8 || vfu.BF_casa_model == vfu.CASA_N13 || vfu.BF_casa_model == vfu.CASA_N14)
                {
                    myfpActiva = new fpr_activa(vfu);
                    // Only this reply and the CASA_N1 reply are compared with "OK".
                    string ret = myfpActiva.RaportX();
                    if (ret != "OK")
                    {
                        result = ret;
                    }
                }
                else if (vfu.BF_casa_model == vfu.CASA_N1 || vfu.BF_casa_model == vfu.CASA_N1FP)
                {
                    myfpDatecs = new fpr_datecs(vfu);
                    myfpDatecs.OpenConnection();
                    string ret1 = "";
                    string ret2 = "";
                    string ret3 = "";
                    string ret4 = "";
                    string ret5 = "";
                    string ret6 = "";
                    string ret7 = "";
                    string ret8 = "";
                    string ret9 = "";
                    string ret10 = "";
                    string ret11 = "";
                    // The eleven ref strings receive the report's figures, which are not used
                    // here; only the returned status matters.
                    string ret = myfpDatecs.RaportX(ref ret1, ref ret2, ref ret3, ref ret4, ref ret5, ref ret6, ref ret7, ref ret8, ref ret9, ref ret10, ref ret11);
                    if (ret != "OK")
                    {
                        result = ret;
                    }

                    myfpDatecs.CloseConnection();
                }
                else if (vfu.BF_casa_model == vfu.CASA_N9)
                {
                    myfpDaisy = new fpr_daisy(vfu);
                    myfpDaisy.RaportX();
                }
                else if (vfu.BF_casa_model == vfu.CASA_N10 || vfu.BF_casa_model == vfu.CASA_N10FP)
                {
                    myfpCustom = new fpr_custom(vfu);
                    myfpCustom.RaportX();
                }
                else if (vfu.BF_casa_model == vfu.CASA_N11a || vfu.BF_casa_model == vfu.CASA_N11b)
                {
                    myfpSucces = new fpr_succes(vfu);
                    myfpSucces.RaportX();
                }
                else if (vfu.BF_casa_model == vfu.CASA_N16 || vfu.BF_casa_model == vfu.CASA_N16FP)
                {
                    myfpZit = new fpr_zit(vfu);
                    myfpZit.RaportX();
                }
                else if (vfu.BF_casa_model == vfu.CASA_N17)
                {
                    myfpEltrade = new fpr_eltrade(vfu);
                    myfpEltrade.RaportX();
                }
                else if (vfu.BF_casa_model == vfu.CASA_N12)
                {
                    vfu.ReqIndex_Bf = 1;
                    myfpPartner = new fpr_partner(vfu);
                    // CASA_N12 requests two X reports in a row, first with false and then with
                    // true.
                    myfpPartner.RaportX(false);
                    myfpPartner.RaportX(true);
                }
                else if (vfu.BF_casa_model == vfu.CASA_N4)
                {
                    myfpOlivetti = new fpr_olivetti(vfu);
                    myfpOlivetti.OpenConnection();
                    myfpOlivetti.printX10();
                    myfpOlivetti.CloseConnection();
                }
                else if (vfu.BF_casa_model == vfu.CASA_N15)
                {
                    myfpOrgtech = new fpr_orgtech(vfu);
                    myfpOrgtech.RaportX();
                }
            }
            catch (Exception xe)
            {
                mylog.LogMessage("PrintX" + xe.ToString());
            }

            return result;
        }

        /// <summary>
        /// Asks the current model's driver to read its serial number. The returned string is "NA"
        /// on every path, since no driver reply is assigned to result; exceptions are logged under
        /// "PrintX".
        /// </summary>
        public string GetFiscalNr()
        {
            string result = "NA";

            try
            {
                if (vfu.BF_casa_model == vfu.CASA_N2)
                {
                }
                else if (vfu.BF_casa_model == vfu.CASA_N3)
                {
                    // CASA_N3 calls FindFiscalPrinter where the other models call
                    // ReadSerialNumber, again through a local that hides the field.
                    fpr_sam4s myfpSam4S = new fpr_sam4s(vfu);
                    myfpSam4S.FindFiscalPrinter();
                }
                else if (vfu.BF_casa_model == vfu.CASA_N6 || vfu.BF_casa_model == vfu.CASA_N7 || vfu.BF_casa_model == vfu.CASA_N8 || vfu.BF_casa_model == vfu.CASA_N13 || vfu.BF_casa_model == vfu.CASA_N14)
                {
                    myfpActiva = new fpr_activa(vfu);
                    myfpActiva.ReadSerialNumber();
                }
                else if (vfu.BF_casa_model == vfu.CASA_N1 || vfu.BF_casa_model == vfu.CASA_N1FP)
                {
                    myfpDatecs = new fpr_datecs(vfu);
                    myfpDatecs.OpenConnection();
                    myfpDatecs.ReadSerialNumber();
                    myfpDatecs.CloseConnection();
                }
                else if (vfu.BF_casa_model == vfu.CASA_N9)
                {
                    myfpDaisy = new fpr_daisy(vfu);
                    myfpDaisy.ReadSerialNumber();
                }
                else if (vfu.BF_casa_model == vfu.CASA_N10 || vfu.BF_casa_model == vfu.CASA_N10FP)
                {
                    myfpCustom = new fpr_custom(vfu);
                    myfpCustom.ReadSerialNumber();
                }
                else if (vfu.BF_casa_model == vfu.CASA_N11a || vfu.BF_casa_model == vfu.CASA_N11b)
                {
                    myfpSucces = new fpr_succes(vfu);
                    myfpSucces.ReadSerialNumber();
                }
                else if (vfu.BF_casa_model == vfu.CASA_N16 || vfu.BF_casa_model == vfu.CASA_N16FP)
                {
                    myfpZit = new fpr_zit(vfu);
                    myfpZit.ReadSerialNumber();
                }
                else if (vfu.BF_casa_model == vfu.CASA_N17)
                {
                    myfpEltrade = new fpr_eltrade(vfu);
                    myfpEltrade.ReadSerialNumber();
                }
                else if (vfu.BF_casa_model == vfu.CASA_N12)
                {
                    vfu.ReqIndex_Bf = 1;
                    myfpPartner = new fpr_partner(vfu);
                    myfpPartner.ReadSerialNumber();
                }
                else if (vfu.BF_casa_model == vfu.CASA_N4)
                {
                    myfpOlivetti = new fpr_olivetti(vfu);
                    myfpOlivetti.OpenConnection();
                    myfpOlivetti.ReadSerialNumber();
                    myfpOlivetti.CloseConnection();
                }
                else if (vfu.BF_casa_model == vfu.CASA_N15)
                {
                    myfpOrgtech = new fpr_orgtech(vfu);
                    myfpOrgtech.ReadSerialNumber();
                }
            }
            catch (Exception xe)
            {
                mylog.LogMessage("PrintX" + xe.ToString());
            }

            return result;
        }

        /// <summary>
        /// Starts the working day; only CASA_N3 and CASA_N1/N1FP have steps, every other model gets
        /// "OK". Exceptions are logged and the result as it stood is returned.
        /// </summary>
        public string PrintDeschidereZi()
        {
            string result = "OK";

            try
            {
                if (vfu.BF_casa_model == vfu.CASA_N3)
                {
                    fpr_sam4s myfpSam4S = new fpr_sam4s(vfu);

                    // A failed CASA_N3 login is appended to "OK", giving "OK" followed by the
                    // error text, and the day is still opened; a failed OpenDay then replaces the
                    // whole result with its own reply.
                    string ret = myfpSam4S.LoginVanzator();
                    if (ret != "Operatiune reusita.")
                    {
                        result += ret;
                    }

                    ret = myfpSam4S.OpenDay();
                    if (ret != "Operatiune reusita.")
                    {
                        result = ret;
                    }
                }
                else if (vfu.BF_casa_model == vfu.CASA_N1 || vfu.BF_casa_model == vfu.CASA_N1FP)
                {
                    myfpDatecs = new fpr_datecs(vfu);
                    // CASA_N1 calls StartServer here; PrintInchidereZi calls StopServer at the end
                    // of the day.
                    string ret = myfpDatecs.StartServer();
                    if (ret != "OK")
                    {
                        result = ret;
                    }
                }
            }
            catch (Exception xe)
            {
                mylog.LogMessage("PrintDeschidereZi" + xe.ToString());
            }

            return result;
        }

        /// <summary>
        /// Only CASA_N1 and CASA_N1FP have a step: StopServer, the counterpart of StartServer in
        /// PrintDeschidereZi. A non-"OK" reply is returned; exceptions are logged and "OK" is
        /// returned.
        /// </summary>
        public string PrintInchidereZi()
        {
            string result = "OK";

            try
            {
                if (vfu.BF_casa_model == vfu.CASA_N1 || vfu.BF_casa_model == vfu.CASA_N1FP)
                {
                    myfpDatecs = new fpr_datecs(vfu);
                    string ret = myfpDatecs.StopServer();
                    if (ret != "OK")
                    {
                        result = ret;
                        return result;
                    }
                }
            }
            catch (Exception xe)
            {
                mylog.LogMessage("PrintInchidereZi" + xe.ToString());
            }

            return result;
        }

        /// <summary>
        /// Sends the drawer command through the current model's driver. CASA_N3 success is the text
        /// "Operatiune reusita.", CASA_N1 and CASA_N10 success is "OK"; a CASA_N10 error comes back
        /// with a trailing newline, the others without. Models without a branch, such as CASA_N4 or
        /// CASA_N12, return "OK".
        /// </summary>
        public string OpenDrawer()
        {

            string result = "OK";

            try
            {
                if (vfu.BF_casa_model == vfu.CASA_N2)
                {
                }
                else if (vfu.BF_casa_model == vfu.CASA_N3)
                {
                    fpr_sam4s myfpSam4S = new fpr_sam4s(vfu);
                    string ret = myfpSam4S.OpenDrawer();
                    if (ret != "Operatiune reusita.")
                    {
                        result = ret;
                    }
                }
                else if (vfu.BF_casa_model == vfu.CASA_N6 || vfu.BF_casa_model == vfu.CASA_N7 || vfu.BF_casa_model == vfu.CASA_N8 || vfu.BF_casa_model == vfu.CASA_N13 || vfu.BF_casa_model == vfu.CASA_N14)
                {
                    myfpActiva = new fpr_activa(vfu);
                    myfpActiva.OpenDrawer();
                }
                else if (vfu.BF_casa_model == vfu.CASA_N1 || vfu.BF_casa_model == vfu.CASA_N1FP)
                {
                    myfpDatecs = new fpr_datecs(vfu);
                    myfpDatecs.OpenConnection();
                    string ret = "";
                    // The ref string is filled by the driver; only the returned status decides the
                    // result.
                    string retval = myfpDatecs.DeschideSertar(ref ret);
                    if (retval != "OK")
                    {
                        result = retval;
                    }

                    myfpDatecs.CloseConnection();
                }
                else if (vfu.BF_casa_model == vfu.CASA_N9)
                {
                    myfpDaisy = new fpr_daisy(vfu);
                    myfpDaisy.OpenDrawer();
                }
                else if (vfu.BF_casa_model == vfu.CASA_N10 || vfu.BF_casa_model == vfu.CASA_N10FP)
                {
                    myfpCustom = new fpr_custom(vfu);
                    string retval = myfpCustom.OpenDrawer();
                    if (retval != "OK")
                    {
                        result = retval + "\n";
                        return result;
                    }
                }
            }
            catch (Exception xe)
            {
                mylog.LogMessage("PrintInchidereZi" + xe.ToString());
            }

            return result;
        }

        /// <summary>
        /// Prints saved receipt id_bon on the current model in stages, each a chain of model
        /// checks: open, sell positive lines, sell negative lines, footer texts, payments, close.
        /// Most models return at the first failing step with that step's text; CASA_N1 and CASA_N10
        /// instead set ErrorBonInProgress, append the error and carry on. Only a run that reaches
        /// the end updates BON_FISCAL.VERIFICAT.
        /// </summary>
        public string PrintBonFiscal(int id_bon)
        {
            string result = "OK";
            // Set by the CASA_N1 and CASA_N10 paths instead of returning; it triggers
            // AnulareBonFiscal before the CASA_N1 close and makes VERIFICAT read "ERROR".
            bool ErrorBonInProgress = false;
            // Stays empty unless a clean CASA_N1 close fills it or a flagged failure sets "ERROR";
            // it is written to BON_FISCAL.VERIFICAT at the end.
            string dailyZsn = "";

            try
            {
                bool licOk = false;
                if (vfu.BF_casa_sn == "0000000000" || vfu.BF_casa_sn == vfu.BF_casa_sn_lic)
                {
                    licOk = true;
                }

                if (!licOk)
                {
                    // This message ends with a newline, unlike the report methods. Like every
                    // early return, it leaves before the final trim, so the text reaches the
                    // caller whole.
                    result = "Licenta invalida pentru seria fiscala: " + vfu.BF_casa_sn + "\n";
                    mylog.LogMessage(result);
                    return result;
                }

                int ANGAJAT_ID = -1;
                int CLIENT_ID = -1;
                string obs = "";
                string payinfo = "";
                decimal total_valoare_bf = 0;
                decimal total_cash = 0;
                decimal total_card = 0;
                decimal total_cec = 0;
                decimal total_tichet = 0;
                decimal total_rest = 0;
                string client_tmp = "";
                string client_adr = "";
                decimal total_fara_discount_final = 0;
                decimal total_discount = 0;
                decimal total_puncte = 0;
                // id_tip_plata and type_payment stay -1 when their columns are NULL, which leaves
                // out the footer payment line and the delivery TVA swap.
                int id_tip_plata = -1;
                bool isep = false;
                int type_payment = -1;

                // Reads the receipt header. If id_bon has no row, every value keeps its default:
                // employee -1, client -1, totals 0 and empty texts.
                IDbCommand cmdbf1 = vfdbcon.CreateCommand();
                // Column 9 (TIPCARD) becomes id_tip_plata, which names the payment type in the
                // footer; column 12 (MASA) becomes type_payment, which decides the delivery TVA
                // swap for the lines.
                string sqlstrbf1 = "SELECT ANGAJAT_ID,VALOARE_CU_TVA,CLIENT_ID,NOTASUBS,CASH,CARD,CEC,TICHET,REST,TIPCARD,PUNCTE,PAYINFO,MASA FROM BON_FISCAL WHERE ID='" + id_bon + "'";
                cmdbf1.CommandText = sqlstrbf1;
                IDataReader rdbf1 = cmdbf1.ExecuteReader();
                if (rdbf1.Read())
                {
                    ANGAJAT_ID = rdbf1.GetInt32(0);
                    total_valoare_bf = rdbf1.GetDecimal(1);
                    CLIENT_ID = rdbf1.GetInt32(2);
                    obs = rdbf1.GetString(3);
                    if (!rdbf1.IsDBNull(4))
                    {
                        total_cash = rdbf1.GetDecimal(4);
                    }

                    if (!rdbf1.IsDBNull(5))
                    {
                        total_card = rdbf1.GetDecimal(5);
                    }

                    if (!rdbf1.IsDBNull(6))
                    {
                        total_cec = rdbf1.GetDecimal(6);
                    }

                    if (!rdbf1.IsDBNull(7))
                    {
                        total_tichet = rdbf1.GetDecimal(7);
                    }

                    if (!rdbf1.IsDBNull(8))
                    {
                        total_rest = rdbf1.GetDecimal(8);
                    }

                    if (!rdbf1.IsDBNull(9))
                    {
                        id_tip_plata = rdbf1.GetInt32(9);
                    }

                    if (!rdbf1.IsDBNull(10))
                    {
                        total_puncte = rdbf1.GetDecimal(10);
                    }

                    if (!rdbf1.IsDBNull(11))
                    {
                        payinfo = rdbf1.GetString(11);
                    }

                    if (!rdbf1.IsDBNull(12))
                    {
                        type_payment = rdbf1.GetInt32(12);
                    }
                }

                // REST is added into the cash figure sent to the printer, e.g. CASH 43 and REST 7
                // give a cash payment of 50.
                total_cash += total_rest;

                rdbf1.Close();
                rdbf1.Dispose();
                cmdbf1.Dispose();

                // When vfu.SET_PunctePeBf() is on, points are paid together with the cec amount,
                // e.g. CEC 10 and PUNCTE 5 give a cec payment of 15.
                if (total_puncte > 0 && vfu.SET_PunctePeBf())
                {
                    total_cec += total_puncte;
                }

                // NOTASUBS may carry a client fiscal ID and printable text. For "CUI.RO123DISC:5"
                // the ID is cut at "DISC:" to "RO123". For "CUI.12345#TEXT" it is cut at "#" to
                // "12345", and obs.Substring(cpos + 5) gives "TEXT", because cpos counts from
                // after the four-character prefix and +5 skips that prefix and the "#". The ID is
                // capped at 10 characters; a leading "#" makes the rest printable text. Matches at
                // index 0 are ignored.
                string id_unic_cl = "";
                string id_unic_printed = "";
                if (obs.Length > 4)
                {
                    if (obs.Substring(0, 4) == "CUI.")
                    {
                        id_unic_cl = obs.Substring(4);
                        int cpos = id_unic_cl.IndexOf("DISC:");
                        if (cpos > 0)
                        {
                            id_unic_cl = id_unic_cl.Substring(0, cpos);
                        }

                        cpos = id_unic_cl.IndexOf("#");
                        if (cpos > 0)
                        {
                            id_unic_cl = id_unic_cl.Substring(0, cpos);
                            id_unic_printed = obs.Substring(cpos + 5);
                        }

                        if (id_unic_cl.Length > 10)
                        {
                            id_unic_cl = id_unic_cl.Substring(0, 10);
                        }
                    }

                    if (obs.Substring(0, 1) == "#")
                    {
                        id_unic_printed = obs.Substring(1);
                    }
                }

                // Name and address are looked up only for a positive client ID; several drivers
                // receive them with the fiscal ID when the receipt is opened, and CASA_N9, N10 and
                // N12 print them later.
                if (CLIENT_ID > 0)
                {
                    client_tmp = vfu.GetNumeDistribuitor(CLIENT_ID);
                    client_adr = vfu.GetAdresaFurnizor(CLIENT_ID);
                }

                // Only checks whether any negative-quantity line exists; such lines are sent in a
                // second pass after all positive ones.
                bool negativeB = false;
                cmdbf1 = vfdbcon.CreateCommand();
                sqlstrbf1 = "SELECT CANT FROM BON_FISCAL_PROD WHERE BON_ID='" + id_bon + "' AND CANT<0";
                cmdbf1.CommandText = sqlstrbf1;
                rdbf1 = cmdbf1.ExecuteReader();
                if (rdbf1.Read())
                {
                    negativeB = true;
                }

                rdbf1.Close();
                rdbf1.Dispose();
                cmdbf1.Dispose();

                if (vfu.BF_casa_model == vfu.CASA_N2)
                {
                }
                else if (vfu.BF_casa_model == vfu.CASA_N3)
                {
                    // Here the field is assigned, not a local, because the sell, text, pay and
                    // close stages later in this method use the same instance.
                    myfpSam4S = new fpr_sam4s(vfu);
                    string ret = myfpSam4S.OpenBonFiscal(id_unic_cl);
                    if (ret != "Operatiune reusita.")
                    {
                        result = ret + "\n";
                    }

                    // This only runs after a failed open. The retry's outcome replaces the
                    // earlier text in the result.
                    if (ret == "Bon deschis!")
                    {
                        myfpSam4S.CloseBonFiscal();
                        ret = myfpSam4S.OpenBonFiscal(id_unic_cl);
                        result = "OK";
                    }

                    // After the optional retry, any reply other than success ends the method with
                    // that reply, and VERIFICAT is left as it was.
                    if (ret != "Operatiune reusita.")
                    {
                        result = ret + "\n";
                        return result;
                    }
                }
                else if (vfu.BF_casa_model == vfu.CASA_N6 || vfu.BF_casa_model == vfu.CASA_N7 || vfu.BF_casa_model == vfu.CASA_N8 || vfu.BF_casa_model == vfu.CASA_N13 || vfu.BF_casa_model == vfu.CASA_N14)
                {
                    myfpActiva = new fpr_activa(vfu);
                    // The CASA_N6 group, CASA_N11a/b, CASA_N16/N16FP and CASA_N17 drivers receive
                    // fiscal ID, name and address at open; CASA_N15 receives only the ID, and
                    // CASA_N9, CASA_N10 and CASA_N4 open without client data.
                    string ret = myfpActiva.OpenFiscalBon(id_unic_cl, client_tmp, client_adr);
                    if (ret != "OK")
                    {
                        result = ret + "\n";
                        return result;
                    }
                }
                else if (vfu.BF_casa_model == vfu.CASA_N1 || vfu.BF_casa_model == vfu.CASA_N1FP)
                {
                    myfpDatecs = new fpr_datecs(vfu);
                    myfpDatecs.OpenConnection();
                    string retErrCode = "";
                    string TAXN = id_unic_cl;
                    string retSlipNumber = "";
                    string retnZReport = "";
                    string retnFMnumber = "";
                    // The first argument is the fixed text "1" and TAXN carries the parsed fiscal
                    // ID. On failure the method does not return: the error is appended to "OK",
                    // logged with the ref values, and the sell stage still runs; the flag later
                    // causes AnulareBonFiscal before close.
                    string ret = myfpDatecs.BonFiscalOpen("1", TAXN, ref retErrCode, ref retSlipNumber, ref retnZReport, ref retnFMnumber);
                    if (ret != "OK")
                    {
                        ErrorBonInProgress = true;
                        result = result + ret + "\n";
                        string retinfo = "BF:" + id_bon + " ClientTAXN:" + TAXN + " Ref ErrorCode:" + retErrCode + " Ref nZReport:" + retnZReport + " Ref nFMnumber:" + retnFMnumber + " ErrorCode: " + ret;
                        mylog.LogMessage("BFERR(BonFiscalOpen) " + retinfo);
                    }
                }
                else if (vfu.BF_casa_model == vfu.CASA_N9)
                {
                    myfpDaisy = new fpr_daisy(vfu);
                    myfpDaisy.OpenFiscalBon();
                }
                else if (vfu.BF_casa_model == vfu.CASA_N10 || vfu.BF_casa_model == vfu.CASA_N10FP)
                {
                    myfpCustom = new fpr_custom(vfu);
                    string ret = myfpCustom.OpenFiscalBon();
                    if (ret != "OK")
                    {
                        result = ret + "\n";
                        return result;
                    }
                }
                else if (vfu.BF_casa_model == vfu.CASA_N11a || vfu.BF_casa_model == vfu.CASA_N11b)
                {
                    myfpSucces = new fpr_succes(vfu);
                    myfpSucces.OpenFiscalBon(id_unic_cl, client_tmp, client_adr);
                }
                else if (vfu.BF_casa_model == vfu.CASA_N16 || vfu.BF_casa_model == vfu.CASA_N16FP)
                {
                    myfpZit = new fpr_zit(vfu);
                    myfpZit.OpenFiscalBon(id_unic_cl, client_tmp, client_adr);
                }
                else if (vfu.BF_casa_model == vfu.CASA_N17)
                {
                    myfpEltrade = new fpr_eltrade(vfu);
                    myfpEltrade.OpenFiscalBon(id_unic_cl, client_tmp, client_adr);
                }
                else if (vfu.BF_casa_model == vfu.CASA_N12)
                {
                    // CASA_N12 makes no open call; the driver is only created here so the sell,
                    // text and pay stages can use it.
                    vfu.ReqIndex_Bf = 1;
                    myfpPartner = new fpr_partner(vfu);
                }
                else if (vfu.BF_casa_model == vfu.CASA_N4)
                {
                    myfpOlivetti = new fpr_olivetti(vfu);
                    myfpOlivetti.OpenConnection();
                    myfpOlivetti.BeginFiscalReceipt();
                }
                else if (vfu.BF_casa_model == vfu.CASA_N15)
                {
                    myfpOrgtech = new fpr_orgtech(vfu);
                    myfpOrgtech.OpenBf(id_unic_cl);
                }

                cmdbf1 = vfdbcon.CreateCommand();
                // First pass: only lines with positive CANT, in whatever order the database
                // returns them, since there is no ORDER BY.
                sqlstrbf1 = "SELECT PRODID, CANT, TVA_ID, VALOARE_CU_TVA,PRODUS,DISCOUNT,VALOARE_FARA_DISCOUNT,VALOARE_DISCOUNT FROM BON_FISCAL_PROD WHERE BON_ID='" + id_bon + "' AND CANT>0";
                cmdbf1.CommandText = sqlstrbf1;
                rdbf1 = cmdbf1.ExecuteReader();

                int loopi = 1;
                while (rdbf1.Read())
                {
                    string prodid = rdbf1.GetString(0);
                    // A line is printed only when isProd stays true: PRODID "SEPARATOR", an empty
                    // name, or a name starting with "_" with value 0 are skipped, adding nothing
                    // to the discount total.
                    bool isProd = true;
                    if (prodid == "SEPARATOR")
                        isProd = false;

                    decimal cant = rdbf1.GetDecimal(1);
                    int tva_id = rdbf1.GetInt32(2);
                    decimal valoare_cu_tva = rdbf1.GetDecimal(3);
                    string prodname = rdbf1.GetString(4);

                    if (prodname.Length == 0)
                    {
                        isProd = false;
                    }
                    else if (prodname.Substring(0, 1) == "_" && valoare_cu_tva == 0)
                    {
                        isProd = false;
                    }

                    decimal disc2 = 0;
                    if (!rdbf1.IsDBNull(5))
                    {
                        disc2 = rdbf1.GetDecimal(5);
                    }

                    // The price sent is VALOARE_CU_TVA unless VALOARE_FARA_DISCOUNT is larger,
                    // e.g. 10.00 and 12.00 send 12.00.
                    decimal valoare_fara_discount = valoare_cu_tva;
                    if (isProd)
                    {
                        if (!rdbf1.IsDBNull(6))
                        {
                            decimal brut_fs_disc = rdbf1.GetDecimal(6);
                            if (brut_fs_disc > valoare_fara_discount)
                            {
                                valoare_fara_discount = brut_fs_disc;
                            }
                        }

                        decimal disc_suma = 0;
                        if (!rdbf1.IsDBNull(7))
                        {
                            disc_suma = rdbf1.GetDecimal(7);
                        }
                        // A discount amount without a percentage is dropped and the price goes
                        // back to VALOARE_CU_TVA, e.g. price 10, undiscounted 12, amount 2 and
                        // DISCOUNT 0 send 10 with no discount amount.
                        if (disc_suma > 0 && disc2 == 0)
                        {
                            valoare_fara_discount = valoare_cu_tva;
                            disc_suma = 0;
                        }

                        // A negative DISCOUNT on any positive line sets isep, which the CASA_N6
                        // group receives when closing the receipt.
                        if (disc2 < 0)
                            isep = true;

                        // The receipt-level discount grows by amount times quantity, e.g. 2.00 on
                        // 3 units adds 6.00; it is applied at subtotal when vfu.DiscountPeTotalbon
                        // is on.
                        total_discount += disc_suma * cant;

                        string umname = vfu.GetUM_NameProdus(prodid);
                        umname = umname.Trim();
                        // An empty unit name is replaced by " X ", so drivers receive some unit
                        // text on every line.
                        if (umname.Length == 0)
                        {
                            umname = " X ";
                        }

                        // Quantity is rounded to three decimals with halves away from zero, e.g.
                        // 1.2345 becomes 1.235, before it is sent to the printer.
                        cant = Math.Round(cant, 3, MidpointRounding.AwayFromZero);
                        total_fara_discount_final += ((decimal)cant * valoare_cu_tva);
                        prodname = prodname.Trim();
                        // The product's category selects the printer article group through
                        // vfu.GetCasaGrup4CatProd; only drivers whose SellProduct takes that
                        // argument receive it.
                        int cat_id_prod = vfu.GetCatProdus(prodid);

                        if (gest_vanzare == -1 || File.Exists(vfu.root_path + "/gestdep.txt"))
                        {
                            vfu.GetGestCatGrup(cat_id_prod);
                        }

                        int cat_id_casa = vfu.GetCasaGrup4CatProd(cat_id_prod);
                        // When type_payment is 0 and vfu.BF_schimba_tva_delivery is on, a line
                        // whose rate truncates to 5 moves to the TVA ID whose value is 9; the
                        // (int) cast means a rate of 5.5 also matches.
                        if (type_payment == 0 && vfu.BF_schimba_tva_delivery)
                        {
                            if ((int)vfu.GetValueTva(tva_id) == 5)
                            {
                                tva_id = vfu.GetTvaIdByValue(9);
                            }
                        }

                        // The TVA ID, after any swap above, is turned into the printer group
                        // number here; most drivers receive it cast to byte.
                        int id_grup_tva = vfu.GetCasaGrup4Tva(tva_id);
                        if (vfu.BF_casa_model == vfu.CASA_N2)
                        {
                        }
                        else if (vfu.BF_casa_model == vfu.CASA_N3)
                        {
                            // CASA_N3 takes doubles, so price, quantity and percentage are
                            // converted from decimal; any reply other than success returns at
                            // once.
                            string ret = myfpSam4S.SellProduct(prodname, (byte)id_grup_tva, (double)valoare_fara_discount, (double)cant, (double)disc2, prodid);
                            if (ret != "Operatiune reusita.")
                            {
                                result = ret + "\n";
                                return result;
                            }
                        }
                        else if (vfu.BF_casa_model == vfu.CASA_N6 || vfu.BF_casa_model == vfu.CASA_N7 || vfu.BF_casa_model == vfu.CASA_N8 || vfu.BF_casa_model == vfu.CASA_N13 || vfu.BF_casa_model == vfu.CASA_N14)
                        {
                            // With vfu.DiscountPeTotalbon the per-line percentage is zeroed for
                            // the CASA_N6 group and CASA_N1, as the discount is then given once at
                            // subtotal after all lines.
                            if (vfu.DiscountPeTotalbon)
                            {
                                disc2 = 0;
                            }

                            // The line discount amount is passed as amount times quantity rounded
                            // to 2 decimals, halves away from zero, e.g. 0.335 x 3 = 1.005 gives
                            // 1.01.
                            string ret = myfpActiva.SellProduct(prodname, (byte)id_grup_tva, valoare_fara_discount, cant, disc2, Math.Round(disc_suma * cant, 2, MidpointRounding.AwayFromZero), umname, cat_id_casa);
                            if (ret != "OK")
                            {
                                result = ret + "\n";
                                return result;
                            }
                        }
                        else if (vfu.BF_casa_model == vfu.CASA_N1 || vfu.BF_casa_model == vfu.CASA_N1FP)
                        {
                            string retErrCode = "";
                            string retSlipNumber = "";
                            string retnZReport = "";
                            string retnFMnumber = "";

                            if (vfu.DiscountPeTotalbon)
                            {
                                disc2 = 0;
                            }

                            // CASA_N1 sell failures do not stop the loop: each is appended to
                            // result and logged with every argument, and later lines are still
                            // sent.
                            string ret = myfpDatecs.SellProduct(prodname, id_grup_tva, valoare_fara_discount, cant, disc2, cat_id_casa, umname, ref retErrCode, ref retSlipNumber, ref retnZReport, ref retnFMnumber);
                            if (ret != "OK")
                            {
                                ErrorBonInProgress = true;
                                result = result + ret + "\n";
                                string retinfo = "BF:" + id_bon + " denumireprodus:" + prodname + " nr_grupa_tva: " + id_grup_tva + " BrutprodusFaraDiscount:" + valoare_fara_discount + " cant:" + cant + " disc_sut:" + disc2 + " nr_grupa_articole:" + cat_id_casa + " Ref ErrorCode:" + retErrCode + " Ref SlipNumber:" + retSlipNumber + " Ref nZReport:" + retnZReport + " Ref nFMnumber:" + retnFMnumber + " ErrorCode: " + ret;
                                mylog.LogMessage("BFERR(SellProduct):" + retinfo);
                            }
                        }
                        else if (vfu.BF_casa_model == vfu.CASA_N9)
                        {
                            myfpDaisy.SellProduct(prodname, prodid, (byte)id_grup_tva, valoare_fara_discount, cant, disc2, umname);
                        }
                        else if (vfu.BF_casa_model == vfu.CASA_N10 || vfu.BF_casa_model == vfu.CASA_N10FP)
                        {
                            string ret = myfpCustom.SellProduct(prodname, (byte)id_grup_tva, valoare_fara_discount, cant, Math.Round(disc_suma * cant, 2, MidpointRounding.AwayFromZero), disc2, umname, cat_id_casa);
                            if (ret != "OK")
                            {
                                ErrorBonInProgress = true;
                                result = result + ret + "\n";
                                mylog.LogMessage("BFERR(SellProduct - " + prodname + ") BF:" + id_bon + " ErrorCode: " + ret);
                            }

                            // Pauses custom_timeout after every CASA_N10 line, whether it
                            // succeeded or not.
                            Thread.Sleep(custom_timeout);
                        }
                        else if (vfu.BF_casa_model == vfu.CASA_N11a || vfu.BF_casa_model == vfu.CASA_N11b)
                        {
                            myfpSucces.SellProduct(prodname, prodid, (byte)id_grup_tva, valoare_fara_discount, cant, disc2, umname, cat_id_casa);
                        }
                        else if (vfu.BF_casa_model == vfu.CASA_N16 || vfu.BF_casa_model == vfu.CASA_N16FP)
                        {
                            myfpZit.SellProduct(prodname, prodid, (byte)id_grup_tva, valoare_fara_discount, cant, disc2, umname, cat_id_casa);
                        }
                        else if (vfu.BF_casa_model == vfu.CASA_N17)
                        {
                            myfpEltrade.SellProduct(prodname, prodid, (byte)id_grup_tva, valoare_fara_discount, cant, disc2, umname, cat_id_casa);
                        }
                        else if (vfu.BF_casa_model == vfu.CASA_N12)
                        {
                            // CASA_N12 receives neither the article group nor a discount amount.
                            myfpPartner.SellProduct(prodname, (byte)id_grup_tva, valoare_fara_discount, cant, disc2, umname);
                        }
                        else if (vfu.BF_casa_model == vfu.CASA_N4)
                        {
                            myfpOlivetti.SellProduct(prodname, (byte)id_grup_tva, valoare_fara_discount, cant, Math.Round(disc_suma * cant, 2, MidpointRounding.AwayFromZero), disc2, umname, cat_id_casa);
                        }
                        else if (vfu.BF_casa_model == vfu.CASA_N15)
                        {
                            // CASA_N15 takes the product's numeric ID from vfu.GetIdMProdus and
                            // both discount forms; the amount passed is the per-unit disc_suma,
                            // not multiplied by quantity.
                            int prod_id = vfu.GetIdMProdus(prodid);
                            myfpOrgtech.SellProduct(prod_id, prodname, id_grup_tva, valoare_fara_discount, cant, disc_suma, disc2, umname, cat_id_casa);
                        }
                    }
                }

                loopi++;

                rdbf1.Close();
                rdbf1.Dispose();
                cmdbf1.Dispose();


                // Second pass for negative-quantity lines. No line is skipped here,
                // VALOARE_FARA_DISCOUNT replaces the price whenever it is not NULL, the
                // amount-without-percentage reset and delivery TVA swap do not apply, and the unit
                // name is used as returned.
                if (negativeB)
                {
                    cmdbf1 = vfdbcon.CreateCommand();
                    sqlstrbf1 = "SELECT PRODID, CANT, TVA_ID, VALOARE_CU_TVA,PRODUS,DISCOUNT,VALOARE_FARA_DISCOUNT,VALOARE_DISCOUNT FROM BON_FISCAL_PROD WHERE BON_ID='" + id_bon + "' AND CANT<0";
                    cmdbf1.CommandText = sqlstrbf1;
                    rdbf1 = cmdbf1.ExecuteReader();

                    while (rdbf1.Read())
                    {
                        string prodid = rdbf1.GetString(0);
                        decimal cant = rdbf1.GetDecimal(1);
                        int tva_id = rdbf1.GetInt32(2);
                        decimal valoare_cu_tva = rdbf1.GetDecimal(3);
                        string prodname = rdbf1.GetString(4);
                        decimal disc2 = 0;
                        if (!rdbf1.IsDBNull(5))
                        {
                            disc2 = rdbf1.GetDecimal(5);
                        }

                        decimal valoare_fara_discount = valoare_cu_tva;
                        if (!rdbf1.IsDBNull(6))
                        {
                            valoare_fara_discount = rdbf1.GetDecimal(6);
                        }

                        decimal disc_suma = 0;
                        if (!rdbf1.IsDBNull(7))
                        {
                            disc_suma = rdbf1.GetDecimal(7);
                        }

                        // With negative CANT this lowers total_discount, e.g. an amount of 2.00 on
                        // -1 unit subtracts 2.00.
                        total_discount += disc_suma * cant;

                        string umname = vfu.GetUM_NameProdus(prodid);
                        // Rounded like the first pass, halves away from zero, e.g. -1.0005 becomes
                        // -1.001.
                        cant = Math.Round(cant, 3, MidpointRounding.AwayFromZero);
                        total_fara_discount_final += ((decimal)cant * valoare_cu_tva);
                        prodname = prodname.Trim();
                        int cat_id_prod = vfu.GetCatProdus(prodid);
                        if (gest_vanzare == -1 || File.Exists(vfu.root_path + "/gestdep.txt"))
                        {
                            vfu.GetGestCatGrup(cat_id_prod);
                        }

                        int cat_id_casa = vfu.GetCasaGrup4CatProd(cat_id_prod);
                        int id_grup_tva = vfu.GetCasaGrup4Tva(tva_id);
                        // Only the CASA_N3, CASA_N6 group, CASA_N1, CASA_N12 and CASA_N4 drivers
                        // receive negative lines; CASA_N9, N10, N11a, N11b and N15 have empty
                        // branches, and CASA_N10FP, N16, N16FP and N17 match no branch.
                        if (vfu.BF_casa_model == vfu.CASA_N2)
                        {
                        }
                        else if (vfu.BF_casa_model == vfu.CASA_N3)
                        {
                            string ret = myfpSam4S.SellProduct(prodname, (byte)id_grup_tva, (double)valoare_fara_discount, (double)cant, (double)disc2, prodid);
                            if (ret != "Operatiune reusita.")
                            {
                                result = ret + "\n";
                                return result;
                            }
                        }
                        else if (vfu.BF_casa_model == vfu.CASA_N6 || vfu.BF_casa_model == vfu.CASA_N7 || vfu.BF_casa_model == vfu.CASA_N8 || vfu.BF_casa_model == vfu.CASA_N13 || vfu.BF_casa_model == vfu.CASA_N14)
                        {
                            if (vfu.DiscountPeTotalbon)
                            {
                                disc2 = 0;
                            }

                            string ret = myfpActiva.SellProduct(prodname, (byte)id_grup_tva, valoare_fara_discount, cant, disc2, Math.Round(disc_suma * cant, 2, MidpointRounding.AwayFromZero), umname, cat_id_casa);
                            if (ret != "OK")
                            {
                                result = ret + "\n";
                                return result;
                            }
                        }
                        else if (vfu.BF_casa_model == vfu.CASA_N1 || vfu.BF_casa_model == vfu.CASA_N1FP)
                        {
                            string retErrCode = "";
                            string retSlipNumber = "";
                            string retnZReport = "";
                            string retnFMnumber = "";

                            if (vfu.DiscountPeTotalbon)
                            {
                                disc2 = 0;
                            }

                            string ret = myfpDatecs.SellProduct(prodname, id_grup_tva, valoare_fara_discount, cant, disc2, cat_id_casa, umname, ref retErrCode, ref retSlipNumber, ref retnZReport, ref retnFMnumber);
                            if (ret != "OK")
                            {
                                ErrorBonInProgress = true;
                                result = result + ret + "\n";
                                string retinfo = "BF:" + id_bon + " denumireprodus:" + prodname + " nr_grupa_tva: " + id_grup_tva + " BrutprodusFaraDiscount:" + valoare_fara_discount + " cant:" + cant + " disc_sut:" + disc2 + " nr_grupa_articole:" + cat_id_casa + " Ref ErrorCode:" + retErrCode + " Ref SlipNumber:" + retSlipNumber + " Ref nZReport:" + retnZReport + " Ref nFMnumber:" + retnFMnumber + " ErrorCode: " + ret;
                                mylog.LogMessage("BFERR(SellProduct STORNO) " + retinfo);
                            }
                        }
                        else if (vfu.BF_casa_model == vfu.CASA_N9)
                        {
                        }
                        else if (vfu.BF_casa_model == vfu.CASA_N10)
                        {
                        }
                        else if (vfu.BF_casa_model == vfu.CASA_N11a)
                        {
                        }
                        else if (vfu.BF_casa_model == vfu.CASA_N11b)
                        {
                        }
                        else if (vfu.BF_casa_model == vfu.CASA_N12)
                        {
                            myfpPartner.SellProduct(prodname, (byte)id_grup_tva, valoare_fara_discount, cant, disc2, umname);
                        }
                        else if (vfu.BF_casa_model == vfu.CASA_N4)
                        {
                            myfpOlivetti.SellProduct(prodname, (byte)id_grup_tva, valoare_fara_discount, cant, Math.Round(disc_suma * cant, 2, MidpointRounding.AwayFromZero), disc2, umname, cat_id_casa);
                        }
                        else if (vfu.BF_casa_model == vfu.CASA_N15)
                        {
                        }

                        loopi++;
                    }

                    rdbf1.Close();
                    rdbf1.Dispose();
                    cmdbf1.Dispose();
                }

                // The footer line starts from the payment-type name of TIPCARD, e.g. "*** Plata:
                // Card ***".
                string prtext = "";
                bool is_masa_cald = false;
                if (id_tip_plata > 0)
                {
                    string tip_plata_name = vfu.GetTipPlata(id_tip_plata);
                    prtext = "*** Plata: " + tip_plata_name + " ***";

                    // A name longer than 8 characters is lowercased and stripped of spaces; "Masa
                    // Calda" becomes "masacalda", which starts with "masacald" and makes CASA_N1
                    // pay the cec amount with code "8" instead of "2".
                    if (tip_plata_name.Length > 8)
                    {
                        if (tip_plata_name.ToLower().Replace(" ", "").StartsWith("masacald", StringComparison.Ordinal))
                        {
                            is_masa_cald = true;
                        }
                    }
                }

                if (id_unic_printed.Length > 0)
                {
                    // The printable text from NOTASUBS is appended with no separator, e.g. "***
                    // Plata: Card ***TEXT"; without a payment type it is the whole footer line.
                    prtext += id_unic_printed;
                }

                // The cashier line, the fixed thank-you line and "#" followed by the receipt ID
                // are printed on every model that prints footer texts.
                string txcasier = "Casier: " + vfu.GetNumeAngajat(ANGAJAT_ID);
                string txlibera = "Va multumim!";
                string nr_comanda = "#" + id_bon;

                // Text stage before payment: most models print footer, cashier, thank-you and
                // order lines here in that order. CASA_N10, N10FP and N1 print theirs in the
                // payment stage instead, and CASA_N15 prints them after its payments.
                if (vfu.BF_casa_model == vfu.CASA_N2)
                {
                }
                else if (vfu.BF_casa_model == vfu.CASA_N3)
                {
                    string ret = "";

                    if (prtext.Length > 0)
                    {
                        ret = myfpSam4S.TextLiber(prtext);
                        if (ret != "Operatiune reusita.")
                        {
                            result = ret + "\n";
                            return result;
                        }
                    }

                    ret = myfpSam4S.TextLiber(txcasier);
                    if (ret != "Operatiune reusita.")
                    {
                        result = ret + "\n";
                        return result;
                    }

                    ret = myfpSam4S.TextLiber(txlibera);
                    if (ret != "Operatiune reusita.")
                    {
                        result = ret + "\n";
                        return result;
                    }

                    ret = myfpSam4S.TextLiber(nr_comanda);
                    if (ret != "Operatiune reusita.")
                    {
                        result = ret + "\n";
                        return result;
                    }
                }
                else if (vfu.BF_casa_model == vfu.CASA_N6 || vfu.BF_casa_model == vfu.CASA_N7 || vfu.BF_casa_model == vfu.CASA_N8 || vfu.BF_casa_model == vfu.CASA_N13 || vfu.BF_casa_model == vfu.CASA_N14)
                {

                    string ret = "";

                    if (prtext.Length > 0)
                    {
                        ret = myfpActiva.TextLiber(prtext);
                        if (ret != "OK")
                        {
                            result = ret + "\n";
                            return result;
                        }
                    }

                    ret = myfpActiva.TextLiber(txcasier);
                    if (ret != "OK")
                    {
                        result = ret + "\n";
                        return result;
                    }

                    ret = myfpActiva.TextLiber(txlibera);
                    if (ret != "OK")
                    {
                        result = ret + "\n";
                        return result;
                    }

                    ret = myfpActiva.TextLiber(nr_comanda);
                    if (ret != "OK")
                    {
                        result = ret + "\n";
                        return result;
                    }

                    // PAYINFO is split on "#" and every piece is printed, empty ones included; an
                    // empty PAYINFO still yields one empty string, so one empty line is sent.
                    string[] payinfoArr = payinfo.Split('#');
                    for (int i = 0; i < payinfoArr.Length; i++)
                    {
                        ret = myfpActiva.TextLiber(payinfoArr[i]);
                        if (ret != "OK")
                        {
                            result = ret + "\n";
                            return result;
                        }
                    }
                }
                else if (vfu.BF_casa_model == vfu.CASA_N1 || vfu.BF_casa_model == vfu.CASA_N1FP)
                {

                }
                else if (vfu.BF_casa_model == vfu.CASA_N9)
                {
                    string ret = "";

                    if (prtext.Length > 0)
                    {
                        ret = myfpDaisy.TextLiber(prtext);
                        if (ret != "OK")
                        {
                            result = ret + "\n";
                            return result;
                        }
                    }

                    ret = myfpDaisy.TextLiber(txcasier);
                    if (ret != "OK")
                    {
                        result = ret + "\n";
                        return result;

                    }

                    ret = myfpDaisy.TextLiber(txlibera);
                    if (ret != "OK")
                    {
                        result = ret + "\n";
                        return result;

                    }

                    ret = myfpDaisy.TextLiber(nr_comanda);
                    if (ret != "OK")
                    {
                        result = ret + "\n";
                        return result;

                    }

                    // CASA_N9 puts the client fiscal ID, name and address on the receipt only when
                    // the ID is longer than 3 characters, after the fixed texts and before
                    // PAYINFO.
                    if (id_unic_cl.Length > 3)
                    {
                        ret = myfpDaisy.PuneCuiPeBon(id_unic_cl, client_tmp, client_adr);
                        if (ret != "OK")
                        {
                            result = ret + "\n";
                            return result;
                        }
                    }

                    string[] payinfoArr = payinfo.Split('#');
                    for (int i = 0; i < payinfoArr.Length; i++)
                    {
                        ret = myfpDaisy.TextLiber(payinfoArr[i]);
                        if (ret != "OK")
                        {
                            result = ret + "\n";
                            return result;
                        }
                    }
                }
                else if (vfu.BF_casa_model == vfu.CASA_N10)
                {
                }
                else if (vfu.BF_casa_model == vfu.CASA_N11a || vfu.BF_casa_model == vfu.CASA_N11b)
                {
                    if (prtext.Length > 0)
                    {
                        myfpSucces.TextLiber(prtext);
                    }

                    myfpSucces.TextLiber(txcasier);
                    myfpSucces.TextLiber(txlibera);
                    myfpSucces.TextLiber(nr_comanda);
                }
                else if (vfu.BF_casa_model == vfu.CASA_N16 || vfu.BF_casa_model == vfu.CASA_N16FP)
                {
                    if (prtext.Length > 0)
                    {
                        myfpZit.TextLiber(prtext);
                    }

                    myfpZit.TextLiber(txcasier);
                    myfpZit.TextLiber(txlibera);
                    myfpZit.TextLiber(nr_comanda);
                }
                else if (vfu.BF_casa_model == vfu.CASA_N17)
                {
                    if (prtext.Length > 0)
                    {
                        myfpEltrade.TextLiber(prtext);
                    }

                    myfpEltrade.TextLiber(txcasier);
                    myfpEltrade.TextLiber(txlibera);
                    myfpEltrade.TextLiber(nr_comanda);
                }
                else if (vfu.BF_casa_model == vfu.CASA_N12)
                {
                    // CASA_N12 puts the client data on the receipt before the footer texts, with
                    // three empty extra arguments, and only for an ID longer than 3 characters.
                    if (id_unic_cl.Length > 3)
                    {
                        myfpPartner.PuneCuiPeBon(id_unic_cl, client_tmp, client_adr, "", "", "");
                    }

                    if (prtext.Length > 0)
                    {
                        myfpPartner.FreeText(prtext);
                    }

                    myfpPartner.FreeText(txcasier);
                    myfpPartner.FreeText(txlibera);
                    myfpPartner.FreeText(nr_comanda);
                }
                else if (vfu.BF_casa_model == vfu.CASA_N4)
                {
                    if (id_unic_cl.Length > 3)
                    {
                        // CASA_N4 prints the fiscal ID as a plain text line when it is longer than
                        // 3 characters.
                        myfpOlivetti.PrintText(id_unic_cl);
                    }
                    if (prtext.Length > 0)
                    {
                        myfpOlivetti.PrintText(prtext);
                    }

                    myfpOlivetti.PrintText(txcasier);
                    myfpOlivetti.PrintText(txlibera);
                    myfpOlivetti.PrintText(nr_comanda);
                }
                else if (vfu.BF_casa_model == vfu.CASA_N15)
                {
                }

                // Payment stage: each positive total is sent as one payment. CASA_N3 pays cash
                // first; the other models pay card, tichet, cec and cash in that order. The
                // numeric or text payment codes are those each driver takes and differ between
                // models.
                if (vfu.BF_casa_model == vfu.CASA_N2)
                {
                }
                else if (vfu.BF_casa_model == vfu.CASA_N3)
                {
                    // CASA_N3 first calls CloseBfProducts with the total read back through
                    // GetTotalPlata, then sends the payments.
                    double tp = myfpSam4S.GetTotalPlata();
                    string ret = myfpSam4S.CloseBfProducts(tp);
                    if (ret != "Operatiune reusita.")
                    {
                        result = ret + "\n";
                        return result;
                    }

                    if (total_cash > 0)
                    {
                        // CASA_N3 payment codes: cash 0, card 1, tichet 2, cec 3.
                        ret = myfpSam4S.Pay((double)total_cash, 0);
                        if (ret != "Operatiune reusita.")
                        {
                            result = ret + "\n";
                            return result;
                        }
                    }

                    if (total_card > 0)
                    {
                        ret = myfpSam4S.Pay((double)total_card, 1);
                        if (ret != "Operatiune reusita.")
                        {
                            result = ret + "\n";
                            return result;
                        }
                    }

                    if (total_tichet > 0)
                    {
                        ret = myfpSam4S.Pay((double)total_tichet, 2);
                        if (ret != "Operatiune reusita.")
                        {
                            result = ret + "\n";
                            return result;
                        }
                    }

                    if (total_cec > 0)
                    {
                        ret = myfpSam4S.Pay((double)total_cec, 3);
                        if (ret != "Operatiune reusita.")
                        {
                            result = ret + "\n";
                            return result;
                        }
                    }
                }
                else if (vfu.BF_casa_model == vfu.CASA_N6 || vfu.BF_casa_model == vfu.CASA_N7 || vfu.BF_casa_model == vfu.CASA_N8 || vfu.BF_casa_model == vfu.CASA_N13 || vfu.BF_casa_model == vfu.CASA_N14)
                {
                    // With receipt-level discount on, the total discount is rounded and given at
                    // subtotal before any payment, e.g. 6.005 becomes 6.01.
                    if (vfu.DiscountPeTotalbon && total_discount > 0)
                    {
                        total_discount = Math.Round(total_discount, 2, MidpointRounding.AwayFromZero);
                        myfpActiva.SubTotal(true, total_discount);
                    }

                    if (total_card > 0)
                    {
                        // CASA_N6 group codes: card 1, tichet 3, cec 6, cash 0.
                        string ret = myfpActiva.Pay(total_card, 1);
                        if (ret != "OK")
                        {
                            result = ret + "\n";
                            return result;
                        }
                    }

                    if (total_tichet > 0)
                    {
                        string ret = myfpActiva.Pay(total_tichet, 3);
                        if (ret != "OK")
                        {
                            result = ret + "\n";
                            return result;
                        }
                    }

                    if (total_cec > 0)
                    {
                        string ret = myfpActiva.Pay(total_cec, 6);
                        if (ret != "OK")
                        {
                            result = ret + "\n";
                            return result;
                        }
                    }

                    if (total_cash > 0)
                    {
                        string ret = myfpActiva.Pay(total_cash, 0);
                        if (ret != "OK")
                        {
                            result = ret + "\n";
                            return result;
                        }
                    }
                }
                else if (vfu.BF_casa_model == vfu.CASA_N9)
                {
                    // CASA_N9 codes: card 1, tichet 4, cec 6, cash 0.
                    if (total_card > 0)
                    {
                        string ret = myfpDaisy.Pay(total_card, 1);
                        if (ret != "OK")
                        {
                            result = ret + "\n";
                            return result;
                        }
                    }

                    if (total_tichet > 0)
                    {
                        string ret = myfpDaisy.Pay(total_tichet, 4);
                        if (ret != "OK")
                        {
                            result = ret + "\n";
                            return result;
                        }
                    }

                    if (total_cec > 0)
                    {
                        string ret = myfpDaisy.Pay(total_cec, 6);
                        if (ret != "OK")
                        {
                            result = ret + "\n";
                            return result;
                        }
                    }

                    if (total_cash > 0)
                    {
                        string ret = myfpDaisy.Pay(total_cash, 0);
                        if (ret != "OK")
                        {
                            result = ret + "\n";
                            return result;
                        }
                    }
                }
                else if (vfu.BF_casa_model == vfu.CASA_N11a || vfu.BF_casa_model == vfu.CASA_N11b)
                {
                    if (total_card > 0)
                    {
                        // CASA_N11a/b, CASA_N16/N16FP, CASA_N17, CASA_N12 and CASA_N4 select the
                        // payment by the texts "card", "tichet", "cec" and "cash".
                        string ret = myfpSucces.Pay(total_card, "card");
                        if (ret != "OK")
                        {
                            result = ret + "\n";
                            return result;
                        }
                    }

                    if (total_tichet > 0)
                    {
                        string ret = myfpSucces.Pay(total_tichet, "tichet");
                        if (ret != "OK")
                        {
                            result = ret + "\n";
                            return result;
                        }
                    }

                    if (total_cec > 0)
                    {
                        string ret = myfpSucces.Pay(total_cec, "cec");
                        if (ret != "OK")
                        {
                            result = ret + "\n";
                            return result;
                        }
                    }

                    if (total_cash > 0)
                    {
                        string ret = myfpSucces.Pay(total_cash, "cash");
                        if (ret != "OK")
                        {
                            result = ret + "\n";
                            return result;
                        }
                    }
                }
                else if (vfu.BF_casa_model == vfu.CASA_N16 || vfu.BF_casa_model == vfu.CASA_N16FP)
                {
                    if (total_card > 0)
                    {
                        string ret = myfpZit.Pay(total_card, "card");
                        if (ret != "OK")
                        {
                            result = ret + "\n";
                            return result;
                        }
                    }

                    if (total_tichet > 0)
                    {
                        string ret = myfpZit.Pay(total_tichet, "tichet");
                        if (ret != "OK")
                        {
                            result = ret + "\n";
                            return result;
                        }
                    }

                    if (total_cec > 0)
                    {
                        string ret = myfpZit.Pay(total_cec, "cec");
                        if (ret != "OK")
                        {
                            result = ret + "\n";
                            return result;
                        }
                    }

                    if (total_cash > 0)
                    {
                        string ret = myfpZit.Pay(total_cash, "cash");
                        if (ret != "OK")
                        {
                            result = ret + "\n";
                            return result;
                        }
                    }
                }
                else if (vfu.BF_casa_model == vfu.CASA_N17)
                {
                    if (total_card > 0)
                    {
                        string ret = myfpEltrade.Pay(total_card, "card");
                        if (ret != "OK")
                        {
                            result = ret + "\n";
                            return result;
                        }
                    }

                    if (total_tichet > 0)
                    {
                        string ret = myfpEltrade.Pay(total_tichet, "tichet");
                        if (ret != "OK")
                        {
                            result = ret + "\n";
                            return result;
                        }
                    }

                    if (total_cec > 0)
                    {
                        string ret = myfpEltrade.Pay(total_cec, "cec");
                        if (ret != "OK")
                        {
                            result = ret + "\n";
                            return result;
                        }
                    }

                    if (total_cash > 0)
                    {
                        string ret = myfpEltrade.Pay(total_cash, "cash");
                        if (ret != "OK")
                        {
                            result = ret + "\n";
                            return result;
                        }
                    }
                }
                else if (vfu.BF_casa_model == vfu.CASA_N12)
                {
                    // rest_partner holds the out value of the last non-cash Pay call that ran; if
                    // it exceeds the cash total it replaces it, e.g. cash 0 and a reported 20.00
                    // give a cash payment of 20.00.
                    decimal rest_partner = 0;
                    if (total_card > 0)
                    {
                        string ret = myfpPartner.Pay(total_card, "card", out rest_partner);
                        if (ret != "OK")
                        {
                            result = ret + "\n";
                            return result;
                        }
                    }

                    if (total_tichet > 0)
                    {
                        string ret = myfpPartner.Pay(total_tichet, "tichet", out rest_partner);
                        if (ret != "OK")
                        {
                            result = ret + "\n";
                            return result;
                        }
                    }

                    if (total_cec > 0)
                    {
                        string ret = myfpPartner.Pay(total_cec, "cec", out rest_partner);
                        if (ret != "OK")
                        {
                            result = ret + "\n";
                            return result;
                        }
                    }

                    if (rest_partner > total_cash)
                    {
                        total_cash = rest_partner;
                    }

                    if (total_cash > 0)
                    {
                        string ret = myfpPartner.Pay(total_cash, "cash", out rest_partner);
                        if (ret != "OK")
                        {
                            result = ret + "\n";
                            return result;
                        }
                    }
                }
                else if (vfu.BF_casa_model == vfu.CASA_N4)
                {
                    if (total_card > 0)
                    {
                        myfpOlivetti.Pay(total_card, "card");
                    }

                    if (total_tichet > 0)
                    {
                        myfpOlivetti.Pay(total_tichet, "tichet");
                    }

                    if (total_cec > 0)
                    {
                        myfpOlivetti.Pay(total_cec, "cec");
                    }

                    if (total_cash > 0)
                    {
                        myfpOlivetti.Pay(total_cash, "cash");
                    }
                }
                else if (vfu.BF_casa_model == vfu.CASA_N15)
                {
                    // CASA_N15 codes: card 2, tichet 3, cec 4, cash 1.
                    if (total_card > 0)
                    {
                        myfpOrgtech.Pay(total_card, 2);
                    }

                    if (total_tichet > 0)
                    {
                        myfpOrgtech.Pay(total_tichet, 3);
                    }

                    if (total_cec > 0)
                    {
                        myfpOrgtech.Pay(total_cec, 4);
                    }

                    if (total_cash > 0)
                    {
                        myfpOrgtech.Pay(total_cash, 1);
                    }

                    // CASA_N15 prints all footer lines in one FreeText call only for receipts
                    // without a client fiscal ID, then closes the receipt here, so it has no
                    // branch in the close stage.
                    if (id_unic_cl == "")
                    {
                        myfpOrgtech.FreeText(prtext, txcasier, txlibera, nr_comanda);
                    }

                    myfpOrgtech.CloseBf();
                }
                else if (vfu.BF_casa_model == vfu.CASA_N10 || vfu.BF_casa_model == vfu.CASA_N10FP)
                {
                    // CASA_N10 and CASA_N10FP pause custom_timeout around each command; failures
                    // are appended and logged, and the sequence goes on to the close.
                    Thread.Sleep(custom_timeout);
                    string ret = "";
                    if (total_card > 0)
                    {
                        // CASA_N10 uses the names "CARD", "TICHET", "CEC" and "NUMERAR" for cash.
                        ret = myfpCustom.Pay(total_card, "CARD");
                        if (ret != "OK")
                        {
                            ErrorBonInProgress = true;
                            result = result + ret + "\n";
                            mylog.LogMessage("BFERR(Pay-card) BF:" + id_bon + " ErrorCode: " + ret);
                        }

                        Thread.Sleep(custom_timeout);
                    }

                    if (total_tichet > 0)
                    {
                        ret = myfpCustom.Pay(total_tichet, "TICHET");
                        if (ret != "OK")
                        {
                            ErrorBonInProgress = true;
                            result = result + ret + "\n";
                            mylog.LogMessage("BFERR(Pay-tichet) BF:" + id_bon + " ErrorCode: " + ret);
                        }

                        Thread.Sleep(custom_timeout);
                    }

                    if (total_cec > 0)
                    {
                        ret = myfpCustom.Pay(total_cec, "CEC");
                        if (ret != "OK")
                        {
                            ErrorBonInProgress = true;
                            result = result + ret + "\n";
                            mylog.LogMessage("BFERR(Pay-cec) BF:" + id_bon + " ErrorCode: " + ret);
                        }

                        Thread.Sleep(custom_timeout);
                    }

                    if (total_cash > 0)
                    {
                        ret = myfpCustom.Pay(total_cash, "NUMERAR");
                        if (ret != "OK")
                        {
                            ErrorBonInProgress = true;
                            result = result + ret + "\n";
                            mylog.LogMessage("BFERR(Pay-cash) BF:" + id_bon + " ErrorCode: " + ret);
                        }

                        Thread.Sleep(custom_timeout);
                    }

                    if (id_unic_cl.Length > 3)
                    {
                        // After the payments, CASA_N10 puts the client data on the receipt when
                        // the ID is longer than 3 characters; this reply is not compared with
                        // "OK".
                        ret = myfpCustom.PuneCuiPeBon(id_unic_cl, client_tmp, client_adr);
                        Thread.Sleep(custom_timeout);
                    }

                    string fprint = "";
                    if (prtext.Length > 0)
                    {
                        fprint = myfpCustom.TextLiber(prtext);
                        if (fprint != "OK")
                        {
                            ErrorBonInProgress = true;
                            result = result + fprint + "\n";
                            mylog.LogMessage("BFERR(FreeText)- [" + prtext + "] BF:" + id_bon + " ErrorCode: " + fprint);
                        }

                        Thread.Sleep(custom_timeout);
                    }

                    fprint = myfpCustom.TextLiber(txcasier);
                    if (fprint != "OK")
                    {
                        ErrorBonInProgress = true;
                        result = result + fprint + "\n";
                        mylog.LogMessage("BFERR(FreeText)- [" + txcasier + "] BF:" + id_bon + " ErrorCode: " + fprint);
                    }

                    Thread.Sleep(custom_timeout);

                    fprint = myfpCustom.TextLiber(txlibera);
                    if (fprint != "OK")
                    {
                        ErrorBonInProgress = true;
                        result = result + fprint + "\n";
                        mylog.LogMessage("BFERR(FreeText)- [" + txlibera + "] BF:" + id_bon + " ErrorCode: " + fprint);
                    }

                    Thread.Sleep(custom_timeout);

                    fprint = myfpCustom.TextLiber(nr_comanda);
                    if (fprint != "OK")
                    {
                        ErrorBonInProgress = true;
                        result = result + fprint + "\n";
                        mylog.LogMessage("BFERR(FreeText)- [" + nr_comanda + "] BF:" + id_bon + " ErrorCode: " + fprint);
                    }

                    Thread.Sleep(custom_timeout);
                }
                else if (vfu.BF_casa_model == vfu.CASA_N1 || vfu.BF_casa_model == vfu.CASA_N1FP)
                {
                    // CASA_N1 asks for the subtotal first: ptype 4 with the rounded total discount
                    // applies the receipt-level discount, ptype 0 asks without it. The subtotal
                    // text is the base for the payment adjustments below.
                    string retErrCode = "";
                    string retStatus = "";
                    string retSubTotal = "";
                    int ptype = 0;
                    if (vfu.DiscountPeTotalbon && total_discount > 0)
                    {
                        ptype = 4;
                    }

                    total_discount = Math.Round(total_discount, 2, MidpointRounding.AwayFromZero);

                    string ret = myfpDatecs.GetSubTotal(ptype, total_discount, ref retErrCode, ref retStatus, ref retSubTotal);
                    if (ret != "OK")
                    {
                        ErrorBonInProgress = true;
                        result = result + ret + "\n";
                        string retinfo = "BF:" + id_bon + " tip_discount:" + ptype + " total_discount_val: " + total_discount + " Ref st_ErrorCode:" + retErrCode + " Ref st_SlipNumber:" + retStatus + " Ref st_SubTotal:" + retSubTotal + " ErrorCode:" + ret;
                        mylog.LogMessage("BFERR(GetSubtotal):" + retinfo);
                    }

                    // If the subtotal text is empty or does not parse, ssubtot is 0 and the
                    // adjustments below work from 0.
                    decimal ssubtot = 0;
                    decimal.TryParse(retSubTotal, out ssubtot);

                    // Cash is raised to cover what card, cec and tichet leave of the subtotal,
                    // floored at 0: subtotal 100, card 60 and cash 30 give 40, so cash becomes 40.
                    // Cash larger than that remainder is kept.
                    decimal rmderest = ssubtot - total_card - total_cec - total_tichet;
                    if (rmderest < 0) rmderest = 0;
                    if (total_cash < rmderest)
                    {
                        total_cash = rmderest;
                    }

                    if (total_card > 0)
                    {
                        // With a card payment, leftover cash under 0.70 moves onto the card, e.g.
                        // card 99.50 and cash 0.50 become card 100.00 and cash 0.
                        if (total_cash < 0.7m & total_cash > 0)
                        {
                            total_card += total_cash;
                            total_cash = 0;
                        }

                        // Card is capped at the subtotal, dropping cec and tichet; a card equal to
                        // the subtotal also zeroes cash, so the card alone pays the receipt.
                        if (total_card > ssubtot)
                        {
                            total_card = ssubtot;
                            total_cec = 0;
                            total_tichet = 0;
                        }

                        if (total_card == ssubtot)
                        {
                            if (total_cash > 0)
                            {
                                total_cash = 0;
                            }
                        }

                        string retErrCode1 = "";
                        string retStatus1 = "";
                        string retAmount1 = "";

                        // CASA_N1 codes are strings: card "1", cec "2" or "8", tichet "3", cash
                        // "0".
                        ret = myfpDatecs.Pay("1", total_card, ref retErrCode1, ref retStatus1, ref retAmount1);
                        if (ret != "OK")
                        {
                            ErrorBonInProgress = true;
                            result = result + ret + "\n";
                            string retinfo = "BF:" + id_bon + " card:" + total_card + " Ref ErrorCode:" + retErrCode1 + " Ref Status:" + retStatus1 + " Ref Amount:" + retAmount1 + " ErrorCode:" + ret;
                            mylog.LogMessage("BFERR(Pay-card):" + retinfo);
                        }
                    }

                    if (total_cec > 0)
                    {
                        string retErrCode1 = "";
                        string retStatus1 = "";
                        string retAmount1 = "";

                        string ret1 = "";
                        if (is_masa_cald)
                        {
                            ret1 = myfpDatecs.Pay("8", total_cec, ref retErrCode1, ref retStatus1, ref retAmount1);
                        }
                        else
                        {
                            ret1 = myfpDatecs.Pay("2", total_cec, ref retErrCode1, ref retStatus1, ref retAmount1);
                        }

                        if (ret1 != "OK")
                        {
                            ErrorBonInProgress = true;
                            result = result + ret1 + "\n";
                            string retinfo = "BF:" + id_bon + " cec:" + total_cec + " Ref ErrorCode:" + retErrCode1 + " Ref Status:" + retStatus1 + " Ref Amount:" + retAmount1 + " ErrorCode:" + ret1;
                            mylog.LogMessage("BFERR(Pay-cec):" + retinfo);
                        }
                    }

                    if (total_tichet > 0)
                    {
                        string retErrCode1 = "";
                        string retStatus1 = "";
                        string retAmount1 = "";

                        ret = myfpDatecs.Pay("3", total_tichet, ref retErrCode1, ref retStatus1, ref retAmount1);
                        if (ret != "OK")
                        {
                            ErrorBonInProgress = true;
                            result = result + ret + "\n";
                            string retinfo = "BF:" + id_bon + " tichet:" + total_tichet + " Ref ErrorCode:" + retErrCode1 + " Ref Status:" + retStatus1 + " Ref Amount:" + retAmount1 + " ErrorCode:" + ret;
                            mylog.LogMessage("BFERR(Pay-tichet):" + retinfo);
                        }
                    }

                    // Cash is also sent when it is 0 and the receipt's stored value is 0, so a
                    // zero-value receipt still gets one payment before closing.
                    if (total_cash > 0 || (total_cash == 0 && total_valoare_bf == 0))
                    {
                        string retErrCode1 = "";
                        string retStatus1 = "";
                        string retAmount1 = "";

                        string ret2 = myfpDatecs.Pay("0", total_cash, ref retErrCode1, ref retStatus1, ref retAmount1);
                        if (ret2 != "OK")
                        {
                            ErrorBonInProgress = true;
                            result = result + ret2 + "\n";
                            string retinfo = "BF:" + id_bon + " cash:" + total_cash + " Ref ErrorCode:" + retErrCode1 + " Ref Status:" + retStatus1 + " Ref Amount:" + retAmount1 + " ErrorCode:" + ret2;
                            mylog.LogMessage("BFERR(Pay-cash):" + retinfo);
                        }
                    }

                    string retErrCode22 = "";
                    string fprint = "";
                    if (prtext.Length > 0)
                    {
                        // If the footer contains "NR.Comanda" after its start, it is printed as
                        // two lines: the part before with all flags "0" and the trimmed rest with
                        // flags "1","0","1","0","1". Only the reply of the second call is checked.
                        int frq = prtext.IndexOf("NR.Comanda");
                        if (frq > 0)
                        {
                            fprint = myfpDatecs.FreeText(prtext.Substring(0, frq), "0", "0", "0", "0", "0", ref retErrCode22);
                            fprint = myfpDatecs.FreeText(prtext.Substring(frq).Trim(), "1", "0", "1", "0", "1", ref retErrCode22);
                        }
                        else
                        {
                            fprint = myfpDatecs.FreeText(prtext, "0", "0", "0", "0", "0", ref retErrCode22);
                        }

                        if (fprint != "OK")
                        {
                            ErrorBonInProgress = true;
                            result = result + fprint + "\n";
                            mylog.LogMessage("BFERR(FreeText)- [" + prtext + "] BF:" + id_bon + " ErrorCode: " + fprint);
                        }
                    }

                    fprint = myfpDatecs.FreeText(txcasier, "0", "0", "0", "0", "0", ref retErrCode22);
                    if (fprint != "OK")
                    {
                        ErrorBonInProgress = true;
                        result = result + fprint + "\n";
                        mylog.LogMessage("BFERR(FreeText)- [" + txcasier + "] BF:" + id_bon + " ErrorCode: " + fprint);
                    }

                    fprint = myfpDatecs.FreeText(txlibera, "0", "0", "0", "0", "0", ref retErrCode22);
                    if (fprint != "OK")
                    {
                        ErrorBonInProgress = true;
                        result = result + fprint + "\n";
                        mylog.LogMessage("BFERR(FreeText)- [" + txlibera + "] BF:" + id_bon + " ErrorCode: " + fprint);
                    }

                    // The order-number line ends with flag "1", unlike the cashier and thank-you
                    // lines; each PAYINFO piece below uses the same flags.
                    fprint = myfpDatecs.FreeText(nr_comanda, "0", "0", "0", "0", "1", ref retErrCode22);
                    if (fprint != "OK")
                    {
                        ErrorBonInProgress = true;
                        result = result + fprint + "\n";
                        mylog.LogMessage("BFERR(FreeText)- [" + nr_comanda + "] BF:" + id_bon + " ErrorCode: " + fprint);
                    }

                    // Unlike the CASA_N6 group and CASA_N9, empty PAYINFO pieces are skipped here.
                    string[] payinfoArr = payinfo.Split('#');
                    for (int i = 0; i < payinfoArr.Length; i++)
                    {
                        if (payinfoArr[i].Length > 0)
                        {
                            fprint = myfpDatecs.FreeText(payinfoArr[i], "0", "0", "0", "0", "1", ref retErrCode22);
                            if (fprint != "OK")
                            {
                                ErrorBonInProgress = true;
                                result = result + fprint + "\n";
                                mylog.LogMessage("BFERR(FreeText)- [" + payinfoArr[i] + "] BF:" + id_bon + " ErrorCode: " + fprint);
                            }
                        }
                    }
                }

                // Close stage: models that stop at the first failure return here on a bad close,
                // while CASA_N1 and CASA_N10 record it and go on to the VERIFICAT update.
                if (vfu.BF_casa_model == vfu.CASA_N2)
                {
                }
                else if (vfu.BF_casa_model == vfu.CASA_N3)
                {
                    string ret = myfpSam4S.CloseBonFiscal();
                    if (ret != "Operatiune reusita.")
                    {
                        result = ret + "\n";
                        return result;
                    }
                }
                else if (vfu.BF_casa_model == vfu.CASA_N6 || vfu.BF_casa_model == vfu.CASA_N7 || vfu.BF_casa_model == vfu.CASA_N8 || vfu.BF_casa_model == vfu.CASA_N13 || vfu.BF_casa_model == vfu.CASA_N14)
                {
                    string ret = "";
                    // The CASA_N6 group passes the receipt's stored total and the isep flag to the
                    // close and then closes the driver's connection; a failure of either returns
                    // at once.
                    ret = myfpActiva.CloseFiscalBon(total_valoare_bf, isep);
                    if (ret != "OK")
                    {
                        result = ret + "\n";
                        return result;
                    }

                    ret = myfpActiva.CloseConnection();
                    if (ret != "OK")
                    {
                        result = ret + "\n";
                        return result;
                    }
                }
                else if (vfu.BF_casa_model == vfu.CASA_N1 || vfu.BF_casa_model == vfu.CASA_N1FP)
                {
                    // Any error flagged in the open, sell, pay or text steps makes CASA_N1 call
                    // AnulareBonFiscal before BonFiscalClose.
                    if (ErrorBonInProgress)
                    {
                        string retErrCode = "";
                        myfpDatecs.AnulareBonFiscal(ref retErrCode);
                    }

                    string retErrCode22 = "";
                    string retSlipNumber = "";
                    string retnZReport = "";
                    string retnFMnumber = "";
                    // BonFiscalClose runs in both cases; its ref values supply the Z report and
                    // slip numbers for VERIFICAT.
                    string ret = myfpDatecs.BonFiscalClose(ref retErrCode22, ref retSlipNumber, ref retnZReport, ref retnFMnumber);
                    if (ret != "OK")
                    {
                        ErrorBonInProgress = true;
                        result = result + ret + "\n";
                        string retinfo = "BF:" + id_bon + " Ref ErrorCode:" + retErrCode22 + " Ref SlipNumber:" + retSlipNumber + " Ref nZReport:" + retnZReport + " Ref nFMnumber:" + retnFMnumber + " ErrorCode:" + ret;
                        mylog.LogMessage("BFERR(BonFiscalClose):" + retinfo);
                    }

                    myfpDatecs.CloseConnection();
                    // Only an error-free CASA_N1 run records the printer's numbers, e.g. Z report
                    // 42 and slip 17 give "Z.42 Bf.17".
                    if (!ErrorBonInProgress)
                    {
                        dailyZsn = "Z." + retnZReport + " Bf." + retSlipNumber;
                    }
                }
                else if (vfu.BF_casa_model == vfu.CASA_N9)
                {
                    string ret = myfpDaisy.CloseFiscalBon();
                    if (ret != "OK")
                    {
                        result = ret + "\n";
                        return result;
                    }
                }
                else if (vfu.BF_casa_model == vfu.CASA_N11a || vfu.BF_casa_model == vfu.CASA_N11b)
                {
                    string ret = myfpSucces.CloseFiscalBon(id_unic_cl, client_tmp);
                    if (ret != "OK")
                    {
                        result = ret + "\n";
                        return result;
                    }
                }
                else if (vfu.BF_casa_model == vfu.CASA_N16 || vfu.BF_casa_model == vfu.CASA_N16FP)
                {
                    string ret = myfpZit.CloseFiscalBon();
                    if (ret != "OK")
                    {
                        result = ret + "\n";
                        return result;
                    }
                }
                else if (vfu.BF_casa_model == vfu.CASA_N17)
                {
                    string ret = myfpEltrade.CloseFiscalBon();
                    if (ret != "OK")
                    {
                        result = ret + "\n";
                        return result;
                    }
                }
                else if (vfu.BF_casa_model == vfu.CASA_N10 || vfu.BF_casa_model == vfu.CASA_N10FP)
                {
                    // CASA_N10 appends and logs a close failure instead of returning, then waits
                    // custom_timeout.
                    string ret = myfpCustom.CloseFiscalBon();
                    if (ret != "OK")
                    {
                        ErrorBonInProgress = true;
                        result = result + ret + "\n";
                        mylog.LogMessage("BFERR(BonFiscalClose)- BF:" + id_bon + " ErrorCode: " + ret);
                    }

                    Thread.Sleep(custom_timeout);
                }
                else if (vfu.BF_casa_model == vfu.CASA_N12)
                {
                }
                else if (vfu.BF_casa_model == vfu.CASA_N4)
                {
                    // CASA_N4 ends the receipt and closes the connection opened in the open stage.
                    myfpOlivetti.EndFiscalReceipt();
                    myfpOlivetti.CloseConnection();
                }

                // A flagged failure overrides any text, so VERIFICAT reads "ERROR"; for models
                // other than CASA_N1 without a flagged failure it stays empty.
                if (ErrorBonInProgress)
                {
                    dailyZsn = "ERROR";
                }

                // Reached only when no step returned early and no exception was thrown; VERIFICAT
                // goes in as a parameter while the receipt ID is concatenated.
                IDbCommand cmdx1 = vfdbcon.CreateCommand();
                cmdx1.CommandText = "UPDATE BON_FISCAL SET VERIFICAT=@verificat WHERE ID=" + id_bon;
                AddParam(cmdx1, "@verificat", dailyZsn);
                cmdx1.ExecuteNonQuery();
                cmdx1.Dispose();
            }
            catch (Exception xe)
            {
                // The exception message is appended after any earlier errors, and the VERIFICAT
                // update is skipped.
                mylog.LogMessage("PrintBonFiscal N " + xe.ToString());
                result = result + xe.Message + "\n";
            }

            // Only results that fall through to here are trimmed: the first two characters are
            // removed, dropping the "OK" that errors were appended to, e.g. "OK" + "E1\n" becomes
            // "E1\n". A plain "OK" has length 2 and is kept; early returns bypass this step.
            if (result.Length > 2)
            {
                result = result.Substring(2, result.Length - 2);
                // The printer code "111024" in the text gets the fixed hint "(NU ATI SCOS Z-ul!)"
                // appended after it.
                result = result.Replace("111024", "111024 (NU ATI SCOS Z-ul!)");
            }

            return result;
        }
    }
}
