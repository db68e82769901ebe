using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;

namespace ObneTra
{
    /// <summary>
    /// Text/number formatting, VAT maths, settings and lookups called on VFUtils by the parts.
    /// </summary>
    public partial class VFUtils
    {
        // ---------------- database helper ----------------

        /// <summary>
        /// Runs a query with @p0, @p1, ... bound to the given values and returns the first column of
        /// the first row, or null when there is no row, the value is NULL or the query fails.
        /// </summary>
        private object DbScalar(string caller, string sql, params object[] values)
        {
            object ret = null;
            try
            {
                FbCommand cmd = vfdbcon.CreateCommand();
                cmd.CommandText = sql;
                for (int i = 0; i < values.Length; i++) cmd.Parameters.AddWithValue("@p" + i, values[i] ?? "");
                object o = cmd.ExecuteScalar();
                if (o != null && o != DBNull.Value) ret = o;
                cmd.Dispose();
            }
            catch (Exception e)
            {
                mylog.LogMessage("VFUTIL::" + caller + " " + e.ToString());
            }
            return ret;
        }

        private int DbInt(string caller, int def, string sql, params object[] values)
        {
            object o = DbScalar(caller, sql, values);
            return o == null ? def : Convert.ToInt32(o);
        }

        private decimal DbDecimal(string caller, decimal def, string sql, params object[] values)
        {
            object o = DbScalar(caller, sql, values);
            return o == null ? def : Convert.ToDecimal(o);
        }

        private string DbString(string caller, string def, string sql, params object[] values)
        {
            object o = DbScalar(caller, sql, values);
            return o == null ? def : o.ToString();
        }

        private void DbExec(string caller, string sql, params object[] values)
        {
            try
            {
                FbCommand cmd = vfdbcon.CreateCommand();
                cmd.CommandText = sql;
                for (int i = 0; i < values.Length; i++) cmd.Parameters.AddWithValue("@p" + i, values[i] ?? "");
                cmd.ExecuteNonQuery();
                cmd.Dispose();
            }
            catch (Exception e)
            {
                mylog.LogMessage("VFUTIL::" + caller + " " + e.ToString());
            }
        }

        // ---------------- text ----------------

        /// <summary>Pads on the left with spaces up to len (right-aligned text). Longer text is kept whole.</summary>
        public string AddSpaces(string text, int len)
        {
            return (text ?? "").PadLeft(len);
        }

        /// <summary>Pads on the right with spaces to exactly len characters, cutting longer text (fixed-width fields).</summary>
        public string AddSpacesAfter(string text, int len)
        {
            text = text ?? "";
            return text.Length > len ? text.Substring(0, len) : text.PadRight(len);
        }

        /// <summary>Pads on the left with zeros up to len. With cut, longer text keeps only its last len characters.</summary>
        public string AddZeros(string text, int len, bool cut = false)
        {
            text = text ?? "";
            if (cut && text.Length > len) return text.Substring(text.Length - len);
            return text.PadLeft(len, '0');
        }

        public string AddZerosAfter(string text, int len)
        {
            return (text ?? "").PadRight(len, '0');
        }

        /// <summary>
        /// Removes quotes, separators and control characters that break SQL, CSV and XML text, trims,
        /// and cuts the result to maxlen characters (0 = no limit).
        /// </summary>
        public string ClearString(string text, int maxlen = 0)
        {
            if (text == null) return "";
            StringBuilder sb = new StringBuilder();
            foreach (char c in text)
            {
                if (char.IsControl(c) || c == '\'' || c == '"' || c == ';' || c == '`' || c == '<' || c == '>') continue;
                sb.Append(c);
            }
            string ret = sb.ToString().Trim();
            if (maxlen > 0 && ret.Length > maxlen) ret = ret.Substring(0, maxlen);
            return ret;
        }

        /// <summary>Strips the start/end sentinels of a card reader track (%;?= etc.) and keeps letters and digits.</summary>
        public string ClearClientCard(string card)
        {
            if (card == null) return "";
            StringBuilder sb = new StringBuilder();
            foreach (char c in card.Trim())
            {
                if (char.IsLetterOrDigit(c)) sb.Append(c);
            }
            return sb.ToString();
        }

        /// <summary>Replaces every character that is not allowed in a file name with '_'.</summary>
        public string ClearFileName(string name)
        {
            if (name == null) return "";
            char[] bad = Path.GetInvalidFileNameChars();
            StringBuilder sb = new StringBuilder();
            foreach (char c in name)
            {
                sb.Append(Array.IndexOf(bad, c) >= 0 || c == '\\' || c == '/' || c == ':' || c == '*' || c == '?' ? '_' : c);
            }
            return sb.ToString();
        }

