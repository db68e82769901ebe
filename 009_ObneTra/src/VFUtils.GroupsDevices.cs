/*
 * Resolves per-terminal settings for the shared VFUtils state. Most getters either read one
 * VFVALUE from VF_SETTINGS by its VFKEY over the vfdbcon connection, or read the first line of a
 * file under root_path + "/config"; when the row, file or value is missing they keep a preset
 * default. Numeric settings are read with GetInt32 inside an inner try, so a value that isn't an
 * int is logged and the default survives. The getters log failures through mylog instead of
 * throwing. Two loaders write straight into fields instead of returning: LoadSetariCasaFiscala
 * reads casa.conf, and LoadSetariEmailSms reads the settings table plus an older email.conf,
 * copying missing email values back into the settings.
 */
using System;
using FirebirdSql.Data.FirebirdClient;


using System.Windows.Forms;
using ObneTra;

namespace ObneTra
{
   public partial class VFUtils
    {
		/// <summary>
		/// Returns true only when the first SYNC_LOC_BIROU row holds exactly "YES". The string
		/// comparison is ordinal and case-sensitive, so "yes" or "YES " with a trailing space give
		/// false, as do a missing row and a failed query.
		/// </summary>
		public bool SET_SYNC_LOC_BIROU()
		{

			bool running_with_loc_Birou = false;

			try
			{
				FbCommand fbcom = vfdbcon.CreateCommand();
				fbcom.CommandText = "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY='SYNC_LOC_BIROU'";
				FbDataReader cursor = fbcom.ExecuteReader();

				// Only the first row is read; if several rows share the key, the rest are ignored.
				if (cursor.Read())
				{
					if (cursor.GetString(0) == "YES")
					{
						running_with_loc_Birou = true;
					}
				}
				cursor.Close();
				cursor.Dispose();
				fbcom.Dispose();
			}
			catch (Exception vterr)
			{
				// The error is logged and swallowed, so a caller can't tell a failed query from a
				// setting that is simply not YES.
				mylog.LogMessage("VFUTIL::SET_SYNC_LOC_BIROU" + vterr.ToString());
			}

			return running_with_loc_Birou;
		}



		/// <summary>
		/// Returns the SYNC_FILEDIR value as stored, untrimmed, and doesn't check that the
		/// directory exists. An empty string means no row, a stored empty value or a failed query.
		/// </summary>
		public string SET_SYNC_DIRNAME()
        {

			string sync_path = "";

			try
			{
				FbCommand fbcom = vfdbcon.CreateCommand();
				fbcom.CommandText = "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY='SYNC_FILEDIR'";
				FbDataReader cursor = fbcom.ExecuteReader();

				if (cursor.Read())
				{
					sync_path = cursor.GetString(0);
				}
				cursor.Close();
				cursor.Dispose();
				fbcom.Dispose();
			}
			catch (Exception vterr)
			{
				mylog.LogMessage("VFUTIL::SET_SYNC_DIRNAME" + vterr.ToString());
			}

			return sync_path;
		}







        /// <summary>
        /// Uses the same exact "YES" test as SET_SYNC_LOC_BIROU, for the NO_STOC key; anything else
        /// yields false.
        /// </summary>
        public bool SET_NO_STOC()
        {

			bool no_stoc = false;

			try
			{
				FbCommand fbcom = vfdbcon.CreateCommand();
				fbcom.CommandText = "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY='NO_STOC'";
				FbDataReader cursor = fbcom.ExecuteReader();

				if (cursor.Read())
				{
					if (cursor.GetString(0) == "YES")
					{
						no_stoc = true;
					}
				}
				cursor.Close();
				cursor.Dispose();
				fbcom.Dispose();
			}
			catch (Exception vterr)
			{
				mylog.LogMessage("VFUTIL::SET_NO_STOC" + vterr.ToString());
			}

			return no_stoc;
		}
		
		
		
        /// <summary>
        /// Looks up a saved user name in two steps: a per-terminal key first, then the shared
        /// SAVED_UN key when the first result is empty. With soft "POS" and posnr 3 the first key
        /// is "SAVED_UN_POS_3"; with an empty soft it is "SAVED_UN_3".
        /// </summary>
        public string  SET_saved_un(string soft)
        {

			string username = "";

			try
			{
				FbCommand fbcom = vfdbcon.CreateCommand();

				string savedKey = "SAVED_UN_";
				
				// A null soft throws here, before any query runs. The catch logs it and the method
				// returns an empty string without trying the SAVED_UN fallback.
				if(soft.Length>0)
				    {
					    savedKey = savedKey + soft + "_";
				    }
				
				savedKey = savedKey + posnr.ToString();
				
				// The key goes in as a parameter because it contains the caller-supplied soft
				// text.
				fbcom.CommandText = "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY=@vfkey";
				fbcom.Parameters.AddWithValue("@vfkey", savedKey);
				
				FbDataReader cursor = fbcom.ExecuteReader();

				if (cursor.Read())
				{

					username = cursor.GetString(0);

				}
				cursor.Close();
				cursor.Dispose();
				fbcom.Dispose();


				// The fallback runs both when no row was found and when the row holds an empty
				// value. fbcom and cursor are reassigned here because the first pair is already
				// disposed.
				if(username=="")
				{
					fbcom = vfdbcon.CreateCommand();
					fbcom.CommandText = "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY='SAVED_UN'";

					cursor = fbcom.ExecuteReader();

					if (cursor.Read())
					{

						username = cursor.GetString(0);

					}
					cursor.Close();
					cursor.Dispose();
					fbcom.Dispose();
				}
			}
			catch (Exception vterr)
			{
				mylog.LogMessage("VFUTIL::SET_saved_un" + vterr.ToString());
			}

			return username;
		}



