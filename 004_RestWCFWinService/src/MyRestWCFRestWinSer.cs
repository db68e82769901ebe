/*
 * Runs as a Windows service that hosts the REST WCF endpoint from RestWCFServiceLibrary and, on a
 * timer, exports stock, fiscal receipt and invoice data from a Firebird database as CSV files
 * uploaded over FTP. The constructor does all setup: it loads connection settings, opens the one
 * FbConnection, hands it and a VFUtils helper to static fields of RestWCFServiceLibrary, reads the
 * sync settings and starts the timer only if its checks pass. Each timer tick runs GoSyncNow, then
 * AbonamentValabil, which downloads rights and calls CheckRemoteFolders, then ExportNow. OnStart
 * opens the WCF host, and OnStop closes the database connection and then the host. Log writes
 * every message to an hourly file beside the executable.
 */
using System;
using System.Configuration.Install;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.ServiceProcess;
using System.Timers;
using System.Text;
using RestWCFServiceLibrary;

using FirebirdSql.Data.FirebirdClient;
using System.Data;


namespace RestWCFWinService
{
    public partial class MyRestWCFRestWinSer : ServiceBase
    {
        
        /// <summary>
        /// Created and opened in OnStart, then closed and set back to null in OnStop; it stays null
        /// until the service is started.
        /// </summary>
        private ServiceHost oServiceHost;
        /// <summary>
        /// Connection defaults used by ConnectToDbServer. In default mode LoadConfigFile overwrites
        /// the server and database. Otherwise it overwrites any of the four that has an FBS=, FBD=,
        /// FBU= or FBP= line in the config file.
        /// </summary>
        public string FirebirdServer = "localhost";
        public string FirebirdDb = "VF.FDB";
        public string FirebirdUser = "SYSDBA";
        public string FirebirdPasword = "masterkey";

        /// <summary>
        /// Set to the server name on each connection attempt; nothing else in this class reads it.
        /// </summary>
        private string DbInfo = "";
        /// <summary>
        /// Folder of the executing assembly. Log and every config and sync path are built from it,
        /// so the constructor sets it before its first Log call.
        /// </summary>
        private string rootfolder = "";
        /// <summary>
        /// Remote FTP folder names of the form C.&lt;user&gt; and C.&lt;user&gt;/PL.&lt;code&gt;,
        /// filled in by CheckRemoteFolders. While FolderPl is empty, ExportNow returns without
        /// exporting anything.
        /// </summary>
        private string FolderCient = "";
        private string FolderPl = "";

        /// <summary>
        /// The single Firebird connection, opened in ConnectToDbServer. Its reference is also
        /// stored in a static field of RestWCFServiceLibrary, so the exporter and the WCF service
        /// work on the same connection object.
        /// </summary>
        private FbConnection vfdbcon;
        /// <summary>
        /// Its Elapsed event runs GoSyncNow. It is started only when the constructor's checks pass,
        /// and GoSyncNow stops and restarts it around each run.
        /// </summary>
        private static System.Timers.Timer syncTimer;
        /// <summary>
        /// Module rights taken from the downloaded rights text. AbonamentValabil only ever sets
        /// them to true, so once granted they stay on for the life of the process. ExportNow needs
        /// each one together with the matching setting.
        /// </summary>
        private bool CanSyncProduse = false;
        private bool CanSyncVanzari = false;

        public MyRestWCFRestWinSer()
        {
            // Sets ServiceName through the designer part; it runs first, so the service is named
            // even if the setup below fails.
            InitializeComponent();

            // Paths are built from the assembly's folder rather than the current directory, so
            // logs, config and sync files sit beside the executable.
            rootfolder = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            if (!Directory.Exists(rootfolder + "/log"))
            {
                Directory.CreateDirectory(rootfolder + "/log");
            }
            // The config folder is created so the settings files have a known place. A missing
            // file inside it is handled by UseDefaultSettings and LoadConfigFile.
            if (!Directory.Exists(rootfolder + "/config"))
            {
                Directory.CreateDirectory(rootfolder + "/config");
            }


            
            // A separator line marks each process start in the hourly log.
            Log("========================================");
            Log("Process started in: " + rootfolder);



            // Any exception during setup is logged and swallowed, so the service object is still
            // built. In that case the timer may never start, and the static fields assigned below
            // may be left unset.
            try
            {
                // Settings must be loaded before connecting, because ConnectToDbServer builds its
                // connection string from the Firebird fields.
                LoadConfigFile();
                ConnectToDbServer();


                // Publishes the connection and a VFUtils built on it to static fields; this is how
                // the WCF service gets database access. Every vfu call below and in ExportNow
                // depends on this step.
                RestWCFServiceLibrary.RestWCFServiceLibrary.vfdbcon = vfdbcon;
                RestWCFServiceLibrary.RestWCFServiceLibrary.vfu = new ObneTra.VFUtils(vfdbcon);
                RestWCFServiceLibrary.RestWCFServiceLibrary.vfu.root_path = rootfolder;

                // The CodPl setting becomes the location code. AbonamentValabil matches it against
                // the server's list, and CheckRemoteFolders uses it to name the remote PL folder.
                RestWCFServiceLibrary.RestWCFServiceLibrary.api_sync_pl = RestWCFServiceLibrary.RestWCFServiceLibrary.vfu.GetSettingsForItem("CodPl");
                RestWCFServiceLibrary.RestWCFServiceLibrary.vfu.CheckRegistered();
                // The user code, the interval in minutes and the stoc and vanzari module switches
                // are read through vfu. ExportNow requires api_sync_produse or api_sync_vanzari
                // together with the matching right.
                RestWCFServiceLibrary.RestWCFServiceLibrary.api_sync_user = RestWCFServiceLibrary.RestWCFServiceLibrary.vfu.API_get_usercode();
                RestWCFServiceLibrary.RestWCFServiceLibrary.api_sync_min = RestWCFServiceLibrary.RestWCFServiceLibrary.vfu.API_get_sync_interval();
                RestWCFServiceLibrary.RestWCFServiceLibrary.api_sync_produse = RestWCFServiceLibrary.RestWCFServiceLibrary.vfu.API_get_sync_modules("stoc");
                RestWCFServiceLibrary.RestWCFServiceLibrary.api_sync_vanzari = RestWCFServiceLibrary.RestWCFServiceLibrary.vfu.API_get_sync_modules("vanzari");
                RestWCFServiceLibrary.RestWCFServiceLibrary.model_button = RestWCFServiceLibrary.RestWCFServiceLibrary.vfu.SET_BUTON_MODEL();
                RestWCFServiceLibrary.RestWCFServiceLibrary.vfu.SET_ResetZilnicComenzi();

                // The Elapsed handler is attached before Interval is set. Interval is in
                // milliseconds, so a setting of 5 minutes gives 5 * 60 * 1000 = 300000.
                syncTimer = new System.Timers.Timer();
                syncTimer.Elapsed += new ElapsedEventHandler(GoSyncNow);
                syncTimer.Interval = RestWCFServiceLibrary.RestWCFServiceLibrary.api_sync_min * 60 * 1000;

                bool CanStartSync = true;
                // The gates are checked in order: an interval under one minute, then a user code
                // shorter than five characters, then a failed subscription check. Each gate logs
                // its reason and leaves the timer stopped. When one of the first two fails,
                // AbonamentValabil is never called, so the module flags stay false.
                if (RestWCFServiceLibrary.RestWCFServiceLibrary.api_sync_min < 1)
                {
                    CanStartSync = false;
                    Log("AutoSync API start OFF: timer.min < 1 ("+ RestWCFServiceLibrary.RestWCFServiceLibrary.api_sync_min + ")");
                }
                else if (RestWCFServiceLibrary.RestWCFServiceLibrary.api_sync_user.Length < 5)
                {
                    CanStartSync = false;
                    Log("AutoSync API start OFF: username.lenght < 5 ('" + RestWCFServiceLibrary.RestWCFServiceLibrary.api_sync_user+"')");
                }
                else
                {
                    // This call is reached only when the first two gates pass. Besides the expiry
                    // result, it sets the module flags and, through CheckRemoteFolders, FolderPl,
                    // which ExportNow relies on.
                    if (!AbonamentValabil())
                    {
                        CanStartSync = false;
                        Log("AutoSync API start OFF: abonament expirat!");
                    }
                }
                if (CanStartSync)
                {
                    // Only this line and GoSyncNow start the timer, so if a gate fails, no export
                    // runs until the process restarts.
                    syncTimer.Start();
                    Log("AutoSync API: " + RestWCFServiceLibrary.RestWCFServiceLibrary.api_sync_min+" min");
                }

                // These lines are written whether or not automatic sync was enabled.
                Log("Customer Code: " + RestWCFServiceLibrary.RestWCFServiceLibrary.api_sync_user);
                Log("Cod PL: " + RestWCFServiceLibrary.RestWCFServiceLibrary.api_sync_pl);
                Log("READY. Wait for order...");
            }
            catch (Exception exc)
            {
                // ToString includes the exception type, message and stack trace.
                Log("Init error! " + exc.ToString());
            }
        }/// contructor



