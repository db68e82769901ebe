/*
 * Writes one invoice, read from a Firebird database by its id, to a CSV file named after its
 * series and number under the utilities' root path. The FACTURI row fills a header block. Each
 * FACTURI_PROD line then becomes either a product row or, in deviz-only mode, the operation or
 * material rows of the deviz that its product name points to. Names, barcodes, VAT percentages and
 * car numbers come from the shared VFUtils instance, and errors go to a vflog owned by the
 * exporter.
 */
using System;
using System.Text;

using System.Windows.Forms;
using System.Data;
using System.IO;

namespace ObneTra
{
    public class ExportFacturaCsv
    {
        /// <summary>
        /// The connection is used exactly as it is passed in and is never opened or closed here, so
        /// the caller must keep it open for the whole export.
        /// </summary>
        FirebirdSql.Data.FirebirdClient.FbConnection vfdbcon;
        vflog mylog;
        VFUtils vfu;

        /// <summary>
        /// Product names that begin with one of these two prefixes mark invoice lines tied to a
        /// deviz; the text after the prefix, up to the first '/', is parsed as the deviz id.
        /// </summary>
        string devopstr = "Lucrari conform deviz";
        string devmatstr = "Piese si materiale conform deviz";

        public ExportFacturaCsv(FirebirdSql.Data.FirebirdClient.FbConnection vfdbcon, VFUtils vfu)
        {
            this.vfdbcon = vfdbcon;
            this.vfu = vfu;
            // ShowError on this log reports a failure within one deviz, and LogMessage records a
            // failure of the whole export.
            this.mylog = new vflog();
        }