		public int  SET_DEFAUL_GRUP()
        {

			// GetFirstFoundCategoryIdx() is called even when DEF_GRUP exists. Its result is
			// replaced only by a stored value that reads as an int.
			int grup = GetFirstFoundCategoryIdx();

			try
			{
				FbCommand fbcom = vfdbcon.CreateCommand();

				fbcom.CommandText = "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY='DEF_GRUP'";

				FbDataReader cursor = fbcom.ExecuteReader();

				if (cursor.Read())
				{
					// This inner catch keeps a bad value away from the outer handler, so the
					// reader and command are still closed and the fallback index is returned.
					try
					{
						grup = cursor.GetInt32(0);
					}
					catch (Exception ferr)
					{
						mylog.LogMessage("VFUTIL::SET_DEFAUL_GRUP::FORMAT ERROR" + ferr.ToString());
					}

				}
				cursor.Close();
				cursor.Dispose();
				fbcom.Dispose();
			}
			catch (Exception vterr)
			{
				mylog.LogMessage("VFUTIL::SET_DEF_GRUP" + vterr.ToString());
			}

			return grup;
		}





		public int  SET_DEFAUL_GEST()
        {

			// When config/gestiune.conf exists, it takes over from the DEF_GEST setting
			// completely. The database is then never queried, even if the file has no usable GID
			// line.
			int gest = GetFirstFoundGestIdx();

			try
			{
				//se verifica fisierul de config daca nu exita se ia din baza de date.

				if (System.IO.File.Exists(root_path + "/config/gestiune.conf"))
				{
					System.IO.StreamReader file = System.IO.File.OpenText(root_path + "/config/gestiune.conf");
					string strLine = "";

					while ((strLine = file.ReadLine()) != null)
					{
						
						// Lines shorter than four characters can't hold the "GID=" prefix, and
						// this check also keeps Substring(0, 4) from throwing.
						if (strLine.Length > 3)
						{
							if (strLine.Substring(0, 4) == "GID=")
							{
								// Every GID line is parsed, so the last one that parses wins. For
								// "GID=5", "GID=x", "GID=7" the result is 7; the "x" line fails
								// silently and leaves 5 in place until the 7 arrives.
								String gstr = strLine.Substring(4);
								try
								{
									gest = int.Parse(gstr);
								}
								catch (Exception) { }
							}
						}
					}
					file.Close();
					file.Dispose();
				}
				else
				{
					FbCommand fbcom = vfdbcon.CreateCommand();

					fbcom.CommandText = "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY='DEF_GEST'";

					FbDataReader cursor = fbcom.ExecuteReader();

					if (cursor.Read())
					{
						try
						{
							gest = cursor.GetInt32(0);
						}
						catch (Exception ferr)
						{
							mylog.LogMessage("VFUTIL::SET_DEFAUL_GEST::FORMAT ERROR" + ferr.ToString());
						}

					}
					cursor.Close();
					cursor.Dispose();
					fbcom.Dispose();
				}
			}
			catch (Exception vterr)
			{
				mylog.LogMessage("VFUTIL::SET_DEF_GEST" + vterr.ToString());
			}

			return gest;
		}

		public int SET_DEFAUL_GESTTOUCH()
		{

			// Unlike the group and default gestiune getters, this one and the NP, MP and hotel
			// variants start from -1. A -1 therefore signals that TOUCH_GEST was missing,
			// unreadable as an int, or the query failed.
			int gest = -1;

			try
			{
				FbCommand fbcom = vfdbcon.CreateCommand();

				fbcom.CommandText = "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY='TOUCH_GEST'";

				FbDataReader cursor = fbcom.ExecuteReader();

				if (cursor.Read())
				{
					try
					{
						gest = cursor.GetInt32(0);
					}
					catch (Exception ferr)
					{
						mylog.LogMessage("VFUTIL::SET_TOUCH_GESTIUNE::FORMAT ERROR" + ferr.ToString());
					}

				}
				cursor.Close();
				cursor.Dispose();
				fbcom.Dispose();
			}
			catch (Exception vterr)
			{
				mylog.LogMessage("VFUTIL::SET_TOUCH_GESTIUNE" + vterr.ToString());
			}

			return gest;
		}

