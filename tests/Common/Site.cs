using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Xml;
using Ionic.Zip;
using ValroRo.BusinessObjects;
using ValroRo.Mediators;
using Xunit;

/// <summary>
/// Projects made from the blank template shipped with the business objects, opened as the
/// plugins do, and what they hold.
/// </summary>
static class Site
{
    public static string TemplateFolder
    {
        get
        {
            for (string dir = AppDomain.CurrentDomain.BaseDirectory; dir != null; dir = Path.GetDirectoryName(dir))
            {
                string candidate = Path.Combine(dir, "ValroRo.BusinessObjects", "template", "blank");
                if (Directory.Exists(candidate)) return candidate;
            }
            throw new DirectoryNotFoundException("template/blank");
        }
    }

    /// <summary>The projects folder the plugins' dialogs list (~/FancyProjects), made if missing.</summary>
    public static string Projects
    {
        get { return Directory.CreateDirectory(Path.GetFullPath(ProjectManager.PathToProjects)).FullName; }
    }

    public static string Templates { get { return Path.GetFullPath(ProjectManager.PathToTemplates); } }

    /// <summary>A fresh folder under the temporary folder.</summary>
    public static string NewFolder()
    {
        return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "FancyTests", Guid.NewGuid().ToString("N"))).FullName;
    }

    /// <summary>Zips the template, changed by edit if given, into the file.</summary>
    public static string Zip(string path, Action<ZipFile> edit = null)
    {
        Directory.CreateDirectory(Path.GetDirectoryName(path));
        using (ZipFile zip = new ZipFile())
        {
            zip.AddDirectory(TemplateFolder);
            if (edit != null) edit(zip);
            zip.Save(path);
        }
        return path;
    }

    /// <summary>A fresh project site.fcp in a new folder.</summary>
    public static string Project(Action<ZipFile> edit = null)
    {
        return Zip(Path.Combine(NewFolder(), "site.fcp"), edit);
    }

    public static Project Open(string path)
    {
        Project project = new Project();
        Assert.True(ProjectManipulateMediator.OpenProject(project, path));
        return project;
    }

    /// <summary>The project's temporary root, from the path the project gives.</summary>
    public static string Root(IProject project)
    {
        return Path.GetDirectoryName(Path.GetDirectoryName(Path.GetFullPath(project.PathToIndexHTML)));
    }

    /// <summary>An entry's text, or null if the zip has no such entry.</summary>
    public static string Entry(string zipPath, string entryName)
    {
        using (ZipFile zip = ZipFile.Read(zipPath))
        {
            if (!zip.ContainsEntry(entryName)) return null;
            using (StreamReader reader = new StreamReader(zip[entryName].OpenReader()))
                return reader.ReadToEnd();
        }
    }

    public static string[] Entries(string zipPath)
    {
        using (ZipFile zip = ZipFile.Read(zipPath))
            return zip.EntryFileNames.OrderBy(n => n).ToArray();
    }

    /// <summary>Paths of all files under a folder, relative to it, with '/' separators.</summary>
    public static string[] Files(string folder)
    {
        if (!Directory.Exists(folder)) return new string[0];
        return Directory.GetFiles(folder, "*", SearchOption.AllDirectories)
            .Select(f => f.Substring(folder.Length + 1).Replace('\\', '/')).OrderBy(f => f).ToArray();
    }
}

/// <summary>Debian's pyftpdlib on 127.0.0.1 at a free port, serving a fresh folder with one user that may write.</summary>
sealed class FtpServer : IDisposable
{
    public const string User = "fancy";
    public const string Password = "secret";
    public readonly string Dir = Site.NewFolder();
    public readonly int Port;
    readonly Process process;

    public FtpServer()
    {
        TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        Port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        process = Process.Start(new ProcessStartInfo("/usr/bin/python3", string.Format("-m pyftpdlib -i 127.0.0.1 -p {0} -u {1} -P {2} -d \"{3}\" -w", Port, User, Password, Dir))
            { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true });
        // The server logs every command; the output is read and dropped so it never blocks.
        process.OutputDataReceived += delegate { };
        process.ErrorDataReceived += delegate { };
        process.BeginOutputReadLine();
        process.BeginErrorReadLine();
        for (DateTime end = DateTime.Now.AddSeconds(15); ; Thread.Sleep(100))
        {
            try { using (new TcpClient("127.0.0.1", Port)) return; }
            catch (SocketException) { if (DateTime.Now > end || process.HasExited) throw; }
        }
    }

    /// <summary>Points the project's FTP settings at this server and folder.</summary>
    public void Use(IProject project, string folder = "")
    {
        project.settings.ftpsettings.ftpIp = "127.0.0.1";
        project.settings.ftpsettings.ftpPort = Port;
        project.settings.ftpsettings.ftpLogin = User;
        project.settings.ftpsettings.ftpPass = Password;
        project.settings.ftpsettings.ftpFolder = folder;
    }

    /// <summary>Points the settings.xml being zipped at this server and folder.</summary>
    public void Use(ZipFile zip, string folder = "")
    {
        XmlDocument settings = new XmlDocument();
        settings.Load(Path.Combine(Site.TemplateFolder, "bin", "data", "settings.xml"));
        XmlElement ftp = (XmlElement)settings.SelectSingleNode("/project_settings/ftpsettings");
        ftp.SetAttribute("ftpIp", "127.0.0.1");
        ftp.SetAttribute("ftpLogin", User);
        ftp.SetAttribute("ftpPass", Password);
        ftp.SetAttribute("ftpFolder", folder);
        ftp.SetAttribute("ftpPort", Port.ToString());
        zip.UpdateEntry("bin/data/settings.xml", settings.OuterXml);
    }

    public void Dispose()
    {
        if (!process.HasExited) process.Kill();
        process.WaitForExit();
        process.Dispose();
    }
}
