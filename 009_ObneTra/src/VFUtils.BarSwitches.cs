/*
 * Reads switches and small values from the Firebird settings tables through the shared connection
 * vfdbcon, and writes a few of them back. Most methods run one SELECT on VF_SETTINGS for a fixed
 * VFKEY, read only the first row, and then either compare VFVALUE with the exact text YES or
 * return it as a string. Defaults matter: some flags start true and turn false only when a row
 * holds another value, while others start false. Every query sits in a try block that logs any
 * exception to mylog and returns the method's starting value. The two setters replace a key by
 * deleting it and then inserting the new value.
 */
using System;
using System.Text;
using System.Data;

using System.IO;
using FirebirdSql.Data.FirebirdClient;



namespace ObneTra
{
    public partial class VFUtils
    {
        /// <summary>
        /// Returns true only when the FACTURA_SETTINGS row whose ID equals id_format has OLDFORMAT
        /// exactly equal to NO. A missing row, YES, or any other text all give false.
        /// </summary>
        public bool IsDocumentTypeNewFormat(int id_format)
        {
            bool rez = false;

            try
            {


                FbCommand vfcmd_13 = vfdbcon.CreateCommand();
                vfcmd_13.CommandText = "SELECT OLDFORMAT FROM FACTURA_SETTINGS WHERE ID=" + id_format;
                
                IDataReader vfrd_13 = vfcmd_13.ExecuteReader();

                // Only the first row is looked at. For example, with id_format 7 and that row's
                // OLDFORMAT set to NO, rez becomes true.
                if (vfrd_13.Read())
                {
                    if (vfrd_13.GetString(0) == "NO")
                    {
                        rez = true;
                    }

                }

                vfrd_13.Close();
                vfrd_13.Dispose();

                vfcmd_13.Dispose();

            }
            catch (Exception ex)
            {
                // On any failure the error is logged with the id and false is returned, so callers
                // see the same answer as for an old-format or unknown id.
                mylog.LogMessage("VFUTIL::IsDocumentTypeNewFormat(" + id_format + ")" + ex.ToString());
            }
            return rez;
        }

