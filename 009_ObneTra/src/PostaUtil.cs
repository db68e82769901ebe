/*
 * Loads printing and layout options and postal tax rates from text files under
 * vfu.root_path/config, reads a postal office identifier, and computes three fees from the loaded
 * rates. Both option files are read line by line: a four-character key prefix ending in "=" is
 * compared, and the rest of the line is the value. The rate fields start at zero and only
 * LoadTaxePostale sets them, so it must run before the CalculTax methods give non-zero fees.
 * Problems are passed to mylog.ShowError instead of being thrown.
 */
using System;
using System.Data.SqlClient;
using FirebirdSql.Data.FirebirdClient;
using System.IO;

namespace ObneTra
{
    /// <summary>
    /// Callers read the public option fields after LoadConfigFile; until it finds its file, the
    /// fields keep their initializer values.
    /// </summary>
    public class PostaUtil
    {
        public bool imprima_direct        = false;
        public bool img_mandat            = false;
        public bool img_buletin           = false;
        public bool ScrieGreutateaInActe  = false;
        public bool ScrieSumaInActe       = false;
        public bool ValoareEgalRamburs    = false;
        public bool TiparireMandatFataVerso  = false;
        public bool TiparireBuletinFataVerso = false;
        public bool AdresaCompletaPeBorderou = false;
        public bool ImprimaPeA4  = false;
        /// <summary>
        /// Integer offsets taken from the LBF, DBF, LBS, DBS, LMF, DMF, LMS and DMS keys; the shown
        /// code only stores them.
        /// </summary>
        public int dist_bul_st = 0;
        public int dist_bul_jos = 0;
        public int dist_bulsp_st = 0;
        public int dist_bulsp_jos = 0;
        public int dist_mandat_st = 0;
        public int dist_mandat_jos = 0;
        public int dist_mandatsp_st = 0;
        public int dist_mandatsp_jos = 0;
        /// <summary>
        /// Set from VIC=. LoadConfigFile does not reset this field the way it resets the others, so
        /// a reload without a VIC= line keeps the earlier value.
        /// </summary>
        public decimal def_valoare_colet = 0;
        /// <summary>
        /// Taken verbatim from TBO=, with no trimming or check, and reset to "A4L" on each load.
        /// </summary>
        public string model_borderou = "A4L";

        VFUtils vfu;
        vflog mylog;

        /// <summary>
        /// Rates from taxe.conf. CalculTax2 uses the KG keys as per-band amounts and the TR keys as
        /// base amounts. The _rbs pair applies when ramburs &gt; 0, and the _10 pair applies to
        /// bands of 10 or more.
        /// </summary>
        private decimal taxa_kg_rbs;
        private decimal taxa_kg_no_rbs;
        private decimal taxa_kg_no_rbs_10;

        private decimal taxa_reg_rbs;
        private decimal taxa_reg_no_rbs;
        private decimal taxa_reg_no_rbs_10;

        /// <summary>
        /// CalculTax1 uses taxa_x1 as a percentage and taxa_x2 as a fixed addend; CalculTax3 uses
        /// taxa_x3 as a percentage.
        /// </summary>
        private decimal taxa_x1;
        private decimal taxa_x2;
        private decimal taxa_x3;

