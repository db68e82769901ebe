/*
 * Packs and unpacks zip archives with SharpZipLib and logs failures through its own vflog instead
 * of throwing. ExtractZip streams each entry under a target folder and calls IsInsideFolder to
 * skip entries that resolve outside it. ZipAFile writes a one-entry archive, optionally protected
 * by a password.
 */
using System;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;

namespace ObneTra
{
    class S2Zip
    {
        VFUtils vu;
        vflog mylog;

        public S2Zip(VFUtils vu)
        {
            this.vu = vu;
            mylog = new vflog();
        }

        public void ExtractZip(string zipname, string extractpath)
        {
            try
            {
                using (ZipInputStream s = new ZipInputStream(File.OpenRead(zipname)))
                {

                    ZipEntry theEntry;
                    while ((theEntry = s.GetNextEntry()) != null)
                    {
                        // An entry whose full path does not lie under extractpath, for instance
                        // one reaching upward with "..", is logged and never written.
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

                        // Entries that name only a folder have an empty file name and produce just
                        // the directory above.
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
                                            // A failed write is logged and the loop keeps reading,
                                            // so later chunks still land in the file after the
                                            // missing bytes.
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
        /// Compares absolute paths, ignoring case, against the base folder plus a trailing
        /// separator. With base C:\out, "a\b.txt" passes, while "..\b.txt" (C:\b.txt) and
        /// "..\outer\b.txt" (C:\outer\b.txt) both fail.
        /// </summary>
        private static bool IsInsideFolder(string basepath, string entryname)
        {
            string root = Path.GetFullPath(basepath + "/");
            string target = Path.GetFullPath(basepath + "/" + entryname);
            return target.StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }
        public void ZipAFile(string filename, string zipfilename)
        {
            // The empty password tells the three-argument overload not to set Password, which
            // produces an unencrypted archive.
            ZipAFile(filename, zipfilename,"");
        }
        public void ZipAFile(string filename, string zipfilename, string passwordstr)
        {
            try
            {
                using (ZipOutputStream s = new ZipOutputStream(File.Create(zipfilename)))
                {

                    s.SetLevel(7);
                    // The password is assigned only when non-empty and before PutNextEntry, so
                    // SharpZipLib encrypts the entry added below with it.
                    if (passwordstr != "")
                    {
                        s.Password = passwordstr;
                    }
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
                        // A read failure is logged but the archive is still finished, so it may
                        // contain an empty or partial entry.
                        mylog.LogMessage("Eroare citire fisier: " + filename + " Error:" + ex.ToString());
                    }



                    // Finish writes the central directory that lists the entries, and Close then
                    // closes the underlying file.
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
