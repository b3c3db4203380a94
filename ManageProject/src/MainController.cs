/*
 * Plugin entry point that lets the user open an existing project or create one from a template,
 * then hands the chosen project file to the shared project editor. Open drives the flow: a choice
 * dialog picks the branch and a file dialog picks the file. A cancel or any unlisted choice
 * signals the host through OnPluginClose instead of starting the editor. Closing is delegated to
 * the same shared editor controller.
 */
using System;
using System.Drawing;
using ManageProject.Properties;
using ManageProject.Helpers;
using ValroRo.BusinessObjects;
using ValroRo.PluginBase;
using ValroRo.UICore.OpenDialogVer2;
using System.Windows.Forms;

namespace ManageProject
{
    public class MainController : Plugin
    {
        public MainController()
        {
        }

        public override string PluginName
        {
            get { return "Manage project"; }
        }

        public override string PluginVersion
        {
            get { return "1.0.0"; }
        }

        public override string HostVersion
        {
            get { return "1.0.0"; }
        }

        public override string formCaption
        {
            get { return "Manage project"; }
        }

        public override string buttonCaption
        {
            get { return "Manage project"; }
        }

        public override int SortOrder
        {
            get { return 1; }
        }
        /// <summary>
        /// The editor controller's answer is passed back to the host unchanged.
        /// </summary>
        public override bool Close()
        {
            return SingletonManager.ProjectEditorController.Close();
        }

        public override Image smallImage
        {
            get
            {
                // The small image is the same picture as the large one.
                return largeImage;
            }
        }

        public override Image largeImage
        {
            get
            {
                // A new Bitmap is made from the resource on every read, including each read
                // through smallImage.
                return new Bitmap(Resources.manage);
            }
        }

        /// <summary>
        /// hardwareId is not used here; regNum and the parent control are passed on to the project
        /// editor.
        /// </summary>
        public override void Open(string hardwareId, string regNum, Control parentControl)
        {
            switch (SingletonManager.ChoiceController.Run())
            {
                case UI.Choice.ChoiceState.Open:
                    using (IOpenFileDialog fileDialog = new FancyOpenFileDialog())
                    {
                        fileDialog.Title = "Choose renvezo";
                        // Lists only project files, starting in the projects folder.
                        fileDialog.FileExtension = ProjectManager.ProjectExt;
                        fileDialog.InitialCatalog = ProjectManager.PathToProjects;

                        DialogResult result = fileDialog.ShowDialog();

                        if (result == DialogResult.OK)
                        {
                            SingletonManager.ProjectEditorController.Run(parentControl, fileDialog.FileName, regNum);
                        }
                        else
                        {
                            // A cancelled open closes the plugin; it does not return to the choice
                            // dialog.
                            base.OnPluginClose();
                        }
                    }
                    break;

                case UI.Choice.ChoiceState.New:


                    String fileName;

                    // Lists template files from the templates folder; the name the user types
                    // becomes the new project's file name.
                    using (ICreateNewProjectDialog newProjectDialog = new CreateNewProjectDialog())
                    {
                        newProjectDialog.FileExtension = ProjectManager.TemplateExt;
                        newProjectDialog.InitialCatalog = ProjectManager.PathToTemplates;
                        newProjectDialog.Title = "Choose fancy template";
                        fileName = String.Empty;

                        // The target name is rebuilt on every close attempt, including cancel. If
                        // the user declines to overwrite on OK, the close is cancelled and the
                        // dialog stays open; a cancel is never asked about.
                        newProjectDialog.FormClosing += (sender, e) =>
                        {
                            // Example: a typed name of shop gives shop, a dot, then the project
                            // extension.
                            fileName = String.Format("{0}.{1}", newProjectDialog.NewFileName, ProjectManager.ProjectExt);

                            if (((Form)sender).DialogResult == DialogResult.OK && ProjectManager.ProjectExists(fileName))
                            {
                                if (MessageBox.Show("File exists. Overrite?", "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.No)
                                    e.Cancel = true;
                            }
                        };

                        if (newProjectDialog.ShowDialog() == DialogResult.OK)
                        {
                            // The selected template's path and the built name go to
                            // CreateNewProject, and the editor opens the path it returns.
                            string _project = ProjectManager.CreateNewProject(newProjectDialog.FileName, fileName);
                            SingletonManager.ProjectEditorController.Run(parentControl, _project, regNum);
                        }
                        else
                        {
                            base.OnPluginClose();
                        }
                    }

                    break;

                // Any other result of the choice dialog closes the plugin.
                default:
                    base.OnPluginClose();
                    break;
            }
        }
    }
}
