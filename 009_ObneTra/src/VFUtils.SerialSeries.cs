using System;
using FirebirdSql.Data.FirebirdClient;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Data;

using System.IO;
using System.Drawing.Imaging;
using Newtonsoft.Json;

#if __MonoCS__
#else
using iTextSharp.text;
using iTextSharp.text.pdf;
using RestSharp;

//DRIVE
using GAuth = Google.Apis.Auth.OAuth2;
using System.Net.Sockets;

#endif

namespace ObneTra
{
    public partial class VFUtils
    {
        public string SET_BUTON_BPS()
        {
            string result = "4800";

            try
            {
                string confile = root_path + "/config/buton_bps.conf";
                if (File.Exists(confile))
                {
                    StreamReader confstream = File.OpenText(confile);
                    string intdata = "";
                    if ((intdata = confstream.ReadLine()) != null)
                    {
                        result = intdata;
                    }
                    confstream.Close();
                    confstream.Dispose();
                }
            }
            catch (Exception ex)
            {
                mylog.LogMessage("VFUTIL::SET_buton_BPS" + ex.ToString());
            }

            return result;
        }

        public string SET_SERTAR_BPS()
        {
            string result = "4800";

            try
            {
                string confile = root_path + "/config/sertar_bps.conf";
                if (File.Exists(confile))
                {
                    StreamReader confstream = File.OpenText(confile);
                    string intdata = "";
                    if ((intdata = confstream.ReadLine()) != null)
                    {
                        result = intdata;
                    }
                    confstream.Close();
                    confstream.Dispose();
                }
            }
            catch (Exception ex)
            {
                mylog.LogMessage("VFUTIL::SET_sertar_BPS" + ex.ToString());
            }

            return result;
        }

        public string SET_CANTAR_DATABIT()
        {
            string result = "8";

            try
            {
                string confile = root_path + "/config/cantar_databit.conf";
                if (File.Exists(confile))
                {
                    StreamReader confstream = File.OpenText(confile);
                    string intdata = "";
                    if ((intdata = confstream.ReadLine()) != null)
                    {
                        result = intdata;
                    }
                    confstream.Close();
                    confstream.Dispose();
                }
            }
            catch (Exception ex)
            {
                mylog.LogMessage("VFUTIL::SET_CANTAR_DATABIT" + ex.ToString());
            }

            return result;
        }

        public string SET_DISPLAY_DATABIT()
        {
            string result = "8";

            try
            {
                string confile = root_path + "/config/display_databit.conf";
                if (File.Exists(confile))
                {
                    StreamReader confstream = File.OpenText(confile);
                    string intdata = "";
                    if ((intdata = confstream.ReadLine()) != null)
                    {
                        result = intdata;
                    }
                    confstream.Close();
                    confstream.Dispose();
                }
            }
            catch (Exception ex)
            {
                mylog.LogMessage("VFUTIL::SET_DISPLAY_DATABIT" + ex.ToString());
            }

            return result;
        }


        public string SET_BUTON_DATABIT()
        {
            string result = "8";

            try
            {
                string confile = root_path + "/config/buton_databit.conf";
                if (File.Exists(confile))
                {
                    StreamReader confstream = File.OpenText(confile);
                    string intdata = "";
                    if ((intdata = confstream.ReadLine()) != null)
                    {
                        result = intdata;
                    }
                    confstream.Close();
                    confstream.Dispose();
                }
            }
            catch (Exception ex)
            {
                mylog.LogMessage("VFUTIL::SET_BUTON_DATABIT" + ex.ToString());
            }

            return result;
        }

        public string SET_SERTAR_DATABIT()
        {
            string result = "8";

            try
            {
                string confile = root_path + "/config/sertar_databit.conf";
                if (File.Exists(confile))
                {
                    StreamReader confstream = File.OpenText(confile);
                    string intdata = "";
                    if ((intdata = confstream.ReadLine()) != null)
                    {
                        result = intdata;
                    }
                    confstream.Close();
                    confstream.Dispose();
                }
            }
            catch (Exception ex)
            {
                mylog.LogMessage("VFUTIL::SET_sertar_DATABIT" + ex.ToString());
            }

            return result;
        }