        /// <summary>
        /// Decides whether sync may run. The result starts as true and turns false on a short user
        /// code, an expiry date in the past, a location code shorter than three characters, or any
        /// error in the rights download or parsing. An error in the location check is only logged.
        /// It runs at startup and again on every timer tick, so both downloads and the remote
        /// folder check repeat each time.
        /// </summary>
        private bool AbonamentValabil()
        {
            bool CanStartSync = true;
            try
            {
                // Codes under five characters return false without any network call. The
                // constructor already filters these, but GoSyncNow calls this method directly.
                if (RestWCFServiceLibrary.RestWCFServiceLibrary.api_sync_user.Length >= 5)
                {
                    // The default expiry is the time read before the download. If the response has
                    // no usable marker, the expiry stays at that moment, and the later
                    // DateTime.Now comparison normally treats it as expired.
                    DateTime dtDataExpirare = DateTime.Now;


                    WebClient WC = new WebClient();
                    string reguri = RestWCFServiceLibrary.RestWCFServiceLibrary.vfu.ApiWebServerLive + "/GetRights?cod_client=" + RestWCFServiceLibrary.RestWCFServiceLibrary.api_sync_user;

                    // The sync folder is created if needed, and old copies of both response files
                    // are deleted, so what is read below can only come from this run's downloads.
                    if (!Directory.Exists(rootfolder + "/sync"))
                    {
                        Directory.CreateDirectory(rootfolder + "/sync");
                    }
                    if (File.Exists(rootfolder + "/sync/userrights.txt"))
                    {
                        File.Delete(rootfolder + "/sync/userrights.txt");
                    }
                    if (File.Exists(rootfolder + "/sync/gestiuni.txt"))
                    {
                        File.Delete(rootfolder + "/sync/gestiuni.txt");
                    }

                    // A failed request throws into the outer catch, which returns false.
                    WC.DownloadFile(reguri, rootfolder + "/sync/userrights.txt");
                    String sReturn = "";
                    Int32 iNrNods;


                    // All lines are joined with no separator before the markers are searched.
                    if (File.Exists(rootfolder + "/sync/userrights.txt"))
                    {
                        System.IO.StreamReader vfile;
                        string lines;
                        vfile = File.OpenText(rootfolder + "/sync/userrights.txt");
                        while ((lines = vfile.ReadLine()) != null)
                        {
                            sReturn += lines;
                        }
                        vfile.Close();
                        vfile.Dispose();
                    }



                    // The expiry is taken from the text before the first occurrence of "module".
                    // If "module" is not found, or is found at index 0, both the date parsing and
                    // the rights parsing are skipped.
                    iNrNods = sReturn.IndexOf(@"module");
                    if (iNrNods > 0)
                    {
                        String sValidTo = sReturn.Substring(0, iNrNods);
                        // After only the digits are kept, the first eight are read as year (4),
                        // month (2) and day (2). With fewer than eight digits, today's date is
                        // used. A month or day of 00, or an impossible date, makes the DateTime
                        // constructor throw, and the outer catch turns that into false.
                        sValidTo = RestWCFServiceLibrary.RestWCFServiceLibrary.vfu.LeaveJustNumbersNumber(sValidTo);

                        Int32 year = DateTime.Now.Year;
                        Int32 month = DateTime.Now.Month;
                        Int32 day = DateTime.Now.Day;
                        if (sValidTo.Length >= 8)
                        {
                            Int32.TryParse(sValidTo.Substring(0, 4), out year);
                            Int32.TryParse(sValidTo.Substring(4, 2), out month);
                            Int32.TryParse(sValidTo.Substring(6, 2), out day);
                        }
                        // The expiry is midnight at the start of the parsed day, so the comparison
                        // below already counts that day as expired once it has begun.
                        dtDataExpirare = new DateTime(year, month, day);


                        // Module markers are searched for anywhere in the joined text. The date
                        // part comes before them, so a position above 0 is enough.
                        if (sReturn.IndexOf(@"Andro.STOC") > 0)
                        { CanSyncProduse = true; }
                        if (sReturn.IndexOf(@"Andro.RAPV") > 0)
                        { CanSyncVanzari = true; }
                    }

                    // An expired subscription refuses sync, but the location check below still
                    // runs and can still set FolderPl.
                    if (dtDataExpirare < DateTime.Now)
                    {
                        CanStartSync = false;
                        Log("AutoSync API start DENIED: abonament expirat pentru user '" + RestWCFServiceLibrary.RestWCFServiceLibrary.api_sync_user+"' la"+ dtDataExpirare.ToString(RestWCFServiceLibrary.RestWCFServiceLibrary.vfu.clientdateformat));

                    }

                    try
                    {
                        // A location code of at least three characters is required; with a shorter
                        // one, sync is refused even if the subscription is valid.
                        if (RestWCFServiceLibrary.RestWCFServiceLibrary.api_sync_pl.Length >= 3)
                        {
                            WebClient WCG = new WebClient();
                            reguri = RestWCFServiceLibrary.RestWCFServiceLibrary.vfu.ApiWebServerLive + "/api/GetGestiuni?cod_client=" + RestWCFServiceLibrary.RestWCFServiceLibrary.api_sync_user;

                            WCG.DownloadFile(reguri, rootfolder + "/sync/gestiuni.txt");
                            sReturn = "";

                            if (File.Exists(rootfolder + "/sync/gestiuni.txt"))
                            {
                                System.IO.StreamReader vfile;
                                string lines;
                                vfile = File.OpenText(rootfolder + "/sync/gestiuni.txt");
                                while ((lines = vfile.ReadLine()) != null)
                                {
                                    sReturn += lines;
                                }
                                vfile.Close();
                                vfile.Dispose();
                            }

                            // The response is split on the literal "},{" between JSON objects, and
                            // each piece is flattened by Json2String. A piece matches when the
                            // trimmed text after its first "nume:" equals the location code
                            // exactly. For example, flattened text ending in "nume: 001" matches
                            // the code 001.
                            String[] sReturns = System.Text.RegularExpressions.Regex.Split(sReturn, "},{");
                            bool CanCheckFolders = false;
                            foreach (String dg in sReturns)
                            {
                                String rets = RestWCFServiceLibrary.RestWCFServiceLibrary.vfu.Json2String(dg);
                                if (rets.Length > 10)
                                {
                                    if (rets.IndexOf(@"nume:") > 0)
                                    {
                                        if (rets.Substring(rets.IndexOf("nume:") + 5).Trim() == RestWCFServiceLibrary.RestWCFServiceLibrary.api_sync_pl)
                                        {
                                            CanCheckFolders = true;
                                        }
                                    }
                                }
                            }

                            // Only a match in the server list sets FolderPl, through
                            // CheckRemoteFolders. Without a match, FolderPl keeps its previous
                            // value, which is empty until a first match, and ExportNow stops
                            // early.
                            if (CanCheckFolders)
                            {
                                CheckRemoteFolders();
                            }
                        }
                        else
                        {
                            CanStartSync = false;
                            Log("Cod PL nesetat!");
                        }
                    }
                    catch (Exception exc)
                    {
                        // Errors in the location check are logged but do not change the result.
                        Log("Eroare verificare gestiuni: " + exc.ToString());
                    }
                }
                else
                {
                    CanStartSync = false;
                }

            }
            catch (Exception exc)
            {
                // Any other failure refuses sync, including a failed rights download or an invalid
                // parsed date.
                CanStartSync = false;
                Log("AbonamentValabil! " + exc.ToString());
            }
            return CanStartSync;
        }

        /// <summary>
        /// Writes a one-line index.php placeholder and makes sure the client and location folders
        /// exist on the FTP server. The placeholder is uploaded into each folder it creates.
        /// FolderCient and FolderPl are set before connecting, so ExportNow can go ahead even if
        /// the FTP step fails; that failure is only logged.
        /// </summary>
        private void CheckRemoteFolders()
        {
            try
            {
                if (File.Exists(rootfolder + "/sync/index.php"))
                {
                    File.Delete(rootfolder + "/sync/index.php");
                }
                // The old placeholder is deleted first because AppendText would otherwise add to
                // the old content.
                System.IO.StreamWriter LogFile = File.AppendText(rootfolder + "/sync/index.php");
                LogFile.WriteLine("403-forbidden");
                LogFile.Close();
                LogFile.Dispose();


                // For example, user ABCDE and code 001 give C.ABCDE and C.ABCDE/PL.001; neither
                // path has a leading slash.
                FolderCient = "C." + RestWCFServiceLibrary.RestWCFServiceLibrary.api_sync_user;
                FolderPl = FolderCient + "/PL." + RestWCFServiceLibrary.RestWCFServiceLibrary.api_sync_pl;

                // The server, user and password come from vfu. The using block disposes the client
                // when it ends.
                using (var ftp = new FluentFTP.FtpClient(RestWCFServiceLibrary.RestWCFServiceLibrary.vfu.sync_ftp_server, RestWCFServiceLibrary.RestWCFServiceLibrary.vfu.sync_ftp_user, RestWCFServiceLibrary.RestWCFServiceLibrary.vfu.sync_ftp_pass))
                {
                    ftp.Connect();
                    // The client folder is created before the PL folder inside it. The upload uses
                    // Skip, so an existing index.php is left alone, and the true argument creates
                    // missing remote folders.
                    if (!ftp.DirectoryExists(FolderCient))
                    {
                        ftp.CreateDirectory(FolderCient);
                        ftp.UploadFile(rootfolder + "/sync/index.php", FolderCient + "/index.php", FluentFTP.FtpRemoteExists.Skip, true, FluentFTP.FtpVerify.Retry, null);
                        Log("Create remote client forder");
                    }
                    if (!ftp.DirectoryExists(FolderPl))
                    {
                        ftp.CreateDirectory(FolderPl);
                        ftp.UploadFile(rootfolder + "/sync/index.php", FolderPl + "/index.php", FluentFTP.FtpRemoteExists.Skip, true, FluentFTP.FtpVerify.Retry, null);
                        Log("Create remote PL forder");
                    }


                }
                // This line is logged only when no FTP step threw.
                Log("Remote check..OK");
            }
            catch (Exception exc)
            {
                Log("CheckRemoteFolders-" + exc.ToString());
            }
        }


