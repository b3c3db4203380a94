namespace ValroRo.BusinessObjects
{
    using System;
    using System.Collections;
    using System.IO;

    public static class ProjectManager
    {
        #region Properties

        private static string PostParameterSerial
        {
            get
            {
                return "serial";
            }
        }
        private static string PostParameterOrderId
        {
            get
            {
                return "order_id";
            }
        }
        private static string PostParameterTemplateId
        {
            get
            {
                return "template_id";
            }
        }
        private static string PostParameterIP
        {
            get
            {
                return "ip";
            }
        }
        public static string TemplateInfoFileName
        {
            get
            {
                return "template.info";
            }
        }
        public static string TemplateExt
        {
            get
            {
                return "ftp";
            }
        }
        public static string ProjectExt
        {
            get
            {
                return "fcp";
            }
        }
        public static string PreviewName
        {
            get
            {
                return "preview.png";
            }
        }
        public static string PathToTemplates
        {
            get
            {
                return string.Format("{0}\\Fancy\\Templates", Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData));
            }
        }
        public static string PathToProjects
        {
            get
            {
                return string.Format("{0}\\FancyProjects", Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments));
            }
        }
        #endregion Properties

        /// <summary>
        /// Always returns 0, whatever the arguments.
        /// </summary>
        public static int CheckTemplate(string _templateId, string _orderId, string _serial, string _ip)
        {
            return 0;
        }

        /// <summary>
        /// Always throws, so no template is imported.
        /// </summary>
        public static int ImportTemplate(string _pathToNewTemplate, string _serial)
        {
            throw new Exception("This function not enable in demo version");
        }

        /// <summary>
        /// Tries "&lt;name&gt;.ftp" first, then "&lt;name&gt;[0].ftp", "&lt;name&gt;[1].ftp" and so
        /// on.
        /// </summary>
        private static string UniqueTemplateName(string templateName)
        {
            string result = string.Format("{0}\\{1}.{2}", PathToTemplates, templateName, TemplateExt);
            int postfix = 0;
            while (File.Exists((result)))
            {
                result = string.Format("{0}\\{1}[{3}].{2}", PathToTemplates, templateName, TemplateExt, postfix.ToString());
                postfix++;
            }
            return result;
        }

        /// <summary>
        /// _projectName is a file name, extension included, relative to PathToProjects.
        /// </summary>
        public static bool ProjectExists(string _projectName)
        {
            string result = string.Format("{0}\\{1}", PathToProjects, _projectName).Replace("\\\\", "\\");
            return File.Exists((result));
        }

        public static string CreateNewProject(string _templateName, string _projectName)
        {
            // _templateName is used as a full file path and copied as is.
            string templatePath = _templateName;
            string result = string.Format("{0}\\{1}", PathToProjects, _projectName).Replace("\\\\","\\");
            // An existing project file with the same name is overwritten.
            File.Copy(templatePath, result, true);
            return result;
        }

        private static Project project = null;
        /// <summary>
        /// A single shared project instance, created on first use.
        /// </summary>
        public static Project Project
        {
            get
            {
                if (project == null)
                {
                    project = new Project();
                }
                return project;
            }
        }

        private static ArrayList itemsClipboard = new ArrayList();
        public static ArrayList ItemsClipboard
        {
            get { return ProjectManager.itemsClipboard; }
            // Assigning a new list drops all current clipboard items at once.
            set { ProjectManager.itemsClipboard = value; }
        }
        public static void ClearClipboard()
        {
            itemsClipboard.Clear();
        }

        /// <summary>
        /// The clipboard holds items of one type only. Adding an item of a different type clears it
        /// first.
        /// </summary>
        public static void AddItemToClipboard(object item)
        {
            foreach (object clipboardItem in itemsClipboard)
            {
                if (clipboardItem.GetType() != item.GetType())
                {
                    ClearClipboard();
                    break;
                }
            }
            itemsClipboard.Add(item);
        }
    }
}
