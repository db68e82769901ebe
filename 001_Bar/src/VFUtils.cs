using System;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Text;
using FirebirdSql.Data.FirebirdClient;

namespace Bar
{
    /// <summary>The bar's helper: ObneTra.VFUtils plus the table, order and billiard members only the bar uses.</summary>
    public partial class VFUtils : ObneTra.VFUtils
    {
        public VFUtils(FbConnection conn) : base(conn) { }

        // settings read at start (MainFormBar)
        public bool multikelnermode, mono_gestiune, discount_doar_de_admin, fastfoodexclusiv, douanivele;
        public int def_gest, gestiunea_fastfood;
        public bool AutoPageBreak, ReloadZona, afiseaza_detalii_pe_masa, separator_exista, inchidemasadupaemiterenotaplata;
        public bool ascunde_plata_card, ascunde_plata_cec, retur_doar_de_admin, mutare_doar_de_admin, debug_mode;
        public bool notaplata_57_compact, afisarerestpebon, Virament2Ex, MultiPayCard, MultiPayCec, traduNota, TerminalReady;
        public string biliardip = "", biliarduser = "", biliardpwd = "", biliardporttype = "", biliardportname = "";
        public string casa_model = "", terminal_model = "", terminal_port = "";
        public int total_mese_biliard;
        /// <summary>Game tables the copy may run; a demo copy runs 2.</summary>
        public int MaxMeseBiliard = 2;
        public string WorkingOn = "";
        public string clienttimeformat = "HH:mm:ss";
        public string shortclientdateformat = "dd.MM.yy";
        public Color color_header_normal = Color.FromArgb(114, 122, 135);
        public Color color_header_selected = Color.FromArgb(245, 128, 0);
        // e-mail / SMS (config/email.conf)
        public string smtp_server = "", smtp_user = "", smtp_pass = "", CrmMail1 = "", sms_gw_id = "", sms_gw_pwd = "", smsTextLivrare = "";
        // state of the open order last read for a table card
        public DateTime masaopen_date = DateTime.Now;
        public int masaopen_client = -1;
        public string masaopen_adresa_livrare = "";
        public ObneTra.MyPosF mpos;
        public WebMenu webmenu;

        public string MASA_GUNOI = "999";
        /// <summary>Product tiles per row and per column on the order screen.</summary>
        public int xnrprodperpag = 5, ynrprodperpag = 6;

        public int GetTipMasa(int masa_id) { return BarInt("GetTipMasa", 0, "SELECT TIP FROM BAR_MESE WHERE ID=@p0", masa_id); }

        /// <summary>Billiard tariff per hour for a table type, weekday (0 = Sunday as DayOfWeek), member or not, in the band holding hour ora.</summary>
        public double GetTarifBiliard(int tipmasa, int zi, bool membru, int ora)
        {
            object o = BarScalar("GetTarifBiliard", "SELECT FIRST 1 PRET FROM BILIARD_TARIFE WHERE TIP_MASA=@p0 AND ZIUA=@p1 AND MEMBRU=@p2 AND ((DELA<=@p3 AND PINALA>@p3) OR (DELA>PINALA AND (DELA<=@p3 OR PINALA>@p3))) ORDER BY PER", tipmasa, zi == 0 ? 7 : zi, membru ? 1 : 0, ora);
            return o == null ? 0 : Convert.ToDouble(o);
        }

        /// <summary>Price of a tariff period; the order screen passes the weekday as DayOfWeek (0 = Sunday, stored as 7).</summary>
        public new double GetTarifBiliardPePerioada(int tipmasa, int zi, bool membru, int per) { return base.GetTarifBiliardPePerioada(tipmasa, zi == 0 ? 7 : zi, membru, per); }

        /// <summary>Sale categories (FOOD groups) of a stock group for this POS, or the stock groups themselves when called with the fast-food rule.</summary>
        public int CountCategory4Bar(int gest_id)
        {
            string sql = "SELECT COUNT(ID) FROM GRUP_PRODUSE WHERE EXTRAOPT='FOOD' AND (POS='' OR POS LIKE @p0)";
            if (gestiunea_fastfood != -1 && fastfoodexclusiv) sql += " AND PARENT<>" + gestiunea_fastfood;
            if (gest_id != -1) sql += " AND PARENT=" + gest_id;
            return BarInt("CountCategory4Bar", 0, sql, "%" + posnr + "%");
        }