        /// <summary>
        /// Timer handler. The timer is stopped first so a long run cannot overlap the next tick;
        /// the next interval is then counted from the end of this run.
        /// </summary>
        private void GoSyncNow(Object source, ElapsedEventArgs e)
        {
            syncTimer.Stop();

            try
            {
                // Recreated in case it was removed while the service ran, since AbonamentValabil
                // and ExportNow write into it.
                if (!Directory.Exists(rootfolder + "/sync"))
                {
                    Directory.CreateDirectory(rootfolder + "/sync");
                }

                // The subscription is checked again on every tick. This re-downloads the rights,
                // can turn module flags on, and reruns the remote folder check before any export.
                if (!AbonamentValabil())
                {Log("AutoSync API STOP!: abonament expirat!");}
                else
                    ExportNow();
                
                Log("Sync check!");
            }
            catch (Exception exc)
            {
                Log("Sync error! "  + exc.ToString());
            }

            // Restarted after the try/catch, so the schedule continues after a failed run. It also
            // restarts after an expired subscription, so the check repeats every interval.
            syncTimer.Start();
        }

        /// <summary>
        /// The stock, receipt and invoice exports that GoSyncNow runs once the subscription check passes.
        /// </summary>
        private void ExportNow()
                {
                    // Every remote path is built from FolderPl, which stays empty until the
                    // location code is found on the server.
                    if (FolderPl == "")
                    {
                        Log("AutoSync API STOP!: Cod PL negasit pe server!");
                        return;
                    }
                    // Per-run caps: at most 1000 stock movements, 500 receipts and 500 invoices
                    // are read on each tick. Rows beyond the cap wait for a later run, because
                    // each section's watermark only moves to the last row it read.
                    int QryRecordLimitP = 1000;
                    int QryRecordLimitV = 500;
                    int QryRecordLimitF = 500;

                    // Uploaded batches whose start time DT1 is older than LastClearTime (now minus
                    // 730 days) are deleted from the FTP server and given status 2.
                    int RemoteKeepDays = 730;




                    DateTime LastClearTime = DateTime.Now.AddDays(0 - RemoteKeepDays);


                    #region syncSTOC
                    // Needs both the stoc setting and the STOC right. Each section follows the
                    // same pattern. It rebuilds a CSV from rows newer than a stored watermark and
                    // stores the new watermark. If any row was written, it registers a numbered
                    // batch in DOCS_PL, uploads a numbered copy, prunes old batches and uploads a
                    // counter file.
                    if (RestWCFServiceLibrary.RestWCFServiceLibrary.api_sync_produse && CanSyncProduse)
                    {
                        try
                        {
                            // Set only when a movement row has a product id. A run with none
                            // writes only the header, and that file is then deleted.
                            bool CreateFile = false;
                            if (File.Exists(rootfolder + "/sync/stoc.csv"))
                            {
                                File.Delete(rootfolder + "/sync/stoc.csv");
                            }

                            // The old file was deleted, so AppendText starts a new one. The header
                            // names the 15 columns of every line written below.
                            System.IO.StreamWriter xLogFile = File.AppendText(rootfolder + "/sync/stoc.csv");
                            string loglinecsv = "IDM,PROD_ID,BARCODE,NUME,CATEGORIE_ID,CATEGORIE_NUME,UM_NAME,STATUS,TVA_VAL,BRUT,VALINV,PRODTYPE,GESTIUNEID,GESTIUNE_NUME,STOC";
                            xLogFile.WriteLine(loglinecsv);


                            // If no row is read, LastSyncTime stays at now, and that value is
                            // stored as the new watermark.
                            DateTime LastSyncTime = DateTime.Now;
                            DateTime LastDbTime = RestWCFServiceLibrary.RestWCFServiceLibrary.vfu.API_get_LastSync("stoc");
                            FbCommand vfcom1 = vfdbcon.CreateCommand();
                            // Movements strictly after the watermark are read in DATA_ADD order,
                            // so after the loop LastSyncTime holds the newest timestamp read. A
                            // product with several movements in the window is written once per
                            // movement.
                            vfcom1.CommandText = "SELECT FIRST " + QryRecordLimitP + " PRODID,DATA_ADD FROM FISA_MAGAZIE WHERE DATA_ADD>'" + LastDbTime.ToString(RestWCFServiceLibrary.RestWCFServiceLibrary.vfu.dbextradateformat) + "' ORDER BY DATA_ADD";
                            FbDataReader vfdbres = vfcom1.ExecuteReader();
                            while (vfdbres.Read())
                            {

                                string IDProd = "";
                                if (!vfdbres.IsDBNull(0))
                                {
                                    IDProd = vfdbres.GetString(0);
                                    CreateFile = true;
                                }
                                // A null DATA_ADD falls back to the current time, which becomes
                                // the watermark if it is the last row.
                                DateTime DataAdd = DateTime.Now;
                                if (!vfdbres.IsDBNull(1))
                                {
                                    DataAdd = vfdbres.GetDateTime(1);
                                }
                                LastSyncTime = DataAdd;





                                FbCommand viprod = vfdbcon.CreateCommand();
                                // The product row is fetched with a parameter. Its values make up
                                // one line prefix shared by all the group lines below.
                                viprod.CommandText = "SELECT IDM,NUME,GRUP_PRODUS,VALOARE,PRODTYPE,BRUT,PRODIMG,UM,STATUS,TVA_ID FROM PRODUSE WHERE ID = @ID";
                                viprod.Parameters.AddWithValue("@ID", IDProd);
                                FbDataReader vidbres = viprod.ExecuteReader();
                                int IDM = 0;
                                string PROD_NAME = "";
                                string PROD_TYPE = "";
                                int CATEGORIE_ID = 0;
                                decimal PRET_VANZARE = 0;
                                decimal PRET_BRUT = 0;
                                string PROD_IMG = "";

                                int UM_ID = 0;
                                string PROD_STATUS = "";
                                int PROD_TVA_ID = 0;
                                while (vidbres.Read())
                                {
                                    string loglinecsv1 = "";

                                    if (!vidbres.IsDBNull(0)) { IDM = vidbres.GetInt32(0); }
                                    if (!vidbres.IsDBNull(1)) { PROD_NAME = vidbres.GetString(1); }
                                    // Commas in names are replaced with spaces because the stock
                                    // CSV has no quoting, and a comma would shift every later
                                    // column.
                                    PROD_NAME = PROD_NAME.Replace(",", " ");

                                    if (!vidbres.IsDBNull(2)) { CATEGORIE_ID = vidbres.GetInt32(2); }
                                    string NumeCategorie = RestWCFServiceLibrary.RestWCFServiceLibrary.vfu.GetNumeCategorie(CATEGORIE_ID);
                                    NumeCategorie = NumeCategorie.Replace(",", " ");
                                    if (!vidbres.IsDBNull(3)) { PRET_VANZARE = vidbres.GetDecimal(3); }
                                    if (!vidbres.IsDBNull(4)) { PROD_TYPE = vidbres.GetString(4); }

                                    // A blank product type is written as MARFA.
                                    if (PROD_TYPE.Trim() == "") { PROD_TYPE = "MARFA"; }

                                    if (!vidbres.IsDBNull(5)) { PRET_BRUT = vidbres.GetDecimal(5); }
                                    if (!vidbres.IsDBNull(6)) { PROD_IMG = vidbres.GetString(6); }
                                    if (!vidbres.IsDBNull(7)) { UM_ID = vidbres.GetInt32(7); }
                                    string UM_NAME = RestWCFServiceLibrary.RestWCFServiceLibrary.vfu.GetNumeScurtUM(UM_ID);
                                    if (!vidbres.IsDBNull(8)) { PROD_STATUS = vidbres.GetString(8); }
                                    if (!vidbres.IsDBNull(9)) { PROD_TVA_ID = vidbres.GetInt32(9); }

                                    decimal TvaVal = RestWCFServiceLibrary.RestWCFServiceLibrary.vfu.GetValueTva(PROD_TVA_ID);


                                    // The column order matches the header: the PRODIMG value fills
                                    // BARCODE, then come the product name, category, unit, status
                                    // and VAT value, then the BRUT column as BRUT, VALOARE as
                                    // VALINV, and the product type.
                                    loglinecsv1 = IDM + "," + IDProd + "," + PROD_IMG + "," + PROD_NAME + "," + CATEGORIE_ID + "," + NumeCategorie + "," + UM_NAME + "," + PROD_STATUS + "," + TvaVal + "," + PRET_BRUT + "," + PRET_VANZARE + "," + PROD_TYPE;

                                    FbCommand TmpPr = vfdbcon.CreateCommand();
                                    // One line is written per top-level product group (PARENT =
                                    // 0), so with three top-level groups each movement yields
                                    // three lines.
                                    string TmpPrStr = "SELECT ID, DENUMIRE,CODSYNC FROM GRUP_PRODUSE WHERE PARENT = 0";
                                    TmpPr.CommandText = TmpPrStr;
                                    FbDataReader TmpPrRdr = TmpPr.ExecuteReader();
                                    while (TmpPrRdr.Read())
                                    {
                                        int GestId = -1;
                                        if (!TmpPrRdr.IsDBNull(0)) { GestId = TmpPrRdr.GetInt32(0); }
                                        string GestName = "N/A";
                                        if (!TmpPrRdr.IsDBNull(1)) { GestName = TmpPrRdr.GetString(1); }
                                        int GestSyncID = 0;
                                        if (!TmpPrRdr.IsDBNull(2)) { GestSyncID = TmpPrRdr.GetInt32(2); }
                                        // Stock is looked up by group id. The line carries the
                                        // group's CODSYNC (0 when null) as GESTIUNEID, not the id
                                        // itself.
                                        decimal GestStoc = RestWCFServiceLibrary.RestWCFServiceLibrary.vfu.GetStocProdus(IDProd, GestId);

                                        string xloglinecsv = loglinecsv1 + "," + GestSyncID + "," + GestName + "," + GestStoc;
                                        xLogFile.WriteLine(xloglinecsv);
                                    }
                                    TmpPrRdr.Close();
                                    TmpPrRdr.Dispose();
                                    TmpPr.Dispose();
                                }
                                vidbres.Close();
                                vidbres.Dispose();
                                viprod.Dispose();
                            }
                            vfdbres.Close();
                            vfdbres.Dispose();
                            vfcom1.Dispose();
                            // The watermark is stored before the file is closed and uploaded, so
                            // rows read here are not read again on the next run, even if a later
                            // step in this block throws.
                            RestWCFServiceLibrary.RestWCFServiceLibrary.vfu.API_set_LastSync("stoc", LastSyncTime);
                            xLogFile.Close();
                            xLogFile.Dispose();




                            if (CreateFile)
                            {
                                int FactNr = 1;
                                DateTime LastDocTime = DateTime.Now;
                                FbCommand vfnrcom = vfdbcon.CreateCommand();
                                // The next batch number is the highest STOC DOCNR plus one, or 1
                                // when there is none; for example, a last DOCNR of 41 gives 42.
                                // The previous batch's DT2 becomes this batch's DT1, or now when
                                // there is no previous batch.
                                vfnrcom.CommandText = "SELECT FIRST 1 DOCNR,DT2 FROM DOCS_PL WHERE DOCTYPE='STOC' ORDER BY DOCNR DESC";
                                FbDataReader fbnrres = vfnrcom.ExecuteReader();
                                if (fbnrres.Read())
                                {
                                    int nr = -1;
                                    if (!fbnrres.IsDBNull(0)) { nr = fbnrres.GetInt32(0); }
                                    if (!fbnrres.IsDBNull(1)) { LastDocTime = fbnrres.GetDateTime(1); }
                                    FactNr = nr + 1;
                                }
                                fbnrres.Close();
                                fbnrres.Dispose();
                                vfnrcom.Dispose();


                                vfnrcom = vfdbcon.CreateCommand();
                                // The batch row is inserted with status 0 and returns its
                                // generated ID, so it can be marked 1 after the upload.
                                vfnrcom.CommandText = "INSERT INTO DOCS_PL(DOCNR,DOCTYPE,DTADD,DT1,DT2,DOCDET,STATUS) VALUES("+FactNr+",'STOC','"+DateTime.Now.ToString(RestWCFServiceLibrary.RestWCFServiceLibrary.vfu.dbextradateformat)+"','"+LastDocTime.ToString(RestWCFServiceLibrary.RestWCFServiceLibrary.vfu.dbextradateformat)+"','"+ LastSyncTime.ToString(RestWCFServiceLibrary.RestWCFServiceLibrary.vfu.dbextradateformat)+"','',0) RETURNING ID";
                                int MyNewId = (int)vfnrcom.ExecuteScalar();
                                vfnrcom.Dispose();

                                // File.Copy without overwrite throws if the target exists, so the
                                // target is deleted first. The numbered copy is what gets
                                // uploaded, and it stays in the sync folder.
                                if (File.Exists(rootfolder + "/sync/stoc_" + FactNr + ".csv"))
                                {
                                    File.Delete(rootfolder + "/sync/stoc_" + FactNr + ".csv");
                                }
                                File.Copy(rootfolder + "/sync/stoc.csv", rootfolder + "/sync/stoc_" + FactNr + ".csv");

                                using (var ftp = new FluentFTP.FtpClient(RestWCFServiceLibrary.RestWCFServiceLibrary.vfu.sync_ftp_server, RestWCFServiceLibrary.RestWCFServiceLibrary.vfu.sync_ftp_user, RestWCFServiceLibrary.RestWCFServiceLibrary.vfu.sync_ftp_pass))
                                {
                                    ftp.Connect();
                                    // Skip leaves an existing remote file of the same name
                                    // untouched; Retry uploads again if verification fails.
                                    ftp.UploadFile(rootfolder + "/sync/stoc_" + FactNr + ".csv", "/" + FolderPl + "/stoc_" + FactNr + ".csv", FluentFTP.FtpRemoteExists.Skip, true, FluentFTP.FtpVerify.Retry, null);
                                    vfnrcom = vfdbcon.CreateCommand();
                                    // Status 1 marks the batch as uploaded; only status 1 rows are
                                    // candidates for remote cleanup.
                                    vfnrcom.CommandText = "UPDATE DOCS_PL SET STATUS=1 WHERE ID="+MyNewId;
                                    vfnrcom.ExecuteNonQuery();
                                    vfnrcom.Dispose();

                                    int StartTransfer = 0;
                                    FbCommand vcom54 = vfdbcon.CreateCommand();
                                    // Old uploaded batches are walked in ID order. Each remote
                                    // file is deleted and its row set to status 2. StartTransfer
                                    // ends as the last deleted number plus one.
                                    vcom54.CommandText = "SELECT ID,DOCNR FROM DOCS_PL WHERE DOCTYPE='STOC' AND DT1<'" + LastClearTime.ToString(RestWCFServiceLibrary.RestWCFServiceLibrary.vfu.dbextradateformat) + "' AND STATUS=1 ORDER BY ID";
                                    FbDataReader vres154 = vcom54.ExecuteReader();
                                    while (vres154.Read())
                                    {
                                        int idx = -1;
                                        if (!vres154.IsDBNull(0)) { idx = vres154.GetInt32(0); }
                                        int numx = 0;
                                        if (!vres154.IsDBNull(1)) { numx = vres154.GetInt32(1); }
                                        ftp.DeleteFile("/" + FolderPl + "/stoc_" + numx + ".csv");
                                        StartTransfer = numx + 1;
                                        vfnrcom = vfdbcon.CreateCommand();
                                        vfnrcom.CommandText = "UPDATE DOCS_PL SET STATUS=2 WHERE ID=" + idx;
                                        vfnrcom.ExecuteNonQuery();
                                        vfnrcom.Dispose();
                                    }
                                    vres154.Close();
                                    vres154.Dispose();
                                    vcom54.Dispose();

                                    if (File.Exists(rootfolder + "/sync/stocCnt.txt"))
                                    {
                                        File.Delete(rootfolder + "/sync/stocCnt.txt");
                                    }
                                    System.IO.StreamWriter sxLogFile = File.AppendText(rootfolder + "/sync/stocCnt.txt");
                                    // When nothing was removed in this run, the range starts at 1.
                                    // For example, removing batches 1 to 3 right after creating
                                    // batch 42 gives FirstStoc:4 and LastStoc:42.
                                    if (StartTransfer == 0) { StartTransfer = 1; }
                                    sxLogFile.WriteLine("FirstStoc:" + StartTransfer);
                                    sxLogFile.WriteLine("LastStoc:" + FactNr);
                                    sxLogFile.Close();
                                    sxLogFile.Dispose();
                                    // Overwrite replaces the previous counter file, so the server
                                    // holds the range from the latest run.
                                    ftp.UploadFile(rootfolder + "/sync/stocCnt.txt", "/" + FolderPl + "/stocCnt.txt", FluentFTP.FtpRemoteExists.Overwrite, true, FluentFTP.FtpVerify.Retry, null);
                                }

                                // The log shows the old watermark and the new one.
                                Log("// STOC SYNC OK  " + LastDbTime.ToString(RestWCFServiceLibrary.RestWCFServiceLibrary.vfu.fullclientdateformat) + " - " + LastSyncTime.ToString(RestWCFServiceLibrary.RestWCFServiceLibrary.vfu.fullclientdateformat) + "//");
                            }
                            else
                            {
                                // With no product rows, the header-only file is removed and no
                                // batch number is used.
                                File.Delete(rootfolder + "/sync/stoc.csv");
                                
                            }
                        }
                        catch (Exception exc)
                        {
                            Log("Sync error (STOC) " + exc.ToString());
                        }
                    }
                    #endregion syncSTOC
                    #region syncVANZARI
                    // Receipts need the vanzari setting and the RAPV right; the invoice section
                    // below uses the same gate.
                    if (RestWCFServiceLibrary.RestWCFServiceLibrary.api_sync_vanzari && CanSyncVanzari)
                    {
                        try
                        {
                            
                            bool CreateFile = false;
                            // The default management comes from settings and is resolved once per
                            // run. In mono-management mode, each line looks up its product's own
                            // group instead and falls back to this default.
                            bool mono_gestiune = RestWCFServiceLibrary.RestWCFServiceLibrary.vfu.SET_MonoGestiune();
                            int CatDefault = RestWCFServiceLibrary.RestWCFServiceLibrary.vfu.SET_DEFAUL_GEST();
                            string CatNumeDefault = RestWCFServiceLibrary.RestWCFServiceLibrary.vfu.GetNumeCategorie(CatDefault);
                            int CatSyncIdDefault = RestWCFServiceLibrary.RestWCFServiceLibrary.vfu.GetGestCodSync(CatDefault);
                            if (File.Exists(rootfolder + "/sync/bf.csv"))
                            {
                                File.Delete(rootfolder + "/sync/bf.csv");
                            }

                            System.IO.StreamWriter xLogFile = File.AppendText(rootfolder + "/sync/bf.csv");

                            // The receipt and invoice files share this 23-column header. Text
                            // values in their lines are wrapped in single quotes, unlike in the
                            // stock file.
                            string loglinecsv = "LID,DOCTYPE,DOCSERIA,DOCNR,DOCDATA,IDM,PROD_ID,BARCODE,NUME,CATEGORIE_ID,CATEGORIE_NUME,UM_NAME,TVA_VAL,BRUT,VALINV,PRODTYPE,GESTIUNEID,GESTIUNE_NUME,CANT,POSNR,DISC_SUT,DISC_VAL,FARA_DISC";
                            xLogFile.WriteLine(loglinecsv);


                            DateTime LastDbTime = RestWCFServiceLibrary.RestWCFServiceLibrary.vfu.API_get_LastSync("bf");
                            DateTime LastSyncTime = DateTime.Now;
                            FbCommand vfcom1 = vfdbcon.CreateCommand();
                            // Receipts after the watermark are read in ID order, capped at 500.
                            // The watermark stored afterwards is the DATA_ADD of the last receipt
                            // in that order.
                            vfcom1.CommandText = "SELECT FIRST " + QryRecordLimitV + " ID,DATA_ADD,ANGAJAT_ID,POSNR FROM BON_FISCAL WHERE DATA_ADD>'" + LastDbTime.ToString(RestWCFServiceLibrary.RestWCFServiceLibrary.vfu.dbextradateformat) + "' ORDER BY ID";

                            FbDataReader vfdbres = vfcom1.ExecuteReader();
                            while (vfdbres.Read())
                            {
                                int BonId = 0;



                                if (!vfdbres.IsDBNull(0)) { BonId = vfdbres.GetInt32(0); CreateFile = true; }
                                DateTime DataAdd = DateTime.Now;
                                if (!vfdbres.IsDBNull(1)) { DataAdd = vfdbres.GetDateTime(1); }
                                LastSyncTime = DataAdd;
                                if (!vfdbres.IsDBNull(2)) { int AngajatId = vfdbres.GetInt32(2); }
                                int POSNR = 0;
                                if (!vfdbres.IsDBNull(3)) { POSNR = vfdbres.GetInt32(3); }



                                FbCommand versprod = vfdbcon.CreateCommand();
                                // Reads every line of the current receipt; each becomes one CSV
                                // line.
                                versprod.CommandText = "SELECT PRODID, CANT,PRODUS,VALOARE_CU_TVA,VALOARE_DISCOUNT,DISCOUNT,TVA_ID,ID FROM BON_FISCAL_PROD WHERE BON_ID='" + BonId + @"'";
                                FbDataReader verspdbres = versprod.ExecuteReader();
                                while (verspdbres.Read())
                                {

                                    string csvline = "";


                                    string PRODID = "";
                                    if (!verspdbres.IsDBNull(0)) { PRODID = verspdbres.GetString(0); }
                                    decimal CANT = 0;
                                    if (!verspdbres.IsDBNull(1)) { CANT = verspdbres.GetDecimal(1); }

                                    string NUME = "";
                                    if (!verspdbres.IsDBNull(2)) { NUME = verspdbres.GetString(2); }

                                    decimal VALOARE_CU_TVA = 0;
                                    if (!verspdbres.IsDBNull(3)) { VALOARE_CU_TVA = verspdbres.GetDecimal(3); }
                                    decimal VALOARE_DISCOUNT = 0;
                                    if (!verspdbres.IsDBNull(4)) { VALOARE_DISCOUNT = verspdbres.GetDecimal(4); }
                                    decimal DISCOUNT = 0;
                                    if (!verspdbres.IsDBNull(5)) { DISCOUNT = verspdbres.GetDecimal(5); }

                                    // The pre-discount price is summed before rounding. With
                                    // VALOARE_CU_TVA 9.995 and a discount of 0.50, FINAL_PRICE is
                                    // 10.495 and rounds to 10.50, while VALOARE_CU_TVA itself
                                    // rounds to 10.00. A quantity of 1.2345 rounds to 1.235.
                                    decimal FINAL_PRICE = VALOARE_CU_TVA + VALOARE_DISCOUNT;
                                    CANT = Math.Round(CANT, 3,MidpointRounding.AwayFromZero);
                                    VALOARE_CU_TVA = Math.Round(VALOARE_CU_TVA, 2, MidpointRounding.AwayFromZero);
                                    FINAL_PRICE = Math.Round(FINAL_PRICE, 2, MidpointRounding.AwayFromZero);
                                    decimal boldprice = Math.Round(VALOARE_CU_TVA * CANT, 2, MidpointRounding.AwayFromZero);

                                    // Category, barcode, type and unit are looked up by product id
                                    // for each line, not read from the receipt row.
                                    int CatProdusId = RestWCFServiceLibrary.RestWCFServiceLibrary.vfu.GetCatProdus(PRODID);
                                    string CatProdusName = RestWCFServiceLibrary.RestWCFServiceLibrary.vfu.GetNumeCategorie(CatProdusId);
                                    CatProdusName = CatProdusName.Replace(",", " ");
                                    string Barcode = RestWCFServiceLibrary.RestWCFServiceLibrary.vfu.GetBarcodeProdus(PRODID);
                                    string ProdType = RestWCFServiceLibrary.RestWCFServiceLibrary.vfu.GetProdusType(PRODID);
                                    if (ProdType.Trim() == "") { ProdType = "MARFA"; }
                                    string UmName = RestWCFServiceLibrary.RestWCFServiceLibrary.vfu.GetUM_NameProdus(PRODID);


                                    int TvaId = 0;
                                    if (!verspdbres.IsDBNull(6)) { TvaId = verspdbres.GetInt32(6);}
                                    int IDVanz = 0;
                                    if (!verspdbres.IsDBNull(7)) { IDVanz = verspdbres.GetInt32(7); }
                                    decimal TvaVal = RestWCFServiceLibrary.RestWCFServiceLibrary.vfu.GetValueTva(TvaId);
                                    decimal PRET_VANZARE = RestWCFServiceLibrary.RestWCFServiceLibrary.vfu.GetValoareProdus(PRODID);
                                    // VALINV comes from the product's current value through
                                    // GetValoareProdus, not from the receipt.
                                    int IDMProdus = RestWCFServiceLibrary.RestWCFServiceLibrary.vfu.GetIdMProdus(PRODID);


                                    int deffromcat = CatDefault;
                                    string deffromname = CatNumeDefault;
                                    int deffromsynccode = CatSyncIdDefault;
                                    // In mono-management mode, the management is the group
                                    // GetGestCatGrup returns for the product's category. An id of
                                    // 0 or less, or a name shorter than three characters, falls
                                    // back to the default.
                                    if (mono_gestiune)
                                    {
                                        deffromcat = RestWCFServiceLibrary.RestWCFServiceLibrary.vfu.GetGestCatGrup(CatProdusId);
                                        deffromname = RestWCFServiceLibrary.RestWCFServiceLibrary.vfu.GetNumeCategorie(deffromcat);
                                        deffromsynccode = RestWCFServiceLibrary.RestWCFServiceLibrary.vfu.GetGestCodSync(deffromcat);
                                    }

                                    if (deffromcat <=0 ||deffromname.Length <3)
                                    {
                                        deffromcat = CatDefault;
                                        deffromname = CatNumeDefault;
                                        deffromsynccode = CatSyncIdDefault;
                                    }

                                    // The order follows the header: LID is the line ID, DOCNR is
                                    // the receipt ID, BRUT is the line value with VAT, DISC_SUT is
                                    // the DISCOUNT column, DISC_VAL is the discount value, and
                                    // FARA_DISC is the price before discount.
                                    csvline = IDVanz + ",'BF','',"+ BonId + ",'"+ DataAdd.ToString(RestWCFServiceLibrary.RestWCFServiceLibrary.vfu.dbextradateformat) + "',"+IDMProdus + ",'"+PRODID+"','"+Barcode+"','"+NUME+"',"+CatProdusId+",'"+CatProdusName+"','" + UmName + "'," + TvaVal + "," + VALOARE_CU_TVA + "," + PRET_VANZARE + ",'" + ProdType + "'," + deffromsynccode + ",'"+ deffromname + "'," + CANT + "," + POSNR+","+DISCOUNT+ "," + VALOARE_DISCOUNT + "," + FINAL_PRICE;
                                    



                                    xLogFile.WriteLine(csvline);
                                }
                                verspdbres.Close();
                                verspdbres.Dispose();
                                versprod.Dispose();
                            }
                            vfdbres.Close();
                            vfdbres.Dispose();
                            vfcom1.Dispose();
                            // As with stock, the bf watermark is stored before the batch is
                            // registered and uploaded.
                            RestWCFServiceLibrary.RestWCFServiceLibrary.vfu.API_set_LastSync("bf", LastSyncTime);
                            xLogFile.Close();
                            xLogFile.Dispose();




                            if (CreateFile)
                            {
                                int FactNr = 1;
                                DateTime LastDocTime = DateTime.Now;
                                FbCommand vfnrcom = vfdbcon.CreateCommand();
                                // Batches are numbered the same way as in the stock section, but
                                // counted separately for DOCTYPE BF.
                                vfnrcom.CommandText = "SELECT FIRST 1 DOCNR,DT2 FROM DOCS_PL WHERE DOCTYPE='BF' ORDER BY DOCNR DESC";
                                FbDataReader fbnrres = vfnrcom.ExecuteReader();
                                if (fbnrres.Read())
                                {
                                    int nr = -1;
                                    if (!fbnrres.IsDBNull(0)) { nr = fbnrres.GetInt32(0); }
                                    if (!fbnrres.IsDBNull(1)) { LastDocTime = fbnrres.GetDateTime(1); }
                                    FactNr = nr+1;
                                }
                                fbnrres.Close();
                                fbnrres.Dispose();
                                vfnrcom.Dispose();


                                vfnrcom = vfdbcon.CreateCommand();
                                vfnrcom.CommandText = "INSERT INTO DOCS_PL(DOCNR,DOCTYPE,DTADD,DT1,DT2,DOCDET,STATUS) VALUES("+ FactNr + ",'BF','"+ DateTime.Now.ToString(RestWCFServiceLibrary.RestWCFServiceLibrary.vfu.dbextradateformat) + "','"+ LastDocTime.ToString(RestWCFServiceLibrary.RestWCFServiceLibrary.vfu.dbextradateformat)+"','"+ LastSyncTime.ToString(RestWCFServiceLibrary.RestWCFServiceLibrary.vfu.dbextradateformat)+"','',0) RETURNING ID";
                                int MyNewId = (int)vfnrcom.ExecuteScalar();
                                vfnrcom.Dispose();

                                if (File.Exists(rootfolder + "/sync/bf_"+FactNr+".csv"))
                                {
                                    File.Delete(rootfolder + "/sync/bf_" + FactNr + ".csv");
                                }
                                File.Copy(rootfolder + "/sync/bf.csv", rootfolder + "/sync/bf_" + FactNr + ".csv");

                                using (var ftp = new FluentFTP.FtpClient(RestWCFServiceLibrary.RestWCFServiceLibrary.vfu.sync_ftp_server, RestWCFServiceLibrary.RestWCFServiceLibrary.vfu.sync_ftp_user, RestWCFServiceLibrary.RestWCFServiceLibrary.vfu.sync_ftp_pass))
                                {
                                    ftp.Connect();
                                    // Receipt batches go to bf_<number>.csv inside the location
                                    // folder; the upload uses the same Skip and Retry options as
                                    // stock.
                                    ftp.UploadFile(rootfolder + "/sync/bf_"+ FactNr + ".csv", FolderPl + "/bf_"+ FactNr + ".csv", FluentFTP.FtpRemoteExists.Skip, true, FluentFTP.FtpVerify.Retry, null);
                                    vfnrcom = vfdbcon.CreateCommand();
                                    vfnrcom.CommandText = "UPDATE DOCS_PL SET STATUS=1 WHERE ID=" + MyNewId;
                                    vfnrcom.ExecuteNonQuery();
                                    vfnrcom.Dispose();

                                    int StartTransfer = 0;
                                    FbCommand vcom54 = vfdbcon.CreateCommand();
                                    // Receipt batches are pruned the same way, and the range again
                                    // starts at 1 when nothing is removed in this run.
                                    vcom54.CommandText = "SELECT ID,DOCNR FROM DOCS_PL WHERE DOCTYPE='BF' AND DT1<'" + LastClearTime.ToString(RestWCFServiceLibrary.RestWCFServiceLibrary.vfu.dbextradateformat) + "' AND STATUS=1 ORDER BY ID";
                                    FbDataReader vres154 = vcom54.ExecuteReader();
                                    while (vres154.Read())
                                    {
                                        int idx = -1;
                                        if (!vres154.IsDBNull(0)) { idx = vres154.GetInt32(0); }
                                        int numx = 0;
                                        if (!vres154.IsDBNull(1)) { numx = vres154.GetInt32(1); }
                                        StartTransfer = numx + 1;
                                        ftp.DeleteFile(FolderPl + "/bf_" + numx + ".csv");
                                        vfnrcom = vfdbcon.CreateCommand();
                                        vfnrcom.CommandText = "UPDATE DOCS_PL SET STATUS=2 WHERE ID=" + idx;
                                        vfnrcom.ExecuteNonQuery();
                                        vfnrcom.Dispose();
                                    }
                                    vres154.Close();
                                    vres154.Dispose();
                                    vcom54.Dispose();

                                    if (File.Exists(rootfolder + "/sync/bfCnt.txt"))
                                    {
                                        File.Delete(rootfolder + "/sync/bfCnt.txt");
                                    }
                                    System.IO.StreamWriter sxLogFile = File.AppendText(rootfolder + "/sync/bfCnt.txt");
                                    if (StartTransfer == 0) { StartTransfer = 1; }
                                    sxLogFile.WriteLine("FisrsBf:" + StartTransfer);
                                    sxLogFile.WriteLine("LastBf:" + FactNr);
                                    sxLogFile.Close();
                                    sxLogFile.Dispose();
                                    ftp.UploadFile(rootfolder + "/sync/bfCnt.txt", FolderPl + "/bfCnt.txt", FluentFTP.FtpRemoteExists.Overwrite, true, FluentFTP.FtpVerify.Retry, null);
                                }

                                Log("// BF SYNC OK  " +LastDbTime.ToString(RestWCFServiceLibrary.RestWCFServiceLibrary.vfu.fullclientdateformat)+ " - "+LastSyncTime.ToString(RestWCFServiceLibrary.RestWCFServiceLibrary.vfu.fullclientdateformat)+ "//");
                            }
                            else
                            {
                                // With no receipt lines, the header-only file is removed.
                                File.Delete(rootfolder + "/sync/bf.csv");
                            }
                        }
                        catch(Exception exc)
                        {
                            Log("Sync error (BF) " + exc.ToString());
                        }
                    }
                    #endregion syncVANZARI
                    #region syncFACT
                    // Invoices use the same sales gate as receipts but keep their own watermark,
                    // batch numbers and files.
                    if (RestWCFServiceLibrary.RestWCFServiceLibrary.api_sync_vanzari && CanSyncVanzari)
                    {
                        try
                        {
                            bool CreateFile = false;
                            bool mono_gestiune = RestWCFServiceLibrary.RestWCFServiceLibrary.vfu.SET_MonoGestiune();

                            if (File.Exists(rootfolder + "/sync/fact.csv"))
                            {
                                File.Delete(rootfolder + "/sync/fact.csv");
                            }

                            System.IO.StreamWriter xLogFile = File.AppendText(rootfolder + "/sync/fact.csv");

                            string loglinecsv = "LID,DOCTYPE,DOCSERIA,DOCNR,DOCDATA,IDM,PROD_ID,BARCODE,NUME,CATEGORIE_ID,CATEGORIE_NUME,UM_NAME,TVA_VAL,BRUT,VALINV,PRODTYPE,GESTIUNEID,GESTIUNE_NUME,CANT,POSNR,DISC_SUT,DISC_VAL,FARA_DISC";
                            xLogFile.WriteLine(loglinecsv);


                            DateTime LastDbTime = RestWCFServiceLibrary.RestWCFServiceLibrary.vfu.API_get_LastSync("fa");
                            // The query starts one month before the stored watermark, so
                            // unexported invoices dated a little earlier are still found. CRM2 = 0
                            // leaves out the ones already exported, because each exported invoice
                            // is set to CRM2 = 1 below.
                            DateTime LastSyncTime = LastDbTime.AddMonths(-1);
                            // If no invoice is read, now becomes the stored watermark.
                            DateTime LastTimeDone =DateTime.Now;
                            FbCommand vfcom1 = vfdbcon.CreateCommand();
                            vfcom1.CommandText = "SELECT FIRST " + QryRecordLimitF + " ID,DATA_EMITERII,ANGAJAT,GEST_ID,SERIA,NR FROM FACTURI WHERE DATA_EMITERII>'" + LastSyncTime.ToString(RestWCFServiceLibrary.RestWCFServiceLibrary.vfu.dbextradateformat) + "' AND CRM2=0 ORDER BY ID";

                            FbDataReader vfdbres = vfcom1.ExecuteReader();
                            while (vfdbres.Read())
                            {
                                int FactID = 0;



                                if (!vfdbres.IsDBNull(0)) { FactID = vfdbres.GetInt32(0); CreateFile = true; }
                                DateTime DataAdd = DateTime.Now;
                                if (!vfdbres.IsDBNull(1)) { DataAdd = vfdbres.GetDateTime(1); }
                                if (!vfdbres.IsDBNull(2)) { int AngId = vfdbres.GetInt32(2); }
                                int GestId = 0;
                                if (!vfdbres.IsDBNull(3)) { GestId = vfdbres.GetInt32(3); }
                                // The management name and sync code come from the invoice's
                                // GEST_ID, not from settings or the product.
                                string deffromname = RestWCFServiceLibrary.RestWCFServiceLibrary.vfu.GetNumeCategorie(GestId);
                                int deffromsynccode = RestWCFServiceLibrary.RestWCFServiceLibrary.vfu.GetGestCodSync(GestId);
                                string FactSeria = "";
                                if (!vfdbres.IsDBNull(4)) { FactSeria = vfdbres.GetString(4); }
                                string FactNr = "";
                                if (!vfdbres.IsDBNull(5)) { FactNr = vfdbres.GetString(5); }
                                LastTimeDone = DataAdd;


                                FbCommand versprod = vfdbcon.CreateCommand();
                                versprod.CommandText = "SELECT PROD_ID, CANTITATEA,BRUT,TVA_ID,DISCOUNT_VIZIBIL,PRET_FINAL_FARA_TVA,ID FROM FACTURI_PROD WHERE FACT_ID='" + FactID + @"'";
                                FbDataReader verspdbres = versprod.ExecuteReader();
                                while (verspdbres.Read())
                                {

                                    string csvline = "";


                                    string PRODID = "";
                                    if (!verspdbres.IsDBNull(0)) { PRODID = verspdbres.GetString(0); }

                                    // The product name is looked up by product id rather than read
                                    // from the invoice line.
                                    string NUME = RestWCFServiceLibrary.RestWCFServiceLibrary.vfu.GetNumeProdus(PRODID);
                                    decimal CANT = 0;
                                    if (!verspdbres.IsDBNull(1)) { CANT = verspdbres.GetDecimal(1); }
                                    decimal PRET_CU_TVA = 0;
                                    if (!verspdbres.IsDBNull(2)) { PRET_CU_TVA = verspdbres.GetDecimal(2); }
                                    int TvaId = 0;
                                    if (!verspdbres.IsDBNull(3)) { TvaId = verspdbres.GetInt32(3); }
                                    decimal TvaVal = RestWCFServiceLibrary.RestWCFServiceLibrary.vfu.GetValueTva(TvaId);
                                    decimal DiscountVizibil = 0;
                                    if (!verspdbres.IsDBNull(4)) { DiscountVizibil = verspdbres.GetDecimal(4); }
                                    // CALC_GetBrutValueProd turns the visible discount and the VAT
                                    // rate into the value written as DISC_VAL. PisDisc, written as
                                    // FARA_DISC, is the BRUT price plus that value.
                                    decimal ValoareBruta = RestWCFServiceLibrary.RestWCFServiceLibrary.vfu.CALC_GetBrutValueProd(DiscountVizibil, TvaVal);


                                    decimal PisDisc = PRET_CU_TVA + ValoareBruta;
                                    decimal FinalWithoutTva = 0;
                                    if (!verspdbres.IsDBNull(5)) { FinalWithoutTva = verspdbres.GetDecimal(5); }
                                    // FinalPrice is the net price before discount. The discount
                                    // percentage is rounded to a whole number away from zero: a
                                    // discount of 1 on a final net price of 39 gives 1 * 100 / 40
                                    // = 2.5, written as 3. A zero FinalPrice leaves the percentage
                                    // at 0 instead of dividing by zero.
                                    decimal FinalPrice = FinalWithoutTva + DiscountVizibil;

                                    decimal Discount = 0;
                                    if (FinalPrice != 0)
                                    {
                                        Discount = Math.Round( DiscountVizibil* 100 / FinalPrice, MidpointRounding.AwayFromZero);
                                    }

                                    int CatProdusId = RestWCFServiceLibrary.RestWCFServiceLibrary.vfu.GetCatProdus(PRODID);
                                    string CatProdusName = RestWCFServiceLibrary.RestWCFServiceLibrary.vfu.GetNumeCategorie(CatProdusId);
                                    CatProdusName = CatProdusName.Replace(",", " ");
                                    string Barcode = RestWCFServiceLibrary.RestWCFServiceLibrary.vfu.GetBarcodeProdus(PRODID);
                                    string ProdType = RestWCFServiceLibrary.RestWCFServiceLibrary.vfu.GetProdusType(PRODID);
                                    if (ProdType.Trim() == "") { ProdType = "MARFA"; }
                                    string UmName = RestWCFServiceLibrary.RestWCFServiceLibrary.vfu.GetUM_NameProdus(PRODID);
                                    int PosNr = 0;
                                    // The invoice line ID is written as LID, and the POSNR column
                                    // is always written as 0 for invoices.
                                    if (!verspdbres.IsDBNull(6)) { PosNr = verspdbres.GetInt32(6); }

                                    decimal PRET_VANZARE = RestWCFServiceLibrary.RestWCFServiceLibrary.vfu.GetValoareProdus(PRODID);
                                    int IDMProdus = RestWCFServiceLibrary.RestWCFServiceLibrary.vfu.GetIdMProdus(PRODID);

                                    // The layout matches the receipt header, with DOCTYPE F, the
                                    // invoice series and number, and BRUT taken from the line's
                                    // BRUT column.
                                    csvline = PosNr + ",'F','" + FactSeria + "'," + FactNr + ",'" + DataAdd.ToString(RestWCFServiceLibrary.RestWCFServiceLibrary.vfu.dbextradateformat) + "'," + IDMProdus + ",'" + PRODID + "','" + Barcode + "','" + NUME + "'," + CatProdusId + ",'" + CatProdusName + "','"+UmName+"'," + TvaVal + "," + PRET_CU_TVA + ","
                                        + PRET_VANZARE + ",'" + ProdType + "'," + deffromsynccode + ",'" + deffromname + "'," + CANT + ",0," + Discount + "," + ValoareBruta + "," + PisDisc;
                                    ;




                                    xLogFile.WriteLine(csvline);
                                }
                                verspdbres.Close();
                                verspdbres.Dispose();
                                versprod.Dispose();

                                // Each invoice is flagged CRM2 = 1 as soon as its lines are
                                // written, while the outer reader is still open. This flag, not
                                // only the watermark, keeps it from being exported again.
                                FbCommand cie = vfdbcon.CreateCommand();
                                cie.CommandText = "UPDATE FACTURI SET CRM2=1 WHERE ID=" + FactID;
                                cie.ExecuteNonQuery();
                                cie.Dispose();
                            }
                            vfdbres.Close();
                            vfdbres.Dispose();
                            vfcom1.Dispose();
                            // The fa watermark is the issue date of the last invoice read in ID
                            // order, or now if none was read.
                            RestWCFServiceLibrary.RestWCFServiceLibrary.vfu.API_set_LastSync("fa", LastTimeDone);
                            xLogFile.Close();
                            xLogFile.Dispose();




                            if (CreateFile)
                            {
                                // Here FactNr is the batch number, separate from the invoice
                                // number read in the loop above.
                                int FactNr = 1;
                                DateTime LastDocTime = DateTime.Now;
                                FbCommand vfnrcom = vfdbcon.CreateCommand();
                                vfnrcom.CommandText = "SELECT FIRST 1 DOCNR,DT2 FROM DOCS_PL WHERE DOCTYPE='FACT' ORDER BY DOCNR DESC";
                                FbDataReader fbnrres = vfnrcom.ExecuteReader();
                                if (fbnrres.Read())
                                {
                                    int nr = -1;
                                    if (!fbnrres.IsDBNull(0)) { nr = fbnrres.GetInt32(0); }
                                    if (!fbnrres.IsDBNull(1)) { LastDocTime = fbnrres.GetDateTime(1); }
                                    FactNr = nr + 1;
                                }
                                fbnrres.Close();
                                fbnrres.Dispose();
                                vfnrcom.Dispose();


                                vfnrcom = vfdbcon.CreateCommand();
                                // The batch's DT2 is the issue date of the last invoice read.
                                vfnrcom.CommandText = "INSERT INTO DOCS_PL(DOCNR,DOCTYPE,DTADD,DT1,DT2,DOCDET,STATUS) VALUES(" + FactNr + ",'FACT','" + DateTime.Now.ToString(RestWCFServiceLibrary.RestWCFServiceLibrary.vfu.dbextradateformat) + "','" + LastDocTime.ToString(RestWCFServiceLibrary.RestWCFServiceLibrary.vfu.dbextradateformat) + "','" + LastTimeDone.ToString(RestWCFServiceLibrary.RestWCFServiceLibrary.vfu.dbextradateformat) + "','',0) RETURNING ID";
                                int MyNewId = (int)vfnrcom.ExecuteScalar();
                                vfnrcom.Dispose();

                                if (File.Exists(rootfolder + "/sync/fact_" + FactNr + ".csv"))
                                {
                                    File.Delete(rootfolder + "/sync/fact_" + FactNr + ".csv");
                                }
                                File.Copy(rootfolder + "/sync/fact.csv", rootfolder + "/sync/fact_" + FactNr + ".csv");

                                using (var ftp = new FluentFTP.FtpClient(RestWCFServiceLibrary.RestWCFServiceLibrary.vfu.sync_ftp_server, RestWCFServiceLibrary.RestWCFServiceLibrary.vfu.sync_ftp_user, RestWCFServiceLibrary.RestWCFServiceLibrary.vfu.sync_ftp_pass))
                                {
                                    ftp.Connect();
                                    ftp.UploadFile(rootfolder + "/sync/fact_" + FactNr + ".csv", FolderPl + "/fact_" + FactNr + ".csv", FluentFTP.FtpRemoteExists.Skip, true, FluentFTP.FtpVerify.Retry, null);
                                    vfnrcom = vfdbcon.CreateCommand();
                                    vfnrcom.CommandText = "UPDATE DOCS_PL SET STATUS=1 WHERE ID=" + MyNewId;
                                    vfnrcom.ExecuteNonQuery();
                                    vfnrcom.Dispose();

                                    int StartTransfer = 0;
                                    FbCommand vcom54 = vfdbcon.CreateCommand();
                                    // Invoice batches are pruned and counted exactly as receipt
                                    // batches are.
                                    vcom54.CommandText = "SELECT ID,DOCNR FROM DOCS_PL WHERE DOCTYPE='FACT' AND DT1<'" + LastClearTime.ToString(RestWCFServiceLibrary.RestWCFServiceLibrary.vfu.dbextradateformat) + "' AND STATUS=1 ORDER BY ID";
                                    FbDataReader vres154 = vcom54.ExecuteReader();
                                    while (vres154.Read())
                                    {
                                        int idx = -1;
                                        if (!vres154.IsDBNull(0)) { idx = vres154.GetInt32(0); }
                                        int numx = 0;
                                        if (!vres154.IsDBNull(1)) { numx = vres154.GetInt32(1); }
                                        StartTransfer = numx + 1;
                                        ftp.DeleteFile(FolderPl + "/fact_" + numx + ".csv");
                                        vfnrcom = vfdbcon.CreateCommand();
                                        vfnrcom.CommandText = "UPDATE DOCS_PL SET STATUS=2 WHERE ID=" + idx;
                                        vfnrcom.ExecuteNonQuery();
                                        vfnrcom.Dispose();
                                    }
                                    vres154.Close();
                                    vres154.Dispose();
                                    vcom54.Dispose();


                                    if (File.Exists(rootfolder + "/sync/factCnt.txt"))
                                    {
                                        File.Delete(rootfolder + "/sync/factCnt.txt");
                                    }
                                    System.IO.StreamWriter sxLogFile = File.AppendText(rootfolder + "/sync/factCnt.txt");
                                    if (StartTransfer == 0) { StartTransfer = 1; }
                                    sxLogFile.WriteLine("FirstFact:" + StartTransfer);
                                    sxLogFile.WriteLine("LastFact:" + FactNr);
                                    sxLogFile.Close();
                                    sxLogFile.Dispose();
                                    ftp.UploadFile(rootfolder + "/sync/factCnt.txt", FolderPl + "/factCnt.txt", FluentFTP.FtpRemoteExists.Overwrite, true, FluentFTP.FtpVerify.Retry, null);

                                }
                                Log("// FACT SYNC OK  " + LastDbTime.ToString(RestWCFServiceLibrary.RestWCFServiceLibrary.vfu.fullclientdateformat) + " - " + LastTimeDone.ToString(RestWCFServiceLibrary.RestWCFServiceLibrary.vfu.fullclientdateformat) + "//");
                            }
                            else
                            {
                                // With no invoice lines, the header-only file is removed.
                                File.Delete(rootfolder + "/sync/fact.csv");
                            }
                        }
                        catch(Exception exc)
                        {
                            Log("Sync error (Facturi) " + exc.ToString());
                        }
                    }
                    #endregion syncFACT
                }