        /// <summary>Keeps letters and digits; with keepSpaces also spaces and . , - _ characters.</summary>
        public string RemoveSpecialCharacters(string text, bool keepSpaces)
        {
            if (text == null) return "";
            StringBuilder sb = new StringBuilder();
            foreach (char c in text)
            {
                if (char.IsLetterOrDigit(c) || (keepSpaces && (c == ' ' || c == '.' || c == ',' || c == '-' || c == '_'))) sb.Append(c);
            }
            return sb.ToString();
        }

        /// <summary>Replaces letters with diacritics by their plain letter (ă->a, ş->s) and drops other non-ASCII characters.</summary>
        public string RemoveNonAsciCharacters(string text)
        {
            if (text == null) return "";
            string norm = text.Normalize(NormalizationForm.FormD);
            StringBuilder sb = new StringBuilder();
            foreach (char c in norm)
            {
                if (CharUnicodeInfo.GetUnicodeCategory(c) == UnicodeCategory.NonSpacingMark) continue;
                if (c < 128) sb.Append(c);
            }
            return sb.ToString();
        }

        /// <summary>Keeps only the digits: "RO 123-45" gives "12345".</summary>
        public string LeaveJustNumbersNumber(string text)
        {
            if (text == null) return "";
            StringBuilder sb = new StringBuilder();
            foreach (char c in text)
            {
                if ((c >= '0' && c <= '9') || c == '.') sb.Append(c);
            }
            return sb.ToString();
        }

        /// <summary>Keeps letters, digits and spaces.</summary>
        public string LeaveJustText(string text)
        {
            if (text == null) return "";
            StringBuilder sb = new StringBuilder();
            foreach (char c in text)
            {
                if (char.IsLetterOrDigit(c) || c == ' ') sb.Append(c);
            }
            return sb.ToString();
        }

        /// <summary>"PIZZA margherita" gives "Pizza Margherita".</summary>
        public string ConvertToBeautyString(string text)
        {
            if (string.IsNullOrEmpty(text)) return "";
            return CultureInfo.InvariantCulture.TextInfo.ToTitleCase(text.ToLower());
        }

        /// <summary>
        /// Cuts the text into lines of at most len characters joined by '#' (the callers split on '#').
        /// With byWords a line breaks at the last space that fits, when there is one.
        /// </summary>
        public string SplitString(string text, int len, bool byWords = false)
        {
            if (text == null) return "";
            if (len < 1) return text;
            StringBuilder sb = new StringBuilder();
            while (text.Length > len)
            {
                int cut = len;
                if (byWords)
                {
                    int sp = text.LastIndexOf(' ', len);
                    if (sp > 0) cut = sp;
                }
                sb.Append(text.Substring(0, cut).TrimEnd()).Append('#');
                text = text.Substring(cut).TrimStart();
            }
            sb.Append(text);
            return sb.ToString();
        }

        /// <summary>Number of lines of a text file; with skipEmpty blank lines are not counted. 0 when the file cannot be read.</summary>
        public long LineCount(string file, bool skipEmpty)
        {
            long n = 0;
            try
            {
                using (StreamReader sr = new StreamReader(file))
                {
                    string line;
                    while ((line = sr.ReadLine()) != null)
                    {
                        if (!skipEmpty || line.Trim().Length > 0) n++;
                    }
                }
            }
            catch (Exception e)
            {
                mylog.LogMessage("VFUTIL::LineCount(" + file + ")" + e.ToString());
            }
            return n;
        }

        /// <summary>True when the text parses with the given style, with '.' or the current culture's separator.</summary>
        public bool isNumeric(string text, NumberStyles style)
        {
            double d;
            if (string.IsNullOrEmpty(text)) return false;
            return double.TryParse(text, style, CultureInfo.InvariantCulture, out d) || double.TryParse(text, style, CultureInfo.CurrentCulture, out d);
        }

        public string ByteArrayToHexString(byte[] data)
        {
            if (data == null) return "";
            StringBuilder sb = new StringBuilder(data.Length * 2);
            foreach (byte b in data) sb.Append(b.ToString("X2"));
            return sb.ToString();
        }