        public int CountCategory4Bar(int gest_fastfood, bool exclusiv)
        {
            return BarInt("CountCategory4Bar", 0, "SELECT COUNT(ID) FROM GRUP_PRODUSE WHERE PARENT=0 AND EXTRAOPT='FOOD'" + (gest_fastfood != -1 && exclusiv ? " AND ID<>" + gest_fastfood : ""));
        }

        /// <summary>Comma list of the group ids under a stock group (and the stock group itself when cuGestiune).</summary>
        public string GetGroupList4Gest(int gest, bool cuGestiune)
        {
            StringBuilder sb = new StringBuilder(cuGestiune ? gest.ToString() : "-1");
            using (FbCommand cmd = vfdbcon.CreateCommand())
            {
                cmd.CommandText = "SELECT ID FROM GRUP_PRODUSE WHERE PARENT=@p0";
                cmd.Parameters.AddWithValue("@p0", gest);
                using (FbDataReader r = cmd.ExecuteReader())
                    while (r.Read()) sb.Append("," + r.GetInt32(0));
            }
            return sb.ToString();
        }

        /// <summary>"P" for a product sold with packaging (PRODUSE.AMBALAJ set), shown in the order's pack column.</summary>
        public string ProdusLaPachet(string prod_id)
        {
            object o = BarScalar("ProdusLaPachet", "SELECT AMBALAJ FROM PRODUSE WHERE ID=@p0", prod_id ?? "");
            return o != null && Convert.ToDecimal(o) > 0 ? "P" : "";
        }

        private object BarScalar(string caller, string sql, params object[] values)
        {
            try
            {
                using (FbCommand cmd = vfdbcon.CreateCommand())
                {
                    cmd.CommandText = sql;
                    for (int i = 0; i < values.Length; i++) cmd.Parameters.AddWithValue("@p" + i, values[i]);
                    object o = cmd.ExecuteScalar();
                    return o == DBNull.Value ? null : o;
                }
            }
            catch (Exception ex)
            {
                mylog.LogMessage("BAR.VFUTIL::" + caller + " " + ex);
                return null;
            }
        }

        private int BarInt(string caller, int def, string sql, params object[] values)
        {
            object o = BarScalar(caller, sql, values);
            return o == null ? def : Convert.ToInt32(o);
        }

        public bool SET_AutoPagebreakBar() { return GetSettingsForItem("BAR_AUTOPAGEBREAK") == "YES"; }

        public bool SET_ReloadZona() { return GetSettingsForItem("RELOADZONA") == "YES"; }

        /// <summary>Waiter login by password or card; timeout gets the waiter's own sign-out delay (ANGAJAT.TIMEOUT).</summary>
        public void CheckKelner(string code, out int timeout)
        {
            CheckUserByPass(code);
            timeout = loggeduserid == -1 ? 0 : BarInt("CheckKelner", 0, "SELECT TIMEOUT FROM ANGAJAT WHERE ID=@p0", loggeduserid);
        }

        /// <summary>Tables of a zone (-1: every zone but the delivery one); doarOcupate counts only the held ones.</summary>
        public int CountMese(int zona, bool doarOcupate = false)
        {
            string sql = "SELECT COUNT(ID) FROM BAR_MESE WHERE " + (zona == -1 ? "ZONA<99" : "ZONA=@p0") + (doarOcupate ? " AND BLOCKBY>0" : "");
            return zona == -1 ? BarInt("CountMese", 0, sql) : BarInt("CountMese(" + zona + ")", 0, sql, zona);
        }

        public int CountMeseBiliard() { return BarInt("CountMeseBiliard", 0, "SELECT COUNT(ID) FROM BAR_MESE WHERE BILIARD>0"); }

        /// <summary>Game tables allowed: the demo allowance, since this copy holds no licence that raises it.</summary>
        public void GetMaxMeseBiliard()
        {
            if (!RegisteredVersion) MaxMeseBiliard = 2;
        }

