using System;
using System.Collections.Generic;
using System.Text;
using System.Net;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;

namespace ObneTra
{
    public class S2Ftp
    {
        VFUtils vu;
        vflog mylog;
        /// <summary>
        /// Offset in the local file reached by the latest Upload. It is set after each read, so it
        /// runs one chunk ahead of what has been written and equals the file length when the loop
        /// ends. An empty file never enters the loop and leaves the previous value.
        /// </summary>
        public long position = 0;

        /// <summary>
        /// Default connection settings that the constructor replaces. Each request reads these
        /// three fields when it is built, so changing them affects only later calls.
        /// </summary>
        public string FtpServer = "ftp.vendor.example";
        public string FtpUser = "user1";
        public string FtpPasword = "pass";
        /// <summary>
        /// Keeps the server and login for later requests and creates the log that every catch block
        /// in this class writes to.
        /// </summary>
        public S2Ftp(VFUtils vu,string FtpServer,string FtpUser,string FtpPasword) {
            this.vu = vu;
            this.FtpServer = FtpServer;
            this.FtpUser = FtpUser;
            this.FtpPasword = FtpPasword;
            mylog = new vflog();
        }

        public void Upload(string filename)
        {
            Upload(filename, ""); // upload in root 

        }
        /// <summary>
        /// Checks dir by asking the server to list it. A normal reply returns true. A WebException
        /// returns false only for the two "file unavailable" status codes, so other FTP errors such
        /// as a rejected login also report the directory as present.
        /// </summary>
        public bool DirectoryExists(string dir)
        { // true for success, false if nu exista 
            try
            {
                FtpWebRequest requestDir = (FtpWebRequest)WebRequest.Create(new Uri("ftp://" + FtpServer + "/" + dir));
                requestDir.KeepAlive = false;
                // Five-second limit on waiting for the listing reply.
                requestDir.Timeout = 5000;
                // This changes the process-wide default connection limit, so it applies to every
                // ServicePoint created later in the process, not only this request.
                System.Net.ServicePointManager.DefaultConnectionLimit = 1;

                requestDir.Credentials = new NetworkCredential(FtpUser, FtpPasword);
                requestDir.Method = WebRequestMethods.Ftp.ListDirectory;

                FtpWebResponse response = (FtpWebResponse)requestDir.GetResponse();
                response.Close();
            }
            catch (WebException ex)
            {
                // ex.Response is null when no FTP reply arrived (DNS failure, timeout); that case
                // counts as "directory present".
                FtpWebResponse response = (FtpWebResponse)ex.Response;
                if (response == null)
                {
                    return true;
                }
                if (response.StatusCode == FtpStatusCode.ActionNotTakenFileUnavailable
                    || response.StatusCode == FtpStatusCode.ActionNotTakenFileUnavailableOrBusy)
                {
                    return false;
                }
                return true;
            }
            return true;
        }

        /// <summary>
        /// Create a New Directory on FTP Server.. response URI for success, message for failure
        /// </summary>
        /// <param name="dir">The new directory name (or full path) to be created on the server</param>
        public string CreateRemoteDir(string dir)
        {
            try
            {
                FtpWebRequest ftpWebRequest;
                //create the directory
                ftpWebRequest = (FtpWebRequest)FtpWebRequest.Create(new Uri("ftp://" + FtpServer + "/" + dir));
                ftpWebRequest.Credentials = new NetworkCredential(FtpUser, FtpPasword);
                ftpWebRequest.KeepAlive = false;
                ftpWebRequest.Method = WebRequestMethods.Ftp.MakeDirectory;
                ftpWebRequest.UseBinary = true;
                // On success the response URI is returned as text; on failure the catch returns
                // the exception message instead, so callers can tell the two apart only by the
                // string. Upload discards this value.
                return ftpWebRequest.GetResponse().ResponseUri.ToString();
            }
            catch (Exception e)
            {
                return e.Message;
            }
        }