        /// <summary>"04E2" (spaces allowed) gives { 0x04, 0xE2 }. An odd last digit is ignored.</summary>
        public byte[] HexStringToByteArray(string hex)
        {
            hex = (hex ?? "").Replace(" ", "").Replace("\r", "").Replace("\n", "");
            byte[] ret = new byte[hex.Length / 2];
            for (int i = 0; i < ret.Length; i++) ret[i] = Convert.ToByte(hex.Substring(i * 2, 2), 16);
            return ret;
        }

        /// <summary>Writes a number in base radix (2..36) with upper-case digits: 1250 in base 16 gives "4E2".</summary>
        public string DecimalToArbitrarySystem(long number, int radix)
        {
            const string digits = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ";
            if (radix < 2 || radix > digits.Length) throw new ArgumentException("radix 2.." + digits.Length);
            if (number == 0) return "0";
            bool neg = number < 0;
            ulong n = neg ? (ulong)(-(number + 1)) + 1 : (ulong)number;
            StringBuilder sb = new StringBuilder();
            while (n > 0) { sb.Insert(0, digits[(int)(n % (ulong)radix)]); n /= (ulong)radix; }
            if (neg) sb.Insert(0, '-');
            return sb.ToString();
        }

        /// <summary>"255,128,0" (or hex parts such as "ff,80,00") gives that colour; anything else white.</summary>
        public Color ColorFromRgbString(string rgb)
        {
            try
            {
                string[] p = (rgb ?? "").Split(',');
                if (p.Length == 3)
                {
                    int[] v = new int[3];
                    for (int i = 0; i < 3; i++)
                    {
                        string s = p[i].Trim();
                        if (!int.TryParse(s, out v[i])) v[i] = Convert.ToInt32(s, 16);
                    }
                    return Color.FromArgb(v[0], v[1], v[2]);
                }
            }
            catch (Exception e)
            {
                mylog.LogMessage("VFUTIL::ColorFromRgbString(" + rgb + ")" + e.ToString());
            }
            return Color.White;
        }

        // ---------------- numbers ----------------

        /// <summary>
        /// Money with 2 decimals, a quantity (cantitate) with 3, no thousands separator. The decimal
        /// point is '.' (callers remove it to get cents), or ',' when punct is false.
        /// </summary>
        public string DoubleToString(decimal value, bool cantitate = false, bool punct = true)
        {
            string s = value.ToString(cantitate ? "0.000" : "0.00", CultureInfo.InvariantCulture);
            return punct ? s : s.Replace('.', ',');
        }

        /// <summary>
        /// The value without decimal point, left-padded with zeros to len digits: money in cents
        /// (12.5 -> 1250), a quantity in thousandths (1.25 kg -> 1250), a unit price with four
        /// decimals (12.5 -> 125000, as the delivery-note reader takes it). Longer results are not cut.
        /// </summary>
        public string DoubleToZeroString(decimal value, int len, bool cantitate = false, bool patruzecimale = false)
        {
            decimal scaled = Math.Round(Math.Abs(value) * (patruzecimale ? 10000m : cantitate ? 1000m : 100m), 0, MidpointRounding.AwayFromZero);
            string s = scaled.ToString("0", CultureInfo.InvariantCulture);
            return s.PadLeft(len, '0');
        }

        /// <summary>As DoubleToZeroString with 5 decimals: 1.5 -> 150000.</summary>
        public string DoubleToZeroString5decimal(decimal value, int len)
        {
            decimal scaled = Math.Round(Math.Abs(value) * 100000m, 0, MidpointRounding.AwayFromZero);
            return scaled.ToString("0", CultureInfo.InvariantCulture).PadLeft(len, '0');
        }

        /// <summary>
        /// A number in text form (',' or '.' as separator) rewritten with exactly decimals digits
        /// after a '.': ("12,5", 2) gives "12.50". Text that is not a number gives 0.
        /// </summary>
        public string ZeroFormatNumber(string number, int decimals)
        {
            decimal d = 0;
            string s = (number ?? "").Trim().Replace(" ", "");
            if (s.IndexOf(',') >= 0 && s.IndexOf('.') >= 0) s = s.Replace(".", "");
            s = s.Replace(',', '.');
            decimal.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out d);
            d = Math.Round(d, decimals, MidpointRounding.AwayFromZero);
            return d.ToString("F" + decimals, CultureInfo.InvariantCulture);
        }

        // ---------------- VAT maths (rate in percent: 19 means 19 %) ----------------

        private static decimal Rot(decimal v, bool rotunjire)
        {
            return Math.Round(v, rotunjire ? 2 : 4, MidpointRounding.AwayFromZero);
        }