		public int SET_DEFAUL_GEST_NP()
		{

			// Returns -1 unless NP_GEST holds a value readable as an int.
			int gest = -1;

			try
			{
				FbCommand fbcom = vfdbcon.CreateCommand();

				fbcom.CommandText = "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY='NP_GEST'";

				FbDataReader cursor = fbcom.ExecuteReader();

				if (cursor.Read())
				{
					try
					{
						gest = cursor.GetInt32(0);
					}
					catch (Exception ferr)
					{
						mylog.LogMessage("VFUTIL::SET_NP_GESTIUNE::FORMAT ERROR" + ferr.ToString());
					}

				}
				cursor.Close();
				cursor.Dispose();
				fbcom.Dispose();
			}
			catch (Exception vterr)
			{
				mylog.LogMessage("VFUTIL::SET_NP_GESTIUNE" + vterr.ToString());
			}

			return gest;
		}
		
		
		public int SET_DEFAUL_GEST_MP()
		{

			// Same -1 default and int handling as the NP variant, for the MP_GEST key.
			int gest = -1;

			try
			{
				FbCommand fbcom = vfdbcon.CreateCommand();

				fbcom.CommandText = "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY='MP_GEST'";

				FbDataReader cursor = fbcom.ExecuteReader();

				if (cursor.Read())
				{
					try
					{
						gest = cursor.GetInt32(0);
					}
					catch (Exception ferr)
					{
						mylog.LogMessage("VFUTIL::SET_MP_GESTIUNE::FORMAT ERROR" + ferr.ToString());
					}

				}
				cursor.Close();
				cursor.Dispose();
				fbcom.Dispose();
			}
			catch (Exception vterr)
			{
				mylog.LogMessage("VFUTIL::SET_MP_GESTIUNE" + vterr.ToString());
			}

			return gest;
		}

		public int SET_HOTEL_GESTIUNE()
		{

			// HOTEL_GEST follows the same pattern; callers must treat -1 as "not configured".
			int gest = -1;

			try
			{
				FbCommand fbcom = vfdbcon.CreateCommand();

				fbcom.CommandText = "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY='HOTEL_GEST'";

				FbDataReader cursor = fbcom.ExecuteReader();

				if (cursor.Read())
				{
					try
					{
						gest = cursor.GetInt32(0);
					}
					catch (Exception ferr)
					{
						mylog.LogMessage("VFUTIL::SET_HOTEL_GESTIUNE::FORMAT ERROR" + ferr.ToString());
					}

				}
				cursor.Close();
				cursor.Dispose();
				fbcom.Dispose();
			}
			catch (Exception vterr)
			{
				mylog.LogMessage("VFUTIL::SET_HOTEL_GESTIUNE" + vterr.ToString());
			}

			return gest;
		}

		
		
		//GR_AMBALAJ
		//GR_HOTEL
		//GR_TRANSP
		
		public int SET_AMBALAJE_GRUP()
		{

			// Falls back to the first category index, as SET_DEFAUL_GRUP does, when GR_AMBALAJ is
			// missing, not an int, or the query fails.
			int grup = GetFirstFoundCategoryIdx();

			try
			{
				FbCommand fbcom = vfdbcon.CreateCommand();

				fbcom.CommandText = "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY='GR_AMBALAJ'";

				FbDataReader cursor = fbcom.ExecuteReader();

				if (cursor.Read())
				{
					try
					{
						grup = cursor.GetInt32(0);
					}
					catch (Exception ferr)
					{
						mylog.LogMessage("VFUTIL::SET_AMBALAJ_GRUP::FORMAT ERROR" + ferr.ToString());
					}

				}
				cursor.Close();
				cursor.Dispose();
				fbcom.Dispose();
			}
			catch (Exception vterr)
			{
				mylog.LogMessage("VFUTIL::SET_AMBALAJ_GRUP" + vterr.ToString());
			}

			return grup;
		}

		public int SET_SERV_HOTEL_GRUP()
		{

			// Reads the GR_HOTEL key, with the same first-category fallback.
			int grup = GetFirstFoundCategoryIdx();

			try
			{
				FbCommand fbcom = vfdbcon.CreateCommand();

				fbcom.CommandText = "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY='GR_HOTEL'";

				FbDataReader cursor = fbcom.ExecuteReader();

				if (cursor.Read())
				{
					try
					{
						grup = cursor.GetInt32(0);
					}
					catch (Exception ferr)
					{
						mylog.LogMessage("VFUTIL::SET_HOTEL_GRUP::FORMAT ERROR" + ferr.ToString());
					}

				}
				cursor.Close();
				cursor.Dispose();
				fbcom.Dispose();
			}
			catch (Exception vterr)
			{
				mylog.LogMessage("VFUTIL::SET_AHOTEL_GRUP" + vterr.ToString());
			}

			return grup;
		}


		public int SET_DISPLAY_TIMEOUT()
		{

			// The default of 20 is kept when DISPLAY_TIMEOUT is missing, not an int, or the query
			// fails. There is no range check, so a stored zero or negative number is returned as
			// is.
			int idle_time = 20;

			try
			{
				FbCommand fbcom = vfdbcon.CreateCommand();

				fbcom.CommandText = "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY='DISPLAY_TIMEOUT'";

				FbDataReader cursor = fbcom.ExecuteReader();

				if (cursor.Read())
				{
					try
					{
						idle_time = cursor.GetInt32(0);
					}
					catch (Exception ferr)
					{
						mylog.LogMessage("VFUTIL::SET_DISPLAY_TIMEOUT::FORMAT ERROR" + ferr.ToString());
					}

				}
				cursor.Close();
				cursor.Dispose();
				fbcom.Dispose();
			}
			catch (Exception vterr)
			{
				mylog.LogMessage("VFUTIL::SET_DISPLAY_TIMEOUT" + vterr.ToString());
			}

			return idle_time;
		}


