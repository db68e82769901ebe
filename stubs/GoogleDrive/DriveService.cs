// Stands in for Google.Apis.Drive.v3 (DriveService, Files/Permissions requests, Data.File/FileList/Permission):
// files "uploaded" are written into a local folder, DriveService.LocalFolder (set from the setting; default ./gdrive).
// A file id is the path of the file below that folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Google.Apis.Drive.v3.Data;
using Google.Apis.Services;
using Google.Apis.Upload;

namespace Google.Apis.Drive.v3.Data
{
    public class File
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string MimeType { get; set; }
        public string Description { get; set; }
        public IList<string> Parents { get; set; }
        public long? Size { get; set; }
        public DateTime? CreatedTime { get; set; }
    }

    public class FileList
    {
        public IList<File> Files { get; set; }
        public string NextPageToken { get; set; }
    }

    public class Permission
    {
        public string Id { get; set; }
        public string Type { get; set; }
        public string Role { get; set; }
        public string EmailAddress { get; set; }
    }
}

namespace Google.Apis.Drive.v3
{
    public class DriveService : BaseClientService
    {
        public static class Scope
        {
            public const string Drive = "https://www.googleapis.com/auth/drive";
            public const string DriveFile = "https://www.googleapis.com/auth/drive.file";
        }

        public static string LocalFolder { get; set; } = Path.Combine(Directory.GetCurrentDirectory(), "gdrive");

        public DriveService(Initializer initializer) : base(initializer)
        {
            Files = new FilesResource();
            Permissions = new PermissionsResource();
        }

        public FilesResource Files { get; }
        public PermissionsResource Permissions { get; }
        public override string Name => "drive";
        public override string BaseUri => "local:";
        public override string BasePath => "";
        public override IList<string> Features => new string[0];

        internal static string PathOf(string id) => Path.Combine(LocalFolder, id ?? "");

        internal static Data.File Describe(string path)
        {
            bool dir = Directory.Exists(path);
            return new Data.File
            {
                Id = path.Substring(LocalFolder.Length).TrimStart('/', '\\'),
                Name = Path.GetFileName(path),
                MimeType = dir ? FilesResource.FolderMime : "application/octet-stream",
                Size = dir ? (long?)null : new FileInfo(path).Length,
                CreatedTime = dir ? Directory.GetCreationTime(path) : System.IO.File.GetCreationTime(path),
                Description = System.IO.File.Exists(path + ".description") ? System.IO.File.ReadAllText(path + ".description") : null
            };
        }
    }

    public class FilesResource
    {
        internal const string FolderMime = "application/vnd.google-apps.folder";

        static string Target(Data.File body)
        {
            string parent = body.Parents != null && body.Parents.Count > 0 ? DriveService.PathOf(body.Parents[0]) : DriveService.LocalFolder;
            Directory.CreateDirectory(parent);
            string path = Path.Combine(parent, body.Name);
            if (body.Description != null) System.IO.File.WriteAllText(path + ".description", body.Description);
            return path;
        }

        public CreateRequest Create(Data.File body) => new CreateRequest(body);
        /// <summary>
        /// contentType is ignored, unlike Drive, which takes it as the upload's media type; the
        /// file reads back as application/octet-stream.
        /// </summary>
        public CreateMediaUpload Create(Data.File body, Stream stream, string contentType) => new CreateMediaUpload(body, stream);
        public ListRequest List() => new ListRequest();
        public DeleteRequest Delete(string fileId) => new DeleteRequest(fileId);
        public GetRequest Get(string fileId) => new GetRequest(fileId);

        public class GetRequest
        {
            readonly string id;
            internal GetRequest(string id) { this.id = id; }
            public string Fields { get; set; }
            public Data.File Execute() => DriveService.Describe(DriveService.PathOf(id));
            public void Download(Stream to) { using (var f = System.IO.File.OpenRead(DriveService.PathOf(id))) f.CopyTo(to); }
        }

