using System;
using System.Drawing;
using FirebirdSql.Data.FirebirdClient;

namespace Hotel
{
    /// <summary>
    /// The hotel's helper: ObneTra.VFUtils (formats, root path, client/employee lookups) plus the
    /// room states and colours, the room/guest/country lookups and the day counts of the front desk.
    /// A stay (HOTEL_MISCARI row) is live while STATUS is ''; it is checked in once DATASOSIRE is
    /// set and checked out once DATA_OUT is set.
    /// </summary>
    public class HotelUtils : ObneTra.VFUtils
    {
        public HotelUtils(FbConnection vfdbcon) : base(vfdbcon) { }

        // room states (HOTEL_CAMERE.STARE)
        public string stare_camera_liber_curat = "LIBER CURAT";
        public string stare_camera_liber_murdar = "LIBER MURDAR";
        public string stare_camera_ocupat = "OCUPAT";
        public string stare_camera_ocupat_platit = "OCUPAT PLATIT";
        public string stare_camera_defect = "DEFECT";
        // stay stages shown on the chart
        public string stare_rez_rezervat = "REZERVAT";
        public string stare_rez_ocupat = "CAZAT";
        public string stare_rez_iesit = "PLECAT";
        public string tip_oricare_camera = "Oricare";

        public Color ColorRezervat = Color.FromArgb(255, 152, 0);
        public Color ColorOcupat = Color.FromArgb(229, 57, 53);
        public Color ColorOcupatPlatit = Color.FromArgb(30, 136, 229);
        public Color ColorEliberat = Color.FromArgb(67, 160, 71);
        public Color ColorEliberatMurdar = Color.FromArgb(141, 110, 99);
        public Color ColorDefect = Color.FromArgb(97, 97, 97);

        /// <summary>First column of the first row of a parameterised query, or null.</summary>
        private object Scalar(string sql, params object[] p)
        {
            try
            {
                using (FbCommand cmd = vfdbcon.CreateCommand())
                {
                    cmd.CommandText = sql;
                    for (int i = 0; i < p.Length; i++) cmd.Parameters.AddWithValue("@p" + i, p[i]);
                    object o = cmd.ExecuteScalar();
                    return o == DBNull.Value ? null : o;
                }
            }
            catch (Exception ex)
            {
                mylog.LogMessage("HotelUtils: " + sql + " " + ex.ToString());
                return null;
            }
        }

        private string Text(string sql, params object[] p) { return Convert.ToString(Scalar(sql, p) ?? ""); }
        private int Count(string sql, params object[] p) { return Convert.ToInt32(Scalar(sql, p) ?? 0); }

        /// <summary>Nights between two dates (times ignored); 0 when pinala is not after dela.</summary>
        public static int Nopti(DateTime dela, DateTime pinala) { return Math.Max(0, (pinala.Date - dela.Date).Days); }

        #region rooms
        public int CountCamere() { return Count("SELECT COUNT(*) FROM HOTEL_CAMERE WHERE ID>0"); }
        public int CountCamereDefecte() { return Count("SELECT COUNT(*) FROM HOTEL_CAMERE WHERE ID>0 AND STARE=@p0", stare_camera_defect); }

        /// <summary>Rooms whose guest is checked in for the night of day d (arrived by d, leaves after d).</summary>
        public int CountCamereOcupate(DateTime d)
        {
            return Count("SELECT COUNT(DISTINCT CAMERA_ID) FROM HOTEL_MISCARI WHERE STATUS='' AND DATASOSIRE IS NOT NULL" +
                " AND CAST(LEFT(DATASOSIRE, 11) AS DATE)<=@p0 AND CAST(LEFT(COALESCE(DATA_OUT,DATA_OUT_ESTIMAT), 11) AS DATE)>@p0", d.Date);
        }

        /// <summary>Rooms booked for the night of day d whose guest has not checked in.</summary>
        public int CountCamereRezervate(DateTime d)
        {
            return Count("SELECT COUNT(DISTINCT CAMERA_ID) FROM HOTEL_MISCARI WHERE STATUS='' AND DATASOSIRE IS NULL AND DATA_OUT IS NULL" +
                " AND CAST(LEFT(DATA_IN, 11) AS DATE)<=@p0 AND CAST(LEFT(DATA_OUT_ESTIMAT, 11) AS DATE)>@p0", d.Date);
        }