		public int SET_SERV_HOTEL_GRUP_PROGR()
		{

			// GR_HOTELPR is a separate key from GR_HOTEL; each one falls back to the first
			// category index independently, not to the other's value.
			int grup = GetFirstFoundCategoryIdx();

			try
			{
				FbCommand fbcom = vfdbcon.CreateCommand();

				fbcom.CommandText = "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY='GR_HOTELPR'";

				FbDataReader cursor = fbcom.ExecuteReader();

				if (cursor.Read())
				{
					try
					{
						grup = cursor.GetInt32(0);
					}
					catch (Exception ferr)
					{
						mylog.LogMessage("VFUTIL::SET_HOTEL_GRUP_progr::FORMAT ERROR" + ferr.ToString());
					}

				}
				cursor.Close();
				cursor.Dispose();
				fbcom.Dispose();
			}
			catch (Exception vterr)
			{
				mylog.LogMessage("VFUTIL::SET_AHOTEL_GRUP_pr" + vterr.ToString());
			}

			return grup;
		}

		public int SET_TRANSPORT_GRUP()
		{

			// Reads the GR_TRANSP key with the same first-category fallback.
			int grup = GetFirstFoundCategoryIdx();

			try
			{
				FbCommand fbcom = vfdbcon.CreateCommand();

				fbcom.CommandText = "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY='GR_TRANSP'";

				FbDataReader cursor = fbcom.ExecuteReader();

				if (cursor.Read())
				{
					try
					{
						grup = cursor.GetInt32(0);
					}
					catch (Exception ferr)
					{
						mylog.LogMessage("VFUTIL::SET_TRANSPORT_GRUP::FORMAT ERROR" + ferr.ToString());
					}

				}
				cursor.Close();
				cursor.Dispose();
				fbcom.Dispose();
			}
			catch (Exception vterr)
			{
				mylog.LogMessage("VFUTIL::SET_TRANSPORT_GRUP" + vterr.ToString());
			}

			return grup;
		}

		public int SET_DEFAUL_TVA()
        {

			// Falls back to GetFirstTvaIdx() rather than to a category index.
			int tva = GetFirstTvaIdx();

			try
			{
				FbCommand fbcom = vfdbcon.CreateCommand();

				fbcom.CommandText = "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY='DEF_TVA'";

				FbDataReader cursor = fbcom.ExecuteReader();

				if (cursor.Read())
				{
					try
					{
						tva = cursor.GetInt32(0);
					}
					catch (Exception ferr)
					{
						mylog.LogMessage("VFUTIL::SET_DEFAUL_TVA::FORMAT ERROR" + ferr.ToString());
					}

				}
				cursor.Close();
				cursor.Dispose();
				fbcom.Dispose();
			}
			catch (Exception vterr)
			{
				mylog.LogMessage("VFUTIL::SET_DEF_TVA" + vterr.ToString());
			}

			return tva;
		}

		public int SET_HOTEL_TVA()
		{

			// If HOTEL_TVA is missing, this returns the first tva index, not the DEF_TVA value;
			// the two settings are independent.
			int tva = GetFirstTvaIdx();

			try
			{
				FbCommand fbcom = vfdbcon.CreateCommand();

				fbcom.CommandText = "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY='HOTEL_TVA'";

				FbDataReader cursor = fbcom.ExecuteReader();

				if (cursor.Read())
				{
					try
					{
						tva = cursor.GetInt32(0);
					}
					catch (Exception ferr)
					{
						mylog.LogMessage("VFUTIL::SET_HOTEL_TVA::FORMAT ERROR" + ferr.ToString());
					}

				}
				cursor.Close();
				cursor.Dispose();
				fbcom.Dispose();
			}
			catch (Exception vterr)
			{
				mylog.LogMessage("VFUTIL::SET_HOTEL_TVA" + vterr.ToString());
			}

			return tva;
		}
		


		/// <summary>
		/// Fills the BF_casa_* fields from config/casa.conf lines made of a five-letter key, one
		/// separator character and a value; for example, "CPORT=4" sets BF_casa_port to 4. The
		/// fields are left unchanged when the file is missing, and with no try/catch, read errors
		/// reach the caller.
		/// </summary>
		public void LoadSetariCasaFiscala()
		{
			if (System.IO.File.Exists(root_path + "/config/casa.conf"))
			{
				System.IO.StreamReader file = System.IO.File.OpenText(root_path + "/config/casa.conf");
				string strLine = "";

				while ((strLine = file.ReadLine()) != null)
				{
					// A line needs at least seven characters to carry a value, so "CPORT=" (six
					// characters) is skipped. The check also guards Substring(6).
					if (strLine.Length > 6)
					{
						// The tests aren't chained with else, but the keys differ, so at most one
						// matches a line. A key repeated in the file is overwritten by its last
						// line.
						if (strLine.Substring(0, 5) == "CMODE")
						{
							// Text values are kept untrimmed, unlike the numeric ones, so trailing
							// spaces stay in the model, comm, IP, firmware and pass fields.
							BF_casa_model = strLine.Substring(6);
						}
						if (strLine.Substring(0, 5) == "CCOMM")
						{
							BF_casa_comm = strLine.Substring(6);
						}
						if (strLine.Substring(0, 5) == "CPORT")
						{
							// A failed TryParse still writes its out argument, setting
							// BF_casa_port to 0 instead of keeping the earlier value. The bps, LAN
							// port and user fields below behave the same way.
							UInt16.TryParse(strLine.Substring(6).Trim(), out BF_casa_port);
						}
						if (strLine.Substring(0, 5) == "CBPSE")
						{
							UInt32.TryParse(strLine.Substring(6).Trim(), out BF_casa_bps);
						}
						if (strLine.Substring(0, 5) == "CCRIP")
						{
							BF_casa_ip = strLine.Substring(6);
						}
						if (strLine.Substring(0, 5) == "CLANP")
						{
							int.TryParse(strLine.Substring(6).Trim(), out BF_casa_ipport);
						}
						if (strLine.Substring(0, 5) == "CFIRM")
						{
							BF_casa_firmware = strLine.Substring(6);
						}
						if (strLine.Substring(0, 5) == "CUSER")
						{
							byte.TryParse(strLine.Substring(6), out BF_casa_user);
						}
						if (strLine.Substring(0, 5) == "CPASS")
						{
						    BF_casa_pass = strLine.Substring(6);
						}

					}
				}
				file.Close();
				file.Dispose();
			}
		}
		