        public void Upload(string filename, string dir)
        {
            FileInfo fi = new FileInfo(filename);
            if (!DirectoryExists(dir))
            {
                CreateRemoteDir(dir);
            }
            FtpWebRequest requestFileUpload = (FtpWebRequest)WebRequest.Create(new Uri("ftp://" + FtpServer + "/" + dir+"/"+fi.Name));
            requestFileUpload.Credentials = new NetworkCredential(FtpUser, FtpPasword);
            requestFileUpload.KeepAlive = false;
            requestFileUpload.Method = WebRequestMethods.Ftp.UploadFile;
            requestFileUpload.UseBinary = true;
            // The declared length comes from the file size read when FileInfo was built, before
            // any bytes are sent.
            requestFileUpload.ContentLength = fi.Length;
            int buffLength = 2048;
            byte[] buff = new byte[buffLength];
            int contentLen;

            FileStream fs = fi.OpenRead();
            try
            {
                Stream strm = requestFileUpload.GetRequestStream();
                // Reads up to 2048 bytes at a time until Read returns 0, writing each chunk to the
                // request stream.
                contentLen = fs.Read(buff, 0, buffLength);
                while (contentLen != 0)
                {
                    strm.Write(buff, 0, contentLen);
                    contentLen = fs.Read(buff, 0, buffLength);
                    position = fs.Position;
                }
                strm.Close();
                fs.Close();
            }
            catch (Exception ex)
            {
                // The error is only logged and not rethrown, so the caller gets no signal that the
                // upload failed.
                mylog.LogMessage("Upload Error" + ex.ToString());
            }
        }

        /// <summary>
        /// Deletes dir/fileName in passive mode with a 3-second timeout. Like DirectoryExists, it
        /// sets the process-wide connection limit to 1, and any failure is only logged.
        /// </summary>
        public void DeleteFTP(string fileName,string dir)
        {
            try
            {
               

                FtpWebRequest requestFileDelete = (FtpWebRequest)WebRequest.Create(new Uri("ftp://" + FtpServer + "/"+dir+"/" + fileName));
                requestFileDelete.Credentials = new NetworkCredential(FtpUser, FtpPasword);
                requestFileDelete.UseBinary = true;
                requestFileDelete.UsePassive = true;
                requestFileDelete.KeepAlive = false;
                requestFileDelete.Timeout = 3000;
                requestFileDelete.Method = WebRequestMethods.Ftp.DeleteFile;
                System.Net.ServicePointManager.DefaultConnectionLimit = 1;
                FtpWebResponse response = (FtpWebResponse)requestFileDelete.GetResponse();
                response.Close();

            }
            catch(Exception ex)
            {
                mylog.LogMessage("FTP 2.0 Delete Error" + ex.ToString());
            }
        }

