/*
 * Holds three shared objects, each created on first read of its property and then returned
 * unchanged: the project, the choice controller and the project editor controller. The project and
 * editor controller are exposed only through their interfaces.
 */
using ManageProject.Editors;
using ValroRo.BusinessObjects;
using ManageProject.UI.Choice;

namespace ManageProject
{
    /// <summary>
    /// Lazily created, process-wide instances. Creation is not locked, so they are meant to be used
    /// from the UI thread.
    /// </summary>
    public static class SingletonManager
    {
        private static IProject project = null;
        public static IProject Project
        {
            get
            {
                // The first read creates a Project whose temporary root is empty and whose models
                // are null until a load runs on it.
                if (project == null)
                    project = new ValroRo.BusinessObjects.Project();
                return project;
            }
        }

        private static ChoiceController choiceController = null;
        public static ChoiceController ChoiceController
        {
            get
            {
                if (choiceController == null)
                    choiceController = new ChoiceController();
                return choiceController;
            }
        }

        private static IProjectEditorController projectEditorController = null;
        public static IProjectEditorController ProjectEditorController
        {
            get
            {
                // Callers see only IProjectEditorController, so the concrete class chosen here
                // applies to every caller at once.
                if (projectEditorController == null)
                    projectEditorController = new ProjectEditorController2();
                return projectEditorController;
            }
        }
    }
}