        public int char_in_line = 20;

        
        /// <summary>
        /// Nothing is read here; vfu only supplies root_path, which is used to build every config
        /// path.
        /// </summary>
        public PostaUtil(VFUtils vfu)
        {
            this.vfu = vfu;
            mylog = new vflog();
        }
        /*****************************************************************************/
        public void LoadConfigFile()
        {
            // If the file is missing, the error is shown and every field keeps the value it
            // already had.
            if (System.IO.File.Exists(vfu.root_path + "/config/posta_opt.conf"))
            {
                // Defaults are restored before parsing because most keys below can only switch a
                // flag on. Without the reset, a reload after a key is removed or changed away from
                // YES would keep a stale true.
                imprima_direct = false;
                img_mandat = false;
                img_buletin = false;
                ScrieGreutateaInActe = false;
                ScrieSumaInActe = false;
                ValoareEgalRamburs = false;
                TiparireMandatFataVerso = false;
                TiparireBuletinFataVerso = false;
                AdresaCompletaPeBorderou = false;
                ImprimaPeA4 = false;

                dist_bul_st = 0;
                dist_bul_jos = 0;
                dist_bulsp_st = 0;
                dist_bulsp_jos = 0;
                dist_mandat_st = 0;
                dist_mandat_jos = 0;
                dist_mandatsp_st = 0;
                dist_mandatsp_jos = 0;
                model_borderou = "A4L";

                System.IO.StreamReader fileop;
                fileop = System.IO.File.OpenText(vfu.root_path + "/config/posta_opt.conf");
                string linieop = "";

                // Lines of three characters or fewer are skipped, so Substring(0, 4) cannot throw.
                // A four-character line such as "DPR=" gives an empty value. Key and value matches
                // are exact and case-sensitive, so "DPR=yes" or "DPR=YES " with a trailing space
                // leaves the flag false.
                while ((linieop = fileop.ReadLine()) != null)
                { if (linieop.Length > 3)
                  { 
                    // When a key repeats, a flag ends up true if any of its lines says YES.
                    if (  linieop.Substring(0,4)=="DPR=" && linieop.Substring(4) == "YES")
                        { imprima_direct = true; }

                    if (  linieop.Substring(0,4)=="IMM=" && linieop.Substring(4) == "YES")
                        { img_mandat = true; }

                    if (  linieop.Substring(0,4)=="IMB=" && linieop.Substring(4) == "YES")
                        { img_buletin = true; }

                    if (linieop.Substring(0, 4) == "SGA=" && linieop.Substring(4) == "YES")
                        { ScrieGreutateaInActe = true; }

                    if (  linieop.Substring(0,4)=="SSA=" && linieop.Substring(4) == "YES")
                        { ScrieSumaInActe = true; }

                    if (  linieop.Substring(0,4)=="VER=" && linieop.Substring(4) == "YES")
                        { ValoareEgalRamburs = true; }

                    if (linieop.Substring(0, 4) == "MFV=" && linieop.Substring(4) == "YES")
                        { TiparireMandatFataVerso = true; }

                    if (linieop.Substring(0, 4) == "BFV=" && linieop.Substring(4) == "YES")
                        { TiparireBuletinFataVerso = true; }

                    if (linieop.Substring(0, 4) == "ACB=" && linieop.Substring(4) == "YES")
                        { AdresaCompletaPeBorderou = true; }

                    // Unlike the flags above, FA4 is set false on any other value, so the last FA4
                    // line in the file decides the result.
                    if (linieop.Substring(0, 4) == "FA4="
                       ) { if (linieop.Substring(4) == "YES") { ImprimaPeA4 = true; } else { ImprimaPeA4 = false; } }

                    if (linieop.Substring(0, 4) == "LBF=")
                    {
                        // If parsing fails, the field keeps its reset value of 0, or an earlier
                        // line's value, the error is shown, and reading continues. For repeated
                        // numeric keys, the last valid line wins.
                        try { dist_bul_st = Int32.Parse(linieop.Substring(4)); }
                        catch (Exception) { mylog.ShowError("eroare fisier configurare:: dist. buletin stinga trebue sa fie numeric!"); }
                    }
                    if (linieop.Substring(0, 4) == "DBF=")
                    {
                        try { dist_bul_jos = Int32.Parse(linieop.Substring(4)); }
                        catch (Exception) { mylog.ShowError("eroare fisier configurare:: dist. buletin jos trebue sa fie numeric!"); }
                    }

                    if (linieop.Substring(0, 4) == "LBS=")
                    {
                        try { dist_bulsp_st = Int32.Parse(linieop.Substring(4)); }
                        catch (Exception) { mylog.ShowError("eroare fisier configurare:: dist. buletin spate stinga trebue sa fie numeric!"); }
                    }
                    if (linieop.Substring(0, 4) == "DBS=")
                    {
                        try { dist_bulsp_jos = Int32.Parse(linieop.Substring(4)); }
                        catch (Exception) { mylog.ShowError("eroare fisier configurare:: dist. buletin spate jos trebue sa fie numeric!"); }
                    }
                    if (linieop.Substring(0, 4) == "LMF=")
                    {
                        try { dist_mandat_st = Int32.Parse(linieop.Substring(4)); }
                        catch (Exception) { mylog.ShowError("eroare fisier configurare:: dist. mandat stinga trebue sa fie numeric!"); }
                    }
                    if (linieop.Substring(0, 4) == "DMF=")
                    {
                        try { dist_mandat_jos = Int32.Parse(linieop.Substring(4)); }
                        catch (Exception) { mylog.ShowError("eroare fisier configurare:: dist. mandat jos trebue sa fie numeric!"); }
                    }
                    if (linieop.Substring(0, 4) == "LMS=")
                    {
                        try { dist_mandatsp_st = Int32.Parse(linieop.Substring(4)); }
                        catch (Exception) { mylog.ShowError("eroare fisier configurare:: dist. mandat spate stinga trebue sa fie numeric!"); }
                    }
                    if (linieop.Substring(0, 4) == "DMS=")
                    {
                        try { dist_mandatsp_jos = Int32.Parse(linieop.Substring(4)); }
                        catch (Exception) { mylog.ShowError("eroare fisier configurare:: dist. mandat spate jos trebue sa fie numeric!"); }
                    }
                    if (linieop.Substring(0, 4) == "VIC=")
                    {
                        // decimal.Parse uses the current culture, so whether "12.5" or "12,5" is
                        // accepted depends on the machine's settings.
                        try { def_valoare_colet = decimal.Parse(linieop.Substring(4)); }
                        catch (Exception) { mylog.ShowError("eroare fisier configurare:: valoare implicita colet trebue sa fie numeric!"); }
                    }
                    if (linieop.Substring(0, 4) == "TBO=")
                    {
                        model_borderou = linieop.Substring(4);
                    }
                    
                    
                     }
                }

                fileop.Close();

            }
            else
            {
                mylog.ShowError("Nu am gasit fisierul de configurare: " + vfu.root_path + "/config/posta_opt.conf");
            }
        }
        /*****************************************************************************/
        public void LoadTaxePostale()
        {

            if (System.IO.File.Exists(vfu.root_path + "/config/taxe.conf"))
            {
                // Any parse error jumps to the catch and abandons the rest of the file. Rates
                // parsed before the bad line take their new values, and later ones keep their
                // previous values, because nothing is reset first.
                try
                {
                    System.IO.StreamReader filetx;
                    filetx = System.IO.File.OpenText(vfu.root_path + "/config/taxe.conf");
                    string linietx = "";

                    while ((linietx = filetx.ReadLine()) != null)
                    {
                        if (linietx.Length > 3)
                        {
                            if (linietx.Substring(0, 4) == "TX1=")
                            {
                                taxa_x1 = decimal.Parse(linietx.Substring(4));
                            }
                            if (linietx.Substring(0, 4) == "TX2=")
                            {
                                taxa_x2 = decimal.Parse(linietx.Substring(4));
                            }
                            if (linietx.Substring(0, 4) == "TX3=")
                            {
                                taxa_x3 = decimal.Parse(linietx.Substring(4));
                            }
                            if (linietx.Substring(0, 4) == "KG1=")
                            {
                                taxa_kg_rbs = decimal.Parse(linietx.Substring(4));
                            }
                            if (linietx.Substring(0, 4) == "KG2=")
                            {
                                taxa_kg_no_rbs = decimal.Parse(linietx.Substring(4));
                            }
                            if (linietx.Substring(0, 4) == "KG3=")
                            {
                                taxa_kg_no_rbs_10 = decimal.Parse(linietx.Substring(4));
                            }
                            if (linietx.Substring(0, 4) == "TR1=")
                            {
                                taxa_reg_rbs = decimal.Parse(linietx.Substring(4));
                            }
                            if (linietx.Substring(0, 4) == "TR2=")
                            {
                                taxa_reg_no_rbs = decimal.Parse(linietx.Substring(4));
                            }
                            if (linietx.Substring(0, 4) == "TR3=")
                            {
                                taxa_reg_no_rbs_10 = decimal.Parse(linietx.Substring(4));
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    mylog.ShowError("Eroare citire Taxe Postale! " + e.ToString());
                }
            }
            else
            {
                mylog.ShowError("Eroare citire Taxe Postale! " + vfu.root_path + "/config/taxe.conf");
            }

        }

        /*****************************************************************************/
        public string GetOficiuPostal()
        {
            // The first line of op.conf is returned verbatim. The result is an empty string if the
            // file is missing or empty. The file is read again on every call.
            string op = "";
            //citeste din config

            if (System.IO.File.Exists(vfu.root_path + "/config/op.conf"))
            {
                System.IO.StreamReader fileop;
                fileop = System.IO.File.OpenText(vfu.root_path + "/config/op.conf");
                string linieop = "";

                if ((linieop = fileop.ReadLine()) != null)
                {
                    op = linieop;
                }
                
            }

            return op;
        }
        /*****************************************************************************/
        public decimal CalculTax1(decimal ramburs)
        {
            decimal toTAX1;
            toTAX1 = 0;

            // A zero or negative ramburs gives 0. Example: taxa_x1 = 1.5, taxa_x2 = 3, ramburs =
            // 250 gives 1.5 * 250 / 100 = 3.75, plus 3 = 6.75. Math.Round with no mode rounds
            // midpoints to even, so 0.125 becomes 0.12 here, while CalculTax3 would give 0.13.
            if (ramburs > 0)
            {
                toTAX1 = Math.Round(this.taxa_x1 * ramburs / 100, 2) + this.taxa_x2;
            }
            return toTAX1;
        }
        /*****************************************************************************/
        public decimal CalculTax2(decimal greutate, decimal ramburs)
        {
            // The band is the integer part of the weight plus one. For example, 0 gives 1, 2.0
            // gives 3 and 2.7 gives 3, so an exact whole weight already counts toward the next
            // band.
            int gr = (int)Math.Truncate(greutate) + 1;
            decimal toTAX2;

            toTAX2 = 0;

            // With ramburs > 0, one rate pair applies at every weight.
            if (ramburs > 0)
            {
                toTAX2 = taxa_reg_rbs + gr * taxa_kg_rbs;
            }
            else
            {
                // Because of the +1 above, gr >= 10 means a weight of 9.0 or more. Example:
                // greutate = 9.2 and ramburs = 0 give gr = 10; with TR3 = 5 and KG3 = 1.2 the
                // result is 5 + 10 * 1.2 = 17.
                if (gr >= 10)
                {
                    toTAX2 = taxa_reg_no_rbs_10 + gr * taxa_kg_no_rbs_10;
                }
                else
                {
                    toTAX2 = taxa_reg_no_rbs + gr * taxa_kg_no_rbs;
                }
            }

            return toTAX2;
        }
        /*****************************************************************************/
        public decimal CalculTax3(decimal valoare)
        {
            // Midpoints round away from zero. Example: taxa_x3 = 0.5 and valoare = 125 give 0.625,
            // which becomes 0.63. A zero valoare gives 0, and the sign of valoare is not checked.
            return Math.Round(this.taxa_x3 * valoare / 100, 2, MidpointRounding.AwayFromZero);
        }

    }
}