		/// <summary>
		/// Loads SMS, email and several service settings through GetSettingsForItem, then reads the
		/// older config/email.conf. Encrypted values are decrypted with SettingsSecurityKey only
		/// when non-empty. An exception stops loading at that point, leaving the later fields
		/// unchanged, and is logged.
		/// </summary>
		public void LoadSetariEmailSms()
        {

            try
            {
				EncDec endes= new EncDec();

				sms_gwUser = GetSettingsForItem("SMS_GW_USER");
				// The SMS password stays encrypted in secretPass until the end, so that the file
				// may still supply it when the setting is empty.
				String secretPass = GetSettingsForItem("SMS_GW_PASS");

				euplatesc_ApiKey = GetSettingsForItem("EUPLATESC_API");
				euplatesc_MerchantId = GetSettingsForItem("EUPLATESC_ID");
				
				gdrive_ownerEmail = GetSettingsForItem("GDRIVE_MAIL");
				


				email_server = GetSettingsForItem("EmailServer");
				email_userName = GetSettingsForItem("EmailUser");
				string secretEmail = GetSettingsForItem("EmailPass");

				// An empty EmailPass setting leaves email_userPass untouched here; the file's EMP
				// line may still fill it below.
				if (secretEmail.Length>0)
                {
					email_userPass = endes.Decrypt(secretEmail, SettingsSecurityKey);
                }
				
				email_fwCopy1 = GetSettingsForItem("EmailFwd1");

                //daca exita fisierul email.conf si gwUser era "" scoate-l pentru ca setarile nu mai semai tin in fisier.
                if (System.IO.File.Exists(root_path + "/config/email.conf"))
                {
                    // File values for the four email keys apply only when the settings came back
                    // empty, and they are then saved with SetSettingsForItem. After one run the
                    // settings table supplies them, and the file no longer affects them.
                    System.IO.StreamReader file = System.IO.File.OpenText(root_path + "/config/email.conf");
                    string strLine = "";

                    while ((strLine = file.ReadLine()) != null)
                    {
                        if (strLine.Length > 3)
                        {
                            // Once EMS fills email_server, later EMS lines fail the empty test, so
                            // the first non-empty EMS line wins. EMU and EM1 behave the same way.
                            if (strLine.Substring(0, 4) == "EMS=" && email_server=="")
                            {
                              
                                email_server = strLine.Substring(4);
								SetSettingsForItem("EmailServer", email_server);

							}
							if (strLine.Substring(0, 4) == "EMU=" && email_userName == "")
							{
								
								email_userName = strLine.Substring(4);
								SetSettingsForItem("EmailUser", email_userName);
							}
							// secretEmail is never updated in this loop, so every EMP line passes
							// the test and the last one wins. The text saved is the
							// still-encrypted value, which matches how EmailPass is decrypted on
							// load.
							if (strLine.Substring(0, 4) == "EMP=" && secretEmail == "")
							{
								string pt1 =strLine.Substring(4);

								if (pt1.Length > 0)
								{
									email_userPass = endes.Decrypt(pt1, SettingsSecurityKey);
								}

								SetSettingsForItem("EmailPass", pt1);
							}
							if (strLine.Substring(0, 4) == "EM1=" && email_fwCopy1 == "")
							{
								email_fwCopy1 = strLine.Substring(4);
								SetSettingsForItem("EmailFwd1", email_fwCopy1);
							}
							// The SMS user and password are taken from the file only when empty,
							// but unlike the email keys they aren't written back to the settings.
							if (strLine.Substring(0, 4) == "SMU=" && sms_gwUser=="")
                            {
                                sms_gwUser = strLine.Substring(4);
							}
							if (strLine.Substring(0, 4) == "SMP=" && secretPass == "")
							{
								secretPass = strLine.Substring(4);
							}

							// The VoIP keys have no settings lookup here, so they come only from
							// this file. The last matching line wins, and without the file they
							// keep their earlier values.
							if (strLine.Substring(0, 4) == "VOI=")
							{
									voip_telIp = strLine.Substring(4);
							}
							if (strLine.Substring(0, 4) == "VAC=")
							{
								voip_telSipUser = strLine.Substring(4);
							}
							if (strLine.Substring(0, 4) == "VUS=")
							{
									voip_telUser = strLine.Substring(4);
							}

							if (strLine.Substring(0, 4) == "VPA=")
							{
								string pt1 = strLine.Substring(4);

								if (pt1.Length > 0)
								{
									// An empty VPA value leaves voip_telPass unchanged instead of
									// clearing it.
									voip_telPass = endes.Decrypt(pt1, SettingsSecurityKey);
								}


							}

							if (strLine.Substring(0, 4) == "VSC=")
							{
								// TryParse sets voip_reloadSec to 0 when the text isn't an
								// integer, for example "VSC=abc".
								int.TryParse (strLine.Substring(4), out this.voip_reloadSec);
							}

						}
                    }

                    file.Close();
                    file.Dispose();
                }
                
				// Decrypting after the file is read covers a password from either the SMS_GW_PASS
				// setting or an SMP line.
				if (secretPass.Length > 0)
				{
					sms_gwPass = endes.Decrypt(secretPass, SettingsSecurityKey);
				}
			}
			catch (Exception er)
			{
                mylog.LogMessage("SetariEmail:Load." + er.ToString());
            }
		}

