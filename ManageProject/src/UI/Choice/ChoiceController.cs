/*
 * Shows the start dialog with Open enabled only when a project file exists and New only when a
 * template exists, then returns the user's choice.
 */
using System;
using ValroRo.BusinessObjects;
using System.IO;

namespace ManageProject.UI.Choice
{
    public class ChoiceController
    {
        public ChoiceState Run()
        {
            IChoiceView view = new ChoiceView();

            view.OpenProjectButtonEnable = Directory.GetFiles(ProjectManager.PathToProjects, String.Format("*.{0}", ProjectManager.ProjectExt)).Length > 0;
            view.NewProjectButtonEnable = Directory.GetFiles(ProjectManager.PathToTemplates, string.Format("*.{0}", ProjectManager.TemplateExt)).Length > 0;

            view.ShowDialog();
            return view.ChoiceState;
        }
    }
}