        public class CreateRequest
        {
            readonly Data.File body;
            internal CreateRequest(Data.File body) { this.body = body; }
            public string Fields { get; set; }
            public Data.File Execute()
            {
                string path = Target(body);
                // A name already in the folder overwrites that file here and on upload; Drive
                // keeps both, with different ids.
                if (body.MimeType == FolderMime) Directory.CreateDirectory(path); else System.IO.File.WriteAllBytes(path, new byte[0]);
                return DriveService.Describe(path);
            }
        }

        public class CreateMediaUpload
        {
            readonly Data.File body;
            readonly Stream stream;
            internal CreateMediaUpload(Data.File body, Stream stream) { this.body = body; this.stream = stream; }
            public string Fields { get; set; }
            public Data.File ResponseBody { get; private set; }

            public IUploadProgress Upload()
            {
                try
                {
                    string path = Target(body);
                    using (var f = System.IO.File.Create(path)) stream.CopyTo(f);
                    ResponseBody = DriveService.Describe(path);
                    return new Progress(UploadStatus.Completed, ResponseBody.Size ?? 0, null);
                }
                catch (Exception ex) { return new Progress(UploadStatus.Failed, 0, ex); }
            }

            public System.Threading.Tasks.Task<IUploadProgress> UploadAsync() => System.Threading.Tasks.Task.FromResult(Upload());
        }

        class Progress : IUploadProgress
        {
            public Progress(UploadStatus s, long sent, Exception e) { Status = s; BytesSent = sent; Exception = e; }
            public UploadStatus Status { get; }
            public long BytesSent { get; }
            public Exception Exception { get; }
        }

        // Q understands name = '...', mimeType = '...', '<id>' in parents and trashed = false.
        public class ListRequest
        {
            public string Q { get; set; }
            public string Fields { get; set; }
            public string Spaces { get; set; }
            public string PageToken { get; set; }
            public int? PageSize { get; set; }

            /// <summary>
            /// PageToken, PageSize, Spaces and Fields are ignored and NextPageToken is never set,
            /// so all matches come in one list; Drive pages them.
            /// </summary>
            public FileList Execute()
            {
                string q = Q ?? "";
                string Arg(string pattern) { var m = Regex.Match(q, pattern); return m.Success ? m.Groups[1].Value : null; }
                string name = Arg(@"name\s*=\s*'([^']*)'"), mime = Arg(@"mimeType\s*=\s*'([^']*)'"), parent = Arg(@"'([^']*)'\s+in\s+parents");
                string root = parent != null && parent != "root" ? DriveService.PathOf(parent) : DriveService.LocalFolder;
                var found = Directory.Exists(root) ? Directory.GetFileSystemEntries(root).Where(p => !p.EndsWith(".description")).Select(DriveService.Describe) : Enumerable.Empty<Data.File>();
                return new FileList { Files = found.Where(f => (name == null || f.Name == name) && (mime == null || f.MimeType == mime)).ToList() };
            }
        }

        public class DeleteRequest
        {
            readonly string id;
            internal DeleteRequest(string id) { this.id = id; }
            public string Execute()
            {
                string path = DriveService.PathOf(id);
                // An id that matches nothing is skipped silently; Drive answers it with a
                // not-found error.
                if (Directory.Exists(path)) Directory.Delete(path, true); else if (System.IO.File.Exists(path)) System.IO.File.Delete(path);
                return "";
            }
        }
    }

    public class PermissionsResource
    {
        public CreateRequest Create(Permission body, string fileId) => new CreateRequest(body, fileId);

        // Sharing is noted in a side file next to the shared file.
        public class CreateRequest
        {
            readonly Permission body;
            readonly string fileId;
            internal CreateRequest(Permission body, string fileId) { this.body = body; this.fileId = fileId; }
            public bool? TransferOwnership { get; set; }
            public string Fields { get; set; }
            public Permission Execute()
            {
                System.IO.File.AppendAllText(DriveService.PathOf(fileId).TrimEnd('/', '\\') + ".permissions.txt", body.Role + " " + body.Type + " " + body.EmailAddress + Environment.NewLine);
                return body;
            }
        }
    }
}