        public string SET_CANTAR_STOPBIT()
        {
            string result = "1";

            try
            {
                string confile = root_path + "/config/cantar_stopbit.conf";
                if (File.Exists(confile))
                {
                    StreamReader confstream = File.OpenText(confile);
                    string intdata = "";
                    if ((intdata = confstream.ReadLine()) != null)
                    {
                        result = intdata;
                    }
                    confstream.Close();
                    confstream.Dispose();
                }
            }
            catch (Exception ex)
            {
                mylog.LogMessage("VFUTIL::SET_CANTAR_STOPBIT" + ex.ToString());
            }

            return result;
        }

        public string SET_DISPLAY_STOPBIT()
        {
            string result = "1";

            try
            {
                string confile = root_path + "/config/display_stopbit.conf";
                if (File.Exists(confile))
                {
                    StreamReader confstream = File.OpenText(confile);
                    string intdata = "";
                    if ((intdata = confstream.ReadLine()) != null)
                    {
                        result = intdata;
                    }
                    confstream.Close();
                    confstream.Dispose();
                }
            }
            catch (Exception ex)
            {
                mylog.LogMessage("VFUTIL::SET_DISPLAY_STOPBIT" + ex.ToString());
            }

            return result;
        }

        public string SET_BUTON_STOPBIT()
        {
            string result = "1";

            try
            {
                string confile = root_path + "/config/buton_stopbit.conf";
                if (File.Exists(confile))
                {
                    StreamReader confstream = File.OpenText(confile);
                    string intdata = "";
                    if ((intdata = confstream.ReadLine()) != null)
                    {
                        result = intdata;
                    }
                    confstream.Close();
                    confstream.Dispose();
                }
            }
            catch (Exception ex)
            {
                mylog.LogMessage("VFUTIL::SET_buton_STOPBIT" + ex.ToString());
            }

            return result;
        }

        public string SET_SERTAR_STOPBIT()
        {
            string result = "1";

            try
            {
                string confile = root_path + "/config/sertar_stopbit.conf";
                if (File.Exists(confile))
                {
                    StreamReader confstream = File.OpenText(confile);
                    string intdata = "";
                    if ((intdata = confstream.ReadLine()) != null)
                    {
                        result = intdata;
                    }
                    confstream.Close();
                    confstream.Dispose();
                }
            }
            catch (Exception ex)
            {
                mylog.LogMessage("VFUTIL::SET_sertar_STOPBIT" + ex.ToString());
            }

            return result;
        }

        public string SET_CANTAR_PARITY()
        {
            string result = "None";

            try
            {
                string confile = root_path + "/config/cantar_parity.conf";
                if (File.Exists(confile))
                {
                    StreamReader confstream = File.OpenText(confile);
                    string intdata = "";
                    if ((intdata = confstream.ReadLine()) != null)
                    {
                        result = intdata;
                    }
                    confstream.Close();
                    confstream.Dispose();
                }
            }
            catch (Exception ex)
            {
                mylog.LogMessage("VFUTIL::SET_CANTAR_PARITY" + ex.ToString());
            }

            return result;
        }

        public string SET_DISPLAY_PARITY()
        {
            string result = "None";

            try
            {
                string confile = root_path + "/config/display_parity.conf";
                if (File.Exists(confile))
                {
                    StreamReader confstream = File.OpenText(confile);
                    string intdata = "";
                    if ((intdata = confstream.ReadLine()) != null)
                    {
                        result = intdata;
                    }
                    confstream.Close();
                    confstream.Dispose();
                }
            }
            catch (Exception ex)
            {
                mylog.LogMessage("VFUTIL::SET_DISPLAY_PARITY" + ex.ToString());
            }

            return result;
        }

