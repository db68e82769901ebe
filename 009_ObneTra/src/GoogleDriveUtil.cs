using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using FirebirdSql.Data.FirebirdClient;
using Google.Apis.Auth.OAuth2;
using Google.Apis.Drive.v3;
using Google.Apis.Services;
using DriveFile = Google.Apis.Drive.v3.Data.File;

namespace ObneTra
{
    /// <summary>
    /// Google Drive access for the backups and the CRM customer files. Everything goes below one
    /// root folder of the firm (its id kept in VF_SETTINGS GDRIVE_ROOT, shared with the owner's
    /// address gdrive_ownerEmail) with a "Backup" folder (GDRIVE_BACKUP) and one folder per
    /// customer (a CRM_DOCS row of type FOLDER). The service account key, when present, is read
    /// from config/gdrive.json.
    /// </summary>
    public class GoogleDriveUtil
    {
        private const string FolderMime = "application/vnd.google-apps.folder";
        private FbConnection vfdbcon;
        private VFUtils vfu;
        private vflog mylog;
        private DriveService service;
        private string rootId = "";
        private string backupId = "";

        public GoogleDriveUtil(FbConnection vfdbcon, VFUtils vfu)
        {
            this.vfdbcon = vfdbcon;
            this.vfu = vfu;
            mylog = new vflog();
            BaseClientService.Initializer init = new BaseClientService.Initializer { ApplicationName = "ObneTra" };
            string key = vfu.root_path + "/config/gdrive.json";
            // Without the key file, the service is built with no credentials.
            if (File.Exists(key))
            {
                init.HttpClientInitializer = GoogleCredential.FromFile(key).CreateScoped(DriveService.Scope.Drive);
            }
            service = new DriveService(init);
        }

        /// <summary>The firm's root folder, created and shared with the owner on first use.</summary>
        public string rootFolderId
        {
            get
            {
                // An empty id means "not known yet". A failed lookup or creation leaves it empty,
                // so the next access tries again.
                if (rootId.Length == 0)
                {
                    rootId = vfu.GetSettingsForItem("GDRIVE_ROOT");
                    if (rootId.Length == 0)
                    {
                        rootId = CreateFolder("ObneTra " + vfu.NumeFirma, "Documente si backup ObneTra", null);
                        if (rootId.Length > 0)
                        {
                            // The id is stored before the sharing call. If Permissions.Create
                            // throws, the exception leaves the getter, but the folder is already
                            // cached and saved, so it is not created again.
                            vfu.SetSettingsForItem("GDRIVE_ROOT", rootId);
                            if (vfu.gdrive_ownerEmail.Length > 0)
                            {
                                // Sharing happens only right after this code creates the folder. A
                                // root id read from settings is never shared again.
                                service.Permissions.Create(new Google.Apis.Drive.v3.Data.Permission { Type = "user", Role = "writer", EmailAddress = vfu.gdrive_ownerEmail }, rootId).Execute();
                            }
                        }
                    }
                }
                return rootId;
            }
        }

        /// <summary>The "Backup" folder below the root folder.</summary>
        public string backupFolderId
        {
            get
            {
                if (backupId.Length == 0)
                {
                    backupId = vfu.GetSettingsForItem("GDRIVE_BACKUP");
                    if (backupId.Length == 0)
                    {
                        // Reading rootFolderId here may create the root folder first. If that
                        // yields "", the Backup folder is made at the top level.
                        backupId = CreateFolder("Backup", "Arhive backup ale bazei de date", rootFolderId);
                        if (backupId.Length > 0) vfu.SetSettingsForItem("GDRIVE_BACKUP", backupId);
                    }
                }
                return backupId;
            }
        }

        /// <summary>The Drive folder of a customer, "" when none was made yet.</summary>
        public string GetFolderId(int customerId)
        {
            string id = "";
            try
            {
                FbCommand cmd = vfdbcon.CreateCommand();
                // A customer can have several FOLDER rows; the one with the highest ID wins.
                cmd.CommandText = "SELECT FIRST 1 DRIVE_ID FROM CRM_DOCS WHERE DOC_TYPE='FOLDER' AND CUSTOMER_ID=@cust ORDER BY ID DESC";
                cmd.Parameters.AddWithValue("@cust", customerId);
                object r = cmd.ExecuteScalar();
                cmd.Dispose();
                // When there is no row or DRIVE_ID is NULL, the result stays "".
                if (r != null && r != DBNull.Value) id = r.ToString();
            }
            catch (Exception ex)
            {
                mylog.LogMessage("GoogleDriveUtil::GetFolderId(" + customerId + ") " + ex.ToString());
            }
            return id;
        }

