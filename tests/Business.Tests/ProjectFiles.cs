using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Ionic.Zip;
using ValroRo.BusinessObjects;
using ValroRo.Mediators;
using Xunit;

namespace Business.Tests
{
    /// <summary>
    /// Makes project files from the shipped blank template, opens them as the plugins do and
    /// answers modal windows from the test.
    /// </summary>
    static class ProjectFiles
    {
        public static string TemplateFolder
        {
            get
            {
                for (string dir = Path.GetDirectoryName(new Uri(typeof(ProjectFiles).Assembly.CodeBase).LocalPath); dir != null; dir = Path.GetDirectoryName(dir))
                {
                    string candidate = Path.Combine(dir, "002_ValroRoBusinessObjects", "template", "blank");
                    if (Directory.Exists(candidate)) return candidate;
                }
                throw new DirectoryNotFoundException("template/blank");
            }
        }

        public static string NewFolder()
        {
            string dir = Path.Combine(Path.GetTempPath(), "BusinessTests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>Zips the template folder's content into folder\name.</summary>
        public static string MakeProject(string folder, string name = "site.fcp")
        {
            string path = Path.Combine(folder, name);
            using (ZipFile zip = new ZipFile())
            {
                zip.AddDirectory(TemplateFolder);
                zip.Save(path);
            }
            return path;
        }

        public static RenveZo Open(string path)
        {
            RenveZo project = new RenveZo();
            Assert.True(ProjectManipulateMediator.OpenProject(project, path));
            return project;
        }

        /// <summary>The project's temporary root, from the path the project gives.</summary>
        public static string Root(RenveZo project)
        {
            return Path.GetDirectoryName(Path.GetDirectoryName(Path.GetFullPath(project.PathToIndexHTML)));
        }

        public static string Entry(string zipPath, string entryName)
        {
            using (ZipFile zip = ZipFile.Read(zipPath))
            using (StreamReader reader = new StreamReader(zip[entryName].OpenReader()))
            {
                return reader.ReadToEnd();
            }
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