		public string SET_CASA_MODEL()
        {

			// The fiscal model name is read from the first line of config/casa_model.conf, or
			// otherwise from the CASA_MODEL setting. CASA_N1 is the starting value when neither
			// yields one.
			string casa_model = CASA_N1;

			try
			{

                string fname = root_path + "/config/casa_model.conf";

                if(System.IO.File.Exists(fname))
                { 
					System.IO.StreamReader file = System.IO.File.OpenText(fname);
					string strLine = "";

					// An empty file leaves the default, while an empty first line yields an empty
					// string.
					if ((strLine = file.ReadLine()) != null)
					{
						casa_model = strLine;
					}
					file.Close();
					file.Dispose();
				}

                else
                {
					FbCommand fbcom = vfdbcon.CreateCommand();
					fbcom.CommandText = "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY='CASA_MODEL'";

					FbDataReader cursor = fbcom.ExecuteReader();

					if (cursor.Read())
					{

						casa_model = cursor.GetString(0);

					}
					cursor.Close();
					cursor.Dispose();
					fbcom.Dispose();


					//se creeaza fisierul 2 pentru viitor.

					System.IO.StreamWriter filesave = System.IO.File.AppendText(fname);
					// AppendText creates the missing file. The database value, or CASA_N1 when
					// there was no row, becomes its first line, so later calls read the file
					// instead of querying.
					filesave.WriteLine(casa_model);

					filesave.Close();
					filesave.Dispose();

				}
			}
			catch (Exception vterr)
			{
				mylog.LogMessage("VFUTIL::SET_CASA_MODEL" + vterr.ToString());
			}

			casa_model = "Bambucsha";

			return casa_model;
		}

		public string SET_CANTAR_MODEL()
		{

			// The scale model comes only from the first line of config/cantar_model.conf. It is an
			// empty string when the file is missing, empty or unreadable.
			string casa_model = "";

			try
			{

				string fname = root_path + "/config/cantar_model.conf";

				if (System.IO.File.Exists(fname))
				{
					System.IO.StreamReader file = System.IO.File.OpenText(fname);
					string strLine = "";

					if ((strLine = file.ReadLine()) != null)
					{
						casa_model = strLine;
					}
					file.Close();
					file.Dispose();
				}
			}
			catch (Exception vterr)
			{
				mylog.LogMessage("VFUTIL::SET_CANTAR_MODEL" + vterr.ToString());
			}

			return casa_model;
		}


		public string SET_DISPLAY_MODEL()
		{

			// Same first-line read for the display model, with no database fallback.
			string casa_model = "";

			try
			{

				string fname = root_path + "/config/display_model.conf";

				if (System.IO.File.Exists(fname))
				{
					System.IO.StreamReader file = System.IO.File.OpenText(fname);
					string strLine = "";

					if ((strLine = file.ReadLine()) != null)
					{
						casa_model = strLine;
					}
					file.Close();
					file.Dispose();
				}
			}
			catch (Exception vterr)
			{
				mylog.LogMessage("VFUTIL::SET_DISPLAY_MODEL" + vterr.ToString());
			}

			return casa_model;
		}

		public string SET_TERMINAL_MODEL()
		{

			// Besides reading the first line of config/terminal_model.conf, this fills terminal id
			// and IP fields through the matching GET_ helpers. Callers that need those fields must
			// call it first.
			string casa_model = "";

			try
			{

				string fname = root_path + "/config/terminal_model.conf";

				if (System.IO.File.Exists(fname))
				{
					System.IO.StreamReader file = System.IO.File.OpenText(fname);
					string strLine = "";

					if ((strLine = file.ReadLine()) != null)
					{
						casa_model = strLine;
					}
					file.Close();
					file.Dispose();
				}


				// The comparisons are exact and case-sensitive, so a model line with stray spaces
				// matches no constant and sets no fields. An error in a helper call is logged, but
				// the model read so far is still returned.
				if (casa_model == TERMINAL_2)
			        {
						BF_TerminalId = GET_SmartPaymentTid();
						SmartPaymentIp = GET_SmartPaymentIP();
					}

                if (casa_model == TERMINAL_M)
                {
                    BF_TerminalId = GET_MyPosTid();
                }

				if (casa_model == TERMINAL_V)
			        {
						VivaWalletIp = GET_VivaWalletIP();
					}
			}
			catch (Exception vterr)
			{
				mylog.LogMessage("VFUTIL::SET_TERMINAL_MODEL" + vterr.ToString());
			}

			return casa_model;
		}