        /// <summary>Creates a folder (at the top when parentId is empty) and returns its id, "" on failure.</summary>
        public string CreateFolder(string name, string description, string parentId)
        {
            try
            {
                DriveFile body = new DriveFile { Name = name, Description = description, MimeType = FolderMime };
                if (!string.IsNullOrEmpty(parentId)) body.Parents = new List<string> { parentId };
                FilesResource.CreateRequest req = service.Files.Create(body);
                // This asks Drive to return only the id, the one field read from the response.
                req.Fields = "id";
                return req.Execute().Id ?? "";
            }
            catch (Exception ex)
            {
                mylog.LogMessage("GoogleDriveUtil::CreateFolder(" + name + ") " + ex.ToString());
                return "";
            }
        }

        /// <summary>Uploads a file into a folder and returns its Drive id, "" on failure.</summary>
        public string UploadFile(string path, string folderId)
        {
            try
            {
                // Only the file name is kept, without the directory. Uploading the same path twice
                // makes two Drive files with that name.
                DriveFile body = new DriveFile { Name = Path.GetFileName(path), Parents = new List<string> { folderId } };
                using (FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read))
                {
                    FilesResource.CreateMediaUpload up = service.Files.Create(body, fs, "application/octet-stream");
                    up.Fields = "id";
                    Google.Apis.Upload.IUploadProgress p = up.Upload();
                    // Upload() does not throw when the transfer fails; it reports the error
                    // through the progress object. Rethrowing sends it to the catch below, so a
                    // failed upload is logged and returns "".
                    if (p.Exception != null) throw p.Exception;
                    return up.ResponseBody.Id ?? "";
                }
            }
            catch (Exception ex)
            {
                mylog.LogMessage("GoogleDriveUtil::UploadFile(" + path + ") " + ex.ToString());
                return "";
            }
        }

        /// <summary>Uploads a customer's file and lists it in CRM_DOCS.</summary>
        public string UploadFile(string path, string folderId, int customerId, string customerName)
        {
            string id = UploadFile(path, folderId);
            // The CRM_DOCS row is written only after a successful upload. If the insert fails, it
            // is only logged and the Drive id is still returned, so the file stays on Drive with
            // no row.
            if (id.Length > 0)
            {
                try
                {
                    FbCommand cmd = vfdbcon.CreateCommand();
                    cmd.CommandText = "INSERT INTO CRM_DOCS(DOCNAME,DOC_TYPE,ANGAJAT_ID,DATA_DOC,DRIVE_ID,CUSTOMER_ID,CUSTOMER_NAME,OBS) "
                        + "VALUES(@name,'FILE',@ang,@data,@drive,@cust,@custname,'')";
                    cmd.Parameters.AddWithValue("@name", Path.GetFileName(path));
                    cmd.Parameters.AddWithValue("@ang", vfu.loggeduserid);
                    cmd.Parameters.AddWithValue("@data", DateTime.Now);
                    cmd.Parameters.AddWithValue("@drive", id);
                    cmd.Parameters.AddWithValue("@cust", customerId);
                    cmd.Parameters.AddWithValue("@custname", customerName);
                    cmd.ExecuteNonQuery();
                    cmd.Dispose();
                }
                catch (Exception ex)
                {
                    mylog.LogMessage("GoogleDriveUtil::UploadFile CRM_DOCS " + ex.ToString());
                }
            }
            return id;
        }

        /// <summary>Saves a Drive file as root_path/temp/name and, with open, opens it.</summary>
        public string DownloadFile(string fileId, string name, bool open)
        {
            string local = vfu.root_path + "/temp/" + name;
            try
            {
                Directory.CreateDirectory(vfu.root_path + "/temp");
                // FileMode.Create overwrites any earlier download with the same name in temp.
                using (FileStream fs = new FileStream(local, FileMode.Create))
                {
                    service.Files.Get(fileId).Download(fs);
                }
                if (open) Process.Start(local);
            }
            catch (Exception ex)
            {
                mylog.LogMessage("GoogleDriveUtil::DownloadFile(" + fileId + ") " + ex.ToString());
            }
            return local;
        }

        /// <summary>
        /// Unlike the other calls, errors are not caught here. CRM_DOCS rows are left as they are.
        /// </summary>
        public void DeleteFile(string fileId)
        {
            service.Files.Delete(fileId).Execute();
        }
    }
}
