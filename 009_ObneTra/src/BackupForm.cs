/*
 * Builds a zip backup of the application's database file, text files, configuration folder and
 * logs, and can also send it to an FTP server and to Google Drive. The constructor reads FTP
 * settings from a config file and offers the Drive option when a credentials file exists. GoBackup
 * copies everything into a fresh temporary folder and writes a client summary with per-table
 * record counts from the Firebird connection, plus a file listing. It then zips that folder into
 * the configured backup folder, runs the chosen uploads and deletes the oldest archives beyond the
 * configured count. Progress goes through Log to the on-screen box and the file log, and in
 * automatic mode a timer started on load runs one backup and closes the form.
 */
using ICSharpCode.SharpZipLib.GZip;
using ICSharpCode.SharpZipLib.Tar;
using ICSharpCode.SharpZipLib.Zip;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace ObneTra
{
    /// <summary>
    /// Dialog that runs a backup on each click of the button or, when constructed with autobackup
    /// set, once on its own after loading; it also holds a handler that replaces the local database
    /// with one fetched over FTP.
    /// </summary>
    public class BackupForm : Form
    {
        /// <summary>
        /// Supplies root_path, the firm name, version and feature flags, and the backup folder and
        /// retention count used throughout GoBackup.
        /// </summary>
        private VFUtils vfu;
        private vflog mylog;
        /// <summary>
        /// Connection passed in by the caller; GoBackup only queries it for statistics, while the
        /// restore handler closes and disposes this same object.
        /// </summary>
        private FirebirdSql.Data.FirebirdClient.FbConnection vfdbcon;
        private bool autobackup;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.RichTextBox rtfTerminal;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button button_go;
        private System.Windows.Forms.Timer timer_ab;
        private System.Windows.Forms.CheckBox check_arhivare_ftp;
        private System.Windows.Forms.PictureBox pb_h1;
        private System.Windows.Forms.Label lbl_upload;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.PictureBox bn_h2;
        private System.Windows.Forms.CheckBox checkDrive;
        public string FtpServer = "ftp.backup-host.example";
        public string FtpUser = "backup_user";
        public string FtpPasword = "<FTP_PASSWORD>";
        /// <summary>
        /// Set by LoadConfigFileftp from the FTS=, FTU= and FTP= lines; these three, not the fields
        /// above, are what UploadMyFtp and the restore handler use.
        /// </summary>
        public string FtpServerClient = "";
        public string FtpUserClient = "";
        public string FtpPaswordClient = "";
        /// <summary>
        /// Bare archive file name, rebuilt at the start of each GoBackup run and joined to the
        /// backup folder for zipping, uploading and logging.
        /// </summary>
        private string output_file = "";
        private string dbfile = "";
        /// <summary>
        /// InitializeComponent has to run before LoadConfigFileftp and the credentials check,
        /// because both set properties on checkboxes it creates.
        /// </summary>
        public BackupForm(FirebirdSql.Data.FirebirdClient.FbConnection vfdbcon, VFUtils vfu,string dbfile,bool autobackup)
        {
            this.vfu = vfu;
            this.vfdbcon = vfdbcon;
            this.dbfile = dbfile;
            mylog = new vflog();
            this.autobackup = autobackup;
            InitializeComponent();
            Application.DoEvents();
            LoadConfigFileftp();
            // The Drive option is offered and pre-checked only when a credentials.json file sits
            // in the application root; otherwise it is disabled and unchecked.
            if(System.IO.File.Exists(vfu.root_path + "/credentials.json"))
            {
                checkDrive.Checked = true;
                checkDrive.Enabled = true;
            }
            else
            {
                checkDrive.Enabled = false;
                checkDrive.Checked = false;
            }
        }   

        /// <summary>
        /// Adds a newline, appends the message to the read-only box through Invoke so it also works
        /// when called from another thread, and writes the same text to the file log. DoEvents then
        /// lets the form repaint, since the backup runs synchronously on the UI thread.
        /// </summary>
        private void Log(string msg)
        {
            msg += "\n";
            rtfTerminal.Invoke(new EventHandler(delegate
            {
                rtfTerminal.SelectedText = string.Empty;
                rtfTerminal.SelectionFont = new Font(rtfTerminal.SelectionFont, FontStyle.Bold);
                rtfTerminal.AppendText(msg);
                rtfTerminal.ScrollToCaret();
            }));
            // The text written to the file log keeps the newline added above.
            mylog.LogMessage(msg);
            Application.DoEvents();
        }
        private void button_go_Click(object sender, EventArgs e)
        {
            GoBackup();
        }
        /// <summary>
        /// Reads KEY=value lines; the length check guards Substring(0, 4), which would throw on
        /// lines shorter than four characters. For example, "FTS=host.example" sets FtpServerClient
        /// to "host.example", enables the FTP checkbox and ticks it. A later line with the same key
        /// overrides an earlier one. When the file exists but has no non-empty FTS= line, the
        /// checkbox keeps its designer state: enabled and unchecked.
        /// </summary>
        private void LoadConfigFileftp()
        {
            if (System.IO.File.Exists(vfu.root_path + "/config/ftpbackup.conf"))
            {
                System.IO.StreamReader file = System.IO.File.OpenText(vfu.root_path + "/config/ftpbackup.conf");
                string line = "";
                while ((line = file.ReadLine()) != null)
                {
                    if (line.Length > 3)
                    {
                        if (line.Substring(0, 4) == "FTS=")
                        {
                            this.FtpServerClient = line.Substring(4);
                            if (this.FtpServerClient != "")
                            {
                                check_arhivare_ftp.Text = "Arhivare si pe server FTP (" + this.FtpServerClient + ")";
                                check_arhivare_ftp.Enabled = true;
                                check_arhivare_ftp.Checked = true;
                            }
                        }
                        if (line.Substring(0, 4) == "FTU=")
                        {
                            this.FtpUserClient = line.Substring(4);
                        }
                        if (line.Substring(0, 4) == "FTP=")
                        {
                            this.FtpPaswordClient = line.Substring(4);
                        }
                    }
                }
                file.Close();
                file.Dispose();
            }
            else
            {
                // Without a config file there is no server to upload to, so the FTP option is
                // disabled.
                check_arhivare_ftp.Enabled = false;
                check_arhivare_ftp.Checked = false;
            }
        }
        /// <summary>
        /// Runs one full backup in fixed stages: stage files into a temporary folder, write the two
        /// generated text files, test that the backup folder is writable, zip, upload, then prune
        /// old archives. Any exception ends the run with an error box, and the finally block
        /// removes the temporary folder whatever happened.
        /// </summary>
        private void GoBackup()
        {
            // Declared outside the try so the finally block can tell whether a temporary folder
            // was ever chosen.
            string temp_folder_user = "";
            try
            {
                // Keeps a second click, which Log's DoEvents calls could otherwise deliver, from
                // starting another run over this one.
                button_go.Enabled = false;
                string f = vfu.NumeFirma;
                // Hyphens separate the prefix, the timestamp and the firm name in the archive
                // name. For example, firm "ABC-Co" becomes "ABC_Co" and, after ClearFileName, the
                // archive becomes "s2sbackup-<timestamp>-ABC_Co.zip". Pruning below relies on the
                // "s2sbackup" prefix.
                f = f.Replace("-", "_");

                f = vfu.ClearFileName(f);
                output_file = "s2sbackup-" + DateTime.Now.ToString("yyyyMMddhhmm") + "-" + f + ".zip";
                Log("Generare backup: " + output_file);

                string temp_folder = vfu.root_path + "/temp";
                if (!System.IO.Directory.Exists(temp_folder)) System.IO.Directory.CreateDirectory(temp_folder);
                // Each run gets its own folder, named from the minute timestamp plus a number from
                // vfu.RandomNumber, so two runs in the same minute are unlikely to collide. The
                // log, tva and config subfolders mirror the folder layout inside the zip.
                temp_folder_user = temp_folder + "/" + "tmp_" + DateTime.Now.ToString("yyyyMMddhhmm") + "_" + vfu.RandomNumber(10000, 99999);
                if (!System.IO.Directory.Exists(temp_folder_user)) System.IO.Directory.CreateDirectory(temp_folder_user);
                if (!System.IO.Directory.Exists(temp_folder_user + "/log")) System.IO.Directory.CreateDirectory(temp_folder_user + "/log");
                if (!System.IO.Directory.Exists(temp_folder_user + "/tva")) System.IO.Directory.CreateDirectory(temp_folder_user + "/tva");
                if (!System.IO.Directory.Exists(temp_folder_user + "/config")) System.IO.Directory.CreateDirectory(temp_folder_user + "/config");


                Log("Copiere baza de date");
                // The database is copied under the fixed name VF.FDB; if dbfile does not exist,
                // the backup goes ahead without a database.
                if (System.IO.File.Exists(dbfile))
                {
                    System.IO.File.Copy(dbfile, temp_folder_user + "/VF.FDB");
                }

                Log("Copiere alte setari");
                string[] files_config = System.IO.Directory.GetFiles(vfu.root_path + "/log");
                System.IO.DirectoryInfo config_di = new System.IO.DirectoryInfo(vfu.root_path);
                // Only *.txt files directly in the application root are copied, into the temporary
                // root.
                foreach (System.IO.FileInfo config_File in config_di.GetFiles("*.txt"))
                {
                    Log(config_File.Name);
                    System.IO.File.Copy(vfu.root_path + "/" + config_File.Name, temp_folder_user + "/" + config_File.Name);
                }

                Log("Setari casa de marcat");
                string[] files_config_log = System.IO.Directory.GetFiles(vfu.root_path + "/config");
                System.IO.DirectoryInfo configCasa_di = new System.IO.DirectoryInfo(vfu.root_path + "/config");
                // Every file directly inside config is copied; GetFiles does not descend into
                // subfolders.
                foreach (System.IO.FileInfo configCasa_File in configCasa_di.GetFiles())
                {
                    Log(configCasa_File.Name);
                    System.IO.File.Copy(vfu.root_path + "/config/" + configCasa_File.Name, temp_folder_user + "/config/" + configCasa_File.Name);
                }

                Log("Copiere LOG-uri(1)");
                string[] files_log = System.IO.Directory.GetFiles(vfu.root_path + "/log");
                System.IO.DirectoryInfo log_di = new System.IO.DirectoryInfo(vfu.root_path + "/log");
                // GetFiles is not recursive, so files under log/tva are not picked up here and are
                // handled by the next step into a separate tva folder.
                foreach (System.IO.FileInfo log_File in log_di.GetFiles())
                {
                    Log(log_File.Name);
                    System.IO.File.Copy(vfu.root_path + "/log/" + log_File.Name, temp_folder_user + "/log/" + log_File.Name);
                }



                Log("Copiere LOG-uri(2)");
                // Creating log/tva first keeps GetFiles below from throwing on installs that never
                // had that folder.
                if (!System.IO.Directory.Exists(vfu.root_path + "/log/tva")) System.IO.Directory.CreateDirectory(vfu.root_path + "/log/tva");
                string[] files_tva = System.IO.Directory.GetFiles(vfu.root_path + "/log/tva");
                System.IO.DirectoryInfo tva_di = new System.IO.DirectoryInfo(vfu.root_path + "/log/tva");
                foreach (System.IO.FileInfo tva_File in tva_di.GetFiles())
                {
                    Log(tva_File.Name);
                    System.IO.File.Copy(vfu.root_path + "/log/tva/" + tva_File.Name, temp_folder_user + "/tva/" + tva_File.Name);
                }


                Log("Generare date client");
                // AppendText creates the file; since the temporary folder is new, it starts empty.
                System.IO.StreamWriter sw = System.IO.File.AppendText(temp_folder_user + "/_client_data.txt");
                sw.WriteLine("ELNOTIX::Facturare");
                sw.WriteLine("DO NOT DELETE THIS FILE!");
                sw.WriteLine("© Copyright 2008-2014 Northwind Software www.northwind-software.example");
                sw.WriteLine("=========================================");
                // Header plus one Name.True/False line per feature flag from vfu, so the archive
                // records which modules this installation had.
                sw.WriteLine("Version." + vfu.VersionNumber);
                sw.WriteLine("Client." + vfu.NumeFirma);
                sw.WriteLine("V." + vfu.VersionNumber);
                sw.WriteLine("Registered." + vfu.RegisteredVersion.ToString());
                sw.WriteLine("Invoice." + vfu.ThisVersionCan_Invoice.ToString());
                sw.WriteLine("Casa." + vfu.ThisVersionCan_Casa.ToString());
                sw.WriteLine("Sell." + vfu.ThisVersionCan_Sell.ToString());
                sw.WriteLine("Receptii." + vfu.ThisVersionCan_Receptii.ToString());
                sw.WriteLine("Fise." + vfu.ThisVersionCan_Fise.ToString());
                sw.WriteLine("Producie." + vfu.ThisVersionCan_Productie.ToString());
                sw.WriteLine("Bar." + vfu.ThisVersionCan_Bar.ToString());
                sw.WriteLine("Comenzi." + vfu.ThisVersionCan_Comenzi.ToString());
                sw.WriteLine("Pda." + vfu.ThisVersionCan_Pda.ToString());
                sw.WriteLine("Hotel." + vfu.ThisVersionCan_Hotel.ToString());
                sw.WriteLine("Cantar." + vfu.ThisVersionCan_Cantar.ToString());
                sw.WriteLine("Retete." + vfu.ThisVersionCan_Retete.ToString());
                sw.WriteLine("Scanner." + vfu.ThisVersionCan_Scanner.ToString());
                sw.WriteLine("Deviz." + vfu.ThisVersionCan_Deviz.ToString());
                sw.WriteLine("Etichete." + vfu.ThisVersionCan_Etichete.ToString());
                sw.WriteLine("=");
                sw.WriteLine("=");
                sw.WriteLine("============= DB INFO ============");
                sw.WriteLine("Server version: " + vfdbcon.ServerVersion);
                // The connection string is written into the archive exactly as it is.
                sw.WriteLine("Connectionstring: " + vfdbcon.ConnectionString);
                sw.WriteLine("=========================================");
                // A separate try makes a database error add an ERROR line to the summary instead
                // of aborting the whole backup.
                try
                {
                    IDbCommand dbcmd;
                    dbcmd = vfdbcon.CreateCommand();
                    // RDB$SYSTEM_FLAG = 0 keeps user relations only, and RDB$VIEW_BLR IS NULL
                    // drops views, leaving tables in name order.
                    dbcmd.CommandText = "SELECT RDB$RELATION_NAME FROM RDB$RELATIONS WHERE RDB$SYSTEM_FLAG = 0 AND RDB$VIEW_BLR IS NULL ORDER BY RDB$RELATION_NAME";
                    IDataReader reader = dbcmd.ExecuteReader();
                    int nr = 0;
                    string name = "";
                    while (reader.Read())
                    {
                        // nr counts every row read, including null names, so the numbering in the
                        // file can skip a number.
                        nr++;
                        if (!reader.IsDBNull(0))
                        {
                            name = reader.GetString(0);
                            FirebirdSql.Data.FirebirdClient.FbCommand dbcmd1 = vfdbcon.CreateCommand();
                            // Relation names come back padded with spaces, so they are trimmed and
                            // then quoted, with inner quotes doubled. For example, "ORDERS   "
                            // becomes SELECT COUNT(*) FROM "ORDERS".
                            dbcmd1.CommandText = "SELECT COUNT(*) FROM \"" + name.Trim().Replace("\"", "\"\"") + "\"";

                            IDataReader reader1 = dbcmd1.ExecuteReader();
                            int nr1 = 0;
                            if (reader1.Read())
                            {
                                if (!reader1.IsDBNull(0)) nr1 = reader1.GetInt32(0);
                            }
                            reader1.Close();
                            reader1.Dispose();
                            dbcmd1.Dispose();

                            sw.WriteLine(nr + ". " + name + " Rec: " + nr1);
                        }
                    }
                    reader.Close();
                    reader.Dispose();
                    dbcmd.Dispose();

                }
                catch (Exception err)
                {
                    sw.WriteLine("ERROR LOADING DB INFO:" + err.Message);
                }
                sw.Close();
                sw.Dispose();

                Log("Generare lista fisiere");
                // Lists the names of files directly in the application root, without sizes or
                // subfolders.
                System.IO.StreamWriter sw1 = System.IO.File.AppendText(temp_folder_user + "/_file_list.txt");
                sw1.WriteLine("ELNOTIX::Facturare");
                sw1.WriteLine("DO NOT DELETE THIS FILE!");
                sw1.WriteLine("© Copyright 2008 Northwind Software www.northwind-software.example");
                sw1.WriteLine("=========================================");
                System.IO.DirectoryInfo di = new System.IO.DirectoryInfo(vfu.root_path);
                foreach (System.IO.FileInfo mFile in di.GetFiles())
                {
                    sw1.WriteLine(mFile.Name);
                }
                sw1.Close();
                sw1.Dispose();

                Log("Comprimare...");

                string backupFolder = "";
                // Destination folder for the archive, taken from vfu's settings.
                backupFolder = vfu.SET_BackupFolder();
                bool folder_test = false;
                // Copying a small file into the backup folder and deleting it again tests write
                // access before a large archive is started. On failure the user is told how to
                // change the folder, and zipping, uploading and pruning are all skipped.
                try
                {
                    System.IO.File.Copy(temp_folder_user + "/_client_data.txt", backupFolder + "/backup.txt");
                    folder_test = true;
                    System.IO.File.Delete(backupFolder + "/backup.txt");
                }
                catch (Exception err)
                {
                    MessageBox.Show("Eroare scriere in directorul: " + backupFolder + ". Puteti modifica acest director din fisier / setari generale / director arhivare ", "Eroare!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    folder_test = false;
                }
                if (folder_test)
                {
                    // The archive is written straight into the backup folder under output_file.
                    using (ZipOutputStream s = new ZipOutputStream(File.Create(backupFolder + "/" + output_file)))
                    {
                        s.SetLevel(7); // 0 - store only to 9 - means best compression
                        // One 4 KB buffer is reused for every entry in all three loops.
                        byte[] buffer = new byte[4096];
                        // Top-level files (VF.FDB, the copied text files and the two generated
                        // lists) become root entries. The later loops prefix entry names with
                        // their subfolder to rebuild the layout, because GetFiles does not
                        // recurse.
                        foreach (string file in Directory.GetFiles(temp_folder_user))
                        {
                            try
                            {
                                var entry = new ZipEntry(Path.GetFileName(file));
                                // Each entry is stamped with the time it was zipped, not the
                                // source file's own time.
                                entry.DateTime = DateTime.Now;
                                s.PutNextEntry(entry);
                                using (FileStream fs = File.OpenRead(file))
                                {
                                    int sourceBytes;
                                    // The loop ends when Read returns 0; that final zero-length
                                    // Write adds nothing.
                                    do
                                    {
                                        sourceBytes = fs.Read(buffer, 0, buffer.Length);
                                        s.Write(buffer, 0, sourceBytes);
                                    } while (sourceBytes > 0);
                                }
                            }
                            catch (Exception err)
                            {
                                mylog.ShowError("Eroare citire fisier: " + file + ". Acest fisier nu va fi arhivat!");
                            }
                        }
                        foreach (string file in Directory.GetFiles(temp_folder_user + "/log"))
                        {
                            try
                            {
                                var entry = new ZipEntry("log/" + Path.GetFileName(file));
                                entry.DateTime = DateTime.Now;
                                s.PutNextEntry(entry);
                                using (FileStream fs = File.OpenRead(file))
                                {
                                    int sourceBytes;
                                    do
                                    {
                                        sourceBytes = fs.Read(buffer, 0, buffer.Length);
                                        s.Write(buffer, 0, sourceBytes);
                                    } while (sourceBytes > 0);
                                }
                            }
                            catch (Exception err)
                            {
                                mylog.ShowError("Eroare citire fisier: " + file + ". Acest fisier nu va fi arhivat!");
                            }
                        }
                        // The same copy loop as above, run for tva and then config, so their
                        // entries land under tva/ and config/.
                        foreach (string sub in new[] { "tva", "config" }) foreach (string file in Directory.GetFiles(temp_folder_user + "/" + sub))
                        {
                            try
                            {
                                var entry = new ZipEntry(sub + "/" + Path.GetFileName(file));
                                entry.DateTime = DateTime.Now;
                                s.PutNextEntry(entry);
                                using (FileStream fs = File.OpenRead(file))
                                {
                                    int sourceBytes;
                                    do
                                    {
                                        sourceBytes = fs.Read(buffer, 0, buffer.Length);
                                        s.Write(buffer, 0, sourceBytes);
                                    } while (sourceBytes > 0);
                                }
                            }
                            catch (Exception err)
                            {
                                mylog.ShowError("Eroare citire fisier: " + file + ". Acest fisier nu va fi arhivat!");
                            }
                        }
                        // Finish writes the zip directory, and Close releases the file, so the
                        // archive is complete on disk before the uploads below open it.
                        s.Finish();
                        s.Close();
                        Log("Fisierul de backup a fost creat cu succes!");

                        if (check_arhivare_ftp.Checked)
                        {
                            Log("Trimitere arhiva pe serverul " + this.FtpServerClient);
                            Log("Acest proces poate dura citeva minute...");
                            Log("NU INCHIDETI ACEASTA FEREASTRA PINA LA TERMINAREA PROCESULUI!");
                            // UploadMyFtp catches its own errors, so "Proces terminat!" is logged
                            // whether or not the upload worked.
                            this.UploadMyFtp(backupFolder + "/" + output_file);
                            Log("Proces terminat! ");
                        }

                        if(checkDrive.Checked)
                        {
                            Log("Trimitere arhiva in Google Drive...");
                            GoogleDriveUtil driveUtil = new GoogleDriveUtil(vfdbcon, vfu);
                            // Uploads into the folder id held by GoogleDriveUtil, and the returned
                            // link is logged.
                            string fileLink = driveUtil.UploadFile(backupFolder + "/" + output_file, driveUtil.backupFolderId);
                            Log("Terminat! "+ fileLink);
                        }

                        Log("Stergere arhive vechi..");

                        // Sorts archives newest first by creation time and deletes any past
                        // position backupCount. For example, with a count of 3 and 5 archives,
                        // positions 4 and 5, the two oldest, are removed. A count of 0 or less
                        // deletes every match, including the archive just made.
                        int backupCount = vfu.SET_BackupCount();
                        System.IO.DirectoryInfo di1 = new System.IO.DirectoryInfo(backupFolder);
                        System.IO.FileInfo[] fin = di1.GetFiles("s2sbackup*.zip");
                        Array.Sort(fin, delegate (FileInfo f1, FileInfo f2) { return f2.CreationTime.CompareTo(f1.CreationTime); });
                        int nr2 = 1;
                        foreach (System.IO.FileInfo finFile in fin)
                        {
                            if (nr2 > backupCount) System.IO.File.Delete(backupFolder + "/" + finFile.Name);
                            nr2++;
                        }

                        Log("Acum puteti inchide aceasta fereastra!");
                        Log("END.");
                    }
                }
            }

            catch (Exception err)
            {
                // The full exception text, stack included, is shown to the user.
                mylog.ShowError("Eroare generare backup: " + err.ToString());
            }
            finally
            {
                try
                {
                    // Removes the temporary folder and its contents after success or failure; a
                    // failure to delete is only written to the file log.
                    if (temp_folder_user != "" && System.IO.Directory.Exists(temp_folder_user)) System.IO.Directory.Delete(temp_folder_user, true);
                }
                catch (Exception delErr)
                {
                    mylog.LogMessage("Eroare stergere director temporar: " + delErr.ToString());
                }
            }
        }
        /// <summary>
        /// Uploads the file to the root of the configured FTP server under its own name, in binary
        /// mode with the size declared in advance, using 2 KB chunks. KeepAlive false closes the
        /// connection when the request ends. Errors are logged and shown here and do not reach the
        /// caller.
        /// </summary>
        private void UploadMyFtp(string filename)
        {
            System.IO.FileInfo fileInf = new System.IO.FileInfo(filename);
            string uri = "ftp://" + this.FtpServerClient + "/" + fileInf.Name;
            System.Net.FtpWebRequest reqFTP;

            reqFTP = (System.Net.FtpWebRequest)System.Net.FtpWebRequest.Create(new Uri("ftp://" + this.FtpServerClient + "/" + fileInf.Name));
            reqFTP.Credentials = new System.Net.NetworkCredential(this.FtpUserClient, this.FtpPaswordClient);
            reqFTP.KeepAlive = false;
            reqFTP.Method = System.Net.WebRequestMethods.Ftp.UploadFile;
            reqFTP.UseBinary = true;
            reqFTP.ContentLength = fileInf.Length;
            int buffLength = 2048;
            byte[] buff = new byte[buffLength];
            int contentLen;
            System.IO.FileStream fs = fileInf.OpenRead();

            try
            {
                System.IO.Stream strm = reqFTP.GetRequestStream();
                contentLen = fs.Read(buff, 0, buffLength);
                // Total size in thousands of bytes, rounded to two decimals for the label; for
                // example, 10000 bytes gives 10.
                decimal fileLen = Math.Round(((decimal)fs.Length / (decimal)1000),2);
                while (contentLen != 0)
                {
                    strm.Write(buff, 0, contentLen);
                    contentLen = fs.Read(buff, 0, buffLength);
                    // Integer percentage of bytes read so far, one chunk ahead of what has been
                    // written. For example, 2048 of 10000 bytes gives 20, and the label shows "20%
                    // upload: 2.05/10 Kb". An empty file never enters the loop, so Length is never
                    // zero here.
                    decimal currentpos = ((100 * fs.Position) / fs.Length);
                    if (currentpos > 100) currentpos = 100;
                    lbl_upload.Text = Math.Round(currentpos) + "% upload: " + Math.Round((decimal)fs.Position/(decimal)1000, 2) + "/" + fileLen+" Kb";
                    // The label is updated on the UI thread, and DoEvents lets it repaint during
                    // the synchronous upload.
                    Application.DoEvents();
                }
                strm.Close();
                fs.Close();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("Upload Error" + ex.ToString());
                mylog.ShowError("Eroare trimitere arhiva pe serverul FTP: " + ex.Message);
            }
        }

        /// <summary>
        /// In automatic mode the timer, whose 5000 ms interval is set in InitializeComponent,
        /// starts the backup about five seconds after the form loads.
        /// </summary>
        private void BackupForm_Load(object sender, EventArgs e)
        {
            if (autobackup)
            {
                timer_ab.Start();
            }
        }

        private void timer_ab_Tick(object sender, EventArgs e)
        {
            // Stopping first makes the tick run only once. GoBackup catches its own exceptions, so
            // Close is reached after both success and failure.
            timer_ab.Stop();
            button_go.Enabled = false;
            GoBackup();
            Close();
        }

        /// <summary>
        /// After two confirmations, closes and disposes the caller's connection and saves a copy of
        /// the current vf.fdb to db_backup under a minute timestamp, overwriting any copy from the
        /// same minute. It then downloads VF.FDB from the FTP root into the application folder and
        /// asks for a restart. If vf.fdb is missing, nothing is downloaded. Errors go only to the
        /// file log.
        /// </summary>
        private void linkLabel_restaurare_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            DialogResult result1 = MessageBox.Show("ATENTIE.\nBaza de date existenta va fi rescrisa cu cea de pe serverul FTP.\n Doriti sa continuati?", "Confirmare", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (result1 == System.Windows.Forms.DialogResult.Yes)
            {
                DialogResult result2 = MessageBox.Show("Pierdeti datele existente si veti trece la baza de date de pe server!\n Doriti sa continuati?", "Confirmare", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (result2 == System.Windows.Forms.DialogResult.Yes)
                {
                    try
                    {
                        if (vfdbcon != null)
                        {
                            vfdbcon.Close();
                            vfdbcon.Dispose();
                        }

                        if (!System.IO.Directory.Exists(vfu.root_path + "/db_backup"))
                        {
                            System.IO.Directory.CreateDirectory(vfu.root_path + "/db_backup");
                        }
                        if (System.IO.File.Exists(vfu.root_path + "/vf.fdb"))
                        {
                            Log("Descarcare baza de date...Asteptati va rog...");
                            System.IO.File.Copy(vfu.root_path + "/vf.fdb", vfu.root_path + "/db_backup/" + DateTime.Now.ToString("yyyy_MM_dd_HH_mm") + ".FDB",true);
                            S2Ftp s2ftp = new S2Ftp(this.vfu, this.FtpServerClient, this.FtpUserClient, this.FtpPaswordClient);
                            s2ftp.Download("/", vfu.root_path, "VF.FDB");
                            Log("Descarcare Finalizata! Va rugam reporniti aplicatia!");
                        }
                        else
                        {
                            Log("Baza de date NU se afla in directorul actual!");
                        }

                    }

                    catch (Exception ex)
                    {
                        mylog.LogMessage("Download Error" + ex.ToString());
                    }
                }
            }

        }

        /// <summary>
        /// Opens a help page in the default browser through the shell.
        /// </summary>
        private void bn_h2_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start("https://www.northwind-software.example/suport/savarea-si-restaurarea-bazei-de-date/");
        }

        private void pb_h1_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start("https://www.northwind-software.example/suport/salvarea-bazei-de-date-pe-un-server-ftp/");
        }

        /// <summary>
        /// components holds the timer, so disposing it here stops and releases the timer along with
        /// the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout code that also wires the click, tick and load handlers and sets the
        /// timer to 5000 ms.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.rtfTerminal = new System.Windows.Forms.RichTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.button_go = new System.Windows.Forms.Button();
            this.timer_ab = new System.Windows.Forms.Timer(this.components);
            this.check_arhivare_ftp = new System.Windows.Forms.CheckBox();
            this.pb_h1 = new System.Windows.Forms.PictureBox();
            this.lbl_upload = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.bn_h2 = new System.Windows.Forms.PictureBox();
            this.checkDrive = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.pb_h1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bn_h2)).BeginInit();
            this.SuspendLayout();
            // 
            // rtfTerminal
            // 
            this.rtfTerminal.BackColor = System.Drawing.Color.White;
            this.rtfTerminal.ForeColor = System.Drawing.Color.Black;
            this.rtfTerminal.Location = new System.Drawing.Point(8, 84);
            this.rtfTerminal.Name = "rtfTerminal";
            this.rtfTerminal.ReadOnly = true;
            this.rtfTerminal.Size = new System.Drawing.Size(492, 215);
            this.rtfTerminal.TabIndex = 241;
            this.rtfTerminal.Text = "";
            // 
            // label1
            // 
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(3, 4);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(505, 30);
            this.label1.TabIndex = 243;
            this.label1.Text = "Baza de date va fi salvata pe desktop intrun fisier ZIP de arhivare. Aceasta operatiune poate dura cateva minute! NU inchideti aplicatia pina la terminarea proceslui de arhivare. ";
            // 
            // button_go
            // 
            this.button_go.BackColor = System.Drawing.Color.FromArgb(136, 198, 101);
            this.button_go.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(85, 88, 103);
            this.button_go.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button_go.ForeColor = System.Drawing.Color.White;
            this.button_go.Location = new System.Drawing.Point(351, 32);
            this.button_go.Name = "button_go";
            this.button_go.Size = new System.Drawing.Size(148, 46);
            this.button_go.TabIndex = 246;
            this.button_go.Text = "ARHIVARE";
            this.button_go.UseVisualStyleBackColor = false;
            this.button_go.Click += new System.EventHandler(this.button_go_Click);
            // 
            // timer_ab
            // 
            this.timer_ab.Interval = 5000;
            this.timer_ab.Tick += new System.EventHandler(this.timer_ab_Tick);
            // 
            // check_arhivare_ftp
            // 
            this.check_arhivare_ftp.AutoSize = true;
            this.check_arhivare_ftp.ForeColor = System.Drawing.Color.White;
            this.check_arhivare_ftp.Location = new System.Drawing.Point(7, 40);
            this.check_arhivare_ftp.Name = "check_arhivare_ftp";
            this.check_arhivare_ftp.Size = new System.Drawing.Size(123, 17);
            this.check_arhivare_ftp.TabIndex = 252;
            this.check_arhivare_ftp.Text = "Arhivare server FTP ";
            this.check_arhivare_ftp.UseVisualStyleBackColor = true;
            // 
            // pb_h1
            // 
            this.pb_h1.BackgroundImage = global::ObneTra.Properties.Resources.ico_help_32_w;
            this.pb_h1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pb_h1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pb_h1.Location = new System.Drawing.Point(125, 38);
            this.pb_h1.Name = "pb_h1";
            this.pb_h1.Size = new System.Drawing.Size(20, 20);
            this.pb_h1.TabIndex = 254;
            this.pb_h1.TabStop = false;
            this.pb_h1.Click += new System.EventHandler(this.pb_h1_Click);
            // 
            // lbl_upload
            // 
            this.lbl_upload.AutoSize = true;
            this.lbl_upload.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_upload.ForeColor = System.Drawing.Color.White;
            this.lbl_upload.Location = new System.Drawing.Point(301, 58);
            this.lbl_upload.Name = "lbl_upload";
            this.lbl_upload.Size = new System.Drawing.Size(34, 20);
            this.lbl_upload.TabIndex = 255;
            this.lbl_upload.Text = "0%";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ForeColor = System.Drawing.Color.White;
            this.label3.Location = new System.Drawing.Point(34, 310);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(217, 13);
            this.label3.TabIndex = 256;
            this.label3.Text = "Despre salvarea și restaurarea bazei de date";
            // 
            // bn_h2
            // 
            this.bn_h2.BackgroundImage = global::ObneTra.Properties.Resources.ico_help_32_w;
            this.bn_h2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.bn_h2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.bn_h2.Location = new System.Drawing.Point(8, 306);
            this.bn_h2.Name = "bn_h2";
            this.bn_h2.Size = new System.Drawing.Size(20, 20);
            this.bn_h2.TabIndex = 257;
            this.bn_h2.TabStop = false;
            this.bn_h2.Click += new System.EventHandler(this.bn_h2_Click);
            // 
            // checkDrive
            // 
            this.checkDrive.AutoSize = true;
            this.checkDrive.ForeColor = System.Drawing.Color.White;
            this.checkDrive.Location = new System.Drawing.Point(7, 59);
            this.checkDrive.Name = "checkDrive";
            this.checkDrive.Size = new System.Drawing.Size(141, 17);
            this.checkDrive.TabIndex = 258;
            this.checkDrive.Text = "Arhivare in Google Drive";
            this.checkDrive.UseVisualStyleBackColor = true;
            // 
            // BackupForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(48, 55, 74);
            this.ClientSize = new System.Drawing.Size(509, 335);
            this.Controls.Add(this.checkDrive);
            this.Controls.Add(this.bn_h2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.lbl_upload);
            this.Controls.Add(this.pb_h1);
            this.Controls.Add(this.check_arhivare_ftp);
            this.Controls.Add(this.button_go);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.rtfTerminal);
            this.ForeColor = System.Drawing.Color.Black;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(525, 493);
            this.MinimizeBox = false;
            this.Name = "BackupForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Backup baza de date";
            this.Load += new System.EventHandler(this.BackupForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pb_h1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bn_h2)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