        /// <summary>
        /// Reports whether a row for this series (and type, when one is given) already exists in
        /// SERII_FACT. When insert is true and no row was found, it also creates one. The return
        /// value always describes the state before any insert.
        /// </summary>
        public bool ExistSerie(string serie, string tip, bool insert)
        {
            bool rp = false;

            try
            {


                FbCommand vfcmd_12 = vfdbcon.CreateCommand();
                string sq = "SELECT SERIE FROM SERII_FACT WHERE SERIE=@serie";
                // A null serie is sent as an empty string, so it matches rows whose SERIE is empty
                // rather than failing.
                vfcmd_12.Parameters.AddWithValue("@serie", serie ?? "");
                // Only an empty tip drops the type filter. A null tip passes this test, so the
                // filter is added and compared against an empty string.
                if (tip != "")
                {
                    sq = sq + " AND TIP=@tip";
                    vfcmd_12.Parameters.AddWithValue("@tip", tip ?? "");
                }
                vfcmd_12.CommandText = sq;
                IDataReader vfrd_12 = vfcmd_12.ExecuteReader();

                // Any matching row counts. Duplicate rows for the same series still give just
                // true.
                if (vfrd_12.Read())
                {
                    rp = true;
                }

                vfrd_12.Close();
                vfrd_12.Dispose();

                vfcmd_12.Dispose();

                // The insert runs only after the lookup's reader and command are closed. It is
                // skipped whenever the series was found or insert is false.
                if ((!rp) && (insert))
                {
                    // New series start with NUMAR 0, VALID_DELA 1, VALID_PINALA 999999, STATUS OK
                    // and DEFSEL NO. When tip was empty, the row is stored with an empty TIP.
                    sq = "INSERT INTO SERII_FACT(SERIE, TIP, NUMAR, VALID_DELA, VALID_PINALA, STATUS, DEFSEL) VALUES (@serie,@tip,0,1,999999,'OK','NO')";
                    FbCommand ib = vfdbcon.CreateCommand();
                    ib.CommandText = sq;
                    ib.Parameters.AddWithValue("@serie", serie ?? "");
                    ib.Parameters.AddWithValue("@tip", tip ?? "");
                    ib.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                mylog.LogMessage("VFUTIL::GetExistSerie(" + serie + ")"+ex.ToString());
            }
            // Returns false even when the method has just inserted the series. A caller must check
            // existence again to see the new row.
            return rp;
        }

        /// <summary>
        /// Reads the VF_SETTINGS value stored under the key CASA_PROD_ followed by idx. It returns
        /// an empty string when the key is missing or the read fails.
        /// </summary>
        public string GetCasaProd(int idx)
        {
            string r = "";
            try
            {
                
                FbCommand vfcmd_11 = vfdbcon.CreateCommand();
                // The key is built from the number. For example, idx 2 looks up CASA_PROD_2, which
                // is the same key that SetCasaProd(2, …) writes.
                vfcmd_11.CommandText = "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY='CASA_PROD_" + idx + "'";
                IDataReader vfrd_11 = vfcmd_11.ExecuteReader();

                if (vfrd_11.Read())
                {
                    r = vfrd_11.GetString(0);
                }

                vfrd_11.Close();
                vfrd_11.Dispose();

                vfcmd_11.Dispose();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("VFUTIL::GetCasaProd:" + ex.ToString());
            }
            return r;
        }

        /// <summary>
        /// Replaces the value under CASA_PROD_ plus idx with prod_id. It deletes any existing rows
        /// for that key and then inserts one, so after a successful call GetCasaProd sees exactly
        /// this value.
        /// </summary>
        public void SetCasaProd(int idx, string prod_id)
        {
            try
            {
                FbCommand cm_11 = vfdbcon.CreateCommand();
                // Deleting first keeps the key to a single row even if earlier writes left
                // duplicates. If the insert below then throws, the delete has already run, so the
                // key stays absent and GetCasaProd returns an empty string.
                cm_11.CommandText = "DELETE FROM VF_SETTINGS WHERE VFKEY='CASA_PROD_" + idx + "'";
                cm_11.ExecuteNonQuery();
                cm_11.CommandText = "INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('CASA_PROD_" + idx + "',@prod_id)";
                // The same command object is reused. The parameter is added only after the delete
                // has run and is used by the insert. A null prod_id is stored as an empty string.
                cm_11.Parameters.AddWithValue("@prod_id", prod_id ?? "");
                cm_11.ExecuteNonQuery();
                cm_11.Dispose();

            }

            catch (Exception ex)
            {
                mylog.LogMessage("VFUTIL::SetCasaProd:" + ex.ToString());
            }
        }

        /// <summary>
        /// Returns the directory stored under AVSYNCDIR. A missing or empty value falls back to
        /// C:/temp, and that folder is created if it does not exist. A stored non-empty path is
        /// returned without checking the disk.
        /// </summary>
        public string GetAvSyncDir()
        {
            string r = "";
            try
            {
                
                FbCommand vfcmd_11 = vfdbcon.CreateCommand();
                vfcmd_11.CommandText = "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY='AVSYNCDIR'";
                IDataReader vfrd_11 = vfcmd_11.ExecuteReader();

                if (vfrd_11.Read())
                {
                    r = vfrd_11.GetString(0);
                }

                vfrd_11.Close();
                vfrd_11.Dispose();

                vfcmd_11.Dispose();

                // This branch is the only one that touches the file system. Because SetAvSyncDir
                // stores null as an empty string, clearing the setting also leads here.
                if (r == "")
                {
                    r = "C:/temp";
                    // If creating the folder throws, r is already C:/temp. The error is logged and
                    // C:/temp is still returned.
                    if (!Directory.Exists("C:/temp")) Directory.CreateDirectory("C:/temp");
                }
            }
            catch (Exception ex)
            {
              // An exception from the database read leaves r empty, so the fallback is skipped and
              // an empty string is returned.
              mylog.LogMessage("VFUTIL::GetAVsyncDir:" + ex.ToString());
            }
            return r;


        }

        /// <summary>
        /// Stores dirname under AVSYNCDIR with the same delete-then-insert pattern used by
        /// SetCasaProd. GetAvSyncDir reads the value back.
        /// </summary>
        public void SetAvSyncDir(string dirname)
        {
            try
            {
              

                FbCommand vfcmd_14 = vfdbcon.CreateCommand();
                vfcmd_14.CommandText = "DELETE FROM VF_SETTINGS WHERE VFKEY='AVSYNCDIR'";
                vfcmd_14.ExecuteNonQuery();



                vfcmd_14.CommandText = "INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES('AVSYNCDIR',@dirname)";
                // A null dirname is written as an empty string, which GetAvSyncDir then maps to
                // C:/temp.
                vfcmd_14.Parameters.AddWithValue("@dirname", dirname ?? "");
                vfcmd_14.ExecuteNonQuery();

                vfcmd_14.Dispose();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("VFUTIL::SetAvSyncDir:" + ex.ToString());
            }



        }

        /// <summary>
        /// Returns true only when a SCADE_STOC_PROFORMA row exists and its value is exactly YES. A
        /// missing key, any other text, or a failed read gives false.
        /// </summary>
        public bool SET_scade_stoc_salvare_proforma()
        {
            bool rezultat = false;
            try
            {


                
                FbCommand vfcmd_09 = vfdbcon.CreateCommand();
                vfcmd_09.CommandText = "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY='SCADE_STOC_PROFORMA'";
                IDataReader vfrd_09 = vfcmd_09.ExecuteReader();

                // The && short-circuits, so GetString is called only after Read has found a row.
                // The comparison is case-sensitive: yes or Yes gives false.
                if ((vfrd_09.Read()) && (vfrd_09.GetString(0) == "YES"))
                {
                    rezultat = true;
                }

                vfrd_09.Close();
                vfrd_09.Dispose();

                vfcmd_09.Dispose();
            }
            catch (Exception ex)
            {
               mylog.LogMessage("VFUTIL::SET_scade_stoc_salvare_proforma" + ex.ToString());
            }


            return rezultat;
        }


        /// <summary>
        /// Same pattern as SET_scade_stoc_salvare_proforma for the key TraduNota. It defaults to
        /// false and is true only for an exact YES.
        /// </summary>
        public bool SET_TraduNotaDePlata()
        {
            bool rezultat = false;
            try
            {


                
                FbCommand vfcmd_08 = vfdbcon.CreateCommand();
                vfcmd_08.CommandText = "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY='TraduNota'";
                IDataReader vfrd_08 = vfcmd_08.ExecuteReader();

                if ((vfrd_08.Read()) && (vfrd_08.GetString(0) == "YES"))
                {
                    rezultat = true;
                }

                vfrd_08.Close();
                vfrd_08.Dispose();

                vfcmd_08.Dispose();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("VFUTIL::SET_TraduNotaDePlata" + ex.ToString());
            }


            return rezultat;
        }

        /// <summary>
        /// Reads PRINTER_CAT and is true only for an exact YES. A missing key or any failure
        /// returns false.
        /// </summary>
        public bool SET_printer_categorie()
        {
            bool rezultat = false;
            try
            {


                
                FbCommand vfcmd_08 = vfdbcon.CreateCommand();
                vfcmd_08.CommandText = "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY='PRINTER_CAT'";
                IDataReader vfrd_08 = vfcmd_08.ExecuteReader();

                if ((vfrd_08.Read()) && (vfrd_08.GetString(0) == "YES"))
                {
                    rezultat = true;
                }

                vfrd_08.Close();
                vfrd_08.Dispose();

                vfcmd_08.Dispose();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("VFUTIL::SET_printer_categorie" + ex.ToString());
            }


            return rezultat;
        }

        /// <summary>
        /// Reads ADUNA_PRODCOM and defaults to true. A missing key keeps true, while a row holding
        /// anything other than YES turns it false.
        /// </summary>
        public bool SET_aduna_produse_pe_comanda()
        {
            bool rezultat = true;
            try
            {


                
                FbCommand vfcmd_08 = vfdbcon.CreateCommand();
                vfcmd_08.CommandText = "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY='ADUNA_PRODCOM'";
                IDataReader vfrd_08 = vfcmd_08.ExecuteReader();

                if (vfrd_08.Read())
                {
                    // For example, a value of NO or an empty string gives false. Deleting the row
                    // restores true.
                    if (vfrd_08.GetString(0) == "YES") rezultat = true; else rezultat = false;

                }

                vfrd_08.Close();
                vfrd_08.Dispose();

                vfcmd_08.Dispose();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("VFUTIL::SET_aduna_produse_pe_comanda" + ex.ToString());
            }


            return rezultat;
        }

        /// <summary>
        /// Returns the raw SEP_PRODCOM text rather than a flag. It gives an empty string when the
        /// key is missing or the read fails, so callers must treat an empty string as "not set".
        /// </summary>
        public string SET_produse_separat_pe_comanda()
        {
            string rezultat = "";
            try
            {


                
                FbCommand vfcmd_08 = vfdbcon.CreateCommand();
                vfcmd_08.CommandText = "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY='SEP_PRODCOM'";
                IDataReader vfrd_08 = vfcmd_08.ExecuteReader();

                if (vfrd_08.Read())
                {
                    rezultat = vfrd_08.GetString(0);

                }

                vfrd_08.Close();
                vfrd_08.Dispose();

                vfcmd_08.Dispose();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("VFUTIL::SET_produse_separat_pe_comanda" + ex.ToString());
            }


            return rezultat;
        }

        /// <summary>
        /// Reads ZCLOSE. Because the starting value is false, a missing key and a non-YES value
        /// both give false, and only an exact YES gives true.
        /// </summary>
        public bool SET_z_mese_inchise()
        {
            bool rezultat = false;
            try
            {


                
                FbCommand vfcmd_08 = vfdbcon.CreateCommand();
                vfcmd_08.CommandText = "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY='ZCLOSE'";
                IDataReader vfrd_08 = vfcmd_08.ExecuteReader();

                if (vfrd_08.Read())
                {
                    if (vfrd_08.GetString(0) == "YES") rezultat = true; else rezultat = false;

                }

                vfrd_08.Close();
                vfrd_08.Dispose();

                vfcmd_08.Dispose();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("VFUTIL::SET_z_mese_inchise" + ex.ToString());
            }


            return rezultat;
        }

        /// <summary>
        /// Reads Z24 and defaults to true. Only an existing row with a value other than YES returns
        /// false. A failed query also returns true, because the assignment happens only after a
        /// successful read.
        /// </summary>
        public Boolean Avertizare_z_24()
        {
            bool rezultat = true;
            try
            {


                
                FbCommand vfcmd_08 = vfdbcon.CreateCommand();
                vfcmd_08.CommandText = "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY='Z24'";
                IDataReader vfrd_08 = vfcmd_08.ExecuteReader();

                if (vfrd_08.Read())
                {
                    if (vfrd_08.GetString(0) == "YES") rezultat = true; else rezultat = false;

                }

                vfrd_08.Close();
                vfrd_08.Dispose();

                vfcmd_08.Dispose();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("VFUTIL::Avertizare_z_24" + ex.ToString());
            }


            return rezultat;
        }

        /// <summary>
        /// Reads TOUCHGESTEX and is true only for an exact YES. Otherwise, and on any exception, it
        /// returns false.
        /// </summary>
        public bool SET_FastFoodGest_Exclusiv()
        {
            bool rezultat = false;
            try
            {


                
                FbCommand vfcmd_23 = vfdbcon.CreateCommand();

                vfcmd_23.CommandText = "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY='TOUCHGESTEX'";
                IDataReader vfrd_23 = vfcmd_23.ExecuteReader();

                if ((vfrd_23.Read()) && (vfrd_23.GetString(0) == "YES"))
                {
                    rezultat = true;
                }

                vfrd_23.Close();
                vfrd_23.Dispose();

                vfcmd_23.Dispose();
            }
            catch (Exception ex)
            {
              mylog.LogMessage("VFUTIL::SET_FastFoodGest_Exclusiv()" + ex.ToString());
            }


            return rezultat;
        }

        /// <summary>
        /// Reads NR_CMD_GEST with the false-by-default YES check used by the neighbouring flags.
        /// </summary>
        public bool SET_NumeroteazaComenziPegestiuni()
        {
            bool rezultat = false;
            try
            {


                
                FbCommand vfcmd_23 = vfdbcon.CreateCommand();

                vfcmd_23.CommandText = "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY='NR_CMD_GEST'";
                IDataReader vfrd_23 = vfcmd_23.ExecuteReader();

                if ((vfrd_23.Read()) && (vfrd_23.GetString(0) == "YES"))
                {
                    rezultat = true;
                }

                vfrd_23.Close();
                vfrd_23.Dispose();

                vfcmd_23.Dispose();
            }
            catch (Exception ex)
            {
               mylog.LogMessage("VFUTIL::SET_NumeroteazaComenziPegestiuni()" + ex.ToString());
            }


            return rezultat;
        }

        /// <summary>
        /// Reads VIRAMENT2EX and returns true only when the first row's value is exactly YES.
        /// </summary>
        public bool SET_Virament_2ex()
        {
            bool rezultat = false;
            try
            {


                
                FbCommand vfcmd_23 = vfdbcon.CreateCommand();

                vfcmd_23.CommandText = "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY='VIRAMENT2EX'";
                IDataReader vfrd_23 = vfcmd_23.ExecuteReader();

                if ((vfrd_23.Read()) && (vfrd_23.GetString(0) == "YES"))
                {
                    rezultat = true;
                }

                vfrd_23.Close();
                vfrd_23.Dispose();

                vfcmd_23.Dispose();
            }
            catch (Exception ex)
            {
               mylog.LogMessage("VFUTIL::SET_Virament_2ex()" + ex.ToString());
            }


            return rezultat;
        }

        /// <summary>
        /// Reads BAR2NIV with the false-by-default YES check. A missing key and a failed query both
        /// give false.
        /// </summary>
        public bool SET_Bar_2Nivele()
        {
            bool rezultat = false;
            try
            {


                
                FbCommand vfcmd_08 = vfdbcon.CreateCommand();
                vfcmd_08.CommandText = "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY='BAR2NIV'";
                IDataReader vfrd_08 = vfcmd_08.ExecuteReader();

                if ((vfrd_08.Read()) && (vfrd_08.GetString(0) == "YES"))
                {
                    rezultat = true;
                }

                vfrd_08.Close();
                vfrd_08.Dispose();

                vfcmd_08.Dispose();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("VFUTIL::SET_Bar_2Nivele" + ex.ToString());
            }

            return rezultat;
        }

        /// <summary>
        /// Reads AVZERO and is true only for an exact YES.
        /// </summary>
        public bool SET_Avize_ZeroTva()
        {
            bool rezultat = false;
            try
            {


                
                FbCommand vfcmd_08 = vfdbcon.CreateCommand();
                vfcmd_08.CommandText = "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY='AVZERO'";
                IDataReader vfrd_08 = vfcmd_08.ExecuteReader();

                if ((vfrd_08.Read()) && (vfrd_08.GetString(0) == "YES"))
                {
                    rezultat = true;
                }

                vfrd_08.Close();
                vfrd_08.Dispose();

                vfcmd_08.Dispose();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("VFUTIL::SET_Avize_ZeroTva" + ex.ToString());
            }

            return rezultat;
        }

        /// <summary>
        /// Reads TVAINC and is true only for an exact YES. Any exception is logged and false is
        /// returned.
        /// </summary>
        public bool SET_TVA_la_incasare()
        {
            bool rezultat = false;
            try
            {


                
                FbCommand vfcmd_08 = vfdbcon.CreateCommand();
                vfcmd_08.CommandText = "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY='TVAINC'";
                IDataReader vfrd_08 = vfcmd_08.ExecuteReader();

                if ((vfrd_08.Read()) && (vfrd_08.GetString(0) == "YES"))
                {
                    rezultat = true;
                }

                vfrd_08.Close();
                vfrd_08.Dispose();

                vfcmd_08.Dispose();
            }
            catch (Exception ex)
            {
              mylog.LogMessage("VFUTIL::SET_TVA_la_incasare" + ex.ToString());
            }

            return rezultat;
        }

        /// <summary>
        /// Reads TASTF7 and defaults to true. A missing key keeps true, and any stored value other
        /// than YES gives false.
        /// </summary>
        public bool SET_tastatura_cautare_pos()
        {
            bool rezultat = true;
            try
            {


                
                FbCommand vfcmd_21 = vfdbcon.CreateCommand();
                vfcmd_21.CommandText = "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY='TASTF7'";
                IDataReader vfrd_21 = vfcmd_21.ExecuteReader();

                // The else binds to the inner if, so when there is no row neither assignment runs
                // and the default true stays.
                if (vfrd_21.Read()) if (vfrd_21.GetString(0) == "YES") rezultat = true; else rezultat = false;

                vfrd_21.Close();
                vfrd_21.Dispose();

                vfcmd_21.Dispose();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("VFUTIL::SET_tastatura_cautare_pos" + ex.ToString());
            }


            return rezultat;
        }

        /// <summary>
        /// Reads BARZDET with the same nested-if pattern. Its default is true, so only an existing
        /// non-YES row or no change at all decides the result.
        /// </summary>
        public bool SET_Bar_Zdetailat()
        {
            bool rezultat = true;
            try
            {


                
                FbCommand vfcmd_23 = vfdbcon.CreateCommand();

                vfcmd_23.CommandText = "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY='BARZDET'";
                IDataReader vfrd_23 = vfcmd_23.ExecuteReader();

                if (vfrd_23.Read()) if (vfrd_23.GetString(0) == "YES") rezultat = true; else rezultat = false;

                vfrd_23.Close();
                vfrd_23.Dispose();

                vfcmd_23.Dispose();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("VFUTIL::SET_Bar_Zdetailat()" + ex.ToString());
            }


            return rezultat;
        }

        /// <summary>
        /// Reads BARZSTOC with the nested-if pattern but a false default. A missing key and a
        /// non-YES value both give false.
        /// </summary>
        public bool SET_Bar_ZStoc()
        {
            bool rezultat = false;
            try
            {


                
                FbCommand vfcmd_23 = vfdbcon.CreateCommand();
                vfcmd_23.CommandText = "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY='BARZSTOC'";
                IDataReader vfrd_23 = vfcmd_23.ExecuteReader();

                if (vfrd_23.Read()) if (vfrd_23.GetString(0) == "YES") rezultat = true; else rezultat = false;

                vfrd_23.Close();
                vfrd_23.Dispose();

                vfcmd_23.Dispose();
            }
            catch (Exception ex)
            {
              mylog.LogMessage("VFUTIL::SET_Bar_Zstoc()" + ex.ToString());
            }


            return rezultat;
        }

        /// <summary>
        /// Reads NP_STOC and defaults to true. It returns false only when the row exists with a
        /// value other than YES.
        /// </summary>
        public bool SET_NotaPlata_ScadeStoc()
        {
            bool rezultat = true;
            try
            {


                
                FbCommand vfcmd_23 = vfdbcon.CreateCommand();

                vfcmd_23.CommandText = "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY='NP_STOC'";
                IDataReader vfrd_23 = vfcmd_23.ExecuteReader();

                if (vfrd_23.Read()) if (vfrd_23.GetString(0) == "YES") rezultat = true; else rezultat = false;

                vfrd_23.Close();
                vfrd_23.Dispose();

                vfcmd_23.Dispose();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("VFUTIL::SET_NotaPlata_ScadeStoc()" + ex.ToString());
            }


            return rezultat;
        }

        /// <summary>
        /// Reads NP_CLOSE and defaults to true. A missing key or a query that throws both leave it
        /// true.
        /// </summary>
        public bool SET_NotaPlata_InchideBon()
        {
            bool rezultat = true;
            try
            {


                
                FbCommand vfcmd_23 = vfdbcon.CreateCommand();

                vfcmd_23.CommandText = "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY='NP_CLOSE'";
                IDataReader vfrd_23 = vfcmd_23.ExecuteReader();

                if (vfrd_23.Read()) if (vfrd_23.GetString(0) == "YES") rezultat = true; else rezultat = false;

                vfrd_23.Close();
                vfrd_23.Dispose();

                vfcmd_23.Dispose();
            }
            catch (Exception ex)
            {
               mylog.LogMessage("VFUTIL::SET_NotaPlata_InchideBon()" + ex.ToString());
            }


            return rezultat;
        }

        /// <summary>
        /// Returns the raw RAPGESTZ text, or an empty string when the key is missing, the value is
        /// NULL, or the query fails.
        /// </summary>
        public string SET_RapGest_ZCasa()
        {
            string rezultat = "";
            try
            {


                
                FbCommand vfcmd_23 = vfdbcon.CreateCommand();

                vfcmd_23.CommandText = "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY='RAPGESTZ'";
                IDataReader vfrd_23 = vfcmd_23.ExecuteReader();

                // The IsDBNull check lets a stored NULL come back as an empty string instead of
                // reaching GetString.
                if ((vfrd_23.Read()) && (!vfrd_23.IsDBNull(0))) rezultat = vfrd_23.GetString(0);

                vfrd_23.Close();
                vfrd_23.Dispose();

                vfcmd_23.Dispose();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("VFUTIL::SET_RapGest_ZCasa()" + ex.ToString());
            }


            return rezultat;
        }

        /// <summary>
        /// Does not read the database. It always returns false, whatever is stored in VF_SETTINGS.
        /// </summary>
        public bool SET_NotaPlata_Compact57()
        {
            bool rezultat = false;

            return rezultat;
        }

        /// <summary>
        /// Reads TIMPCOMANDA and returns true only for an exact YES in an existing row. A missing
        /// key and a failure give false.
        /// </summary>
        public bool SET_AfiseazaTimpComanda()
        {
            bool rezultat = false;
            try
            {


                
                FbCommand vfcmd_00 = vfdbcon.CreateCommand();
                vfcmd_00.CommandText = "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY='TIMPCOMANDA'";
                IDataReader vfrd_00 = vfcmd_00.ExecuteReader();

                if (vfrd_00.Read()) if (vfrd_00.GetString(0) == "YES") rezultat = true; else rezultat = false;

                vfrd_00.Close();
                vfrd_00.Dispose();

                vfcmd_00.Dispose();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("VFUTIL::SET_AfiseazaTimpComanda()" + ex.ToString());
            }


            return rezultat;
        }

        /// <summary>
        /// Reads Tva9Delivery, true only for an exact YES. It also copies the result into
        /// BF_schimba_tva_delivery, so code that reads that field sees the value from the last
        /// call.
        /// </summary>
        public bool SET_SchimbaTvaLaDelivery()
        {
            bool rezultat = false;
            try
            {


                
                FbCommand vfcmd_00 = vfdbcon.CreateCommand();
                vfcmd_00.CommandText = "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY='Tva9Delivery'";
                IDataReader vfrd_00 = vfcmd_00.ExecuteReader();

                if (vfrd_00.Read()) if (vfrd_00.GetString(0) == "YES") rezultat = true; else rezultat = false;

                vfrd_00.Close();
                vfrd_00.Dispose();

                vfcmd_00.Dispose();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("VFUTIL::SET_SchimbaTvaLaDelivery()" + ex.ToString());
            }
            // This assignment runs after the catch, so even when the query fails the field is
            // overwritten with false.
            BF_schimba_tva_delivery = rezultat;

            return rezultat;
        }

        /// <summary>
        /// Reads ConfirmaSelfCard and defaults to false. Only an existing row holding exactly YES
        /// returns true.
        /// </summary>
        public bool SET_ConfirmaSelfOrderCard()
        {
            bool rezultat = false;
            try
            {


                
                FbCommand vfcmd_00 = vfdbcon.CreateCommand();
                vfcmd_00.CommandText = "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY='ConfirmaSelfCard'";
                IDataReader vfrd_00 = vfcmd_00.ExecuteReader();

                if (vfrd_00.Read()) if (vfrd_00.GetString(0) == "YES") rezultat = true; else rezultat = false;

                vfrd_00.Close();
                vfrd_00.Dispose();

                vfcmd_00.Dispose();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("VFUTIL::SET_ConfirmaSelfOrderCard()" + ex.ToString());
            }


            return rezultat;
        }

        /// <summary>
        /// Reads ConfirmaSelfCash and defaults to true, unlike the card variant above. A missing
        /// key returns true, and only a stored value other than YES returns false.
        /// </summary>
        public bool SET_ConfirmaSelfOrderCash()
        {
            bool rezultat = true;
            try
            {


                
                FbCommand vfcmd_00 = vfdbcon.CreateCommand();
                vfcmd_00.CommandText = "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY='ConfirmaSelfCash'";
                IDataReader vfrd_00 = vfcmd_00.ExecuteReader();

                if (vfrd_00.Read()) if (vfrd_00.GetString(0) == "YES") rezultat = true; else rezultat = false;

                vfrd_00.Close();
                vfrd_00.Dispose();

                vfcmd_00.Dispose();
            }
            catch (Exception ex)
            {
              mylog.LogMessage("VFUTIL::SET_ConfirmaSelfOrderCash()" + ex.ToString());
            }


            return rezultat;
        }

        /// <summary>
        /// Reads SelfActiv and is true only for an exact YES.
        /// </summary>
        public bool SET_SelfOrderActiv()
        {
            bool rezultat = false;
            try
            {


                
                FbCommand vfcmd_00 = vfdbcon.CreateCommand();
                vfcmd_00.CommandText = "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY='SelfActiv'";
                IDataReader vfrd_00 = vfcmd_00.ExecuteReader();

                if (vfrd_00.Read()) if (vfrd_00.GetString(0) == "YES") rezultat = true; else rezultat = false;

                vfrd_00.Close();
                vfrd_00.Dispose();

                vfcmd_00.Dispose();
            }
            catch (Exception ex)
            {
               mylog.LogMessage("VFUTIL::SET_SelfOrderActiv()" + ex.ToString());
            }


            return rezultat;
        }

        /// <summary>
        /// Reads StocFastFood and is true only for an exact YES. A missing key and any exception
        /// both give false.
        /// </summary>
        public bool SET_StocInFastFood()
        {
            bool rezultat = false;
            try
            {


                
                FbCommand vfcmd_23 = vfdbcon.CreateCommand();

                vfcmd_23.CommandText = "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY='StocFastFood'";
                IDataReader vfrd_23 = vfcmd_23.ExecuteReader();

                if (vfrd_23.Read()) if (vfrd_23.GetString(0) == "YES") rezultat = true; else rezultat = false;

                vfrd_23.Close();
                vfrd_23.Dispose();

                vfcmd_23.Dispose();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("VFUTIL::SET_StocInFastFood()" + ex.ToString());
            }


            return rezultat;
        }

        /// <summary>
        /// Reads DEVPIESEFACT with the false-by-default YES check.
        /// </summary>
        public bool SET_Deviz_piese_pe_o_singura_pozitie_la_facturare()
        {
            bool rezultat = false;
            try
            {


                
                FbCommand vfcmd_23 = vfdbcon.CreateCommand();

                vfcmd_23.CommandText = "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY='DEVPIESEFACT'";
                IDataReader vfrd_23 = vfcmd_23.ExecuteReader();

                if (vfrd_23.Read()) if (vfrd_23.GetString(0) == "YES") rezultat = true; else rezultat = false;

                vfrd_23.Close();
                vfrd_23.Dispose();

                vfcmd_23.Dispose();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("VFUTIL::SET_Deviz_piese_pe_o_singura_pozitie_la_facturare" + ex.ToString());
            }


            return rezultat;
        }

        /// <summary>
        /// Reads POSRESTCL and returns true only when the row's value is exactly YES.
        /// </summary>
        public bool SET_POS_calcul_rest_client()
        {
            bool rezultat = false;
            try
            {


                
                FbCommand vfcmd_23 = vfdbcon.CreateCommand();

                vfcmd_23.CommandText = "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY='POSRESTCL'";
                IDataReader vfrd_23 = vfcmd_23.ExecuteReader();

                if (vfrd_23.Read()) if (vfrd_23.GetString(0) == "YES") rezultat = true; else rezultat = false;

                vfrd_23.Close();
                vfrd_23.Dispose();

                vfcmd_23.Dispose();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("VFUTIL::SET_POS_calcul_rest_client" + ex.ToString());
            }


            return rezultat;
        }


        /// <summary>
        /// Reads AUTO_PROD_RECEPTIE and defaults to true. A missing key keeps true, while a row
        /// with any value other than YES gives false.
        /// </summary>
        public bool SET_adaug_primul_gasit_pe_receptie()
        {
            bool rezultat = true;
            try
            {


                
                FbCommand vfcmd_36 = vfdbcon.CreateCommand();

                vfcmd_36.CommandText = "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY='AUTO_PROD_RECEPTIE'";
                IDataReader vfrd_36 = vfcmd_36.ExecuteReader();

                if (vfrd_36.Read()) if (vfrd_36.GetString(0) == "YES") rezultat = true; else rezultat = false;

                vfrd_36.Close();
                vfrd_36.Dispose();

                vfcmd_36.Dispose();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("VFUTIL::SET_adaug_primul_gasit_pe_receptie" + ex.ToString());
            }


            return rezultat;
        }

        /// <summary>
        /// Reads MODFACT_ADM and defaults to true. It returns false only when the key exists with a
        /// value other than YES, and a failed query also returns true.
        /// </summary>
        public bool SET_modifica_factura_doar_admin()
        {
            bool rezultat = true;
            try
            {


                
                FbCommand vfcmd_36 = vfdbcon.CreateCommand();

                vfcmd_36.CommandText = "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY='MODFACT_ADM'";
                IDataReader vfrd_36 = vfcmd_36.ExecuteReader();

                if (vfrd_36.Read()) if (vfrd_36.GetString(0) == "YES") rezultat = true; else rezultat = false;

                vfrd_36.Close();
                vfrd_36.Dispose();

                vfcmd_36.Dispose();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("VFUTIL:: SET_modifica_factura_doar_admin " + ex.ToString());
            }


            return rezultat;
        }

        /// <summary>
        /// Reads RET.ADM and defaults to false. Only an exact YES returns true.
        /// </summary>
        public bool SET_retur_doar_de_admin()
        {
            bool rezultat = false;
            try
            {


                
                FbCommand vfcmd_23 = vfdbcon.CreateCommand();

                vfcmd_23.CommandText = "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY='RET.ADM'";
                IDataReader vfrd_23 = vfcmd_23.ExecuteReader();

                if (vfrd_23.Read()) if (vfrd_23.GetString(0) == "YES") rezultat = true; else rezultat = false;

                vfrd_23.Close();
                vfrd_23.Dispose();

                vfcmd_23.Dispose();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("VFUTIL::SET_retur_doar_de_admin" + ex.ToString());
            }


            return rezultat;
        }
        /// <summary>
        /// Reads ENTER.S and is true only for an exact YES. Otherwise, and on error, it returns
        /// false.
        /// </summary>
        public bool SET_EnterNeedForSearch()
        {
            bool rezultat = false;
            try
            {


                
                FbCommand vfcmd_23 = vfdbcon.CreateCommand();

                vfcmd_23.CommandText = "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY='ENTER.S'";
                IDataReader vfrd_23 = vfcmd_23.ExecuteReader();

                if (vfrd_23.Read()) if (vfrd_23.GetString(0) == "YES") rezultat = true; else rezultat = false;

                vfrd_23.Close();
                vfrd_23.Dispose();

                vfcmd_23.Dispose();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("VFUTIL::SET_EnterNeedForSearch" + ex.ToString());
            }


            return rezultat;
        }

        /// <summary>
        /// Reads PROT.ADM with the same false-by-default check as SET_retur_doar_de_admin.
        /// </summary>
        public bool SET_protocol_doar_de_admin()
        {
            bool rezultat = false;
            try
            {


                
                FbCommand vfcmd_23 = vfdbcon.CreateCommand();

                vfcmd_23.CommandText = "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY='PROT.ADM'";
                IDataReader vfrd_23 = vfcmd_23.ExecuteReader();

                if (vfrd_23.Read()) if (vfrd_23.GetString(0) == "YES") rezultat = true; else rezultat = false;

                vfrd_23.Close();
                vfrd_23.Dispose();

                vfcmd_23.Dispose();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("VFUTIL::SET_protocol_doar_de_admin" + ex.ToString());
            }


            return rezultat;
        }

        /// <summary>
        /// Counts rows in COMENZI_PIESE whose BENEFICIAR is cid and whose STATUS equals the value
        /// held in starecomanda_blacklist. It returns 0 when there are none or the query fails.
        /// </summary>
        public int BlackListClient(int cid)
        {
            int count = 0;
            try
            {
                FbCommand vfcmd = vfdbcon.CreateCommand();
                vfcmd.CommandText = "SELECT COUNT(ID) FROM COMENZI_PIESE WHERE BENEFICIAR=" + cid + " AND STATUS=@stare";
                // If starecomanda_blacklist is null, the count is taken against an empty STATUS
                // instead.
                vfcmd.Parameters.AddWithValue("@stare", starecomanda_blacklist ?? "");
                IDataReader vfrd = vfcmd.ExecuteReader();

                if(vfrd.Read())
                {
                    // The guard leaves count at 0 if the single result column comes back NULL. For
                    // example, three matching orders return 3.
                    if (!vfrd.IsDBNull(0))
                    {
                        count = vfrd.GetInt32(0);
                    }
                }

                vfrd.Close();
                vfrd.Dispose();

                vfcmd.Dispose();
            }catch(Exception ex)
            {
                // Any failure is logged here, and count keeps its starting value of 0, so callers
                // cannot tell a failed query from a client with no matching rows.
                mylog.LogMessage("VFUTIL::BlackListClient" + ex.ToString());
            }
            return count;
        }
    }
}
