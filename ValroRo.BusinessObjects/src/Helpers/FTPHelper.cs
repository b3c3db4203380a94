namespace ValroRo.BusinessObjects.Helpers
{
    using System;
    using System.Collections.Generic;
    using System.Net;

    public class FTPHelper
    {
        /// <summary>
        /// Puts the port after the host of an "ftp://" URL: "ftp://host/a/" gives
        /// "ftp://host:2121/a/".
        /// </summary>
        private static string WithPort(string url, int port)
        {
            int slash = url.IndexOf('/', "ftp://".Length);
            return slash < 0 ? url + ":" + port : url.Insert(slash, ":" + port);
        }

        public static void UploadFileToFTP(FTPSettings f)
        {
            string fullpath = string.Format("{0}/{1}{2}",
                f.Host.Trim('/'),
                f.TargetFolder == "" ? "" : f.TargetFolder + "/",
                System.IO.Path.GetFileName(f.SourceFile));

            if (!fullpath.ToLower().StartsWith("ftp://"))
                fullpath = "ftp://" + fullpath;
            // Backslashes in the host or folder become URL slashes.
            fullpath = fullpath.Replace('\\', '/');

            // The folder chain is made before the upload, and a failure to create it throws.
            if (!TargetFolderExists(f))
            {
                if (!CreateTargetFolder(f))
                {
                    throw new Exception(string.Format("Error creating destination folder: {0}. Check ftp setting and you access.", f.TargetFolder));
                }
            }

            var request = (FtpWebRequest)WebRequest.Create(WithPort(fullpath, f.Port));
            // With KeepAlive off, the control connection closes after this single transfer.
            request.KeepAlive = false;
            request.UseBinary = true;
            request.UsePassive = f.Passive;
            request.Method = WebRequestMethods.Ftp.UploadFile;
            request.Credentials = new NetworkCredential(f.Username, f.Password);
            // Copy the contents of the file to the request stream.
            if (System.IO.File.Exists(f.SourceFile))
            {
                // The whole file is read into memory. A missing source file uploads nothing and
                // raises no error.
                System.IO.FileStream fs = System.IO.File.OpenRead(f.SourceFile);
                byte[] buffer = new byte[fs.Length];
                using (fs) fs.Read(buffer, 0, buffer.Length);
                fs.Close();
                System.IO.Stream reqstr = request.GetRequestStream();
                using (reqstr) reqstr.Write(buffer, 0, buffer.Length);
                reqstr.Close();
            }
        }

        /// <summary>
        /// An empty TargetFolder means the server root and counts as existing. Any failure to list
        /// the folder, including a bad login or a network error, returns false.
        /// </summary>
        public static bool TargetFolderExists(FTPSettings f)
        {
            if (!f.Host.ToLower().StartsWith("ftp://"))
                f.Host = "ftp://" + f.Host;

            if (f.TargetFolder == string.Empty)
                return true;

            try
            {
                // The trailing slash makes the server list the folder itself.
                FtpWebRequest request = (FtpWebRequest)WebRequest.Create(WithPort(f.Host.Trim('/') + "/" + f.TargetFolder.Trim('/') + "/", f.Port));
                request.Method = WebRequestMethods.Ftp.ListDirectory;
                request.UseBinary = true;
                request.UsePassive = f.Passive;
                request.Credentials = new NetworkCredential(f.Username, f.Password);
                using (var resp = (FtpWebResponse)request.GetResponse())
                {
                    return true;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Walks the path one level at a time: "a/b/c" checks "a", then "a/b", then "a/b/c", and
        /// creates each missing one. It returns false at the first failed create, and folders made
        /// earlier stay in place.
        /// </summary>
        public static bool CreateTargetFolder(FTPSettings f)
        {
            if (!f.Host.ToLower().StartsWith("ftp://"))
                f.Host = "ftp://" + f.Host;

            // An empty TargetFolder splits into one empty part. That part counts as existing, so
            // the result is true.
            string[] path = f.TargetFolder.Split('/');

            for (int i = 0; i<path.Length; i++)
            {
                string targetFolder = path[0];

                for (int j = 1; j <= i; j++)
                {
                    targetFolder += "/" + path[j];
                }

                FTPSettings tmpfs = new FTPSettings()
                {
                    Username = f.Username,
                    Password = f.Password,
                    Host = f.Host,
                    TargetFolder = targetFolder,
                    Port = f.Port,
                    Passive = f.Passive,
                    SourceFile = f.SourceFile
                };

                if (!TargetFolderExists(tmpfs))
                {
                    try
                    {
                        FtpWebRequest request = (FtpWebRequest)WebRequest.Create(WithPort(tmpfs.Host.Trim('/') + "/" + tmpfs.TargetFolder.Trim('/'), tmpfs.Port));
                        request.Method = WebRequestMethods.Ftp.MakeDirectory;
                        request.UseBinary = true;
                        request.UsePassive = f.Passive;
                        request.Credentials = new NetworkCredential(tmpfs.Username, tmpfs.Password);
                        using (var resp = (FtpWebResponse)request.GetResponse())
                        {

                        }
                    }
                    catch (Exception)
                    {
                        return false;
                    }
                }
            }

            return true;
        }
        
        /// <summary>
        /// Unlike TargetFolderExists, this method lets errors propagate to the caller.
        /// </summary>
        public static List<string> GetFtpDirectoryList(FTPSettings f)
        {
            List<string> lst = new List<string>();

            if (!f.Host.ToLower().StartsWith("ftp://"))
                f.Host = "ftp://" + f.Host;

            FtpWebRequest request = (FtpWebRequest)WebRequest.Create(WithPort(f.Host.Trim('/') + "/" + f.TargetFolder.Trim('/') + "/", f.Port));

            request.Method = WebRequestMethods.Ftp.ListDirectory;
            request.UseBinary = true;
            request.UsePassive = f.Passive;
            request.Credentials = new NetworkCredential(f.Username, f.Password);
            FtpWebResponse response = (FtpWebResponse)request.GetResponse();

            System.IO.Stream responseStream = response.GetResponseStream();
            System.IO.StreamReader reader = new System.IO.StreamReader(responseStream);
            string str;
            using (response)
            using (reader)
                str = reader.ReadToEnd();
            // Splitting on \n and trimming \r handles both line endings. A trailing newline gives
            // a final empty entry.
            string[] strList = str.Split('\n');
            reader.Close();
            response.Close();

            foreach (string strtmp in strList)
            {
                lst.Add(strtmp.Trim('\r'));
            }           

            return lst;
        }

        /// <summary>
        /// Builds the URL the same way as UploadFileToFTP but does not check the folder. The caller
        /// owns the returned stream and should close it to free the connection.
        /// </summary>
        public static System.IO.Stream DownloadFile(FTPSettings f)
        {
            string fullpath = string.Format("{0}/{1}{2}",
                f.Host.Trim('/'),
                f.TargetFolder == "" ? "" : f.TargetFolder + "/",
                System.IO.Path.GetFileName(f.SourceFile));

            if (!fullpath.ToLower().StartsWith("ftp://"))
                fullpath = "ftp://" + fullpath;
            fullpath = fullpath.Replace('\\', '/');

            var request = (FtpWebRequest)WebRequest.Create(WithPort(fullpath, f.Port));
            request.KeepAlive = false;
            request.UseBinary = true;
            request.UsePassive = f.Passive;
            request.Method = WebRequestMethods.Ftp.DownloadFile;
            request.Credentials = new NetworkCredential(f.Username, f.Password);
            FtpWebResponse response = (FtpWebResponse)request.GetResponse();
            return response.GetResponseStream();
        }
    }
}