        /// <summary>Gross from net: 100 at 19 gives 119.</summary>
        public decimal CALC_GetBrutValueProd(decimal net, decimal tva, bool rotunjire = false)
        {
            return Rot(net * (100m + tva) / 100m, rotunjire);
        }

        /// <summary>Net from gross: 119 at 19 gives 100.</summary>
        public decimal CALC_GetNetValueFromBrut(decimal brut, decimal tva, bool rotunjire = false)
        {
            return Rot(brut * 100m / (100m + tva), rotunjire);
        }

        /// <summary>VAT of a net value: 100 at 19 gives 19.</summary>
        public decimal CALC_GetTvaValueProd(decimal net, decimal tva, bool rotunjire = false)
        {
            return Rot(net * tva / 100m, rotunjire);
        }

        /// <summary>VAT contained in a gross value: 119 at 19 gives 19.</summary>
        public decimal CALC_GetTvaValueFromBrut(decimal brut, decimal tva, bool rotunjire = false)
        {
            return Rot(brut * tva / (100m + tva), rotunjire);
        }

        /// <summary>Net value from a VAT amount: 19 at 19 gives 100. A rate of 0 gives 0.</summary>
        public decimal CALC_GetNetValueFromTva(decimal tvaValue, decimal tva, bool rotunjire = false)
        {
            if (tva == 0) return 0;
            return Rot(tvaValue * 100m / tva, rotunjire);
        }

        public decimal CALC_GetTotalNetValueProd(decimal net, decimal cantitate, bool rotunjire = false)
        {
            return Rot(net * cantitate, rotunjire);
        }

        public decimal CALC_GetTotalTvaValueProd(decimal net, decimal tva, decimal cantitate, bool rotunjire = false)
        {
            return Rot(net * cantitate * tva / 100m, rotunjire);
        }

        public decimal CALC_GetTotalBrutValueProd(decimal net, decimal tva, decimal cantitate, bool rotunjire = false)
        {
            return Rot(net * cantitate * (100m + tva) / 100m, rotunjire);
        }

        /// <summary>Mark-up value: 100 with 25 % gives 25.</summary>
        public decimal CALC_GetAdaosValue(decimal valoare, decimal adaos, bool rotunjire = false)
        {
            return Rot(valoare * adaos / 100m, rotunjire);
        }

        // ---------------- settings ----------------

        private bool SettingYes(string key, bool def)
        {
            string v = DbString("SettingYes(" + key + ")", def ? "YES" : "NO", "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY=@p0", key);
            return v == "YES";
        }

        /// <summary>FTP import takes the gross price from the file (VF_SETTINGS FTP_IMPBRUT, YES by default).</summary>
        public bool SET_FTP_ImportaBrut() { return SettingYes("FTP_IMPBRUT", true); }
        public void SET_FTP_ImportaBrutSet(bool value) { SetSettingsForItem("FTP_IMPBRUT", value ? "YES" : "NO"); }

        public bool MagazinDorlaLio() { return SettingYes("DORLALIO", false); }

        public string GET_SmartPaymentIP() { return GetSettingsForItem("SMARTPAY_IP"); }
        public void SET_SmartPaymentIP(string ip) { SetSettingsForItem("SMARTPAY_IP", ip); SmartPaymentIp = ip; }
        public string GET_SmartPaymentTid() { return GetSettingsForItem("SMARTPAY_TID"); }
        public void SET_SmartPaymentTid(string tid) { SetSettingsForItem("SMARTPAY_TID", tid); BF_TerminalId = tid; }
        public string GET_MyPosTid() { return GetSettingsForItem("MYPOS_TID"); }
        public void SET_MyPosTid(string tid) { SetSettingsForItem("MYPOS_TID", tid); BF_TerminalId = tid; }
        public string GET_VivaWalletIP() { return GetSettingsForItem("VIVA_IP"); }
        public void SET_VivaWallettIP(string ip) { SetSettingsForItem("VIVA_IP", ip); VivaWalletIp = ip; }
        public string GET_VivaWalletTid() { return GetSettingsForItem("VIVA_TID"); }
        public void SET_VivaWalletTid(string tid) { SetSettingsForItem("VIVA_TID", tid); }
        public string GET_PosNetTid() { PosNetTerminalId = GetSettingsForItem("POSNET_TID"); return PosNetTerminalId; }
        public void SET_PosNetTid(string tid) { SetSettingsForItem("POSNET_TID", tid); PosNetTerminalId = tid; }