        public string SET_BUTON_PARITY()
        {
            string result = "None";

            try
            {
                string confile = root_path + "/config/buton_parity.conf";
                if (File.Exists(confile))
                {
                    StreamReader confstream = File.OpenText(confile);
                    string intdata = "";
                    if ((intdata = confstream.ReadLine()) != null)
                    {
                        result = intdata;
                    }
                    confstream.Close();
                    confstream.Dispose();
                }
            }
            catch (Exception ex)
            {
                mylog.LogMessage("VFUTIL::SET_buton_PARITY" + ex.ToString());
            }

            return result;
        }

        public string SET_SERTAR_PARITY()
        {
            string result = "None";

            try
            {
                string confile = root_path + "/config/sertar_parity.conf";
                if (File.Exists(confile))
                {
                    StreamReader confstream = File.OpenText(confile);
                    string intdata = "";
                    if ((intdata = confstream.ReadLine()) != null)
                    {
                        result = intdata;
                    }
                    confstream.Close();
                    confstream.Dispose();
                }
            }
            catch (Exception ex)
            {
                mylog.LogMessage("VFUTIL::SET_sertar_PARITY" + ex.ToString());
            }

            return result;
        }

        public string SET_CANTAR_HS()
        {
            string result = "RTS";

            try
            {
                string confile = root_path + "/config/cantar_hs.conf";
                if (File.Exists(confile))
                {
                    StreamReader confstream = File.OpenText(confile);
                    string intdata = "";
                    if ((intdata = confstream.ReadLine()) != null)
                    {
                        result = intdata;
                    }
                    confstream.Close();
                    confstream.Dispose();
                }
            }
            catch (Exception ex)
            {
                mylog.LogMessage("VFUTIL::SET_CANTAR_HS" + ex.ToString());
            }

            return result;
        }

        public string SET_DISPLAY_HS()
        {
            string result = "RTS";

            try
            {
                string confile = root_path + "/config/display_hs.conf";
                if (File.Exists(confile))
                {
                    StreamReader confstream = File.OpenText(confile);
                    string intdata = "";
                    if ((intdata = confstream.ReadLine()) != null)
                    {
                        result = intdata;
                    }
                    confstream.Close();
                    confstream.Dispose();
                }
            }
            catch (Exception ex)
            {
                mylog.LogMessage("VFUTIL::SET_DISPLAY_HS" + ex.ToString());
            }

            return result;
        }

        public string SET_BUTON_HS()
        {
            string result = "RTS";

            try
            {
                string confile = root_path + "/config/buton_hs.conf";
                if (File.Exists(confile))
                {
                    StreamReader confstream = File.OpenText(confile);
                    string intdata = "";
                    if ((intdata = confstream.ReadLine()) != null)
                    {
                        result = intdata;
                    }
                    confstream.Close();
                    confstream.Dispose();
                }
            }
            catch (Exception ex)
            {
                mylog.LogMessage("VFUTIL::SET_BUTON_HS" + ex.ToString());
            }

            return result;
        }

        public string SET_SERTAR_HS()
        {
            string result = "RTS";

            try
            {
                string confile = root_path + "/config/sertar_hs.conf";
                if (File.Exists(confile))
                {
                    StreamReader confstream = File.OpenText(confile);
                    string intdata = "";
                    if ((intdata = confstream.ReadLine()) != null)
                    {
                        result = intdata;
                    }
                    confstream.Close();
                    confstream.Dispose();
                }
            }
            catch (Exception ex)
            {
                mylog.LogMessage("VFUTIL::SET_sertar_HS" + ex.ToString());
            }

            return result;
        }

        public string SET_CL5000_ExportDir()
        {
            string result = @"c:/temp/data.mdb";

            try
            {
                string confile = root_path + "/config/cas_db.conf";
                if (File.Exists(confile))
                {
                    StreamReader confstream = File.OpenText(confile);
                    string intdata = "";
                    if ((intdata = confstream.ReadLine()) != null)
                    {
                        result = intdata;
                    }
                    confstream.Close();
                    confstream.Dispose();
                }
            }
            catch (Exception ex)
            {
                mylog.LogMessage("VFUTIL::SET_CL5000_ExportDir" + ex.ToString());
            }

            return result;
        }