        /// <summary>
        /// Returns one array element per line of the server's detailed directory listing. It
        /// returns null when the listing is empty or any exception occurs.
        /// </summary>
        public string[] GetFilesDetailList(string remotedir)
        {
            StringBuilder result = new StringBuilder();
            try
            {
                
                FtpWebRequest requestFileList = (FtpWebRequest)WebRequest.Create(new Uri("ftp://" + FtpServer + "/" + remotedir + "/"));
                requestFileList.Credentials = new NetworkCredential(FtpUser, FtpPasword);
                requestFileList.Method = WebRequestMethods.Ftp.ListDirectoryDetails;
                requestFileList.KeepAlive = false;
               
                WebResponse response = requestFileList.GetResponse();

                StreamReader reader = new StreamReader(response.GetResponseStream());
                string line = reader.ReadLine();
                while (line != null)
                {
                    result.Append(line);
                    result.Append("\n");
                    line = reader.ReadLine();
                }
                reader.Close();
                response.Close();
                if (result.Length > 0)
                {
                    // Dropping the final "\n" keeps Split from adding an empty last element. Lines
                    // "a" and "b" become "a\nb\n", then "a\nb", then {"a","b"}.
                    result.Remove(result.ToString().LastIndexOf("\n"), 1);
                }
                else
                {
                    return null;
                }
                return result.ToString().Split('\n');
            }
            catch (Exception ex)
            {
                mylog.LogMessage("FTP 2.0 LIST FILES DET" + ex.ToString());
               
                return null;
            }
        }
        /// <summary>
        /// PRIMESTE LISTA DE FILES
        /// </summary>
        public string[] GetFileList(string remotedir,out string Retmsg)
        {
            // Joins and splits lines the same way as GetFilesDetailList, but uses the name-only
            // listing. A WebException from the request puts its full text into Retmsg and returns
            // null without logging. Other exceptions are logged and leave Retmsg empty.
            Retmsg = "";
            StringBuilder result = new StringBuilder();
            try
            {
              
                FtpWebRequest requestFileList = (FtpWebRequest)WebRequest.Create(new Uri("ftp://" + FtpServer + "/" + remotedir + "/"));
                requestFileList.UseBinary = true;
        
                requestFileList.Credentials = new NetworkCredential(FtpUser, FtpPasword);
                requestFileList.Method = WebRequestMethods.Ftp.ListDirectory;
                requestFileList.KeepAlive = false;
                
                
                try {
                    WebResponse response = requestFileList.GetResponse();
                    StreamReader reader = new StreamReader(response.GetResponseStream());
                    string line = reader.ReadLine();
                    while (line != null)
                    {
                        result.Append(line);
                        result.Append("\n");
                        line = reader.ReadLine();
                    }
                    reader.Close();
                    response.Close();
                    if (result.Length > 0)
                    {
                        result.Remove(result.ToString().LastIndexOf("\n"), 1);
                    }
                    else
                    {
                        return null;
                    }
                }
                catch (System.Net.WebException ex)
                {
                    Retmsg = ex.ToString();
                        return null;
                }

                return result.ToString().Split('\n');
            }
            catch (Exception ex)
            {
                mylog.LogMessage("ERROR: FTP 2.0 LIST FILES" + ex.ToString());
                return null;
            }
        }