        /// <summary>Waiter holding the open order of a table, or -1 when the table is free.</summary>
        public int IsMasaOpen(int masa_id, bool biliard)
        {
            int ang = BarInt("IsMasaOpen(" + masa_id + ")", -1, "SELECT FIRST 1 ANGAJAT_ID FROM COMENZI WHERE MASA=@p0 AND STATUS='OPEN' ORDER BY ID", masa_id);
            if (ang == -1 && biliard)
                ang = BarInt("IsMasaOpen(" + masa_id + ")", -1, "SELECT FIRST 1 ANGAJAT_ID FROM BILIARD WHERE MASA=@p0 AND STATUS IN ('PENDING','AUTOOFF') ORDER BY ID", masa_id);
            return ang;
        }

        /// <summary>Names the reports list for the delivery orders (table 999) and protocol (998).</summary>
        public string COMENZI_DOMICILIU = "Comenzi la domiciliu", PROTOCOL = "Protocol";

        public int GetIdMasa(string nume)
        {
            if (nume == COMENZI_DOMICILIU) return 999;
            if (nume == PROTOCOL) return 998;
            return BarInt("GetIdMasa", -1, "SELECT FIRST 1 ID FROM BAR_MESE WHERE NUME=@p0", nume ?? "");
        }

        /// <summary>Comma list of the table ids of a zone ("-1" when it has none), for IN (...) filters.</summary>
        public string GetMeseByZone(int zona)
        {
            StringBuilder sb = new StringBuilder("-1");
            using (FbCommand cmd = vfdbcon.CreateCommand())
            {
                cmd.CommandText = "SELECT ID FROM BAR_MESE WHERE ZONA=@p0";
                cmd.Parameters.AddWithValue("@p0", zona);
                using (FbDataReader r = cmd.ExecuteReader())
                    while (r.Read()) sb.Append("," + r.GetInt32(0));
            }
            return sb.ToString();
        }

        public int GetIdMasaByButton(string buton) { return BarInt("GetIdMasaByButton", -1, "SELECT FIRST 1 ID FROM BAR_MESE WHERE BUTON STARTING WITH @p0", buton ?? ""); }

        public int GetOspatarComanda(int comanda_id) { return BarInt("GetOspatarComanda", -1, "SELECT ANGAJAT_ID FROM COMENZI WHERE ID=@p0", comanda_id); }

        /// <summary>Quantity received (stock-card entries) of a product in a stock group between two dates.</summary>
        public decimal GetIntrariProdus(string prodid, int gest_id, DateTime dela, DateTime pinala)
        {
            object o = BarScalar("GetIntrariProdus(" + prodid + ")", "SELECT SUM(CANT) FROM FISA_MAGAZIE WHERE PRODID=@p0 AND GEST_ID=@p1 AND DIRECTION='IN' AND DATA_ADD>=@p2 AND DATA_ADD<=@p3", prodid, gest_id, dela, pinala);
            return o == null ? 0 : Convert.ToDecimal(o);
        }

        /// <summary>A free delivery table (zone 99, not held, no open order); a new one is added when all are taken.</summary>
        public int GetNextMasaDelivery()
        {
            int id = BarInt("GetNextMasaDelivery", -1, "SELECT FIRST 1 M.ID FROM BAR_MESE M WHERE M.ZONA=99 AND M.BLOCKBY<=0 AND NOT EXISTS(SELECT C.ID FROM COMENZI C WHERE C.MASA=M.ID AND C.STATUS='OPEN') ORDER BY M.ID");
            if (id > 0) return id;
            id = BarInt("GetNextMasaDelivery", 0, "SELECT MAX(ID) FROM BAR_MESE") + 1;
            int nr = CountMese(99) + 1;
            BarScalar("GetNextMasaDelivery", "INSERT INTO BAR_MESE(ID,NUME,DESCRIERE,POZ_X,POZ_Y,ZONA,BLOCKBY,LASTORDER) VALUES(@p0,@p1,'',0,0,99,-1,@p2)", id, "Livrare " + nr, DateTime.Now);
            return id;
        }

