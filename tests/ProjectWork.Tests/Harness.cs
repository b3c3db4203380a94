using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using System.Xml;
using Ionic.Zip;
using ValroRo.BusinessObjects;
using ValroRo.Mediators;
using Xunit;

namespace ProjectWork.Tests
{
    /// <summary>
    /// Project files made from the shipped blank template, with settings.xml pointing at a local
    /// FTP server, opened as the plugins do.
    /// </summary>
    static class ProjectFiles
    {
        public static string TemplateFolder
        {
            get
            {
                for (string dir = AppDomain.CurrentDomain.BaseDirectory; dir != null; dir = Path.GetDirectoryName(dir))
                {
                    string candidate = Path.Combine(dir, "002_ValroRoBusinessObjects", "template", "blank");
                    if (Directory.Exists(candidate)) return candidate;
                }
                throw new DirectoryNotFoundException("template/blank");
            }
        }

        public static string NewFolder()
        {
            string dir = Path.Combine(Path.GetTempPath(), "ProjectWorkTests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>Zips the template, with its ftpsettings set to the server if one is given, and opens it.</summary>
        public static RenveZo Open(FtpServer server = null)
        {
            XmlDocument settings = new XmlDocument();
            settings.Load(Path.Combine(TemplateFolder, "bin", "data", "settings.xml"));
            if (server != null)
            {
                XmlElement ftp = (XmlElement)settings.SelectSingleNode("/project_settings/ftpsettings");
                ftp.SetAttribute("ftpIp", "127.0.0.1");
                ftp.SetAttribute("ftpLogin", FtpServer.User);
                ftp.SetAttribute("ftpPass", FtpServer.Password);
                ftp.SetAttribute("ftpFolder", "site");
                ftp.SetAttribute("ftpPort", server.Port.ToString());
            }

            string path = Path.Combine(NewFolder(), "site.fcp");
            using (ZipFile zip = new ZipFile())
            {
                zip.AddDirectory(TemplateFolder);
                zip.UpdateEntry("bin/data/settings.xml", settings.OuterXml);
                zip.Save(path);
            }
            RenveZo project = new RenveZo();
            Assert.True(ProjectManipulateMediator.OpenProject(project, path));
            return project;
        }

        /// <summary>The project's temporary root, from the path the project gives.</summary>
        public static string Root(RenveZo project)
        {
            return Path.GetDirectoryName(Path.GetDirectoryName(Path.GetFullPath(project.PathToIndexHTML)));
        }

        /// <summary>Paths of all files under a folder, relative to it, with '/' separators.</summary>
        public static List<string> Files(string folder)
        {
            if (!Directory.Exists(folder)) return new List<string>();
            return Directory.GetFiles(folder, "*", SearchOption.AllDirectories)
                .Select(f => f.Substring(folder.Length + 1).Replace('\\', '/')).OrderBy(f => f).ToList();
        }
    }

    /// <summary>
    /// Debian's pyftpdlib serving a fresh folder on 127.0.0.1 at a free port, with one user that
    /// may write.
    /// </summary>
    sealed class FtpServer : IDisposable
    {
        public const string User = "fancy";
        public const string Password = "secret";
        public readonly string Folder = ProjectFiles.NewFolder();
        public readonly int Port;
        private readonly Process process;

        public FtpServer()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();

            process = new Process();
            process.StartInfo = new ProcessStartInfo(File.Exists("/usr/bin/python3") ? "/usr/bin/python3" : "python3",
                string.Format("-m pyftpdlib -i 127.0.0.1 -p {0} -u {1} -P {2} -d \"{3}\" -w", Port, User, Password, Folder))
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true
            };
            // The server logs every command; the output is read and dropped so it never blocks.
            process.OutputDataReceived += delegate { };
            process.ErrorDataReceived += delegate { };
            process.Start();
            process.BeginOutputReadLine();
            process.BeginErrorReadLine();

            for (DateTime end = DateTime.Now.AddSeconds(15); ; System.Threading.Thread.Sleep(100))
            {
                try
                {
                    using (new TcpClient("127.0.0.1", Port)) return;
                }
                catch (SocketException)
                {
                    if (DateTime.Now > end || process.HasExited) throw;
                }
            }
        }

        /// <summary>The site folder the project uploads to (its ftpFolder is "site").</summary>
        public string Site
        {
            get { return Path.Combine(Folder, "site"); }
        }

        public void Dispose()
        {
            if (!process.HasExited) process.Kill();
            process.WaitForExit();
            process.Dispose();
        }
    }

    /// <summary>
    /// While alive, a UI timer closes every open form of type T and keeps its caption.
    /// </summary>
    sealed class ModalCloser<T> : IDisposable where T : Form
    {
        public readonly List<string> Captions = new List<string>();
        private readonly Timer timer = new Timer { Interval = 50 };

        public ModalCloser()
        {
            timer.Tick += delegate
            {
                foreach (T form in Application.OpenForms.OfType<T>().Where(f => f.Visible).ToList())
                {
                    Captions.Add(form.Text);
                    form.Close();
                }
            };
            timer.Start();
        }

        public void Dispose()
        {
            timer.Dispose();
        }
    }
}