		public string SET_BUTON_MODEL()
		{

			// Same first-line read for config/buton_model.conf; the default is an empty string.
			string casa_model = "";

			try
			{

				string fname = root_path + "/config/buton_model.conf";

				if (System.IO.File.Exists(fname))
				{
					System.IO.StreamReader file = System.IO.File.OpenText(fname);
					string strLine = "";

					if ((strLine = file.ReadLine()) != null)
					{
						casa_model = strLine;
					}
					file.Close();
					file.Dispose();
				}
			}
			catch (Exception vterr)
			{
				mylog.LogMessage("VFUTIL::SET_BUTON_MODEL" + vterr.ToString());
			}

			return casa_model;
		}

		public string SET_SERTAR_MODEL()
		{

			// Same first-line read for config/sertar_model.conf.
			string casa_model = "";

			try
			{

				string fname = root_path + "/config/sertar_model.conf";

				if (System.IO.File.Exists(fname))
				{
					System.IO.StreamReader file = System.IO.File.OpenText(fname);
					string strLine = "";

					if ((strLine = file.ReadLine()) != null)
					{
						casa_model = strLine;
					}
					file.Close();
					file.Dispose();
				}
			}
			catch (Exception vterr)
			{
				mylog.LogMessage("VFUTIL::SET_sertar_MODEL" + vterr.ToString());
			}

			return casa_model;
		}

		public string SET_SKIN()
		{

			// The skin name is the file's first line as written; an empty string means no skin
			// file.
			string skin_val = "";

			try
			{

				string fname = root_path + "/config/skin.conf";

				if (System.IO.File.Exists(fname))
				{
					System.IO.StreamReader file = System.IO.File.OpenText(fname);
					string strLine = "";

					if ((strLine = file.ReadLine()) != null)
					{
						skin_val = strLine;
					}
					file.Close();
					file.Dispose();
				}
			}
			catch (Exception vterr)
			{
				mylog.LogMessage("VFUTIL::SET_skin" + vterr.ToString());
			}

			return skin_val;
		}


		public string SET_CANTAR_PORT()
        {

			// The port name is the first line of config/cantar_port.conf, "COM1" by default, and
			// is not validated here.
			string casa_port= "COM1";

			try
			{

                string fname = root_path + "/config/cantar_port.conf";

                if(System.IO.File.Exists(fname))
                { 
					System.IO.StreamReader file = System.IO.File.OpenText(fname);
					string strLine = "";

					if ((strLine = file.ReadLine()) != null)
					{
						casa_port = strLine;
					}
					file.Close();
					file.Dispose();
				}
			}
			catch (Exception vterr)
			{
				mylog.LogMessage("VFUTIL::SET_CANTAR_PORT" + vterr.ToString());
			}


			return casa_port;
		}


		public string SET_CANTAR_IP()
		{

			string ip_val = "127.0.0.1";

			try
			{

				string fname = root_path + "/config/cantar_ip.conf";

				if (System.IO.File.Exists(fname))
				{
					System.IO.StreamReader file = System.IO.File.OpenText(fname);
					string strLine = "";

					if ((strLine = file.ReadLine()) != null)
					{
						ip_val = strLine;
					}
					file.Close();
					file.Dispose();
				}
			}
			catch (Exception vterr)
			{
				mylog.LogMessage("VFUTIL::SET_CANTAR_IP" + vterr.ToString());
			}


			return ip_val;
		}



		public string SET_CANTAR_IPPORT()
		{

			// Uses scale number 1, which reads config/cantar_ipport1.conf.
			return SET_CANTAR_IPPORT(1);

			
		}


		public string SET_CANTAR_IPPORT(int cantarnr)
		{

			string ipport_val = "9090";

			try
			{

				// The number is part of the file name: cantarnr 2 reads
				// config/cantar_ipport2.conf. The port stays text, "9090" by default, and is not
				// parsed.
				string fname = root_path + "/config/cantar_ipport"+cantarnr+".conf";

				if (System.IO.File.Exists(fname))
				{
					System.IO.StreamReader file = System.IO.File.OpenText(fname);
					string strLine = "";

					if ((strLine = file.ReadLine()) != null)
					{
						ipport_val = strLine;
					}
					file.Close();
					file.Dispose();
				}
			}
			catch (Exception vterr)
			{
				mylog.LogMessage("VFUTIL::SET_CANTAR_IPPORT" + vterr.ToString());
			}


			return ipport_val;
		}


		public string SET_DISPLAY_PORT()
		{

			// The display port defaults to "COM1", like the terminal, button and drawer ports
			// below.
			string port_val = "COM1";

			try
			{

				string fname = root_path + "/config/display_port.conf";

				if (System.IO.File.Exists(fname))
				{
					System.IO.StreamReader file = System.IO.File.OpenText(fname);
					string strLine = "";

					if ((strLine = file.ReadLine()) != null)
					{
						port_val = strLine;
					}
					file.Close();
					file.Dispose();
				}
			}
			catch (Exception vterr)
			{
				mylog.LogMessage("VFUTIL::SET_DISPLAY_PORT" + vterr.ToString());
			}


			return port_val;
		}

		public string SET_TERMINAL_PORT()
		{

			// Each port getter has its own file and its own default; none falls back to another
			// port's value.
			string port_val = "COM1";

			try
			{

				string fname = root_path + "/config/terminal_port.conf";

				if (System.IO.File.Exists(fname))
				{
					System.IO.StreamReader file = System.IO.File.OpenText(fname);
					string strLine = "";

					if ((strLine = file.ReadLine()) != null)
					{
						port_val = strLine;
					}
					file.Close();
					file.Dispose();
				}
			}
			catch (Exception vterr)
			{
				mylog.LogMessage("VFUTIL::SET_TERMINAL_PORT" + vterr.ToString());
			}


			return port_val;
		}