        /// <summary>Picture of a table: image 0 is a game table, 1-9 the table shapes; red when open, green when free; rot turns it by 90 degrees steps.</summary>
        public Image GetMasaImg(int img, bool open, int rot, string skin)
        {
            Bitmap b = new Bitmap(78, 78);
            using (Graphics g = Graphics.FromImage(b))
            {
                g.SmoothingMode = SmoothingMode.AntiAlias;
                Color c = open ? Color.FromArgb(190, 0, 0) : (skin == "grey" ? Color.FromArgb(138, 207, 100) : Color.FromArgb(0, 150, 0));
                using (Brush br = new SolidBrush(c))
                {
                    if (img == 0) g.FillRectangle(br, 4, 20, 70, 38);
                    else if (img % 3 == 1) g.FillEllipse(br, 8, 8, 62, 62);
                    else if (img % 3 == 2) g.FillRectangle(br, 8, 8, 62, 62);
                    else g.FillRectangle(br, 4, 18, 70, 42);
                }
                using (Pen p = new Pen(Color.White, 3)) g.DrawRectangle(p, 1, 1, 75, 75);
            }
            RotateFlipType[] r = { RotateFlipType.RotateNoneFlipNone, RotateFlipType.Rotate90FlipNone, RotateFlipType.Rotate180FlipNone, RotateFlipType.Rotate270FlipNone };
            b.RotateFlip(r[Math.Abs(rot) % 4]);
            return b;
        }

        /// <summary>Writes the open orders with their lines to EcranulBucatarului/comenzi.html, the page the kitchen screen shows.</summary>
        public void ReloadEcranulBucatarului()
        {
            try
            {
                StringBuilder sb = new StringBuilder("<html><head><meta charset=\"utf-8\"><meta http-equiv=\"refresh\" content=\"10\"></head><body><h2>Comenzi " + DateTime.Now.ToString("HH:mm") + "</h2>");
                using (FbCommand cmd = vfdbcon.CreateCommand())
                {
                    cmd.CommandText = "SELECT C.ID,M.NUME,C.DATA_ADD,P.PRODUS,P.CANT,P.OBS FROM COMENZI C JOIN COMENZI_PROD P ON P.COMANDA_ID=C.ID LEFT JOIN BAR_MESE M ON M.ID=C.MASA WHERE C.STATUS='OPEN' ORDER BY C.ID,P.ID";
                    using (FbDataReader r = cmd.ExecuteReader())
                    {
                        int last = -1;
                        while (r.Read())
                        {
                            if (r.GetInt32(0) != last)
                            {
                                if (last != -1) sb.Append("</ul>");
                                last = r.GetInt32(0);
                                sb.Append("<h3>" + (r.IsDBNull(1) ? "" : r.GetString(1)) + " #" + last + " " + (r.IsDBNull(2) ? "" : r.GetDateTime(2).ToString("HH:mm")) + "</h3><ul>");
                            }
                            sb.Append("<li>" + (r.IsDBNull(4) ? 0 : r.GetDecimal(4)).ToString("0.##") + " x " + System.Net.WebUtility.HtmlEncode(r.IsDBNull(3) ? "" : r.GetString(3))
                                + (r.IsDBNull(5) || r.GetString(5) == "" ? "" : " <i>" + System.Net.WebUtility.HtmlEncode(r.GetString(5)) + "</i>") + "</li>");
                        }
                        if (last != -1) sb.Append("</ul>");
                    }
                }
                Directory.CreateDirectory(root_path + "/EcranulBucatarului");
                File.WriteAllText(root_path + "/EcranulBucatarului/comenzi.html", sb.Append("</body></html>").ToString());
            }
            catch (Exception ex)
            {
                mylog.LogMessage("BAR.VFUTIL::ReloadEcranulBucatarului " + ex);
            }
        }

        /// <summary>Database check: reopens a dropped connection and logs when the database does not answer.</summary>
        public void CheckDatabaseStatus(string db)
        {
            try
            {
                if (vfdbcon.State != ConnectionState.Open) vfdbcon.Open();
                if (BarScalar("CheckDatabaseStatus", "SELECT COUNT(*) FROM RDB$DATABASE") == null)
                    mylog.LogMessage("BAR.VFUTIL::CheckDatabaseStatus " + db + " does not answer");
            }
            catch (Exception ex)
            {
                mylog.LogMessage("BAR.VFUTIL::CheckDatabaseStatus " + db + " " + ex);
            }
        }
    }
}