        public string SET_CANTAR_RTS()
        {
            string result = "OFF";

            try
            {
                string confile = root_path + "/config/cantar_rts.conf";
                if (File.Exists(confile))
                {
                    StreamReader confstream = File.OpenText(confile);
                    string intdata = "";
                    if ((intdata = confstream.ReadLine()) != null)
                    {
                        result = intdata;
                    }
                    confstream.Close();
                    confstream.Dispose();
                }
            }
            catch (Exception ex)
            {
                mylog.LogMessage("VFUTIL::SET_CANTAR_RTS" + ex.ToString());
            }

            return result;
        }

        public string SET_DISPLAY_RTS()
        {
            string result = "OFF";

            try
            {
                string confile = root_path + "/config/display_rts.conf";
                if (File.Exists(confile))
                {
                    StreamReader confstream = File.OpenText(confile);
                    string intdata = "";
                    if ((intdata = confstream.ReadLine()) != null)
                    {
                        result = intdata;
                    }
                    confstream.Close();
                    confstream.Dispose();
                }
            }
            catch (Exception ex)
            {
                mylog.LogMessage("VFUTIL::SET_DISPLAY_RTS" + ex.ToString());
            }

            return result;
        }

        public int SET_DISPLAY_VIDEO()
        {
            int result = 0;

            try
            {
                string confile = root_path + "/config/display_vid.conf";
                if (File.Exists(confile))
                {
                    StreamReader confstream = File.OpenText(confile);
                    string intdata = "";
                    if ((intdata = confstream.ReadLine()) != null)
                    {
                        Int32.TryParse(intdata, out result);
                    }
                    confstream.Close();
                    confstream.Dispose();
                }
            }
            catch (Exception ex)
            {
                mylog.LogMessage("VFUTIL::SET_DISPLAY_VIDEO" + ex.ToString());
            }

            return result;
        }

        public string SET_BUTON_RTS()
        {
            string result = "OFF";

            try
            {
                string confile = root_path + "/config/buton_rts.conf";
                if (File.Exists(confile))
                {
                    StreamReader confstream = File.OpenText(confile);
                    string intdata = "";
                    if ((intdata = confstream.ReadLine()) != null)
                    {
                        result = intdata;
                    }
                    confstream.Close();
                    confstream.Dispose();
                }
            }
            catch (Exception ex)
            {
                mylog.LogMessage("VFUTIL::SET_buton_RTS" + ex.ToString());
            }

            return result;
        }

        public string SET_SERTAR_RTS()
        {
            string result = "OFF";

            try
            {
                string confile = root_path + "/config/sertar_rts.conf";
                if (File.Exists(confile))
                {
                    StreamReader confstream = File.OpenText(confile);
                    string intdata = "";
                    if ((intdata = confstream.ReadLine()) != null)
                    {
                        result = intdata;
                    }
                    confstream.Close();
                    confstream.Dispose();
                }
            }
            catch (Exception ex)
            {
                mylog.LogMessage("VFUTIL::SET_sertar_RTS" + ex.ToString());
            }

            return result;
        }

        public string SET_BF_Export_Path()
        {
            string result = @"C:\Temp";

            try
            {
                string confile = root_path + "/config/casa_export_dir.conf";

                if (File.Exists(confile))
                {
                    StreamReader confstream = File.OpenText(confile);
                    string intdata = "";
                    if ((intdata = confstream.ReadLine()) != null)
                    {
                        result = intdata;
                    }

                    confstream.Close();
                    confstream.Dispose();
                }
                else
                {
                    FbCommand q = this.vfdbcon.CreateCommand();
                    q.CommandText = "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY='BF_EXPORT'";
                    IDataReader r = q.ExecuteReader();
                    if (r.Read())
                    {
                        result = r.GetString(0);
                    }
                    r.Close();
                    r.Dispose();
                    q.Dispose();


                    StreamWriter confwr = File.AppendText(confile);
                    confwr.WriteLine(result);
                    confwr.Close();
                    confwr.Dispose();
                }
            }
            catch (Exception ex)
            {
                mylog.LogMessage("VFUTIL::SET_BF_Export_Path" + ex.ToString());
            }

            return result;
        }