        /// <summary>
        /// Copies remotedir/fileName from the server to filePath\fileName in 2048-byte chunks.
        /// </summary>
        public void Download(string remotedir,string filePath,string fileName) {
            FileStream outputStream = null;
            try
            {
                // FileMode.Create truncates any existing local file before the request is sent. A
                // failed download therefore leaves an empty or partial file, which the catch only
                // closes.
                outputStream = new FileStream(filePath + "\\" + fileName, FileMode.Create);

                FtpWebRequest requestFileDownload = (FtpWebRequest)WebRequest.Create(new Uri("ftp://" + FtpServer + "/"+remotedir+"/" + fileName));
                requestFileDownload.Method = WebRequestMethods.Ftp.DownloadFile;
                requestFileDownload.UseBinary = true;
                requestFileDownload.KeepAlive = false;
                requestFileDownload.Credentials = new NetworkCredential(FtpUser, FtpPasword);

                FtpWebResponse response = (FtpWebResponse)requestFileDownload.GetResponse();
                Stream ftpStream = response.GetResponseStream();
                int bufferSize = 2048;
                int readCount;
                byte[] buffer = new byte[bufferSize];

                readCount = ftpStream.Read(buffer, 0, bufferSize);
                while (readCount > 0)
                {
                    outputStream.Write(buffer, 0, readCount);
                    readCount = ftpStream.Read(buffer, 0, bufferSize);
                }

                ftpStream.Close();
                outputStream.Close();
                response.Close();
            }
            catch (Exception ex)
            {
                if (outputStream != null)
                {
                    outputStream.Close();
                }
                mylog.LogMessage("ERROR: FTP 2.0 DOWNLOAD FILE" + ex.ToString());
            }
        }
        /// <summary>
        /// Unpacks every entry of zipname under extractpath, streaming each file in 2048-byte
        /// chunks from the zip stream.
        /// </summary>
        public void ExtractZip(string zipname, string extractpath)
        {
            try
            {
                using (ZipInputStream s = new ZipInputStream(File.OpenRead(zipname)))
                {

                    ZipEntry theEntry;
                    while ((theEntry = s.GetNextEntry()) != null)
                    {
                        // Entries whose resolved path falls outside extractpath, such as names
                        // climbing out with "..", are logged and skipped instead of written.
                        if (!IsInsideFolder(extractpath, theEntry.Name))
                        {
                            mylog.LogMessage("Eroare despachetare fisier:" + theEntry.Name);
                            continue;
                        }

                        string directoryName = Path.GetDirectoryName(theEntry.Name);
                        string fileName = Path.GetFileName(theEntry.Name);

                        // create directory
                        if (directoryName.Length > 0)
                        {
                            Directory.CreateDirectory(extractpath + "/" + directoryName);
                        }

                        // Directory-only entries have an empty file name, so they get just their
                        // folder and no file.
                        if (fileName != String.Empty)
                        {
                            using (FileStream streamWriter = File.Create(extractpath + "/" + theEntry.Name))
                            {

                                int size = 2048;
                                byte[] data = new byte[2048];
                                while (true)
                                {
                                    size = s.Read(data, 0, data.Length);
                                    if (size > 0)
                                    {
                                        try
                                        {
                                            // A failed chunk write is logged and reading
                                            // continues, so the rest of the entry is still written
                                            // after the missing bytes.
                                            streamWriter.Write(data, 0, size);
                                        }
                                        catch (Exception exfile)
                                        {
                                            mylog.LogMessage("Eroare despachetare fisier:" + fileName);
                                        }
                                    }
                                    else
                                    {
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                mylog.LogMessage("Eroare ZIP:" + ex.ToString());
            }
        }
        /// <summary>
        /// Resolves both paths to absolute form and checks, ignoring case, that the entry's path
        /// starts with the base folder plus a trailing separator. With base C:\out, "sub\a.txt"
        /// resolves to C:\out\sub\a.txt and passes, while "..\a.txt" resolves to C:\a.txt and
        /// fails. The trailing separator also stops C:\outer\a.txt from matching C:\out.
        /// </summary>
        private static bool IsInsideFolder(string basepath, string entryname)
        {
            string root = Path.GetFullPath(basepath + "/");
            string target = Path.GetFullPath(basepath + "/" + entryname);
            return target.StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }
        /// <summary>
        /// Creates zipfilename holding a single entry. The entry is named after filename without
        /// its directory, compressed at level 7 and stamped with the current time.
        /// </summary>
        public void ZipAFile(string filename, string zipfilename )
        {
            try
            {
                using (ZipOutputStream s = new ZipOutputStream(File.Create(zipfilename)))
                {

                    s.SetLevel(7);

                    byte[] buffer = new byte[4096];

                    try
                    {
                        ZipEntry entry = new ZipEntry(Path.GetFileName(filename));

                        entry.DateTime = DateTime.Now;
                        s.PutNextEntry(entry);
                        using (FileStream fs = File.OpenRead(filename))
                        {
                            int sourceBytes;
                            do
                            {
                                sourceBytes = fs.Read(buffer, 0, buffer.Length);
                                s.Write(buffer, 0, sourceBytes);
                            } while (sourceBytes > 0);
                        }
                    }
                    catch (Exception ex)
                    {
                        // A read failure is logged, but the archive is still finished below, so
                        // the zip may hold an empty or partial entry.
                        mylog.LogMessage("Eroare citire fisier: " + filename + " Error:"+ex.ToString());
                    }



                    // Finish writes the archive's central directory, which readers need to find
                    // the entries; Close then closes the underlying file.
                    s.Finish();
                    s.Close();
                }
            }
            catch (Exception ex)
            {
                mylog.LogMessage("Eroare scriere ZIP:" + ex.ToString());
            }
        }

    }
}
