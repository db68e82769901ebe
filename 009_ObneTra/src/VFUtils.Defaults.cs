/*
 * Reads installation settings and returns each as a typed value with a hard-coded fallback. Most
 * getters read the VF_SETTINGS key/value table through the shared vfdbcon connection: they query a
 * fixed VFKEY, read at most the first row, and convert VFVALUE by int.Parse, GetInt32, GetDecimal,
 * as plain text, or by comparing it with "YES". The fallback is returned when no row exists, and
 * also when any exception is caught and written to mylog. SET_POSNR reads a file under root_path
 * instead of the table, and SET_ZTip checks a file after its query. SetFontSize and GetFontSize
 * share keys of the form "Font_"+dest: SetFontSize writes by delete-then-insert and GetFontSize
 * reads the value back with float.TryParse.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;
namespace ObneTra
{
	public partial class VFUtils
	{
		/// <summary>
		/// The key is built by concatenation, so printer 2 reads VFKEY 'BANDA_2' and printer -1
		/// reads 'BANDA_-1'. The value is read with GetInt32 instead of being parsed from text, so
		/// the stored column must convert to an integer. The result is 64 when no row exists or
		/// when the read throws.
		/// </summary>
		public int SET_banda(int printernr)
		{
			int ln=64;
			try
			{
				FbCommand vfset = vfdbcon.CreateCommand();
				vfset.CommandText = "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY='BANDA_"+printernr.ToString()+"'";
				IDataReader setreader = vfset.ExecuteReader();
				// Only the first row is consumed, so if several rows share a key, the rest are
				// ignored. Every table getter below reads this way.
				if(setreader.Read())
				{
					ln=setreader.GetInt32(0);
				}
				setreader.Close();
				setreader.Dispose();
				vfset.Dispose();
			}
			catch(Exception ex)
			{
				mylog.LogMessage("VFUTIL::SET_banda"+ex.ToString());
			}
			return ln;
		}

		/// <summary>
		/// Returns the stored DEF_FACTURA text. When the row is missing or the query fails, it
		/// returns the class's DOC_FACT_NEW_1 value.
		/// </summary>
		public string SET_default_factura()
		{
			string defpl=DOC_FACT_NEW_1;
			try
			{
				FbCommand vfset = vfdbcon.CreateCommand();
				vfset.CommandText = "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY='DEF_FACTURA'";
				IDataReader setreader = vfset.ExecuteReader();
				if(setreader.Read())
				{
					defpl=setreader.GetString(0);
				}
				setreader.Close();
				setreader.Dispose();
				vfset.Dispose();
			}
			catch(Exception ex)
			{
				mylog.LogMessage("VFUTIL::SET_default_factura"+ex.ToString());
			}
			return defpl;
		}

		/// <summary>
		/// Returns the FIDELIZARE1 text, or an empty string when the key is absent or the read
		/// fails.
		/// </summary>
		public string SET_FIDELIZARE_SHOP()
		{
			string shopn="";
			try
			{
				FbCommand vfset = vfdbcon.CreateCommand();
				vfset.CommandText = "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY='FIDELIZARE1'";
				IDataReader setreader = vfset.ExecuteReader();
				if(setreader.Read())
				{
					shopn=setreader.GetString(0);
				}
				setreader.Close();
				setreader.Dispose();
				vfset.Dispose();
			}
			catch(Exception ex)
			{
				mylog.LogMessage("VFUTIL::SET_FIDELIZARE_SHOP"+ex.ToString());
			}
			return shopn;
		}

		/// <summary>
		/// FIDELIZAREPUNCT is read with GetDecimal rather than parsed from a string, so the column
		/// must convert to decimal. The result is 0 when there is no row or when the conversion
		/// throws.
		/// </summary>
		public decimal SET_FIDELIZARE_VALPUNCT()
		{
			decimal punct=0;
			try
			{
				FbCommand vfset = vfdbcon.CreateCommand();
				vfset.CommandText = "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY='FIDELIZAREPUNCT'";
				IDataReader setreader = vfset.ExecuteReader();
				if(setreader.Read())
				{
					punct=setreader.GetDecimal(0);
				}
				setreader.Close();
				setreader.Dispose();
				vfset.Dispose();
			}
			catch(Exception ex)
			{
				mylog.LogMessage("VFUTIL::SET_FIDELIZARE_VALPUNCT"+ex.ToString());
			}
			return punct;
		}

		/// <summary>
		/// Returns the FIDELIZARE2 text, with an empty-string fallback like SET_FIDELIZARE_SHOP.
		/// </summary>
		public string SET_FIDELIZARE_PL()
		{
			string fidelizare="";
			try
			{
				FbCommand vfset = vfdbcon.CreateCommand();
				vfset.CommandText = "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY='FIDELIZARE2'";
				IDataReader setreader = vfset.ExecuteReader();
				if(setreader.Read())
				{
					fidelizare=setreader.GetString(0);
				}
				setreader.Close();
				setreader.Dispose();
				vfset.Dispose();
			}
			catch(Exception ex)
			{
				mylog.LogMessage("VFUTIL::SET_FIDELIZARE_PL"+ex.ToString());
			}
			return fidelizare;
		}

		/// <summary>
		/// Returns the STARTWINDOW text, or "BAR" when the key is missing or the query fails.
		/// </summary>
		public string SET_StartWindow()
		{
			string sw="BAR";
			try
			{
				FbCommand vfset = vfdbcon.CreateCommand();
				vfset.CommandText = "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY='STARTWINDOW'";
				IDataReader setreader = vfset.ExecuteReader();
				if(setreader.Read())
				{
					sw=setreader.GetString(0);
				}
				setreader.Close();
				setreader.Dispose();
				vfset.Dispose();
			}
			catch(Exception ex)
			{
				mylog.LogMessage("VFUTIL::SET_StartWindow"+ex.ToString());
			}
			return sw;
		}

		/// <summary>
		/// The order of steps decides the result. The ZTIP row is read first, then the presence of
		/// zbf.txt under root_path overwrites it with "bf", so the file always wins over the table.
		/// For example, ZTIP 'x' with the file present gives "bf", and without the file gives "x".
		/// If the query throws, the file check is skipped, but the fallback is "bf" anyway.
		/// </summary>
		public string SET_ZTip()
		{
			string defpl="bf";
			try
			{
				FbCommand vfset = vfdbcon.CreateCommand();
				vfset.CommandText = "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY='ZTIP'";
				IDataReader setreader = vfset.ExecuteReader();
				if(setreader.Read())
				{
					defpl=setreader.GetString(0);
				}
				setreader.Close();
				setreader.Dispose();
				vfset.Dispose();

				if(File.Exists(root_path+"/zbf.txt"))
				{
					defpl="bf";
				}
			}
			catch(Exception ex)
			{
				mylog.LogMessage("VFUTIL::SET_ZTip"+ex.ToString());
			}
			return defpl;
		}

		/// <summary>
		/// Returns the DEF_AVIZ text, falling back to the class's DOC_AVIZ_NEW_1 value on a missing
		/// row or an error.
		/// </summary>
		public string SET_default_aviz()
		{
			string defpl=DOC_AVIZ_NEW_1;
			try
			{
				FbCommand vfset = vfdbcon.CreateCommand();
				vfset.CommandText = "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY='DEF_AVIZ'";
				IDataReader setreader = vfset.ExecuteReader();
				if(setreader.Read())
				{
					defpl=setreader.GetString(0);
				}
				setreader.Close();
				setreader.Dispose();
				vfset.Dispose();
			}
			catch(Exception ex)
			{
				mylog.LogMessage("VFUTIL::SET_default_aviz"+ex.ToString());
			}
			return defpl;
		}

		/// <summary>
		/// Returns the DEF_FUNDAL text, or an empty string. The log label here reads
		/// "SET_default_afundal", which matters when searching the log.
		/// </summary>
		public string SET_default_fundal()
		{
			string defpl="";
			try
			{
				FbCommand vfset = vfdbcon.CreateCommand();
				vfset.CommandText = "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY='DEF_FUNDAL'";
				IDataReader setreader = vfset.ExecuteReader();
				if(setreader.Read())
				{
					defpl=setreader.GetString(0);
				}
				setreader.Close();
				setreader.Dispose();
				vfset.Dispose();
			}
			catch(Exception ex)
			{
				mylog.LogMessage("VFUTIL::SET_default_afundal"+ex.ToString());
			}
			return defpl;
		}

		/// <summary>
		/// DEF_PLATA is stored as text and parsed. int.Parse throws before the assignment when the
		/// text is not an integer, so the -1 fallback survives and the error is logged. For
		/// example, "3" gives 3, while "abc" or a missing row gives -1.
		/// </summary>
		public int SET_default_plata()
		{
			int defpl=-1;
			try
			{
				FbCommand vfset = vfdbcon.CreateCommand();
				vfset.CommandText = "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY='DEF_PLATA'";
				IDataReader setreader = vfset.ExecuteReader();
				if(setreader.Read())
				{
					defpl=int.Parse(setreader.GetString(0));
				}
				setreader.Close();
				setreader.Dispose();
				vfset.Dispose();
			}
			catch(Exception ex)
			{
				mylog.LogMessage("VFUTIL::SET_default_plata"+ex.ToString());
			}
			return defpl;
		}

		/// <summary>
		/// DEF_EXCHANGE is parsed the same way as DEF_PLATA: it gives -1 when the row is absent or
		/// the text is not an integer.
		/// </summary>
		public int SET_default_exchange()
		{
			int exch=-1;
			try
			{
				FbCommand vfset = vfdbcon.CreateCommand();
				vfset.CommandText = "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY='DEF_EXCHANGE'";
				IDataReader setreader = vfset.ExecuteReader();
				if(setreader.Read())
				{
					exch=int.Parse(setreader.GetString(0));
				}
				setreader.Close();
				setreader.Dispose();
				vfset.Dispose();
			}
			catch(Exception ex)
			{
				mylog.LogMessage("VFUTIL::SET_default_exchange"+ex.ToString());
			}
			return exch;
		}

		/// <summary>
		/// Parses CASA_MAX_TVA and falls back to 4. Failures are logged under the label
		/// "SET_max_tva_grup" rather than the method name.
		/// </summary>
		public int SET_CASA_max_tva_grup()
		{
			int gt=4;
			try
			{
				FbCommand vfset = vfdbcon.CreateCommand();
				vfset.CommandText = "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY='CASA_MAX_TVA'";
				IDataReader setreader = vfset.ExecuteReader();
				if(setreader.Read())
				{
					gt=int.Parse(setreader.GetString(0));
				}
				setreader.Close();
				setreader.Dispose();
				vfset.Dispose();
			}
			catch(Exception ex)
			{
				mylog.LogMessage("VFUTIL::SET_max_tva_grup"+ex.ToString());
			}
			return gt;
		}

		/// <summary>
		/// Parses CASA_FOCUS. The fallback 0 is also what any parse or query failure returns.
		/// </summary>
		public int SET_CASA_autofocus_sec()
		{
			int gt=0;
			try
			{
				FbCommand vfset = vfdbcon.CreateCommand();
				vfset.CommandText = "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY='CASA_FOCUS'";
				IDataReader setreader = vfset.ExecuteReader();
				if(setreader.Read())
				{
					gt=int.Parse(setreader.GetString(0));
				}
				setreader.Close();
				setreader.Dispose();
				vfset.Dispose();
			}
			catch(Exception ex)
			{
				mylog.LogMessage("VFUTIL::SET_CASA_autofocus_sec"+ex.ToString());
			}
			return gt;
		}

		/// <summary>
		/// Returns the HOTEL_MD text, or an empty string when it is not configured.
		/// </summary>
		public string SET_MICDEJUN_PRODCODE()
		{
			string defpl="";
			try
			{
				FbCommand vfset = vfdbcon.CreateCommand();
				vfset.CommandText = "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY='HOTEL_MD'";
				IDataReader setreader = vfset.ExecuteReader();
				if(setreader.Read())
				{
					defpl=setreader.GetString(0);
				}
				setreader.Close();
				setreader.Dispose();
				vfset.Dispose();
			}
			catch(Exception ex)
			{
				mylog.LogMessage("VFUTIL::SET_MICDEJUN_PRODCODE"+ex.ToString());
			}
			return defpl;
		}

		/// <summary>
		/// Returns the HOTEL_PR text, or an empty string.
		/// </summary>
		public string SET_PRANZ_PRODCODE()
		{
			string defpl="";
			try
			{
				FbCommand vfset = vfdbcon.CreateCommand();
				vfset.CommandText = "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY='HOTEL_PR'";
				IDataReader setreader = vfset.ExecuteReader();
				if(setreader.Read())
				{
					defpl=setreader.GetString(0);
				}
				setreader.Close();
				setreader.Dispose();
				vfset.Dispose();
			}
			catch(Exception ex)
			{
				mylog.LogMessage("VFUTIL::SET_PRANZ_PRODCODE"+ex.ToString());
			}
			return defpl;
		}

		/// <summary>
		/// Returns the HOTEL_CI text, or an empty string.
		/// </summary>
		public string SET_CINA_PRODCODE()
		{
			string defpl="";
			try
			{
				FbCommand vfset = vfdbcon.CreateCommand();
				vfset.CommandText = "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY='HOTEL_CI'";
				IDataReader setreader = vfset.ExecuteReader();
				if(setreader.Read())
				{
					defpl=setreader.GetString(0);
				}
				setreader.Close();
				setreader.Dispose();
				vfset.Dispose();
			}
			catch(Exception ex)
			{
				mylog.LogMessage("VFUTIL::SET_CINA_PRODCODE"+ex.ToString());
			}
			return defpl;
		}

		/// <summary>
		/// Returns the BACSISPC text, or an empty string.
		/// </summary>
		public string SET_BACSIS_PRODCODE()
		{
			string defpl="";
			try
			{
				FbCommand vfset = vfdbcon.CreateCommand();
				vfset.CommandText = "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY='BACSISPC'";
				IDataReader setreader = vfset.ExecuteReader();
				if(setreader.Read())
				{
					defpl=setreader.GetString(0);
				}
				setreader.Close();
				setreader.Dispose();
				vfset.Dispose();
			}
			catch(Exception ex)
			{
				mylog.LogMessage("VFUTIL::SET_BACSIS_PRODCODE"+ex.ToString());
			}
			return defpl;
		}

		/// <summary>
		/// Unlike the other getters, this one reads the first line of root_path/config/posnr.conf
		/// and never touches the database. A missing file, an empty file (ReadLine returns null) or
		/// a non-numeric first line all leave the result at 1. int.Parse accepts surrounding
		/// whitespace, so a line " 3 " gives 3.
		/// </summary>
		public int SET_POSNR()
		{
			int ln=1;
			try
			{
				string cfgfile=root_path+"/config/posnr.conf";
				if(File.Exists(cfgfile))
				{
					StreamReader cfr = File.OpenText(cfgfile);
					string strLine="";
					if ((strLine = cfr.ReadLine()) != null) 
					{
						ln=int.Parse(strLine);
					}
					cfr.Close();
					cfr.Dispose();
				}
			}
			catch(Exception ex)
			{
				mylog.LogMessage("VFUTIL::SET_POSNR" + ex.ToString());
			}
			return ln;
		}

		/// <summary>
		/// Parses CASA_MAX_PRODGRUP and falls back to 99.
		/// </summary>
		public int SET_CASA_max_produs_grup()
		{
			int gt=99;
			try
			{
				FbCommand vfset = vfdbcon.CreateCommand();
				vfset.CommandText = "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY='CASA_MAX_PRODGRUP'";
				IDataReader setreader = vfset.ExecuteReader();
				if(setreader.Read())
				{
					gt=int.Parse(setreader.GetString(0));
				}
				setreader.Close();
				setreader.Dispose();
				vfset.Dispose();
			}
			catch(Exception ex)
			{
				mylog.LogMessage("VFUTIL::SET_CASA_max_produs_grup"+ex.ToString());
			}
			return gt;
		}

		/// <summary>
		/// Parses CASA_DEPARTAMENT and falls back to 1.
		/// </summary>
		public int SET_CASA_departament()
		{
			int dp=1;
			try
			{
				FbCommand vfset = vfdbcon.CreateCommand();
				vfset.CommandText = "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY='CASA_DEPARTAMENT'";
				IDataReader setreader = vfset.ExecuteReader();
				if(setreader.Read())
				{
					dp=int.Parse(setreader.GetString(0));
				}
				setreader.Close();
				setreader.Dispose();
				vfset.Dispose();
			}
			catch(Exception ex)
			{
				mylog.LogMessage("VFUTIL::SET_CASA_departament"+ex.ToString());
			}
			return dp;
		}

		/// <summary>
		/// Parses CASA_TLPOS and falls back to 1.
		/// </summary>
		public int SET_CASA_TotalPosNr()
		{
			int tlpos=1;
			try
			{
				FbCommand vfset = vfdbcon.CreateCommand();
				vfset.CommandText = "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY='CASA_TLPOS'";
				IDataReader setreader = vfset.ExecuteReader();
				if(setreader.Read())
				{
					tlpos=int.Parse(setreader.GetString(0));
				}
				setreader.Close();
				setreader.Dispose();
				vfset.Dispose();
			}
			catch(Exception ex)
			{
				mylog.LogMessage("VFUTIL::SET_CASA_TotalPosNr"+ex.ToString());
			}
			return tlpos;
		}

		/// <summary>
		/// Parses HOTEL_CW and falls back to 50.
		/// </summary>
		public int SET_HOTEL_CAMERA_WIDTH()
		{
			int ln=50;
			try
			{
				FbCommand vfset = vfdbcon.CreateCommand();
				vfset.CommandText = "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY='HOTEL_CW'";
				IDataReader setreader = vfset.ExecuteReader();
				if(setreader.Read())
				{
					ln=int.Parse(setreader.GetString(0));
				}
				setreader.Close();
				setreader.Dispose();
				vfset.Dispose();
			}
			catch(Exception ex)
			{
				mylog.LogMessage("VFUTIL::SET_HOTEL_CAMERA_WIDTH"+ex.ToString());
			}
			return ln;
		}

		/// <summary>
		/// Parses HOTEL_CH and falls back to 50.
		/// </summary>
		public int SET_HOTEL_CAMERA_HEIGHT()
		{
			int ln=50;
			try
			{
				FbCommand vfset = vfdbcon.CreateCommand();
				vfset.CommandText = "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY='HOTEL_CH'";
				IDataReader setreader = vfset.ExecuteReader();
				if(setreader.Read())
				{
					ln=int.Parse(setreader.GetString(0));
				}
				setreader.Close();
				setreader.Dispose();
				vfset.Dispose();
			}
			catch(Exception ex)
			{
				mylog.LogMessage("VFUTIL::SET_HOTEL_CAMERA_HEIGHT"+ex.ToString());
			}
			return ln;
		}

		/// <summary>
		/// Parses HOTEL_DX and falls back to 50.
		/// </summary>
		public int SET_HOTEL_CAMERA_DIST_X()
		{
			int ln=50;
			try
			{
				FbCommand vfset = vfdbcon.CreateCommand();
				vfset.CommandText = "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY='HOTEL_DX'";
				IDataReader setreader = vfset.ExecuteReader();
				if(setreader.Read())
				{
					ln=int.Parse(setreader.GetString(0));
				}
				setreader.Close();
				setreader.Dispose();
				vfset.Dispose();
			}
			catch(Exception ex)
			{
				mylog.LogMessage("VFUTIL::SET_HOTEL_CAMERA_DIST_X"+ex.ToString());
			}
			return ln;
		}
		/// <summary>
		/// Parses HOTEL_DY. Its fallback is 60, unlike the 50 used by the other three HOTEL_*
		/// integer getters above.
		/// </summary>
		public int SET_HOTEL_CAMERA_DIST_Y()
		{
			int ln=60;
			try
			{
				FbCommand vfset = vfdbcon.CreateCommand();
				vfset.CommandText = "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY='HOTEL_DY'";
				IDataReader setreader = vfset.ExecuteReader();
				if(setreader.Read())
				{
					ln=int.Parse(setreader.GetString(0));
				}
				setreader.Close();
				setreader.Dispose();
				vfset.Dispose();
			}
			catch(Exception ex)
			{
				mylog.LogMessage("VFUTIL::SET_HOTEL_CAMERA_DIST_Y"+ex.ToString());
			}
			return ln;
		}
		/// <summary>
		/// Stores size under the key "Font_"+dest; for example, dest "Bar" writes VFKEY 'Font_Bar'.
		/// Both statements bind the key as a parameter rather than splicing it into the SQL text.
		/// </summary>
		public float SetFontSize(string dest,float size)
		{
			float fsize=9;
			try
			{
				FbCommand vfset = vfdbcon.CreateCommand();
				// Deleting any existing row first makes the following insert act as an overwrite.
				// This leaves one row for the key, which is the row GetFontSize's single-row read
				// picks up.
				vfset.CommandText = "DELETE FROM VF_SETTINGS WHERE VFKEY=@vfkey";
				vfset.Parameters.AddWithValue("@vfkey", "Font_"+dest);
				vfset.ExecuteNonQuery();
				vfset.Dispose();
				vfset = vfdbcon.CreateCommand();
				vfset.CommandText = "INSERT INTO VF_SETTINGS(VFKEY,VFVALUE) VALUES(@vfkey,@vfvalue)";
				vfset.Parameters.AddWithValue("@vfkey", "Font_"+dest);
				// size.ToString() formats with the current culture. GetFontSize parses with the
				// current culture too, so a value like 10.5 round-trips even where it is stored as
				// "10,5".
				vfset.Parameters.AddWithValue("@vfvalue", size.ToString());
				vfset.ExecuteNonQuery();
				vfset.Dispose();
			}
			catch(Exception ex)
			{
				mylog.LogMessage("VFUTIL::SET_FONT "+dest+ex.ToString());
			}
			return fsize;
		}
		/// <summary>
		/// Reads the value written by SetFontSize for the same dest. The result is 9 when there is
		/// no row or the query throws.
		/// </summary>
		public float GetFontSize(string dest)
		{
			float fsize=9;
			try
			{
				FbCommand vfset = vfdbcon.CreateCommand();
				vfset.CommandText = "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY=@vfkey";
				vfset.Parameters.AddWithValue("@vfkey", "Font_"+dest);
				IDataReader setreader = vfset.ExecuteReader();
				if(setreader.Read())
				{
					// A failed TryParse sets fsize to 0, not 9. A stored value that does not parse
					// therefore yields 0, while a missing row keeps 9.
					float.TryParse(setreader.GetString(0),out fsize);
				}
				setreader.Close();
				setreader.Dispose();
				vfset.Dispose();
			}
			catch(Exception ex)
			{
				mylog.LogMessage("VFUTIL::SET_FONT "+dest+ex.ToString());
			}
			return fsize;
		}

		/// <summary>
		/// Parses HOTEL_PAGING and falls back to 15. Failures are logged under
		/// "SET_HOTEL_CAMERA_PE_FOAIE".
		/// </summary>
		public int SET_HOTEL_CAMERA_PE_PAGINA()
		{
			int nrcp=15;
			try
			{
				FbCommand vfset = vfdbcon.CreateCommand();
				vfset.CommandText = "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY='HOTEL_PAGING'";
				IDataReader setreader = vfset.ExecuteReader();
				if(setreader.Read())
				{
					nrcp=int.Parse(setreader.GetString(0));
				}
				setreader.Close();
				setreader.Dispose();
				vfset.Dispose();
			}
			catch(Exception ex)
			{
				mylog.LogMessage("VFUTIL::SET_HOTEL_CAMERA_PE_FOAIE"+ex.ToString());
			}
			return nrcp;
		}

		/// <summary>
		/// Parses HOTEL_ZILE and falls back to 14. Failures are logged under
		/// "SET_HOTEL_ZILE_PE_FOAIE".
		/// </summary>
		public int SET_HOTEL_ZILE_PE_PAGINA()
		{
			int zf=14;
			try
			{
				FbCommand vfset = vfdbcon.CreateCommand();
				vfset.CommandText = "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY='HOTEL_ZILE'";
				IDataReader setreader = vfset.ExecuteReader();
				if(setreader.Read())
				{
					zf=int.Parse(setreader.GetString(0));
				}
				setreader.Close();
				setreader.Dispose();
				vfset.Dispose();
			}
			catch(Exception ex)
			{
				mylog.LogMessage("VFUTIL::SET_HOTEL_ZILE_PE_FOAIE"+ex.ToString());
			}
			return zf;
		}

		/// <summary>
		/// The flag is true only when PRET_AVIZ_NU holds exactly "YES". The comparison is
		/// case-sensitive, so "yes" gives false. A missing row or an error also gives false.
		/// </summary>
		public bool SET_pret_aviz_nu()
		{
			bool okok=false;
			try
			{
				FbCommand vfset = vfdbcon.CreateCommand();
				vfset.CommandText = "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY='PRET_AVIZ_NU'";
				IDataReader setreader = vfset.ExecuteReader();
				if(setreader.Read())
				{
					if(setreader.GetString(0)=="YES")
					{
						okok=true;
					}
				}
				setreader.Close();
				setreader.Dispose();
				vfset.Dispose();
			}
			catch(Exception ex)
			{
				mylog.LogMessage("VFUTIL::SET_pret_aviz_nu"+ex.ToString());
			}
			return okok;
		}

		/// <summary>
		/// GEST_ENDET follows the same rule: only an exact "YES" gives true.
		/// </summary>
		public bool SET_gest_en_detail()
		{
			bool okok=false;
			try
			{
				FbCommand vfset = vfdbcon.CreateCommand();
				vfset.CommandText = "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY='GEST_ENDET'";
				IDataReader setreader = vfset.ExecuteReader();
				if(setreader.Read())
				{
					if(setreader.GetString(0)=="YES")
					{
						okok=true;
					}
				}
				setreader.Close();
				setreader.Dispose();
				vfset.Dispose();
			}
			catch(Exception ex)
			{
				mylog.LogMessage("VFUTIL::SET_gest_en_detail"+ex.ToString());
			}
			return okok;
		}

		/// <summary>
		/// Here a missing ATT_STOC_NEG row counts as enabled. A row that exists must hold exactly
		/// "YES" to give true. Because okok starts false, an exception returns false even though an
		/// absent key would return true.
		/// </summary>
		public bool SET_Att_Stoc_negativ()
		{
			bool okok=false;
			try
			{
				FbCommand vfset = vfdbcon.CreateCommand();
				vfset.CommandText = "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY='ATT_STOC_NEG'";
				IDataReader setreader = vfset.ExecuteReader();
				if(setreader.Read())
				{
					if(setreader.GetString(0)=="YES")
					{
						okok=true;
					}
				}
				else
				{
					// An absent key means the option is on, unlike the plain YES-only getters.
					okok=true;
				}
				setreader.Close();
				setreader.Dispose();
				vfset.Dispose();
			}
			catch(Exception ex)
			{
				mylog.LogMessage("VFUTIL::SET_Att_Stoc_negativ"+ex.ToString());
			}
			return okok;
		}

		/// <summary>
		/// ATT_PRETMIC uses the same absent-means-true rule: an existing row must be "YES", and
		/// errors give false.
		/// </summary>
		public bool SET_Att_PretPreaMic()
		{
			bool okok=false;
			try
			{
				FbCommand vfset = vfdbcon.CreateCommand();
				vfset.CommandText = "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY='ATT_PRETMIC'";
				IDataReader setreader = vfset.ExecuteReader();
				if(setreader.Read())
				{
					if(setreader.GetString(0)=="YES")
					{
						okok=true;
					}
				}
				else
				{
					okok=true;
				}
				setreader.Close();
				setreader.Dispose();
				vfset.Dispose();
			}
			catch(Exception ex)
			{
				mylog.LogMessage("VFUTIL::SET_Att_PretPreaMicv"+ex.ToString());
			}
			return okok;
		}

		/// <summary>
		/// MEMBRIIADM uses the same absent-means-true rule; any stored value other than "YES" gives
		/// false.
		/// </summary>
		public bool SET_Membri_JustbyAdmin()
		{
			bool okok=false;
			try
			{
				FbCommand vfset = vfdbcon.CreateCommand();
				vfset.CommandText = "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY='MEMBRIIADM'";
				IDataReader setreader = vfset.ExecuteReader();
				if(setreader.Read())
				{
					if(setreader.GetString(0)=="YES")
					{
						okok=true;
					}
				}
				else
				{
					okok=true;
				}
				setreader.Close();
				setreader.Dispose();
				vfset.Dispose();
			}
			catch(Exception ex)
			{
				mylog.LogMessage("VFUTIL::SET_Membri_JustbyAdmin"+ex.ToString());
			}
			return okok;
		}

		/// <summary>
		/// SERVERBCK uses the same rule: true when absent or "YES", false for any other stored
		/// value and on an exception.
		/// </summary>
		public bool SET_BackupPeServer()
		{
			bool okok=false;
			try
			{
				FbCommand vfset = vfdbcon.CreateCommand();
				vfset.CommandText = "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY='SERVERBCK'";
				IDataReader setreader = vfset.ExecuteReader();
				if(setreader.Read())
				{
					if(setreader.GetString(0)=="YES")
					{
						okok=true;
					}
				}
				else
				{
					okok=true;
				}
				setreader.Close();
				setreader.Dispose();
				vfset.Dispose();
			}
			catch(Exception ex)
			{
				mylog.LogMessage("VFUTIL::SET_BackupPeServer"+ex.ToString());
			}
			return okok;
		}

		/// <summary>
		/// NPCLOSE is true only for an exact "YES"; a missing row gives false.
		/// </summary>
		public bool SET_NOTAPLATA_INCHIDE_MASA()
		{
			bool okok=false;
			try
			{
				FbCommand vfset = vfdbcon.CreateCommand();
				vfset.CommandText = "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY='NPCLOSE'";
				IDataReader setreader = vfset.ExecuteReader();
				if(setreader.Read())
				{
					if(setreader.GetString(0)=="YES")
					{
						okok=true;
					}
				}
				setreader.Close();
				setreader.Dispose();
				vfset.Dispose();
			}
			catch(Exception ex)
			{
				mylog.LogMessage("VFUTIL::SET_NOTAPLATA_INCHIDE_MASA"+ex.ToString());
			}
			return okok;
		}

		/// <summary>
		/// PROTOCOL is true only for an exact "YES"; a missing row gives false.
		/// </summary>
		public bool SET_PROTOCOL_ACTIV()
		{
			bool okok=false;
			try
			{
				FbCommand vfset = vfdbcon.CreateCommand();
				vfset.CommandText = "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY='PROTOCOL'";
				IDataReader setreader = vfset.ExecuteReader();
				if(setreader.Read())
				{
					if(setreader.GetString(0)=="YES")
					{
						okok=true;
					}
				}
				setreader.Close();
				setreader.Dispose();
				vfset.Dispose();
			}
			catch(Exception ex)
			{
				mylog.LogMessage("VFUTIL::SET_PROTOCOL_ACTIV"+ex.ToString());
			}
			return okok;
		}

		/// <summary>
		/// The default is inverted. The flag starts true and is turned off only by an existing
		/// VIRAMENTBF row whose value is anything other than "YES", such as "NO" or "yes". A
		/// missing row or an exception keeps it true.
		/// </summary>
		public bool SET_ViramentPeBf()
		{
			bool okok=true;
			try
			{
				FbCommand vfset = vfdbcon.CreateCommand();
				vfset.CommandText = "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY='VIRAMENTBF'";
				IDataReader setreader = vfset.ExecuteReader();
				if(setreader.Read())
				{
					if(setreader.GetString(0)=="YES")
					{
						okok=true;
					}
					else
					{
						okok=false;
					}
				}
				setreader.Close();
				setreader.Dispose();
				vfset.Dispose();
			}
			catch(Exception ex)
			{
				mylog.LogMessage("VFUTIL::SET_ViramentPeBf"+ex.ToString());
			}
			return okok;
		}

		/// <summary>
		/// PUNCTEBF follows the same true-unless-stored-otherwise rule as VIRAMENTBF.
		/// </summary>
		public bool SET_PunctePeBf()
		{
			bool okok=true;
			try
			{
				FbCommand vfset = vfdbcon.CreateCommand();
				vfset.CommandText = "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY='PUNCTEBF'";
				IDataReader setreader = vfset.ExecuteReader();
				if(setreader.Read())
				{
					if(setreader.GetString(0)=="YES")
					{
						okok=true;
					}
					else
					{
						okok=false;
					}
				}
				setreader.Close();
				setreader.Dispose();
				vfset.Dispose();
			}
			catch(Exception ex)
			{
				mylog.LogMessage("VFUTIL::SET_PunctePeBf"+ex.ToString());
			}
			return okok;
		}

		/// <summary>
		/// HIDECARD is true only for an exact "YES"; a missing row gives false.
		/// </summary>
		public bool SET_HIDECARD()
		{
			bool okok=false;
			try
			{
				FbCommand vfset = vfdbcon.CreateCommand();
				vfset.CommandText = "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY='HIDECARD'";
				IDataReader setreader = vfset.ExecuteReader();
				if(setreader.Read())
				{
					if(setreader.GetString(0)=="YES")
					{
						okok=true;
					}
				}
				setreader.Close();
				setreader.Dispose();
				vfset.Dispose();
			}
			catch(Exception ex)
			{
				mylog.LogMessage("VFUTIL::SET_HIDECARD"+ex.ToString());
			}
			return okok;
		}
		
		/// <summary>
		/// FARMACIE is true only for an exact "YES"; a missing row gives false.
		/// </summary>
		public bool SET_FARMACIE()
		{
			bool okok=false;
			try
			{
				FbCommand vfset = vfdbcon.CreateCommand();
				vfset.CommandText = "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY='FARMACIE'";
				IDataReader setreader = vfset.ExecuteReader();
				if(setreader.Read())
				{
					if(setreader.GetString(0)=="YES")
					{
						okok=true;
					}
				}
				setreader.Close();
				setreader.Dispose();
				vfset.Dispose();
			}
			catch(Exception ex)
			{
				mylog.LogMessage("VFUTIL::SET_FARMACIE"+ex.ToString());
			}
			return okok;
		}

		/// <summary>
		/// LOTURI is true only for an exact "YES"; a missing row or a failed query gives false.
		/// </summary>
		public bool SET_LOTURI()
		{
			bool okok=false;
			try
			{
				FbCommand vfset = vfdbcon.CreateCommand();
				vfset.CommandText = "SELECT VFVALUE FROM VF_SETTINGS WHERE VFKEY='LOTURI'";
				IDataReader setreader = vfset.ExecuteReader();
				if(setreader.Read())
				{
					if(setreader.GetString(0)=="YES")
					{
						okok=true;
					}
				}
				setreader.Close();
				setreader.Dispose();
				vfset.Dispose();
			}
			catch(Exception ex)
			{
				mylog.LogMessage("VFUTIL::SET_LOTURI"+ex.ToString());
			}
			return okok;
		}
		
		
	}
}