        public string GET_DEF_FACTURA_SERIA()
        {
            string result = "?";
            try
            {

                string confile = root_path + "/config/serie.conf";

                if (File.Exists(confile))
                {
                    StreamReader buffer = File.OpenText(confile);
                    string line = "";
                    while ((line = buffer.ReadLine()) != null)
                    {
                        if (line.Length > 4)
                        {
                            if (line.Substring(0, 4) == "#FAC")
                            {
                                result = line.Substring(4);
                            }
                        }
                    }

                    buffer.Close();
                    buffer.Dispose();
                }
                else
                {
                    FbCommand q = this.vfdbcon.CreateCommand();
                    q.CommandText = "SELECT SERIE FROM SERII_FACT WHERE TIP='F' AND DEFSEL='YES'";
                    IDataReader r = q.ExecuteReader();
                    if (r.Read())
                    {
                        result = r.GetString(0);
                    }
                    r.Close();
                    r.Dispose();
                    q.Dispose();
                }
            }
            catch (Exception ex)
            {
                mylog.LogMessage("VFUTIL::SET_DEF_FACTURA_SERIA" + ex.ToString());
            }
            return result;
        }

        public string GET_DEF_AVIZ_SERIA()
        {
            string result = "?";

            try
            {
                string confile = root_path + "/config/serie.conf";

                if (File.Exists(confile))
                {
                    StreamReader buffer = File.OpenText(confile);
                    string line = "";
                    while ((line = buffer.ReadLine()) != null)
                    {
                        if (line.Length > 4)
                        {
                            if (line.Substring(0, 4) == "#AVI")
                            {
                                result = line.Substring(4);
                            }
                        }
                    }

                    buffer.Close();
                    buffer.Dispose();
                }
                else
                {
                    FbCommand q = this.vfdbcon.CreateCommand();
                    q.CommandText = "SELECT SERIE FROM SERII_FACT WHERE TIP='A' AND DEFSEL='YES'";
                    IDataReader r = q.ExecuteReader();
                    if (r.Read())
                    {
                        result = r.GetString(0);
                    }
                    r.Close();
                    r.Dispose();
                    q.Dispose();
                }
            }
            catch (Exception ex)
            {
                mylog.LogMessage("VFUTIL::SET_DEF_AVIZ_SERIA" + ex.ToString());
            }

            return result;
        }

        public string GET_DEF_CHITANTA_SERIA()
        {
            string result = "";

            try
            {
                string confile = root_path + "/config/serie.conf";

                if (File.Exists(confile))
                {
                    StreamReader buffer = File.OpenText(confile);
                    string line = "";
                    while ((line = buffer.ReadLine()) != null)
                    {
                        if (line.Length > 4)
                        {
                            if (line.Substring(0, 4) == "#CHI")
                            {
                                result = line.Substring(4);
                            }
                        }
                    }

                    buffer.Close();
                    buffer.Dispose();
                }
                else
                {
                    FbCommand q = this.vfdbcon.CreateCommand();
                    q.CommandText = "SELECT SERIE FROM SERII_FACT WHERE TIP='C' AND DEFSEL='YES'";
                    IDataReader r = q.ExecuteReader();
                    if (r.Read())
                    {
                        result = r.GetString(0);
                    }
                    r.Close();
                    r.Dispose();
                    q.Dispose();
                }

            }
            catch (Exception ex)
            {
                mylog.LogMessage("VFUTIL::SET_DEF_CHITANTA_SERIA" + ex.ToString());
            }
            return result;
        }