        /// <summary>
        /// Returns the path of the written CSV, or an empty string when the invoice is not found or
        /// the export fails.
        /// </summary>
        public string ExportFacturaCsvFile(int id, bool numai_devize)
        {
            // The directory is created outside the try block, so a failure here reaches the caller
            // instead of producing an empty name.
            if (!System.IO.Directory.Exists(vfu.root_path + "/ExportFacturaCsv"))
            {
                System.IO.Directory.CreateDirectory(vfu.root_path + "/ExportFacturaCsv");
            }
            string filename = "";

            try
            {
                IDbCommand dbcmd = vfdbcon.CreateCommand();
                string selectsql = "SELECT SERIA,NR,DATA_EMITERII,VALOARE_CU_TVA,BENEFICIAR,ACHITAT,DATA_PLATII FROM FACTURI WHERE ID='" + id + "'";
                dbcmd.CommandText = selectsql;
                IDataReader reader = dbcmd.ExecuteReader();
                // Every invoice row that is found writes its own file, and filename keeps the name
                // of the last one. If no row is found, filename stays empty and is returned.
                while (reader.Read())
                {
                    string seria = "";
                    string nr = "";
                    // When a date column is null, the default stays the current time, so the file
                    // shows the moment of export for that date.
                    DateTime data_emiterii = DateTime.Now;
                    decimal valoare_cu_tva = 0;
                    int beneficiar_id = -1;
                    string achitat = "";
                    DateTime data_platii = DateTime.Now;
                    if (!reader.IsDBNull(0)) seria = reader.GetString(0);
                    if (!reader.IsDBNull(1)) nr = reader.GetString(1);
                    if (!reader.IsDBNull(2)) data_emiterii = reader.GetDateTime(2);
                    if (!reader.IsDBNull(3)) valoare_cu_tva = reader.GetDecimal(3);
                    if (!reader.IsDBNull(4)) beneficiar_id = reader.GetInt32(4);
                    if (!reader.IsDBNull(5)) achitat = reader.GetString(5);
                    if (!reader.IsDBNull(6)) data_platii = reader.GetDateTime(6);
                    // For example, seria "AB" and nr "12" give
                    // root_path/ExportFacturaCsv/AB_12.csv.
                    filename = vfu.root_path + "/ExportFacturaCsv/" + seria + "_" + nr + ".csv";
                    // Deleting the old file first makes AppendText start an empty file, so a
                    // second export does not add to the first.
                    if (System.IO.File.Exists(filename)) System.IO.File.Delete(filename);
                    StreamWriter sw = System.IO.File.AppendText(filename);

                    // Row markers: "*" marks titles and separators, "#" marks header fields, "##"
                    // marks product rows and "###" marks deviz detail rows.
                    sw.WriteLine("\"*\",\"FACTURA\"");
                    sw.WriteLine("\"#\",\"SERIA\",\"" + seria + "\"");
                    // NR is written without quotes, unlike the other text values in the header.
                    sw.WriteLine("\"#\",\"NR\"," + (nr ?? ""));
                    sw.WriteLine("\"#\",\"DATA EMITERII\",\"" + data_emiterii.ToString(vfu.fullclientdateformat) + "\"");
                    sw.WriteLine("\"#\",\"DATA SCADENTA\",\"" + data_platii.ToString(vfu.fullclientdateformat) + "\"");
                    sw.WriteLine("\"#\",\"CLIENT\",\"" + vfu.GetNumeDistribuitor(beneficiar_id) + "\"");
                    // Rounded to 2 decimals away from zero, so 118.345 becomes 118.35. The
                    // invariant culture writes '.' as the decimal separator whatever the client's
                    // locale is.
                    sw.WriteLine("\"#\",\"TOTAL BRUT\"," + Math.Round(valoare_cu_tva, 2, MidpointRounding.AwayFromZero).ToString(System.Globalization.CultureInfo.InvariantCulture));

                    sw.WriteLine("\"*\"");
                    sw.WriteLine("\"*\",\"DETALII FACTURA\"");
                    // The column header chosen here has to match the shape of the rows written
                    // below for the same mode.
                    if (numai_devize)
                    {
                        sw.WriteLine("\"*\",\"Nr.Factura\",\"Nr.Masina\",\"Nr.Deviz\",\"Cod\",\"Denumire\",\"UM\",\"Cantitate\",\"Pret Unitar\",\"Valoare Net\"");
                    }
                    else
                    {
                        sw.WriteLine("\"*\",\"Id.Prod\",\"Barcode\",\"Denumire\",\"Cant\",\"Pret fara Tva\",\"Pret cu TVA \",\"Procent TVA\"");
                    }

                    IDbCommand dbcmd2 = vfdbcon.CreateCommand();
                    dbcmd2.CommandText = "SELECT PROD_ID, CANTITATEA, TVA_ID, PRET_ORIG, PRET_FINAL_FARA_TVA, DISCOUNT_VIZIBIL,BRUT,UM_IDX FROM FACTURI_PROD WHERE FACT_ID='" + id + "'";
                    IDataReader reader2 = dbcmd2.ExecuteReader();
                    while (reader2.Read())
                    {
                        string prod_id = reader2.GetString(0);
                        decimal cantitatea = reader2.GetDecimal(1);
                        // Quantity is rounded to 3 decimals away from zero, so 2.0005 becomes
                        // 2.001. The net price below is rounded to 4 decimals in the same way.
                        cantitatea = Math.Round(cantitatea, 3, MidpointRounding.AwayFromZero);
                        int tva_id = reader2.GetInt32(2);
                        decimal procent_tva = vfu.GetValueTva(tva_id);
                        decimal price_woutvat = reader2.GetDecimal(4);
                        price_woutvat = Math.Round(price_woutvat, 4, MidpointRounding.AwayFromZero);
                        decimal brut = reader2.GetDecimal(6);
                        int um_idx = reader2.GetInt32(7);
                        string barcode = vfu.GetBarcodeProdus(prod_id);
                        string numeprod = vfu.GetNumeProdus(prod_id);

                        bool eop = false;
                        bool eom = false;
                        // The name must be strictly longer than the prefix, so a name equal to the
                        // prefix sets neither flag. The two prefixes start differently, so at most
                        // one flag can be true.
                        if ((numeprod.Length > devopstr.Length) && numeprod.Substring(0, (devopstr.Length)) == devopstr) eop = true;
                        if ((numeprod.Length > devmatstr.Length) && numeprod.Substring(0, (devmatstr.Length)) == devmatstr) eom = true;

                        // Product rows are written only outside deviz mode. The gross value is
                        // written as stored, without rounding.
                        if(!numai_devize) sw.WriteLine("\"##\",\"" + prod_id + "\",\"" + barcode + "\",\"" + numeprod + "\"," + cantitatea.ToString(System.Globalization.CultureInfo.InvariantCulture) + "," + price_woutvat.ToString(System.Globalization.CultureInfo.InvariantCulture) + "," + brut.ToString(System.Globalization.CultureInfo.InvariantCulture) + "," + procent_tva.ToString(System.Globalization.CultureInfo.InvariantCulture));

                        // In deviz mode, an invoice line that matches neither prefix writes no row
                        // at all.
                        if (eop & numai_devize)
                        {
                            //Lucrari deviz
                            try
                            {
                                // For example, "Lucrari conform deviz 57/X" gives " 57/X", then "
                                // 57", and Int32.Parse accepts the leading space, giving 57. A
                                // name with no number raises an exception that is caught below.
                                int deviz_id = Int32.Parse(numeprod.Substring(devopstr.Length).Split('/')[0]);
                                int masina_id = vfu.GetMasinaIdFromDeviz(deviz_id);
                                string nr_masina = vfu.GetMasinaNr(masina_id);

                                IDbCommand dbcmd3 = vfdbcon.CreateCommand();
                                // ORDER BY ORDID writes the operations in the deviz's own order.
                                dbcmd3.CommandText = "SELECT NUME_OP,ORE_LUCRU,COST_ORA,COST_TOTAL,OP_CODE,UT_LUCRU,CL,TIPOP,ANGAJAT_ID FROM DEVIZ_OPERATIUNI WHERE DEVIZ_ID=" + deviz_id + " ORDER BY ORDID";
                                IDataReader reader3 = dbcmd3.ExecuteReader();
                                while (reader3.Read())
                                {
                                    string nume_op = "";
                                    if (!reader3.IsDBNull(0)) nume_op = reader3.GetString(0);
                                    decimal ore_lucru = 0;
                                    if (!reader3.IsDBNull(1)) ore_lucru = reader3.GetDecimal(1);
                                    decimal cost_ora = 0;
                                    if (!reader3.IsDBNull(2)) cost_ora = reader3.GetDecimal(2);
                                    decimal cost_total = 0;
                                    if (!reader3.IsDBNull(3)) cost_total = reader3.GetDecimal(3);
                                    string cod_op = "";
                                    if (!reader3.IsDBNull(4)) cod_op = reader3.GetString(4);
                                    // An empty or null operation code is exported as "manopera".
                                    if (cod_op == "") cod_op = "manopera";
                                    decimal ut_lucru = 0;
                                    if (!reader3.IsDBNull(5)) ut_lucru = reader3.GetDecimal(5);
                                    long cl = 0;
                                    if (!reader3.IsDBNull(6)) cl = reader3.GetInt32(6);
                                    string tipop = "";
                                    if (!reader3.IsDBNull(7)) tipop = reader3.GetString(7);
                                    int emp_id = 0;
                                    if (!reader3.IsDBNull(8)) emp_id = reader3.GetInt32(8);
                                    string numeintretinator = vfu.GetNumeAngajat(emp_id);
                                    if (ut_lucru == 0) ut_lucru = Math.Round(ore_lucru * 12, 2, MidpointRounding.AwayFromZero);
                                    // The first column joins seria and nr with no separator, so
                                    // "AB" and "12" give AB12. The unit column is always "H", and
                                    // the hours are written without rounding.
                                    sw.WriteLine("\"###\",\"" + seria + nr + "\",\"" + nr_masina + "\"," + deviz_id + ",\"" + cod_op + "\",\"" + nume_op + "\",\"H\"," + ore_lucru.ToString(System.Globalization.CultureInfo.InvariantCulture) + "," + cost_ora.ToString(System.Globalization.CultureInfo.InvariantCulture) + "," + cost_total.ToString(System.Globalization.CultureInfo.InvariantCulture));
                                }
                                reader3.Close(); reader3.Dispose();
                                dbcmd3.Dispose();

                            }
                            catch (Exception dvepex)
                            {
                                // The error is shown and the loop moves on to the next invoice
                                // line. The file is still produced, and any rows of this deviz
                                // written before the failure stay in it.
                                this.mylog.ShowError("Eroare citire operatiuni deviz " + numeprod + dvepex.ToString());
                            }
                        }

                        if (eom & numai_devize)
                        {
                            //Materiale deviz
                            try
                            {
                                // The deviz id is parsed the same way as for operations, but after
                                // the materials prefix.
                                int deviz_id = Int32.Parse(numeprod.Substring(devmatstr.Length).Split('/')[0]);
                                int masina_id = vfu.GetMasinaIdFromDeviz(deviz_id);
                                string nr_masina = vfu.GetMasinaNr(masina_id);

                                IDbCommand dbcmd3 = vfdbcon.CreateCommand();
                                dbcmd3.CommandText = "SELECT MATERIAL_NAME,CANT,CLIENT_CANT,VAL_UM,VAL_TOTAL,UM_NAME,MATERIAL_ID,TIPPRET,COD_MATERIAL FROM DEVIZ_MATERIALE WHERE DEVIZ_ID=" + deviz_id + " ORDER BY ORDID";
                                IDataReader reader3 = dbcmd3.ExecuteReader();
                                while (reader3.Read())
                                {
                                    string material_name = "";
                                    if (!reader3.IsDBNull(0)) material_name = reader3.GetString(0);
                                    decimal total_cant = 0;
                                    if (!reader3.IsDBNull(1)) total_cant = reader3.GetDecimal(1);
                                    decimal client_cant = 0;
                                    if (!reader3.IsDBNull(2)) client_cant = reader3.GetDecimal(2);
                                    // The exported quantity is the material row quantity minus the
                                    // client quantity of this material row, rounded to 2 decimals
                                    // with banker's rounding, e.g. 5.000 - 1.5 = 3.5.
                                    decimal klient_cant = total_cant - client_cant;
                                    klient_cant = Math.Round(klient_cant, 2);
                                    decimal val_um = 0;
                                    if (!reader3.IsDBNull(3)) val_um = reader3.GetDecimal(3);
                                    decimal val_total = 0;
                                    if (!reader3.IsDBNull(4)) val_total = reader3.GetDecimal(4);
                                    string um_name = "";
                                    if (!reader3.IsDBNull(5)) um_name = reader3.GetString(5);
                                    int material_id = 0;
                                    if (!reader3.IsDBNull(6)) material_id = reader3.GetInt32(6);
                                    string tippret = "";
                                    if (!reader3.IsDBNull(7)) tippret = reader3.GetString(7);
                                    string cod_material = "";
                                    if (!reader3.IsDBNull(8)) cod_material = reader3.GetString(8);
                                    // Columns are: material code, name, unit name, net quantity,
                                    // unit value and total value, with numbers in invariant
                                    // culture.
                                    sw.WriteLine("\"###\",\"" + seria + nr + "\",\"" + nr_masina + "\"," + deviz_id + ",\"" + cod_material + "\",\"" + material_name + "\",\"" + um_name + "\"," + klient_cant.ToString(System.Globalization.CultureInfo.InvariantCulture) + "," + val_um.ToString(System.Globalization.CultureInfo.InvariantCulture) + "," + val_total.ToString(System.Globalization.CultureInfo.InvariantCulture));
                                }
                                reader3.Close(); reader3.Dispose();
                                dbcmd3.Dispose();

                            }
                            catch (Exception dvempex)
                            {
                                this.mylog.ShowError("Eroare citire materiale deviz " + numeprod + dvempex.ToString());
                            }

                        }
                    }
                    reader2.Close(); reader2.Dispose();
                    dbcmd2.Dispose();
                    // Closing the writer flushes the buffered rows to disk before the file name is
                    // returned.
                    sw.Close(); sw.Dispose();
                }
                reader.Close(); reader.Dispose();
                dbcmd.Dispose();
            }
            catch (Exception fex)
            {
                // Any other failure is logged and an empty name is returned, so a partial file is
                // not taken for the export.
                this.mylog.LogMessage("Export Factura CSV." + fex.ToString());
                filename = "";
            }

            // The name is empty when no invoice row was found or the export failed.
            return filename;
        }
    }
}