        /// <summary>Column order of a grid, saved as text under COLORD_name.</summary>
        public string COL_ORDER_GET(string grid) { return GetSettingsForItem("COLORD_" + grid); }
        public void COL_ORDER_SET(string grid, string order) { SetSettingsForItem("COLORD_" + grid, order); }

        // ---------------- lookups ----------------

        public bool AbonamentCafeaGratis(int id)
        {
            return DbString("AbonamentCafeaGratis(" + id + ")", "", "SELECT AB_VAL FROM ABONAMENTE_DET WHERE ID=@p0 AND AB_OPT='CAFEA_GRATIS'", id) == "YES";
        }

        public string GetNumeAbonament(int id)
        {
            return DbString("GetNumeAbonament(" + id + ")", "", "SELECT NUME FROM ABONAMENTE WHERE ID=@p0", id);
        }

        /// <summary>Gross price (PRODUSE.BRUT); 0 when the product is missing.</summary>
        public decimal GetPretBrutProdus(string prodid)
        {
            return DbDecimal("GetPretBrutProdus(" + prodid + ")", 0, "SELECT BRUT FROM PRODUSE WHERE ID=@p0", prodid);
        }

        public string GetDescriereProdus(string prodid)
        {
            return DbString("GetDescriereProdus(" + prodid + ")", "", "SELECT DESCRIERE FROM PRODUSE WHERE ID=@p0", prodid);
        }

        public string GetDescriereLungaProdus(string prodid)
        {
            return DbString("GetDescriereLungaProdus(" + prodid + ")", "", "SELECT PROD_TEXT FROM PRODUSE_TEXT WHERE PROD_ID=@p0", prodid);
        }

        public int GetUnitatiInAmbalajProdus(string prodid)
        {
            return DbInt("GetUnitatiInAmbalajProdus(" + prodid + ")", 1, "SELECT UNITATI FROM PRODUSE WHERE ID=@p0", prodid);
        }

        public int GetDiscountProdus(string prodid)
        {
            return DbInt("GetDiscountProdus(" + prodid + ")", 0, "SELECT DISCOUNT FROM PRODUSE WHERE ID=@p0", prodid);
        }

        public decimal GetMaxDiscountProdus(string prodid)
        {
            return DbDecimal("GetMaxDiscountProdus(" + prodid + ")", 0, "SELECT MAXDISCOUNT FROM PRODUSE WHERE ID=@p0", prodid);
        }

        /// <summary>
        /// Happy-hour price of the product now (HAPPY_HOUR row for today's weekday D1..D7 and the
        /// current hour within HOURFROM..HOURTO, -1 meaning any hour): its BRUT, or the product's
        /// gross price less DISCOUNT %. -1 when no happy hour applies.
        /// </summary>
        public double GetPretHappyHourProdus(string prodid)
        {
            double ret = -1;
            try
            {
                int zi = (int)DateTime.Now.DayOfWeek; if (zi == 0) zi = 7;
                int ora = DateTime.Now.Hour;
                FbCommand cmd = vfdbcon.CreateCommand();
                cmd.CommandText = "SELECT FIRST 1 BRUT,DISCOUNT FROM HAPPY_HOUR WHERE PROD_ID=@p AND D" + zi + "=1 AND (HOURFROM=-1 OR HOURFROM<=@h) AND (HOURTO=-1 OR HOURTO>@h) ORDER BY ID";
                cmd.Parameters.AddWithValue("@p", prodid ?? "");
                cmd.Parameters.AddWithValue("@h", ora);
                IDataReader r = cmd.ExecuteReader();
                if (r.Read())
                {
                    decimal brut = r.IsDBNull(0) ? 0 : r.GetDecimal(0);
                    decimal disc = r.IsDBNull(1) ? 0 : r.GetDecimal(1);
                    if (brut > 0) ret = (double)brut;
                    else if (disc > 0) ret = (double)Math.Round(GetPretBrutProdus(prodid) * (100m - disc) / 100m, 2, MidpointRounding.AwayFromZero);
                }
                r.Close(); r.Dispose(); cmd.Dispose();
            }
            catch (Exception e)
            {
                mylog.LogMessage("VFUTIL::GetPretHappyHourProdus(" + prodid + ")" + e.ToString());
            }
            return ret;
        }