        /// <summary>
        /// Appends one line to an hourly file, creating log/&lt;year&gt;/&lt;month&gt; as needed.
        /// Month, day, hour and minute are not zero-padded. For example, a call at 14:05 on day 9
        /// of month 3 writes "14:5  message" to
        /// log/&lt;year&gt;/3/s2s_api_log_&lt;year&gt;.3.9-14.log. The file is opened and closed on
        /// every call.
        /// </summary>
        public void Log(string message)
        {
            if (!Directory.Exists(rootfolder + "/log"))
            {
                Directory.CreateDirectory(rootfolder + "/log");
            }
            if (!Directory.Exists(rootfolder + "/log/"+ DateTime.Now.Year))
            {
                Directory.CreateDirectory(rootfolder + "/log/" + DateTime.Now.Year);
            }
            if (!Directory.Exists(rootfolder + "/log/" + DateTime.Now.Year + "/" + DateTime.Now.Month))
            {
                Directory.CreateDirectory(rootfolder + "/log/" + DateTime.Now.Year+"/" + DateTime.Now.Month);
            }

            System.IO.StreamWriter LogFile = File.AppendText(rootfolder + "/log/" + DateTime.Now.Year + "/" + DateTime.Now.Month + "/s2s_api_log_" + DateTime.Now.Year + "." + DateTime.Now.Month + "." + DateTime.Now.Day + "-" + DateTime.Now.Hour + ".log");
            LogFile.WriteLine(DateTime.Now.Hour+":"+ DateTime.Now.Minute + "  " + message);
            LogFile.Close();
            LogFile.Dispose();
        }