        public string GET_DEF_NIR_SERIA(string tip)
        {
            string result = "";

            try
            {
                string confile = root_path + "/config/serie.conf";

                if (File.Exists(confile))
                {
                    StreamReader buffer = File.OpenText(confile);
                    string line = "";
                    while ((line = buffer.ReadLine()) != null)
                    {
                        if (line.Length > 4)
                        {
                            if ((line.Substring(0, 4) == "#NIS") && (tip == "S"))
                            {
                                result = line.Substring(4);
                            }
                            if ((line.Substring(0, 4) == "#NIL") && (tip == "L"))
                            {
                                result = line.Substring(4);
                            }
                        }
                    }

                    buffer.Close();
                    buffer.Dispose();
                }
            }
            catch (Exception ex)
            {
                mylog.LogMessage("VFUTIL::SET_DEF_NIR_SERIA" + ex.ToString());
            }
            return result;
        }

        public string GET_DEF_BC_SERIA()
        {
            string result = "";

            try
            {
                string confile = root_path + "/config/serie.conf";

                if (File.Exists(confile))
                {
                    StreamReader buffer = File.OpenText(confile);
                    string line = "";
                    while ((line = buffer.ReadLine()) != null)
                    {
                        if (line.Length > 4)
                        {
                            if (line.Substring(0, 4) == "#BCO")
                            {
                                result = line.Substring(4);
                            }
                        }
                    }

                    buffer.Close();
                    buffer.Dispose();
                }
            }
            catch (Exception ex)
            {
                mylog.LogMessage("VFUTIL::SET_DEF_BC_SERIA" + ex.ToString());
            }
            return result;
        }

        public string SET_BF_ModIncasare()
        {
            string result = @"";
            try
            {
                string confile = root_path + "/config/casa_modplata.conf";

                if (File.Exists(confile))
                {
                    StreamReader confstream = File.OpenText(confile);
                    string intdata = "";
                    if ((intdata = confstream.ReadLine()) != null)
                    {
                        result = intdata;
                    }

                    confstream.Close();
                    confstream.Dispose();
                }
            }
            catch (Exception ex)
            {
                mylog.LogMessage("VFUTIL::SET_BF_ModIncasare" + ex.ToString());
            }
            return result;
        }

        public string SET_CASA_EXE_Path()
        {
            string result = @"C:\fprint.exe";

            try
            {
                string confile = root_path + "/config/casa_run_file.conf";

                if (File.Exists(confile))
                {
                    StreamReader confstream = File.OpenText(confile);
                    string intdata = "";
                    if ((intdata = confstream.ReadLine()) != null)
                    {
                        result = intdata;
                    }
                    confstream.Close();
                    confstream.Dispose();
                }
                else
                {
                    FbCommand q = this.vfdbcon.CreateCommand();
                    q.CommandText = "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY='CASA_EXE'";
                    IDataReader r = q.ExecuteReader();
                    if (r.Read())
                    {
                        result = r.GetString(0);
                    }
                    r.Close();
                    r.Dispose();
                    q.Dispose();

                    StreamWriter confwr = File.AppendText(confile);
                    confwr.WriteLine(result);
                    confwr.Close();
                    confwr.Dispose();

                }
            }
            catch (Exception ex)
            {
                mylog.LogMessage("VFUTIL::SET_CASA_EXE_Path" + ex.ToString());
            }

            return result;
        }

        public int SET_CASA_TIMEOUT()
        {
            int result = 1000;
            try
            {
                string confile = root_path + "/config/casa_run_file.conf";

                if (File.Exists(confile))
                {
                    StreamReader confstream = File.OpenText(confile);
                    string intdata = "";
                    while ((intdata = confstream.ReadLine()) != null)
                    {
                        if (intdata.Length > 1)
                        {
                            if (intdata.Substring(0, 1) == "#")
                            {
                                Int32.TryParse(intdata.Substring(1), out result);
                            }
                        }
                    }
                    confstream.Close();
                    confstream.Dispose();
                }
            }
            catch (Exception ex)
            {
                mylog.LogMessage("VFUTIL::SET_CASA_TIMEOUT" + ex.ToString());
            }

            return result;
        }

