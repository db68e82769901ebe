/*
 * Builds a two-page A4 PDF for one shipment. The first page holds a shipping bulletin and the
 * front of a postal money order, and the second page holds the back of the money order, drawn
 * rotated by 180 degrees. Field positions and font sizes come from three '#'-separated config
 * files, which are read into parallel name/X/Y/H arrays, and each lookup adds the placement
 * offsets read from pu. Company data comes from the database, and recipient and amount data come
 * from the public fields, which the caller must set before calling
 * PrinBuletinExpediereSiMandatPostal. That method resets the arrays, loads coordinates and company
 * data, writes the file under a year/month/day folder, and returns its path, or "" after logging
 * an error.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Data;
using System.Security.Cryptography;
using System.Globalization;
using FirebirdSql.Data.FirebirdClient;


namespace ObneTra
{
	/// <summary>
	/// Util pentru printarea buletinelor de expedierea si mandatelor postale
	/// </summary>

    public class DocumentePostale_Print
	{
        /// <summary>
        /// Used only by LoadDateFirma, which runs a command on it; if the query cannot run, the
        /// exception is caught and logged there and printing goes on with whatever company values
        /// the fields already hold.
        /// </summary>
        private FbConnection vfdbcon;
        /// <summary>
        /// Created in the constructor; both LoadDateFirma and the print method send their caught
        /// exceptions here.
        /// </summary>
        private vflog mylog;
        private VFUtils vfu;
        /// <summary>
        /// Must equal the number of names in Nc (52), because every loop indexes Nc, Xc, Yc and Hc
        /// up to this count; adding a field means adding its name and raising the count together.
        /// The same holds for arraylength_F with Nc_F (25) and arraylength_S with Nc_S (8).
        /// </summary>
        public const int arraylength = 52; // numarul de campuri de pe buletinul de expediere
        public const int arraylength_F = 25; // numarul de campuri de pe fata mandatului postal
        public const int arraylength_S = 8; // numarul de campuri de pe spatele mandatului postal

        /// <summary>
        /// valoare is printed in digits and words on the bulletin; ramburs is printed on the
        /// bulletin and is also the amount written, in digits and in words split over two lines, on
        /// the money order.
        /// </summary>
        public decimal valoare;
        public decimal ramburs;
        /// <summary>
        /// greutate is printed only when pu.ScrieGreutateaInActe is set and the value is above
        /// zero; taxe_postale only when pu.ScrieSumaInActe is set.
        /// </summary>
        public decimal greutate;
        public decimal taxe_postale;

        /// <summary>
        /// Xc, Yc and Hc run parallel to Nc: index c holds the X, Y and height of the field named
        /// Nc[c]. SetCoordForName fills them and InitializaArrays zeroes them.
        /// </summary>
        private float[] Xc = new float[arraylength];
        private float[] Yc = new float[arraylength];
        private float[] Hc = new float[arraylength];
        /// <summary>
        /// Each name must match the first column of buletin_expediere.conf exactly, since the
        /// comparison is an ordinal, case-sensitive ==; config lines with any other name are
        /// ignored.
        /// </summary>
        private string[] Nc = new string[] {"felultrimiterii","continutPachet","suma_val","suma_val_text","suma_ramb","suma_ramb_text","nume_prenume","tel_dest","strada",
                                            "numar","bloc","scara","etaj","apartament","codppostal","localitate","sector","judet","myName","myTel","myStrada",
                                            "myNumar","myAp","myCodPostal","myLoc","myJudet","av_nume_prenume","av_tel","av_strada","av_numar","av_bloc",
                                            "av_scara","av_etaj","av_apartament","av_felultrimiterii","av_suma_val","av_suma_ramb","av_myName","av_myStrada","av_myNumar",
                                            "av_myCodPostal","av_myLoc","myBloc","myScara","myEtaj","mySector","indspec","av_greutatea","greutatea","taxepostale","nc","na"};

        /// <summary>
        /// Same parallel scheme as Xc/Yc/Hc/Nc, filled from mandat_postal_fata.conf and read
        /// through the _F getters, which add the dist_mandat offsets.
        /// </summary>
        private float[] Xc_F = new float[arraylength_F];
        private float[] Yc_F = new float[arraylength_F];
        private float[] Hc_F = new float[arraylength_F];
        private string[] Nc_F = new string[] {"myName","myReg_myJ","myStrada","myNumar","myCodPostal","myLoc",
                                              "myIban","myBank","myBankLoc","nume_prenume","localitate_mij","nume","prenume",
                                              "strada","numar","codppostal","localitate_st","BL_SC_ET_AP","tel","suma_mijloc","suma_stinga",
                                              "sumatext1","sumatext2","nc_st","nc_dr"};

        /// <summary>
        /// Filled from mandat_postal_spate.conf; the _S getters mirror these coordinates against
        /// total_page_width and total_page_height, because this text is drawn rotated by 180
        /// degrees.
        /// </summary>
        private float[] Xc_S = new float[arraylength_S];
        private float[] Yc_S = new float[arraylength_S];
        private float[] Hc_S = new float[arraylength_S];
        private string[] Nc_S = new string[] { "nume_firma", "reg_com_j", "strada", "numar", "iban", "banca", "loc_banca_1", "loc_banca_2" };


        /// <summary>
        /// Company data, set by LoadDateFirma on each print. These are instance fields, so if a
        /// later read fails they keep the values from an earlier call on the same object.
        /// </summary>
        string myName = "";
        string myReg = "";
        string myJ = "";
        string myStrada = "";
        string myNumar = "";
        string myBloc = "";
        string myScara = "";
        string myEtaj = "";
        string myAp = "";
        string myCodPostal = "";
        string myLoc = "";
        string mySector = "";
        string myJudet = "";
        string myIban = "";
        string myBank = "";
        string myBankLoc = "";
        string myTel = "";


        /// <summary>
        /// Recipient data set by the caller and printed as given; nume and prenume also become part
        /// of the PDF file name.
        /// </summary>
        public string nume = "";
        public string prenume = "";
        public string strada = "";
        public string numar = "";
        public string bloc = "";
        public string scara = "";
        public string etaj = "";
        public string apartament = "";
        public string codppostal = "";
        public string localitate = "";
        public string judet = "";
        public string sector = "";
        public string tel = "";

        /// <summary>
        /// felulTrimiterii is printed twice, at "felultrimiterii" and at "av_felultrimiterii";
        /// indicatii_spec goes to the "indspec" position.
        /// </summary>
        public string continutPachet = "";
        public string felulTrimiterii = "";
        public string indicatii_spec = "";
        /// <summary>
        /// Only its Year, Month and Day are used, to choose the output folder; if the caller leaves
        /// the default, the file goes under that default date's folders.
        /// </summary>
        public DateTime DataLivrare = new DateTime(1970, 1, 1);
        /// <summary>
        /// Goes into the file name; left at -1, the "-" is turned into "_" by
        /// removeSpecialCharacters, so the name contains "Comanda__1".
        /// </summary>
        public int nr_comanda = -1;

        /// <summary>
        /// nc is printed at three positions ("nc" on the bulletin, and "nc_dr" and "nc_st" on the
        /// money order front); na only at "na".
        /// </summary>
        public string nc = "";
        public string na = "";

        private PostaUtil pu;

        /// <summary>
        /// Not the A4 size of the document: these are the reference width and height against which
        /// the back-page coordinates are mirrored in GetXCoordForName_S and GetYCoordForName_S.
        /// </summary>
        private float total_page_width = 570f; // largimea paginii
        private float total_page_height = 275f; // inaltimea paginii

        /// <summary>
        /// //Constructor
        /// </summary>
        /// <param name="vfdbcon"></param>
        /// <param name="vfu"></param>
        /// <param name="pu"></param>
		public DocumentePostale_Print(FbConnection vfdbcon, VFUtils vfu, PostaUtil pu)
        {
            // The constructor only stores its dependencies; no file, database or PDF work happens
            // until the print method is called.
            this.vfdbcon = vfdbcon;
            this.vfu = vfu;
            this.pu = pu;
            mylog = new vflog();
        }


        /// <summary>
        /// Makes a string usable as a file name: the listed punctuation becomes a space or is
        /// dropped, and then runs of three, two and single spaces become "_". Example: "Ion-Maria
        /// (Pop)" becomes "Ion Maria  Pop " and then "Ion_Maria_Pop_", so the trailing underscore
        /// stays. A null argument throws, because Replace is called on it.
        /// </summary>
        public string removeSpecialCharacters(string orig)
        {
            return orig.Replace("\\", " ").Replace("(", " ").Replace(")", " ").Replace("/", " ").Replace("-"," ").Replace(",", " ").Replace(">", " ").Replace("<", " ").Replace("-", " ").Replace("&", " ").Replace("'", "").Replace("\"", "").Replace("’", "").Replace("   ", "_").Replace("  ", "_").Replace(" ", "_").Trim(' ');
        }

        /// <summary>
        /// Seteaza coordonatele ca float in arrayul de coordonate pentru pagina sablonului
        /// </summary>
        /// <param name="name"></param>
        /// <param name="x_s"></param>
        /// <param name="y_s"></param>
        /// 
        private void SetCoordForName(string name, string x_s, string y_s, string h_s)
        {
            // The loop scans every slot without breaking; since the names in Nc are unique, at
            // most one slot is written, and a name that is not in Nc changes nothing.
            for (int c = 0; c < arraylength; c++)
            {
                if (Nc[c] == name)
                {
                    // float.Parse uses the invariant culture, so a value like "12.5" in the config
                    // file is read as 12.5 whatever the machine culture is. A
                    // value that cannot be parsed throws from inside LoadCoordinates, which has no
                    // catch of its own.
                    Xc[c] = float.Parse(x_s, CultureInfo.InvariantCulture);
                    Yc[c] = float.Parse(y_s, CultureInfo.InvariantCulture);
                    Hc[c] = float.Parse(h_s, CultureInfo.InvariantCulture);
                }
            }
        }

        /// <summary>
        /// Seteaza coordonatele ca float in arrayul de coordonate pentru pagina sablonului mandat-postal-fata
        /// </summary>
        /// <param name="name"></param>
        /// <param name="x_s"></param>
        /// <param name="y_s"></param>
        private void SetCoordForName_F(string name, string x_s, string y_s, string h_s)
        {
            // Same as SetCoordForName, but against Nc_F and the front money-order arrays.
            for (int c = 0; c < arraylength_F; c++)
            {
                if (Nc_F[c] == name)
                {
                    Xc_F[c] = float.Parse(x_s, CultureInfo.InvariantCulture);
                    Yc_F[c] = float.Parse(y_s, CultureInfo.InvariantCulture);
                    Hc_F[c] = float.Parse(h_s, CultureInfo.InvariantCulture);
                }
            }
        }


        private void SetCoordForName_S(string name, string x_s, string y_s, string h_s)
        {
            // Same as SetCoordForName, but against Nc_S and the back money-order arrays.
            for (int c = 0; c < arraylength_S; c++)
            {
                if (Nc_S[c] == name)
                {
                    Xc_S[c] = float.Parse(x_s, CultureInfo.InvariantCulture);
                    Yc_S[c] = float.Parse(y_s, CultureInfo.InvariantCulture);
                    Hc_S[c] = float.Parse(h_s, CultureInfo.InvariantCulture);
                }
            }
        }


        /// <summary>
        /// Intoarce coordonata X a campului name
        /// </summary>
        /// <param name="name"></param>
        private float GetXCoordForName(string name)
        {
            // A name not found in Nc gives 0, so the field lands exactly on the offset. Example: X
            // 120 in the config plus pu.dist_bul_st of 15 gives 135 PDF points from the left edge.
            float fret = 0;
            for (int c = 0; c < arraylength; c++)
            {
                if (Nc[c] == name)
                {
                    float t = Xc[c];
                    fret = t;
                }
            }
            return fret + pu.dist_bul_st;
        }

        /// <summary>
        /// Intoarce coordonata X a campului name pentru pagina sablonului mandat postal fata
        /// </summary>
        /// <param name="name"></param>
        private float GetXCoordForName_F(string name)
        {
            // Adds pu.dist_mandat_st, the same offset used to place the mp_fata.jpg template, so
            // the text and the template image shift together.
            float fret = 0;
            for (int c = 0; c < arraylength_F; c++)
            {
                if (Nc_F[c] == name)
                {
                    float t = Xc_F[c];
                    fret = t;
                }
            }
            return fret + pu.dist_mandat_st;
        }


        private float GetXCoordForName_S(string name)
        {
            // Mirrors X after adding the offset: config X 100 plus pu.dist_mandatsp_st 10 gives
            // 110, and 570 - 110 = 460. Text drawn at 180 degrees then extends to the left of that
            // point.
            float fret = 0;
            for (int c = 0; c < arraylength_S; c++)
            {
                if (Nc_S[c] == name)
                {
                    float t = Xc_S[c];
                    fret = t;
                }
            }
            fret = fret + pu.dist_mandatsp_st;
            fret = total_page_width - fret;
            return fret;
        }



        /// <summary>
        /// Intoarce coordonata Y a campului name
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        private float GetYCoordForName(string name)
        {
            // PDF Y grows upward from the bottom edge, so pu.dist_bul_jos raises every bulletin
            // field by the same amount as the be_fata.jpg template.
            float fret = 0;
            for (int c = 0; c < arraylength; c++)
            {
                if (Nc[c] == name)
                {
                    float t = Yc[c];
                    fret = t;
                }
            }
            return fret + pu.dist_bul_jos;
        }

        /// <summary>
        /// Intoarce coordonata Y a campului name pentru pagina sablonului mandat postal fata
        /// </summary>
        /// <param name="name"></param>
        private float GetYCoordForName_F(string name)
        {
            // Adds pu.dist_mandat_jos, matching the vertical position of the mp_fata.jpg image.
            float fret = 0;
            for (int c = 0; c < arraylength_F; c++)
            {
                if (Nc_F[c] == name)
                {
                    float t = Yc_F[c];
                    fret = t;
                }
            }
            fret = fret + pu.dist_mandat_jos;
            return fret;
        }

        private float GetYCoordForName_S(string name)
        {
            // Mirrors Y the same way: config Y 50 plus pu.dist_mandatsp_jos 5 gives 55, and 275 -
            // 55 = 220.
            float fret = 0;
            for (int c = 0; c < arraylength_S; c++)
            {
                if (Nc_S[c] == name)
                {
                    float t = Yc_S[c];
                    fret = t;
                }
            }
            fret = fret + pu.dist_mandatsp_jos;
            fret = total_page_height - fret;
            return fret;
        }


        private float GetHCoordForName(string name)
        {
            // The H value is passed to SetFontAndSize as the font size in points and gets no
            // offset; an unknown name gives 0.
            float fret = 0;
            for (int c = 0; c < arraylength; c++)
            {
                if (Nc[c] == name)
                {
                    float t = Hc[c];
                    fret = t;
                }
            }
            return fret;
        }

        private float GetHCoordForName_F(string name)
        {
            // Font size for a money order front field, read the same way as GetHCoordForName.
            float fret = 0;
            for (int c = 0; c < arraylength_F; c++)
            {
                if (Nc_F[c] == name)
                {
                    float t = Hc_F[c];
                    fret = t;
                }
            }
            return fret;
        }

        private float GetHCoordForName_S(string name)
        {
            // Font size for a money order back field; like the other H getters it is not mirrored.
            float fret = 0;
            for (int c = 0; c < arraylength_S; c++)
            {
                if (Nc_S[c] == name)
                {
                    float t = Hc_S[c];
                    fret = t;
                }
            }
            return fret;
        }


        /// <summary>
        /// Initializeaza array-urile cu coordonatee, pentru a se sterge valorile citite anterior.
        /// </summary>
        private void InitializaArrays()
        {
            // Zeroing all three sets first means a field removed from a config file, or a file
            // that is missing, falls back to 0 instead of keeping a position read by an earlier
            // print on the same object.
            for (int c = 0; c < arraylength; c++)
            {
                Xc[c] = 0;
                Yc[c] = 0;
                Hc[c] = 0;
            }
            for (int c = 0; c < arraylength_F; c++)
            {
                Xc_F[c] = 0;
                Yc_F[c] = 0;
                Hc_F[c] = 0;
            }
            for (int c = 0; c < arraylength_S; c++)
            {
                Xc_S[c] = 0;
                Yc_S[c] = 0;
                Hc_S[c] = 0;
            }
        }


        /// <summary>
        /// Each config line has the form name#X#Y#H, for example "strada#120#340#9". Extra '#'
        /// parts are ignored, and a missing file is reported and skipped, leaving that set's fields
        /// at the zeroed values.
        /// </summary>
        private void LoadCoordinates()
        {
            //citim fiserul cu coordonatele pentru buletinul de expediere
            if (File.Exists(vfu.root_path + "/config/buletin_expediere.conf"))
            {
                // '#' is used rather than a comma or space, so numbers written with a decimal
                // point pass to float.Parse unchanged.
                char separator = '#';
                System.IO.StreamReader file = System.IO.File.OpenText(vfu.root_path + "/config/buletin_expediere.conf");
                string line = "";

                while ((line = file.ReadLine()) != null)
                {
                    string[] split = line.Split(separator);
                    // An empty line splits into a single element and lines with fewer than four
                    // parts are skipped without error.
                    if (split.Length >= 4)
                    {
                        SetCoordForName(split[0], split[1], split[2], split[3]);
                    }
                }
                // Closes the reader once the whole file has been read.
                file.Close(); file.Dispose();
            }
            else
            {
                // Shows a message and carries on, so the PDF is still produced, with these fields
                // drawn at the bare offset and with size 0.
                System.Windows.Forms.MessageBox.Show("Nu am gasit fisierul: config/buletin_expediere.conf", "Eroare", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }

            //citim fiserul cu coordonatele pentru partea din fata a mandatului postal
            if (File.Exists(vfu.root_path + "/config/mandat_postal_fata.conf"))
            {
                // Same reading loop as above, for the front of the money order.
                char separator = '#';
                System.IO.StreamReader file = System.IO.File.OpenText(vfu.root_path + "/config/mandat_postal_fata.conf");
                string line = "";

                while ((line = file.ReadLine()) != null)
                {
                    string[] split = line.Split(separator);
                    if (split.Length >= 4)
                    {
                        SetCoordForName_F(split[0], split[1], split[2], split[3]);
                    }
                }
                file.Close(); file.Dispose();
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("Nu am gasit fisierul: config/mandat_postal_fata.conf", "Eroare", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }

            // Same reading loop again, for the back of the money order.
            if (File.Exists(vfu.root_path + "/config/mandat_postal_spate.conf"))
            {
                char separator = '#';
                System.IO.StreamReader file = System.IO.File.OpenText(vfu.root_path + "/config/mandat_postal_spate.conf");
                string line = "";

                while ((line = file.ReadLine()) != null)
                {
                    string[] split = line.Split(separator);
                    if (split.Length >= 4)
                    {
                        SetCoordForName_S(split[0], split[1], split[2], split[3]);
                    }
                }
                file.Close(); file.Dispose();
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("Nu am gasit fisierul: config/mandat_postal_spate.conf", "Eroare", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
            }
        }

        //seteaza variabilele pentru firma noastra din baza de date
        private void LoadDateFirma()
        {
            // Any failure below, such as a missing row column or a database error, is logged and
            // swallowed, and printing continues with whatever the company fields hold by then.
            try
            {
                //declaratii variabile
                myName= vfu.NumeFirma;
                // When vfu.ThisVersionCan_CRM is false, this fixed text replaces the company name
                // everywhere it is printed.
                if (!vfu.ThisVersionCan_CRM) { myName = "XXX LICENTA INVALIDA! XXX"; }

                // Columns are read by position, so the ordinals used below (2, 3, 4 to 12, 16, 17)
                // depend on this exact SELECT order. Reordering the list moves data into the wrong
                // fields. NUMEFIRMA and CUI are selected but not read.
                string sqlc = "SELECT NUMEFIRMA, CUI, REGCOM, CIF, STRADA, NUMAR, BLOC, SCARA, APARTAMENT, LOCALITATE, JUDET, CODPOSTAL, TEL, FAX, EMAIL, WEB, IBAN, BANCA, IBAN_1, BANCA_1,CAPSOC DEFSEL FROM MYFIRMA_DATA WHERE ID=0";
                FbCommand cmd = vfdbcon.CreateCommand();
                cmd.CommandText = sqlc;
                IDataReader dr = cmd.ExecuteReader();
                // Only the row with ID 0 is read; if it is absent, Read returns false and every
                // company field keeps its current value.
                if (dr.Read())
                {
                    //citim herea
                    myReg = dr.GetString(2);
                    //citim J
                    myJ = dr.GetString(3);
                    //citim strada
                    myStrada = dr.GetString(4);
                    //citim numarul
                    myNumar = dr.GetString(5);
                    //citim blocul
                    myBloc = dr.GetString(6);
                    //citim scara
                    myScara = dr.GetString(7);
                    //citim apartamentul
                    myAp = dr.GetString(8);
                    //citim localitatea
                    myLoc = dr.GetString(9);
                    //citim judetul
                    Int32 judet_id = dr.GetInt32(10);
                    // JUDET (ordinal 10) is read as an integer id and turned into a name by
                    // vfu.GetNumeJudet.
                    myJudet = vfu.GetNumeJudet(judet_id);
                    //citim codul postal
                    myCodPostal = dr.GetString(11);
                    //citim telefonul
                    myTel = dr.GetString(12);
                    //citim iban
                    myIban = dr.GetString(16);
                    //citim banca
                    myBank = dr.GetString(17);
                }

                // The reader and the command are released only on the success path.
                dr.Close();
                dr.Dispose();
                cmd.Dispose();
            }
            catch (Exception exc)
            {
                // If an exception happens partway through, the fields assigned before it keep
                // their new values and the rest keep their old ones.
                mylog.LogMessage("BuletinExpPrint::LoadDateFirma" + exc.ToString());
            }
        }


        /// <summary>
        /// Function printeaza un buletin de expediere luand datele populate in obiect
        /// </summary>
        public string PrinBuletinExpediereSiMandatPostal()
        {
            // The order matters: arrays are reset before coordinates are loaded, and company data
            // must be loaded before any text is drawn.
            InitializaArrays();
            //citim coordonatele
            LoadCoordinates();
            
            //citim datele de firma din db
            LoadDateFirma();

            // Builds the tree root/DocumentePostale/year/month/day. Month and day are not
            // zero-padded, so month 3 gives the folder "3", not "03".
            if (!Directory.Exists(vfu.root_path + "/DocumentePostale"))
            { Directory.CreateDirectory(vfu.root_path + "/DocumentePostale"); }
            if (!Directory.Exists(vfu.root_path + "/DocumentePostale/" + DataLivrare.Year))
            { Directory.CreateDirectory(vfu.root_path + "/DocumentePostale/" + DataLivrare.Year); }
            if (!Directory.Exists(vfu.root_path + "/DocumentePostale/" + DataLivrare.Year + "/" + DataLivrare.Month))
            { Directory.CreateDirectory(vfu.root_path + "/DocumentePostale/" + DataLivrare.Year + "/" + DataLivrare.Month); }
            if (!Directory.Exists(vfu.root_path + "/DocumentePostale/" + DataLivrare.Year + "/" + DataLivrare.Month + "/" + DataLivrare.Day))
            { Directory.CreateDirectory(vfu.root_path + "/DocumentePostale/" + DataLivrare.Year + "/" + DataLivrare.Month + "/" + DataLivrare.Day); }

            // Example: order 15 for Pop Ion gives ".../BuletinExp_Comanda_15_Client_Pop_Ion.pdf".
            // FileMode.Create below overwrites an existing file with the same name.
            string filename = vfu.root_path + "/DocumentePostale/" + DataLivrare.Year + "/" + DataLivrare.Month + "/" + DataLivrare.Day + "/" + removeSpecialCharacters("BuletinExp_Comanda_" + nr_comanda + "_Client_" + nume + "_" + prenume) + ".pdf";

            //cream documentul
            Document document = new Document(PageSize.A4);
            // These values go only into the PDF metadata and do not appear on the printed page.
            document.AddAuthor("Northwind Software [http://www.northwind.example]");
            document.AddSubject("Buletin Expediere");
            document.AddCreator("posta 2.0");

            // Zero margins; all content is drawn through DirectContent at absolute coordinates,
            // which margins do not affect.
            document.SetMargins(0, 0, 0, 0);

            //sumele in litere
            string errLogMsg = "";
            // One try covers the whole drawing; any exception is logged and the method returns ""
            // instead of a path.
            try
            {
                // Converts both amounts to words; suma1 is printed whole on the bulletin, and
                // suma2 is also split for the money order.
                NumberCls test = new NumberCls(vfu);
                string suma1 = test.cifretolitere(valoare, false);
                string suma2 = test.cifretolitere(ramburs, false);

                string SumaL1 = "";
                string SumaL2 = "";

                // Cuts the words at a fixed character count, not at a word boundary. Example: with
                // char_in_line 40 and a 55-character text, SumaL1 gets characters 0 to 39 and
                // SumaL2 the last 15; with 40 or fewer, SumaL2 stays "".
                if (suma2.Length > pu.char_in_line)
                {
                    SumaL1 = suma2.Substring(0, pu.char_in_line);
                    SumaL2 = suma2.Substring(pu.char_in_line, suma2.Length - pu.char_in_line);
                }
                else
                {
                    SumaL1 = suma2;
                }

                // Set only here, so an exception thrown earlier, such as one from the amount
                // conversion, is logged with empty brackets.
                errLogMsg = filename;

                //cream documentul
                PdfWriter pdfwriter = PdfWriter.GetInstance(document, new FileStream(filename, FileMode.Create));

                //deschidem documentul
                document.Open();

                // DirectContent writes to whatever page is current, so the same cb is reused for
                // the second page after NewPage.
                PdfContentByte cb = pdfwriter.DirectContent;

                //incarcam sabloanele in documnet
                // buletin de expediere
                if (pu.img_buletin)
                {
                    // The template image is drawn only when pu.img_buletin is set; when it is not,
                    // only the text is printed.
                    if (File.Exists(vfu.root_path + "/be_fata.jpg"))
                    {
                        iTextSharp.text.Image img = iTextSharp.text.Image.GetInstance(vfu.root_path + "/be_fata.jpg");
                        // The lower-left corner of the image uses the same offsets that
                        // GetX/GetYCoordForName add, which keeps the text aligned with the
                        // template; ScaleToFit keeps the aspect ratio inside a 470 by 580 point
                        // box.
                        img.SetAbsolutePosition(pu.dist_bul_st, pu.dist_bul_jos);
                        img.ScaleToFit(470f, 580f);
                        cb.AddImage(img);
                    }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show("Nu am gasit fisierul: " + vfu.root_path + "/be_fata.jpg", "Eroare", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                    }
                }
                // Same as above for the money order front, fitted inside a 790 by 250 point box.
                if (pu.img_mandat)
                {
                    //sablon mandat postal fata
                    if (File.Exists(vfu.root_path + "/mp_fata.jpg"))
                    {
                        iTextSharp.text.Image img2 = iTextSharp.text.Image.GetInstance(vfu.root_path + "/mp_fata.jpg");
                        img2.SetAbsolutePosition(pu.dist_mandat_st, pu.dist_mandat_jos);
                        img2.ScaleToFit(790f, 250f);
                        cb.AddImage(img2);
                    }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show("Nu am gasit fisierul: " + vfu.root_path + "/mp_fata.jpg", "Eroare", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                    }
                }

                // Text operations must sit between BeginText and EndText, and images cannot be
                // added inside that block, which is why the images are drawn first.
                cb.BeginText();
                // The font is embedded and uses the CP1252 encoding, so only characters in that
                // code page can be drawn.
                BaseFont bf = BaseFont.CreateFont("arial.ttf", BaseFont.CP1252, BaseFont.EMBEDDED);

                //completam buletinul de expediere

                //indicatii speciale
                cb.SetFontAndSize(bf, GetHCoordForName("indspec"));
                // Every field follows the same pair of calls: set the font size from the field's
                // H, then draw left-aligned at its X/Y with no rotation.
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, indicatii_spec, GetXCoordForName("indspec"), GetYCoordForName("indspec"), 0);

                cb.SetFontAndSize(bf, GetHCoordForName("felultrimiterii"));
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, felulTrimiterii, GetXCoordForName("felultrimiterii"), GetYCoordForName("felultrimiterii"), 0);

                //continutPachet
                cb.SetFontAndSize(bf, GetHCoordForName("continutPachet"));
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, continutPachet, GetXCoordForName("continutPachet"), GetYCoordForName("continutPachet"), 0);

                //suma_val
                cb.SetFontAndSize(bf, GetHCoordForName("suma_val"));
                // Math.Round on a decimal rounds halves to even: 2.345 becomes 2.34 and 2.355
                // becomes 2.36. ToString uses the current culture before vfu.ZeroFormatNumber
                // formats the result.
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, vfu.ZeroFormatNumber(Math.Round(valoare, 2).ToString(), 2), GetXCoordForName("suma_val"), GetYCoordForName("suma_val"), 0);

                //suma_val_text
                cb.SetFontAndSize(bf, GetHCoordForName("suma_val_text"));
                // The value in words is drawn as one line of any length; only the refund text is
                // split.
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, suma1, GetXCoordForName("suma_val_text"), GetYCoordForName("suma_val_text"), 0);

                //suma_ramb
                cb.SetFontAndSize(bf, GetHCoordForName("suma_ramb"));
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, vfu.ZeroFormatNumber(Math.Round(ramburs, 2).ToString(), 2), GetXCoordForName("suma_ramb"), GetYCoordForName("suma_ramb"), 0);

                //suma_ramb_text
                cb.SetFontAndSize(bf, GetHCoordForName("suma_ramb_text"));
                // The full refund text goes on the bulletin; the money order uses the split SumaL1
                // and SumaL2.
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, suma2, GetXCoordForName("suma_ramb_text"), GetYCoordForName("suma_ramb_text"), 0);

                //nume_prenume
                cb.SetFontAndSize(bf, GetHCoordForName("nume_prenume"));
                // With both names empty, a single space is drawn.
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, nume + " " + prenume, GetXCoordForName("nume_prenume"), GetYCoordForName("nume_prenume"), 0);

                //tel_dest
                cb.SetFontAndSize(bf, GetHCoordForName("tel_dest"));
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, tel, GetXCoordForName("tel_dest"), GetYCoordForName("tel_dest"), 0);

                //strada
                cb.SetFontAndSize(bf, GetHCoordForName("strada"));
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, strada, GetXCoordForName("strada"), GetYCoordForName("strada"), 0);

                //numar
                cb.SetFontAndSize(bf, GetHCoordForName("numar"));
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, numar, GetXCoordForName("numar"), GetYCoordForName("numar"), 0);

                //bloc
                cb.SetFontAndSize(bf, GetHCoordForName("bloc"));
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, bloc, GetXCoordForName("bloc"), GetYCoordForName("bloc"), 0);

                //scara
                cb.SetFontAndSize(bf, GetHCoordForName("scara"));
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, scara, GetXCoordForName("scara"), GetYCoordForName("scara"), 0);

                //etaj
                cb.SetFontAndSize(bf, GetHCoordForName("etaj"));
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, etaj, GetXCoordForName("etaj"), GetYCoordForName("etaj"), 0);

                //apartament
                cb.SetFontAndSize(bf, GetHCoordForName("apartament"));
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, apartament, GetXCoordForName("apartament"), GetYCoordForName("apartament"), 0);

                //sector
                cb.SetFontAndSize(bf, GetHCoordForName("sector"));
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, sector, GetXCoordForName("sector"), GetYCoordForName("sector"), 0);

                //codppostal
                cb.SetFontAndSize(bf, GetHCoordForName("codppostal"));
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, codppostal, GetXCoordForName("codppostal"), GetYCoordForName("codppostal"), 0);

                //localitate
                cb.SetFontAndSize(bf, GetHCoordForName("localitate"));
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, localitate, GetXCoordForName("localitate"), GetYCoordForName("localitate"), 0);

                //judet
                cb.SetFontAndSize(bf, GetHCoordForName("judet"));
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, judet, GetXCoordForName("judet"), GetYCoordForName("judet"), 0);

                //nume firma
                cb.SetFontAndSize(bf, GetHCoordForName("myName"));
                // Prints the license text when the check in LoadDateFirma failed.
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, myName, GetXCoordForName("myName"), GetYCoordForName("myName"), 0);

                //tel firma
                cb.SetFontAndSize(bf, GetHCoordForName("myTel"));
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, myTel, GetXCoordForName("myTel"), GetYCoordForName("myTel"), 0);

                //strada firma
                cb.SetFontAndSize(bf, GetHCoordForName("myStrada"));
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, myStrada, GetXCoordForName("myStrada"), GetYCoordForName("myStrada"), 0);

                //numar firma
                cb.SetFontAndSize(bf, GetHCoordForName("myNumar"));
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, myNumar, GetXCoordForName("myNumar"), GetYCoordForName("myNumar"), 0);

                //bloc firma
                cb.SetFontAndSize(bf, GetHCoordForName("myBloc"));
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, myBloc, GetXCoordForName("myBloc"), GetYCoordForName("myBloc"), 0);

                //scara firma
                cb.SetFontAndSize(bf, GetHCoordForName("myScara"));
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, myScara, GetXCoordForName("myScara"), GetYCoordForName("myScara"), 0);

                //etaj firma
                cb.SetFontAndSize(bf, GetHCoordForName("myEtaj"));
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, myEtaj, GetXCoordForName("myEtaj"), GetYCoordForName("myEtaj"), 0);

                //apartament firma
                cb.SetFontAndSize(bf, GetHCoordForName("myAp"));
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, myAp, GetXCoordForName("myAp"), GetYCoordForName("myAp"), 0);

                //sector firma
                cb.SetFontAndSize(bf, GetHCoordForName("mySector"));
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, mySector, GetXCoordForName("mySector"), GetYCoordForName("mySector"), 0);

                //cod postal firma
                cb.SetFontAndSize(bf, GetHCoordForName("myCodPostal"));
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, myCodPostal, GetXCoordForName("myCodPostal"), GetYCoordForName("myCodPostal"), 0);

                //localitatea firma
                cb.SetFontAndSize(bf, GetHCoordForName("myLoc"));
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, myLoc, GetXCoordForName("myLoc"), GetYCoordForName("myLoc"), 0);

                //judet firma
                cb.SetFontAndSize(bf, GetHCoordForName("myJudet"));
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, myJudet, GetXCoordForName("myJudet"), GetYCoordForName("myJudet"), 0);

                //av_nume_prenume
                cb.SetFontAndSize(bf, GetHCoordForName("av_nume_prenume"));
                // The av_ positions repeat the recipient, the type of shipment, the amounts and
                // the company data at a second place on the bulletin, read from the same Nc
                // arrays.
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, nume + " " + prenume, GetXCoordForName("av_nume_prenume"), GetYCoordForName("av_nume_prenume"), 0);

                //av_tel
                cb.SetFontAndSize(bf, GetHCoordForName("av_tel"));
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, tel, GetXCoordForName("av_tel"), GetYCoordForName("av_tel"), 0);

                //av_strada
                cb.SetFontAndSize(bf, GetHCoordForName("av_strada"));
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, strada, GetXCoordForName("av_strada"), GetYCoordForName("av_strada"), 0);

                //av_numar
                cb.SetFontAndSize(bf, GetHCoordForName("av_numar"));
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, numar, GetXCoordForName("av_numar"), GetYCoordForName("av_numar"), 0);

                //av_bloc
                cb.SetFontAndSize(bf, GetHCoordForName("av_bloc"));
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, bloc, GetXCoordForName("av_bloc"), GetYCoordForName("av_bloc"), 0);

                //av_scara
                cb.SetFontAndSize(bf, GetHCoordForName("av_scara"));
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, scara, GetXCoordForName("av_scara"), GetYCoordForName("av_scara"), 0);

                //av_etaj
                cb.SetFontAndSize(bf, GetHCoordForName("av_etaj"));
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, etaj, GetXCoordForName("av_etaj"), GetYCoordForName("av_etaj"), 0);

                //av_apartament
                cb.SetFontAndSize(bf, GetHCoordForName("av_apartament"));
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, apartament, GetXCoordForName("av_apartament"), GetYCoordForName("av_apartament"), 0);

                //av_felultrimiterii
                cb.SetFontAndSize(bf, GetHCoordForName("av_felultrimiterii"));
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, felulTrimiterii, GetXCoordForName("av_felultrimiterii"), GetYCoordForName("av_felultrimiterii"), 0);

                //numar comanda (dreapta + stanga)
                cb.SetFontAndSize(bf, GetHCoordForName("nc"));
                // nc and na are drawn as given, with no formatting.
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, nc, GetXCoordForName("nc"), GetYCoordForName("nc"), 0);

                cb.SetFontAndSize(bf, GetHCoordForName("na"));
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, na, GetXCoordForName("na"), GetYCoordForName("na"), 0);

                //taxa postala, daca este activa optiunea de printare a ei pe documentele postale
                if (pu.ScrieSumaInActe)
                {
                    // The fee is printed only when pu.ScrieSumaInActe is set; otherwise its
                    // position is left blank.
                    cb.SetFontAndSize(bf, GetHCoordForName("taxepostale"));
                    cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, vfu.ZeroFormatNumber(Math.Round(taxe_postale, 2).ToString(), 2), GetXCoordForName("taxepostale"), GetYCoordForName("taxepostale"), 0);
                }
                
                // A weight of zero or less is never printed, even when the option is on.
                if (pu.ScrieGreutateaInActe && greutate > 0)
                {
                    //av_greutatea
                    cb.SetFontAndSize(bf, GetHCoordForName("av_greutatea"));
                    // Rounded to three decimals: 1.2345 becomes 1.234 under round-half-to-even.
                    cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, vfu.ZeroFormatNumber(Math.Round(greutate, 3).ToString(), 3), GetXCoordForName("av_greutatea"), GetYCoordForName("av_greutatea"), 0);

                    //greutate - Buletin expediere
                    cb.SetFontAndSize(bf, GetHCoordForName("greutatea"));
                    cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, vfu.ZeroFormatNumber(Math.Round(greutate, 3).ToString(), 3), GetXCoordForName("greutatea"), GetYCoordForName("greutatea"), 0);
                }

                // The amounts in digits are repeated at the av_ positions, but not in words.
                cb.SetFontAndSize(bf, GetHCoordForName("av_suma_val"));
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, vfu.ZeroFormatNumber(Math.Round(valoare, 2).ToString(), 2), GetXCoordForName("av_suma_val"), GetYCoordForName("av_suma_val"), 0);

                cb.SetFontAndSize(bf, GetHCoordForName("av_suma_ramb"));
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, vfu.ZeroFormatNumber(Math.Round(ramburs, 2).ToString(), 2), GetXCoordForName("av_suma_ramb"), GetYCoordForName("av_suma_ramb"), 0);

                //av_myName
                cb.SetFontAndSize(bf, GetHCoordForName("av_myName"));
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, myName, GetXCoordForName("av_myName"), GetYCoordForName("av_myName"), 0);

                //av_myStrada
                cb.SetFontAndSize(bf, GetHCoordForName("av_myStrada"));
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, myStrada, GetXCoordForName("av_myStrada"), GetYCoordForName("av_myStrada"), 0);

                //av_myNumar
                cb.SetFontAndSize(bf, GetHCoordForName("av_myNumar"));
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, myNumar, GetXCoordForName("av_myNumar"), GetYCoordForName("av_myNumar"), 0);

                //av_myCodPostal
                cb.SetFontAndSize(bf, GetHCoordForName("av_myCodPostal"));
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, myCodPostal, GetXCoordForName("av_myCodPostal"), GetYCoordForName("av_myCodPostal"), 0);

                //av_myLoc
                cb.SetFontAndSize(bf, GetHCoordForName("av_myLoc"));
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, myLoc, GetXCoordForName("av_myLoc"), GetYCoordForName("av_myLoc"), 0);

                //completam mandatul postal fata   =====================================================================================================

                //myName
                cb.SetFontAndSize(bf, GetHCoordForName_F("myName"));
                // From here on, the _F getters are used, so each position comes from
                // mandat_postal_fata.conf plus the dist_mandat offsets.
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, myName, GetXCoordForName_F("myName"), GetYCoordForName_F("myName"), 0);

                cb.SetFontAndSize(bf, GetHCoordForName_F("myReg_myJ"));
                // Joins myReg and myJ with a space, which hold the REGCOM and CIF columns.
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, myReg + " " + myJ, GetXCoordForName_F("myReg_myJ"), GetYCoordForName_F("myReg_myJ"), 0);

                //myStrada
                cb.SetFontAndSize(bf, GetHCoordForName_F("myStrada"));
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, myStrada, GetXCoordForName_F("myStrada"), GetYCoordForName_F("myStrada"), 0);

                //myNumar
                cb.SetFontAndSize(bf, GetHCoordForName_F("myNumar"));
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, myNumar, GetXCoordForName_F("myNumar"), GetYCoordForName_F("myNumar"), 0);

                //myCodPostal
                cb.SetFontAndSize(bf, GetHCoordForName_F("myCodPostal"));
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, myCodPostal, GetXCoordForName_F("myCodPostal"), GetYCoordForName_F("myCodPostal"), 0);

                //myLoc
                cb.SetFontAndSize(bf, GetHCoordForName_F("myLoc"));
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, myLoc, GetXCoordForName_F("myLoc"), GetYCoordForName_F("myLoc"), 0);

                //myIban
                cb.SetFontAndSize(bf, GetHCoordForName_F("myIban"));
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, myIban, GetXCoordForName_F("myIban"), GetYCoordForName_F("myIban"), 0);

                //myBank
                cb.SetFontAndSize(bf, GetHCoordForName_F("myBank"));
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, myBank, GetXCoordForName_F("myBank"), GetYCoordForName_F("myBank"), 0);

                //myBankLoc
                cb.SetFontAndSize(bf, GetHCoordForName_F("myBankLoc"));
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, myBankLoc, GetXCoordForName_F("myBankLoc"), GetYCoordForName_F("myBankLoc"), 0);

                //nume_prenume
                cb.SetFontAndSize(bf, GetHCoordForName_F("nume_prenume"));
                // The middle section gets the recipient's full name and town; the left section
                // below gets them as separate fields.
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, nume + " " + prenume, GetXCoordForName_F("nume_prenume"), GetYCoordForName_F("nume_prenume"), 0);

                //localitate_mij
                cb.SetFontAndSize(bf, GetHCoordForName_F("localitate_mij"));
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, localitate, GetXCoordForName_F("localitate_mij"), GetYCoordForName_F("localitate_mij"), 0);

                //nc_dr
                cb.SetFontAndSize(bf, GetHCoordForName_F("nc_dr"));
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, nc, GetXCoordForName_F("nc_dr"), GetYCoordForName_F("nc_dr"), 0);

                //completam mandatul postal partea stanga   ===============================================================================================================
                cb.SetFontAndSize(bf, GetHCoordForName_F("nume"));
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, nume, GetXCoordForName_F("nume"), GetYCoordForName_F("nume"), 0);

                cb.SetFontAndSize(bf, GetHCoordForName_F("prenume"));
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, prenume, GetXCoordForName_F("prenume"), GetYCoordForName_F("prenume"), 0);

                cb.SetFontAndSize(bf, GetHCoordForName_F("strada"));
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, strada, GetXCoordForName_F("strada"), GetYCoordForName_F("strada"), 0);

                cb.SetFontAndSize(bf, GetHCoordForName_F("numar"));
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, numar, GetXCoordForName_F("numar"), GetYCoordForName_F("numar"), 0);

                cb.SetFontAndSize(bf, GetHCoordForName_F("codppostal"));
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, codppostal, GetXCoordForName_F("codppostal"), GetYCoordForName_F("codppostal"), 0);

                cb.SetFontAndSize(bf, GetHCoordForName_F("localitate_st"));
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, localitate, GetXCoordForName_F("localitate_st"), GetYCoordForName_F("localitate_st"), 0);

                cb.SetFontAndSize(bf, GetHCoordForName_F("BL_SC_ET_AP"));
                // The labels are always printed: with all four values empty the text is "BL. SC.
                // ET. AP.".
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "BL." + bloc + " SC." + scara + " ET." + etaj + " AP." + apartament, GetXCoordForName_F("BL_SC_ET_AP"), GetYCoordForName_F("BL_SC_ET_AP"), 0);

                cb.SetFontAndSize(bf, GetHCoordForName_F("tel"));
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, tel, GetXCoordForName_F("tel"), GetYCoordForName_F("tel"), 0);

                cb.SetFontAndSize(bf, GetHCoordForName_F("nc_st"));
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, nc, GetXCoordForName_F("nc_st"), GetYCoordForName_F("nc_st"), 0);


                //sumele
                cb.SetFontAndSize(bf, GetHCoordForName_F("suma_mijloc"));
                // The refund amount is framed by "=" signs, for example "=" + formatted amount +
                // "=", and printed at two positions.
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "=" + vfu.ZeroFormatNumber(Math.Round(ramburs, 2).ToString(), 2) + "=", GetXCoordForName_F("suma_mijloc"), GetYCoordForName_F("suma_mijloc"), 0);

                cb.SetFontAndSize(bf, GetHCoordForName_F("suma_stinga"));
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "=" + vfu.ZeroFormatNumber(Math.Round(ramburs, 2).ToString(), 2) + "=", GetXCoordForName_F("suma_stinga"), GetYCoordForName_F("suma_stinga"), 0);

                cb.SetFontAndSize(bf, GetHCoordForName_F("sumatext1"));
                // The second line, SumaL2, is drawn even when empty, so the call order stays the
                // same for short amounts.
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, SumaL1, GetXCoordForName_F("sumatext1"), GetYCoordForName_F("sumatext1"), 0);

                cb.SetFontAndSize(bf, GetHCoordForName_F("sumatext2"));
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, SumaL2, GetXCoordForName_F("sumatext2"), GetYCoordForName_F("sumatext2"), 0);

                //Facem o pagina noua
                cb.EndText();
                // The text block must be closed before the page changes and before the back images
                // are added.
                document.NewPage();

                //completam spatele

                //sablon buletin de expediere spate
                if (pu.img_buletin)
                {
                    // The back of the bulletin gets only its template image, placed with the
                    // dist_bulsp offsets; no text is drawn on it.
                    if (File.Exists(vfu.root_path + "/be_spate.jpg"))
                    {
                        iTextSharp.text.Image img3 = iTextSharp.text.Image.GetInstance(vfu.root_path + "/be_spate.jpg");
                        img3.SetAbsolutePosition(pu.dist_bulsp_st, pu.dist_bulsp_jos);
                        img3.ScaleToFit(470f, 580f);
                        cb.AddImage(img3);
                    }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show("Nu am gasit fisierul: " + vfu.root_path + "/be_spate.jpg", "Eroare", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                    }
                }

                if (pu.img_mandat)
                {
                    //sablon mandat postal spate
                    if (File.Exists(vfu.root_path + "/mp_spate.jpg"))
                    {
                        // The back template of the money order uses the dist_mandatsp offsets, the
                        // same ones the _S getters add before mirroring.
                        iTextSharp.text.Image img4 = iTextSharp.text.Image.GetInstance(vfu.root_path + "/mp_spate.jpg");
                        img4.SetAbsolutePosition(pu.dist_mandatsp_st, pu.dist_mandatsp_jos);
                        img4.ScaleToFit(790f, 250f);
                        cb.AddImage(img4);
                    }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show("Nu am gasit fisierul: " + vfu.root_path + "/mp_spate.jpg", "Eroare", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                    }

                }

                cb.BeginText();

                int rotation = 180; // rotatia cu 180 de grade, pentru a printa in pozitia corecta

                // Every back-page field uses the mirrored _S coordinates together with the 180
                // degree rotation, so the config values are measured as if the sheet were turned
                // around.
                cb.SetFontAndSize(bf, GetHCoordForName_S("nume_firma"));
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, myName, GetXCoordForName_S("nume_firma"), GetYCoordForName_S("nume_firma"), rotation);

                cb.SetFontAndSize(bf, GetHCoordForName_S("reg_com_j"));
                // The same myReg and myJ text as on the front, here at the "reg_com_j" position.
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, myReg + " " + myJ, GetXCoordForName_S("reg_com_j"), GetYCoordForName_S("reg_com_j"), rotation);

                cb.SetFontAndSize(bf, GetHCoordForName_S("strada"));
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, myStrada, GetXCoordForName_S("strada"), GetYCoordForName_S("strada"), rotation);

                cb.SetFontAndSize(bf, GetHCoordForName_S("numar"));
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, myNumar, GetXCoordForName_S("numar"), GetYCoordForName_S("numar"), rotation);

                cb.SetFontAndSize(bf, GetHCoordForName_S("iban"));
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, myIban, GetXCoordForName_S("iban"), GetYCoordForName_S("iban"), rotation);

                cb.SetFontAndSize(bf, GetHCoordForName_S("banca"));
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, myBank, GetXCoordForName_S("banca"), GetYCoordForName_S("banca"), rotation);

                cb.SetFontAndSize(bf, GetHCoordForName_S("loc_banca_1"));
                // myBankLoc is drawn twice, at "loc_banca_1" and "loc_banca_2".
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, myBankLoc, GetXCoordForName_S("loc_banca_1"), GetYCoordForName_S("loc_banca_1"), rotation);

                cb.SetFontAndSize(bf, GetHCoordForName_S("loc_banca_2"));
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, myBankLoc, GetXCoordForName_S("loc_banca_2"), GetYCoordForName_S("loc_banca_2"), rotation);

                // Closing the document writes the PDF to the file opened by GetInstance.
                cb.EndText();
                document.Close();
                
                // A non-empty return means the file was written; the caller tells failure apart by
                // the empty string.
                return filename;
            }
            catch (Exception exc)
            {
                // The log line holds the target file name, once known, and the full exception
                // text.
                mylog.LogMessage("PrintBulExp: [" + errLogMsg + "]" + exc.ToString());
            }
            // Reached only after an exception; no path is returned then.
            return "";
        }
	}
}