        /// <summary>
        /// Returns true only if config/use.default has a line exactly equal to YES, with case and
        /// spaces counting. A missing file or any other content gives false.
        /// </summary>
        private bool UseDefaultSettings()
        {
            Log("read settings...use default..");
            bool UseDefBool = false;
            if (File.Exists(rootfolder + "/config/use.default"))
            {
                System.IO.StreamReader vfile;
                string lines;
                vfile = File.OpenText(rootfolder + "/config/use.default");
                while ((lines = vfile.ReadLine()) != null)
                {
                    if (lines.Length > 0)
                    {
                        if (lines == "YES")
                        {
                            UseDefBool = true;
                        }
                    }
                }
                vfile.Close();
                vfile.Dispose();
            }
            if (UseDefBool)
            {
                Log("YES, default");
            }
            return UseDefBool;
        }

        /// <summary>
        /// Default mode sets localhost and VF.FDB in the executable's folder, keeping the user and
        /// password fields as they are. Otherwise, each line of config/obnetra.conf at least four
        /// characters long is checked for a known prefix. Later lines override earlier ones, and
        /// other lines are ignored. Without the file, the field defaults stay.
        /// </summary>
        private void LoadConfigFile()
        {
            if (UseDefaultSettings())
            {
                FirebirdServer = "localhost";
                FirebirdDb = rootfolder + "/VF.FDB";
            }
            else
            {
                Log("read config settings...");
                if (File.Exists(rootfolder + "/config/obnetra.conf"))
                {
                    System.IO.StreamReader vfile;
                    string lines;
                    vfile = File.OpenText(rootfolder + "/config/obnetra.conf");
                    while ((lines = vfile.ReadLine()) != null)
                    {
                        if (lines.Length > 3)
                        {
                            // The rest of the line after the prefix becomes the value: FBU=abc
                            // sets FirebirdUser to abc, and FBU= alone sets it to an empty string.
                            if (lines.Substring(0, 4) == "FBS=")
                            {
                                FirebirdServer = lines.Substring(4);
                            }
                            if (lines.Substring(0, 4) == "FBD=")
                            {
                                FirebirdDb = lines.Substring(4);
                            }
                            if (lines.Substring(0, 4) == "FBU=")
                            {
                                FirebirdUser = lines.Substring(4);
                            }
                            if (lines.Substring(0, 4) == "FBP=")
                            {
                                FirebirdPasword = lines.Substring(4);
                            }
                        }
                    }
                    vfile.Close();
                    vfile.Dispose();
                    Log("ok");
                }
                else
                {
                    Log("Nu am gasit fisierul de configurare!");
                }
            }
        }