        public int GetParentForGrup(int grupid)
        {
            return DbInt("GetParentForGrup(" + grupid + ")", 0, "SELECT PARENT FROM GRUP_PRODUSE WHERE ID=@p0", grupid);
        }

        /// <summary>The stock (gestiune) of a category: its PARENT, or the group itself when it is a top group.</summary>
        public int GetGestCatGrup(int catid)
        {
            int parent = GetParentForGrup(catid);
            return parent > 0 ? parent : catid;
        }

        public int GetGestCodSync(int gestid)
        {
            return DbInt("GetGestCodSync(" + gestid + ")", 0, "SELECT CODSYNC FROM GRUP_PRODUSE WHERE ID=@p0", gestid);
        }

        public string GetGestCont(int gestid)
        {
            return DbString("GetGestCont(" + gestid + ")", "", "SELECT CONT FROM GRUP_PRODUSE WHERE ID=@p0", gestid);
        }

        public string GetCatMetroCode(int catid)
        {
            return DbString("GetCatMetroCode(" + catid + ")", "", "SELECT METRO_CODE FROM GRUP_PRODUSE WHERE ID=@p0", catid);
        }

        /// <summary>Products of a category shown on the touch screen (the same filter as FFMasaDetail).</summary>
        public int CountProducts4FoodCategory(int grupid, int parent)
        {
            return DbInt("CountProducts4FoodCategory(" + grupid + ")", 0, "SELECT COUNT(ID) FROM PRODUSE WHERE STATUS='OK' AND (PRODTYPE='FOOD' OR PRODTYPE='' OR PRODTYPE='SERVICII' OR PRODTYPE='SPRE' OR PRODTYPE='COMP') AND GRUP_PRODUS=@p0", grupid);
        }

        /// <summary>Number of the 12 quick-sale slots (GetCasaProd) that hold a product.</summary>
        public int GetCasaProdCount()
        {
            int n = 0;
            for (int p = 1; p <= 12; p++)
            {
                string pid = GetCasaProd(p);
                if (pid != "" && pid != "-1") n++;
            }
            return n;
        }

        /// <summary>Number of fiscal VAT groups (distinct TVA.CASA_GRUP) in use.</summary>
        public int GetCasaGrupCount()
        {
            return DbInt("GetCasaGrupCount", 0, "SELECT COUNT(DISTINCT CASA_GRUP) FROM TVA");
        }

        /// <summary>The client's own code of a product (PRODUSE_COD_CLIENT); the product id when none is set.</summary>
        public string GetCodDistribuitor(string prodid, int clientid)
        {
            string c = DbString("GetCodDistribuitor(" + prodid + "," + clientid + ")", "", "SELECT FIRST 1 COD FROM PRODUSE_COD_CLIENT WHERE PROD_ID=@p0 AND CLIENT_ID=@p1", prodid, clientid);
            return c == "" ? prodid : c;
        }

        /// <summary>The carrier code is a DISTRIBUITORI id; other text is returned as it is.</summary>
        public string GetTransportatorName(string transportator)
        {
            int id;
            if (int.TryParse((transportator ?? "").Trim(), out id) && id > 0) return GetNumeDistribuitor(id);
            return transportator ?? "";
        }

        public int GetCrmCategorieId(string nume)
        {
            return DbInt("GetCrmCategorieId(" + nume + ")", -1, "SELECT FIRST 1 ID FROM CRM_CAT_SARCINI WHERE NUME=@p0", nume);
        }

        public string GetCrmCategorieNume(int id)
        {
            return DbString("GetCrmCategorieNume(" + id + ")", "", "SELECT NUME FROM CRM_CAT_SARCINI WHERE ID=@p0", id);
        }

        public string GetEchipamentSeria(int id)
        {
            return DbString("GetEchipamentSeria(" + id + ")", "", "SELECT SERIA FROM ECHIPAMENTE WHERE ID=@p0", id);
        }

        public string GetMasinaNr(int id)
        {
            return DbString("GetMasinaNr(" + id + ")", "", "SELECT NRINMATRICULARE FROM MASINI WHERE ID=@p0", id);
        }

        public int GetMasinaIdFromDeviz(int devizid)
        {
            return DbInt("GetMasinaIdFromDeviz(" + devizid + ")", -1, "SELECT CAR_ID FROM DEVIZE WHERE ID=@p0", devizid);
        }

        public string GetFoaieParcursMasinaNume(int id)
        {
            return DbString("GetFoaieParcursMasinaNume(" + id + ")", "", "SELECT NRINMATRICULARE FROM FOAIE_PARCURS_MASINI WHERE ID=@p0", id);
        }