        public string SET_LIKE_MODE()
        {
            string result = "FILTER_ANY_PROD";

            try
            {
                FbCommand q = this.vfdbcon.CreateCommand();
                q.CommandText = "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY='LIKE_MODE'";
                IDataReader r = q.ExecuteReader();
                if (r.Read())
                {
                    result = r.GetString(0);
                }
                r.Close();
                r.Dispose();
                q.Dispose();

            }
            catch (Exception ex)
            {
                mylog.LogMessage("VFUTIL::SET_LIKE_MODE" + ex.ToString());
            }
            return result;
        }

        public int SET_EMAILSEC_BF()
        {
            int result = 0;
            try
            {
                FbCommand q = this.vfdbcon.CreateCommand();
                q.CommandText = "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY='MAILBFSEC'";
                IDataReader r = q.ExecuteReader();
                if (r.Read())
                {
                    result = r.GetInt32(0);
                }
                r.Close();
                r.Dispose();
                q.Dispose();

            }
            catch (Exception ex)
            {
                mylog.LogMessage("VFUTIL::SET_EMAILSEC_BF" + ex.ToString());
            }
            return result;
        }

        public string SET_SCAN_Path()
        {
            string result = @"C:\dalnora_scan.txt";
            try
            {
                FbCommand q = this.vfdbcon.CreateCommand();
                q.CommandText = "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY='SCAN_PATH'";
                IDataReader r = q.ExecuteReader();
                if (r.Read())
                {
                    result = r.GetString(0);
                }
                r.Close();
                r.Dispose();
                q.Dispose();

            }
            catch (Exception ex)
            {
                mylog.LogMessage("VFUTIL::SET_SCAN_Path" + ex.ToString());
            }
            return result;
        }

        public string SET_COD_CANTAR()
        {
            string result = "24";
            try
            {
                FbCommand q = this.vfdbcon.CreateCommand();
                q.CommandText = "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY='CODCANTAR'";
                IDataReader r = q.ExecuteReader();
                if (r.Read())
                {
                    result = r.GetString(0);
                }
                r.Close();
                r.Dispose();
                q.Dispose();

            }
            catch (Exception ex)
            {
                mylog.LogMessage("VFUTIL::SET_CODCANTAR" + ex.ToString());
            }
            return result;
        }

        public string SET_COD_INTERN()
        {
            string result = "28";
            try
            {
                FbCommand q = this.vfdbcon.CreateCommand();
                q.CommandText = "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY='CODINTERN'";
                IDataReader r = q.ExecuteReader();
                if (r.Read())
                {
                    result = r.GetString(0);
                }
                r.Close();
                r.Dispose();
                q.Dispose();

            }
            catch (Exception ex)
            {
                mylog.LogMessage("VFUTIL::SET_CODINTERN" + ex.ToString());
            }
            return result;
        }

        public string SET_COD_INCHIRIABIL()
        {
            string result = "77";
            try
            {
                FbCommand q = this.vfdbcon.CreateCommand();
                q.CommandText = "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY='CODINCHIRIABIL'";
                IDataReader r = q.ExecuteReader();
                if (r.Read())
                {
                    result = r.GetString(0);
                }
                r.Close();
                r.Dispose();
                q.Dispose();

            }
            catch (Exception ex)
            {
                mylog.LogMessage("VFUTIL::SET_CODINCHIRIABIL" + ex.ToString());
            }
            return result;
        }

        public int GetUM_IDXProdus(string prodid)
        {
            int result = 0;
            try
            {
                FbCommand q = this.vfdbcon.CreateCommand();
                q.CommandText = "SELECT UM FROM PRODUSE WHERE ID=@prodid";
                q.Parameters.Add("@prodid", prodid);
                IDataReader r = q.ExecuteReader();
                if (r.Read())
                {
                    result = r.GetInt32(0);
                }
                r.Close();
                r.Dispose();
                q.Dispose();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("VFUTIL::GetUMIDXProdus(" + prodid + ")" + ex.ToString());
            }
            return result;
        }