        /// <summary>
        /// Opens the Firebird connection with SQL dialect 1. The logged string leaves out the
        /// password. A failure is only logged, so vfdbcon can be left unopened or null, and the
        /// constructor carries on.
        /// </summary>
        private void ConnectToDbServer()
        {
            try
            {
                Log("connecting..");
                DbInfo = FirebirdServer;

                string mydb = "Database=" + FirebirdDb + ";User=" + FirebirdUser + ";Password=" + FirebirdPasword + ";Dialect=1;Server=" + FirebirdServer;
                vfdbcon = new FbConnection(mydb);
                vfdbcon.Open();
                Log("Database=" + FirebirdDb + ";User=" + FirebirdUser + ";Dialect=1;Server=" + FirebirdServer + " OK");
            }
            catch (Exception exc)
            {
                Log("Eroare conectare la baza de date! " + exc.ToString());
            }
        }

        /// <summary>
        /// Closes and disposes the shared connection if one was created; the log line is written
        /// either way.
        /// </summary>
        private void DisconnectFromDbServer()
        {
            if (vfdbcon != null)
            {
                vfdbcon.Close();
                vfdbcon.Dispose();
            }

            Log("disconnect.");
        }


            
        
        /// <summary>
        /// Runs the same startup as a service start, with no arguments, so the WCF host can be
        /// opened outside the service control manager.
        /// </summary>
        public void OnDebug()
        {
            OnStart(null);
        }

        /// official start
        protected override void OnStart(string[] args)
        {
            // The host reads the endpoints for the RestWCFServiceLibrary type from configuration.
            oServiceHost = new ServiceHost(typeof(RestWCFServiceLibrary.RestWCFServiceLibrary));
            // Each WebHttpBinding endpoint gets a RawContentTypeMapper before Open, because the
            // description is turned into running listeners when the host opens.
            foreach (var ep in oServiceHost.Description.Endpoints) if (ep.Binding is WebHttpBinding wb) wb.ContentTypeMapper = new RestWCFServiceLibrary.RawContentTypeMapper();
            oServiceHost.Open();
        }
        /// official stop
        protected override void OnStop()
        {
            // The database connection is closed first, then the host. A stop without a prior start
            // finds oServiceHost null and skips it.
            DisconnectFromDbServer();

            if (oServiceHost != null)
            {
                oServiceHost.Close();
                oServiceHost = null;
            }
        }
    }
}