        /// <summary>METRO_CODE1 and METRO_CODE2 of a product ("" when it has none).</summary>
        public string[] GetMetroCode(string prodid)
        {
            string[] ret = new string[] { "", "" };
            try
            {
                FbCommand cmd = vfdbcon.CreateCommand();
                cmd.CommandText = "SELECT FIRST 1 METRO_CODE1,METRO_CODE2 FROM METRO_CODES WHERE PRODID=@p";
                cmd.Parameters.AddWithValue("@p", prodid ?? "");
                IDataReader r = cmd.ExecuteReader();
                if (r.Read())
                {
                    if (!r.IsDBNull(0)) ret[0] = r.GetString(0);
                    if (!r.IsDBNull(1)) ret[1] = r.GetString(1);
                }
                r.Close(); r.Dispose(); cmd.Dispose();
            }
            catch (Exception e)
            {
                mylog.LogMessage("VFUTIL::GetMetroCode(" + prodid + ")" + e.ToString());
            }
            return ret;
        }

        public void SetMetroCode(string prodid, string code1, string code2, string catalogVersion)
        {
            DbExec("SetMetroCode(" + prodid + ")", "DELETE FROM METRO_CODES WHERE PRODID=@p0", prodid);
            DbExec("SetMetroCode(" + prodid + ")", "INSERT INTO METRO_CODES(PRODID,METRO_CODE1,METRO_CODE2,CATALOG_VERSION) VALUES(@p0,@p1,@p2,@p3)", prodid, code1, code2, catalogVersion);
        }

        /// <summary>Up to 20 supplier names containing the text (case-insensitive).</summary>
        public List<string> SearchFurnizor(string text)
        {
            List<string> ret = new List<string>();
            try
            {
                FbCommand cmd = vfdbcon.CreateCommand();
                cmd.CommandText = "SELECT FIRST 20 NUMEFIRMA FROM DISTRIBUITORI WHERE lower(NUMEFIRMA) LIKE @s ORDER BY NUMEFIRMA";
                cmd.Parameters.AddWithValue("@s", "%" + (text ?? "").ToLower() + "%");
                IDataReader r = cmd.ExecuteReader();
                while (r.Read())
                {
                    if (!r.IsDBNull(0)) ret.Add(r.GetString(0));
                }
                r.Close(); r.Dispose(); cmd.Dispose();
            }
            catch (Exception e)
            {
                mylog.LogMessage("VFUTIL::SearchFurnizor(" + text + ")" + e.ToString());
            }
            return ret;
        }

        /// <summary>VALUTE id of a currency abbreviation ("EUR"); the local currency id when it is not found.</summary>
        public int GetExchangeId(string prescurtare)
        {
            return DbInt("GetExchangeId(" + prescurtare + ")", exchange_local_id, "SELECT FIRST 1 ID FROM VALUTE WHERE PRESCURTARE=@p0", prescurtare);
        }

        /// <summary>Abbreviation of a VALUTE id; "RON" for the local currency when the table has no row for it.</summary>
        public string GetExchangeText(int id)
        {
            return DbString("GetExchangeText(" + id + ")", id == exchange_local_id ? "RON" : "", "SELECT PRESCURTARE FROM VALUTE WHERE ID=@p0", id);
        }

        /// <summary>Name of a phone extension (VOIP_INT.IP holds the extension); opId gets its employee id (-1 if none).</summary>
        public string Get_VoipName(string interior, out int opId)
        {
            string ret = interior ?? "";
            opId = -1;
            try
            {
                FbCommand cmd = vfdbcon.CreateCommand();
                cmd.CommandText = "SELECT FIRST 1 NAME,ANG_ID FROM VOIP_INT WHERE IP=@p";
                cmd.Parameters.AddWithValue("@p", interior ?? "");
                IDataReader r = cmd.ExecuteReader();
                if (r.Read())
                {
                    if (!r.IsDBNull(0) && r.GetString(0) != "") ret = r.GetString(0);
                    if (!r.IsDBNull(1)) opId = Convert.ToInt32(r.GetValue(1));
                }
                r.Close(); r.Dispose(); cmd.Dispose();
            }
            catch (Exception e)
            {
                mylog.LogMessage("VFUTIL::Get_VoipName(" + interior + ")" + e.ToString());
            }
            return ret;
        }