        public int CountSosiri(DateTime d) { return Count("SELECT COUNT(*) FROM HOTEL_MISCARI WHERE STATUS='' AND CAST(LEFT(DATA_IN, 11) AS DATE)=@p0", d.Date); }
        public int CountPlecari(DateTime d) { return Count("SELECT COUNT(*) FROM HOTEL_MISCARI WHERE STATUS='' AND CAST(LEFT(DATA_OUT_ESTIMAT, 11) AS DATE)=@p0", d.Date); }

        /// <summary>A live stay of the room is due to leave today.</summary>
        public bool CameraSeElibereaza(int camera_id)
        {
            return Count("SELECT COUNT(*) FROM HOTEL_MISCARI WHERE CAMERA_ID=@p0 AND STATUS='' AND CAST(LEFT(DATA_OUT_ESTIMAT, 11) AS DATE)=@p1", camera_id, DateTime.Today) > 0;
        }

        /// <summary>A live stay of the room is due to arrive today.</summary>
        public bool CameraSeOcupa(int camera_id)
        {
            return Count("SELECT COUNT(*) FROM HOTEL_MISCARI WHERE CAMERA_ID=@p0 AND STATUS='' AND CAST(LEFT(DATA_IN, 11) AS DATE)=@p1", camera_id, DateTime.Today) > 0;
        }

        public string GetStareCamera(int camera_id) { return Text("SELECT STARE FROM HOTEL_CAMERE WHERE ID=@p0", camera_id); }
        public int GetTipCameraId(string nume) { return Convert.ToInt32(Scalar("SELECT ID FROM HOTEL_TIP_CAMERA WHERE NUME=@p0", nume) ?? -1); }
        public string GetTipCameraName(int tip_id) { return Text("SELECT NUME FROM HOTEL_TIP_CAMERA WHERE ID=@p0", tip_id); }

        /// <summary>The type name cut to 4 characters, for the narrow chart column.</summary>
        public string GetTipCameraPrescurtare(int tip_id)
        {
            string n = GetTipCameraName(tip_id);
            return n.Length > 4 ? n.Substring(0, 4) : n;
        }
        #endregion

        #region guests
        public string GetTaraDistribuitor(int id) { return Text("SELECT TARA FROM DISTRIBUITORI WHERE ID=@p0", id); }
        public string GetOrasDistribuitor(int id) { return Text("SELECT LOCALITATE FROM DISTRIBUITORI WHERE ID=@p0", id); }
        public string GetStradaDistribuitor(int id) { return Text("SELECT STRADA FROM DISTRIBUITORI WHERE ID=@p0", id); }
        public string GetNrAdresaDistribuitor(int id) { return Text("SELECT NUMAR FROM DISTRIBUITORI WHERE ID=@p0", id); }
        public string GetLocNastDistribuitor(int id) { return Text("SELECT LOCNAST FROM DISTRIBUITORI WHERE ID=@p0", id); }
        public string GetTipActIdDistribuitor(int id) { return Text("SELECT TIPACTID FROM DISTRIBUITORI WHERE ID=@p0", id); }

        /// <summary>1970-01-01 (the code's "no date") when the birth date is not set.</summary>
        public DateTime GetDataNasteriiDistribuitor(int id)
        {
            object o = Scalar("SELECT DATANAST FROM DISTRIBUITORI WHERE ID=@p0", id);
            return o == null ? new DateTime(1970, 1, 1) : Convert.ToDateTime(o);
        }

        /// <summary>Name of a row of the old HOTEL_TURISTI table, cleaned as step 23 of SelfUpdate stores it.</summary>
        public string GetNumeTurist_tmp(int id)
        {
            return Text("SELECT NUME||' '||PRENUME FROM HOTEL_TURISTI WHERE ID=@p0", id).Replace("'", " ").Trim();
        }
        #endregion

        #region countries
        public string GetCountryLongName(string iso) { return Text("SELECT NAME FROM COUNTRY_LIST WHERE ISO=@p0", iso ?? ""); }
        public string GetCountryIsoName(string name) { return Text("SELECT ISO FROM COUNTRY_LIST WHERE NAME=@p0", name ?? ""); }
        public int GetTotalCountry() { return Count("SELECT COUNT(*) FROM COUNTRY_LIST"); }
        #endregion
    }
}