        public string GetProdusbyName(string prodname)
        {
            string result = "";
            try
            {
                FbCommand q = this.vfdbcon.CreateCommand();
                q.CommandText = "SELECT FIRST 1 ID FROM PRODUSE WHERE LOWER(NUME)=@prodname ORDER BY PRODIMG DESC";
                q.Parameters.Add("@prodname", prodname.ToLower());
                IDataReader r = q.ExecuteReader();
                if (r.Read())
                {
                    result = r.GetString(0);
                }
                r.Close();
                r.Dispose();
                q.Dispose();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("VFUTIL::GetProdusbyName(" + prodname + ")" + ex.ToString());
            }
            return result;
        }

        public string GetProdusByObs(string obs)
        {
            string result = "";
            try
            {
                FbCommand q = this.vfdbcon.CreateCommand();
                q.CommandText = "SELECT ID FROM PRODUSE WHERE LOWER(DESCRIERE) LIKE @obs";
                q.Parameters.Add("@obs", "%" + obs.ToLower() + "%");
                IDataReader r = q.ExecuteReader();
                if (r.Read())
                {
                    if (!r.IsDBNull(0))
                        result = r.GetString(0);
                }
                r.Close();
                r.Dispose();
                q.Dispose();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("VFUTIL::GetProdusbyObs(" + obs + ")" + ex.ToString());
            }
            return result;
        }

        public string GetUM_NameProdus(string prodid)
        {
            string result = "";
            try
            {
                FbCommand q = this.vfdbcon.CreateCommand();
                q.CommandText = "SELECT PRESCURTARE FROM UNITATI_MASURA WHERE ID=(SELECT UM FROM PRODUSE WHERE ID=@prodid)";
                q.Parameters.Add("@prodid", prodid);
                IDataReader r = q.ExecuteReader();
                if (r.Read())
                {
                    result = r.GetString(0);
                }
                r.Close();
                r.Dispose();
                q.Dispose();

            }
            catch (Exception ex)
            {
                mylog.LogMessage("VFUTIL::GetUMNameProdus(" + prodid + ")" + ex.ToString());
            }
            return result;
        }

        public int GetParentForDistribuitor(int distr_id)
        {
            int result = 0;
            try
            {
                FbCommand q = this.vfdbcon.CreateCommand();
                q.CommandText = "SELECT PARENT FROM DISTRIBUITORI WHERE ID=" + distr_id;
                IDataReader r = q.ExecuteReader();
                if (r.Read())
                {
                    result = r.GetInt32(0);
                }
                r.Close();
                r.Dispose();
                q.Dispose();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("VFUTIL::GetParentForDistribuitor(" + distr_id + ")" + ex.ToString());
            }
            return result;
        }

        public int GetIdMarca(string name)
        {
            int result = -1;
            try
            {
                IDbCommand q = this.vfdbcon.CreateCommand();

                string mysql = "SELECT ID FROM CAR_MANUFACTURERS WHERE CAR_MAKE=@name";
                mysql += " AND PARENT_ID=0";

                q.CommandText = mysql;
                IDbDataParameter p = q.CreateParameter();
                p.ParameterName = "@name";
                p.Value = name;
                q.Parameters.Add(p);

                IDataReader r = q.ExecuteReader();
                if (r.Read())
                {
                    result = r.GetInt32(0);
                }
                r.Close();
                r.Dispose();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("VFUTILS::GetIdMarca(" + name + ")" + ex.ToString());
            }

            return result;
        }

        public int GetIdModel(string name)
        {
            int result = -1;
            try
            {
                IDbCommand q = this.vfdbcon.CreateCommand();

                string mysql = "SELECT ID FROM CAR_MANUFACTURERS WHERE CAR_MAKE=@name";
                mysql += " AND PARENT_ID!=0";

                q.CommandText = mysql;
                IDbDataParameter p = q.CreateParameter();
                p.ParameterName = "@name";
                p.Value = name;
                q.Parameters.Add(p);

                IDataReader r = q.ExecuteReader();
                if (r.Read())
                {
                    result = r.GetInt32(0);
                }
                r.Close();
                r.Dispose();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("VFUTILS::GetId_Model(" + name + ")" + ex.ToString());
            }

            return result;
        }
    }

}