        /// <summary>Name printed as an employee's signature: NICKNAME when set, otherwise NUME.</summary>
        public string GetSemnaturaAngajat(int angid)
        {
            string nick = DbString("GetSemnaturaAngajat(" + angid + ")", "", "SELECT NICKNAME FROM ANGAJAT WHERE ID=@p0", angid).Trim();
            return nick != "" ? nick : DbString("GetSemnaturaAngajat(" + angid + ")", "", "SELECT NUME FROM ANGAJAT WHERE ID=@p0", angid);
        }

        /// <summary>Client of the open order of a table (0 when none). Billiard tables use the same COMENZI rows.</summary>
        public int GetClientCurentMasa(int masa_id, bool isbil)
        {
            return DbInt("GetClientCurentMasa(" + masa_id + "," + isbil + ")", 0, "SELECT FIRST 1 CLIENT_ID FROM COMENZI WHERE MASA=@p0 AND STATUS='OPEN' AND CLIENT_ID>0 ORDER BY ID DESC", masa_id);
        }

        /// <summary>True for a billiard table (BAR_MESE.BILIARD set).</summary>
        public bool MasaBiliard(int masa_id)
        {
            return DbInt("MasaBiliard(" + masa_id + ")", 0, "SELECT BILIARD FROM BAR_MESE WHERE ID=@p0", masa_id) > 0;
        }

        /// <summary>Sets COMENZI.DAYCNT of an order to its number among today's orders (daily order numbering).</summary>
        public void setTodayInCommand(int comanda_id)
        {
            DbExec("setTodayInCommand(" + comanda_id + ")", "UPDATE COMENZI SET DAYCNT=(SELECT COUNT(C.ID) FROM COMENZI C WHERE C.DATA_ADD>=@p0 AND C.ID<=@p1) WHERE ID=@p1", DateTime.Today, comanda_id);
        }

        /// <summary>Boundary hour (DELA) of billiard tariff period per (1..3) for a table type.</summary>
        public int GetTarifBiliardOra(int tipmasa, int per)
        {
            return DbInt("GetTarifBiliardOra(" + tipmasa + "," + per + ")", 0, "SELECT FIRST 1 DELA FROM BILIARD_TARIFE WHERE TIP_MASA=@p0 AND PER=@p1", tipmasa, per);
        }

        /// <summary>Billiard price for a table type, weekday (1 = Monday .. 7 = Sunday), member or not, and period.</summary>
        public double GetTarifBiliardPePerioada(int tipmasa, int zi, bool membru, int per)
        {
            return (double)DbDecimal("GetTarifBiliardPePerioada(" + tipmasa + "," + zi + ")", 0, "SELECT FIRST 1 PRET FROM BILIARD_TARIFE WHERE TIP_MASA=@p0 AND ZIUA=@p1 AND MEMBRU=@p2 AND PER=@p3", tipmasa, zi, membru ? 1 : 0, per);
        }

        // ---------------- grids and timing ----------------

        /// <summary>Applies a named look to a grid ("Tbl_Gri": grey header, alternate rows, full-row selection).</summary>
        public void SetTableStyle(DataGridView dgv, string style = "Tbl_Gri")
        {
            if (dgv == null) return;
            dgv.EnableHeadersVisualStyles = false;
            dgv.BorderStyle = BorderStyle.None;
            dgv.BackgroundColor = Color.White;
            dgv.GridColor = Color.FromArgb(224, 224, 224);
            dgv.ColumnHeadersDefaultCellStyle.BackColor = style == "Tbl_Gri" ? Color.FromArgb(97, 97, 97) : Color.FromArgb(48, 55, 74);
            dgv.ColumnHeadersDefaultCellStyle.ForeColor = Color.White;
            dgv.DefaultCellStyle.SelectionBackColor = Color_DboAlbastruDeschis;
            dgv.DefaultCellStyle.SelectionForeColor = Color.Black;
            dgv.AlternatingRowsDefaultCellStyle.BackColor = Color.FromArgb(245, 245, 245);
            dgv.RowHeadersVisible = false;
            dgv.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
        }

        private System.Diagnostics.Stopwatch debugTimer = new System.Diagnostics.Stopwatch();

        public void DebugTimerStart()
        {
            debugTimer.Reset();
            debugTimer.Start();
        }

        /// <summary>Logs the time since DebugTimerStart with the given label.</summary>
        public void DebugTimerStop(string label)
        {
            debugTimer.Stop();
            mylog.LogEvent("TIMER " + label + ": " + debugTimer.ElapsedMilliseconds + " ms");
        }
    }
}