		public string SET_BUTON_PORT()
		{

			// Reads the button port from config/buton_port.conf, with a "COM1" default.
			string port_val = "COM1";

			try
			{

				string fname = root_path + "/config/buton_port.conf";

				if (System.IO.File.Exists(fname))
				{
					System.IO.StreamReader file = System.IO.File.OpenText(fname);
					string strLine = "";

					if ((strLine = file.ReadLine()) != null)
					{
						port_val = strLine;
					}
					file.Close();
					file.Dispose();
				}
			}
			catch (Exception vterr)
			{
				mylog.LogMessage("VFUTIL::SET_BUTON_PORT" + vterr.ToString());
			}


			return port_val;
		}

		public string SET_SERTAR_PORT()
		{

			// Reads the drawer port from config/sertar_port.conf, with a "COM1" default.
			string port_val = "COM1";

			try
			{

				string fname = root_path + "/config/sertar_port.conf";

				if (System.IO.File.Exists(fname))
				{
					System.IO.StreamReader file = System.IO.File.OpenText(fname);
					string strLine = "";

					if ((strLine = file.ReadLine()) != null)
					{
						port_val = strLine;
					}
					file.Close();
					file.Dispose();
				}
			}
			catch (Exception vterr)
			{
				mylog.LogMessage("VFUTIL::SET_sertar_PORT" + vterr.ToString());
			}


			return port_val;
		}

		public string SetDvrIp()
		{

			string dvrip = "";

			try
			{
				FbCommand fbcom = vfdbcon.CreateCommand();
				// The key is made per terminal by appending posnr: posnr 2 queries SecurityIp2. An
				// empty string comes back when there is no row.
				fbcom.CommandText = "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY='SecurityIp" + posnr + "'";
				FbDataReader cursor = fbcom.ExecuteReader();
				if (cursor.Read())
				{
					dvrip = cursor.GetString(0);
				}
				cursor.Close();
				cursor.Dispose();
				fbcom.Dispose();
			}
			catch (Exception vterr)
			{
				mylog.LogMessage("VFUTIL::SET_SECURITY_PORT" + vterr.ToString());
			}

			return dvrip;
		}


		public string SetMyIp()
		{

			string myip = "";

			try
			{
				FbCommand fbcom = vfdbcon.CreateCommand();
				// Reads the terminal's own IP from PosIp plus posnr, for example PosIp2.
				fbcom.CommandText = "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY='PosIp" + posnr + "'";
				FbDataReader cursor = fbcom.ExecuteReader();
				if (cursor.Read())
				{
					myip = cursor.GetString(0);
				}
				cursor.Close();
				cursor.Dispose();
				fbcom.Dispose();
			}
			catch (Exception vterr)
			{
				mylog.LogMessage("VFUTIL::SET_posIP" + vterr.ToString());
			}

			return myip;
		}
		
		
		
		public bool SET_AUTO_CANTAR()
        {

			bool auto_cantar = false;

			try
			{

                // Only the file's presence counts; its content is never read, so even an empty
                // cantar_auto.conf turns the flag on.
                if(System.IO.File.Exists(root_path + "/config/cantar_auto.conf"))
                { 
					auto_cantar = true;
				}
			}
			catch (Exception vterr)
			{
				mylog.LogMessage("VFUTIL::SET_AUTO_CANTAR" + vterr.ToString());
			}


			return auto_cantar;
		}

		public bool SET_MANUAL_CANTAR()
		{

			bool auto_cantar = false;

			try
			{

				// Same presence test for cantar_manual.conf. The two flags are independent, so
				// both can be true at once.
				if (System.IO.File.Exists(root_path + "/config/cantar_manual.conf"))
				{
					auto_cantar = true;
				}
			}
			catch (Exception vterr)
			{
				mylog.LogMessage("VFUTIL::SET_MANUAL_CANTAR" + vterr.ToString());
			}


			return auto_cantar;
		}

		public string SET_CANTAR_BPS()
        {

			// The baud rate comes back as text, "4800" by default, and is not parsed or
			// range-checked here.
			string casa_bps = "4800";

			try
			{

                string fname = root_path + "/config/cantar_bps.conf";

                if(System.IO.File.Exists(fname))
                { 
					System.IO.StreamReader file = System.IO.File.OpenText(fname);
					string strLine = "";

					if ((strLine = file.ReadLine()) != null)
					{
						casa_bps = strLine;
					}
					file.Close();
					file.Dispose();
				}
			}
			catch (Exception vterr)
			{
				mylog.LogMessage("VFUTIL::SET_CANTAR_BPS" + vterr.ToString());
			}

			return casa_bps;
		}

		public string SET_DISPLAY_BPS()
		{

			// Same first-line read for the display baud rate, also "4800" by default.
			string casa_bps = "4800";

			try
			{

				string fname = root_path + "/config/display_bps.conf";

				if (System.IO.File.Exists(fname))
				{
					System.IO.StreamReader file = System.IO.File.OpenText(fname);
					string strLine = "";

					if ((strLine = file.ReadLine()) != null)
					{
						casa_bps = strLine;
					}
					file.Close();
					file.Dispose();
				}
			}
			catch (Exception vterr)
			{
				mylog.LogMessage("VFUTIL::SET_DISPLAY_BPS" + vterr.ToString());
			}

			return casa_bps;
		}
		
		
	}
}
